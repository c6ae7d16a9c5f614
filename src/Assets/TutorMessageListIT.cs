/*
 * Supplies the Italian text and voice-clip part names for the tutor messages, filling the same two
 * base-class tables as TutorMessageListFR by the same scheme. BuildTutorMessageList writes one
 * string per TutorMessage value, and BuildSoundMsgPartNameListList writes an ordered array of clip
 * part names per value. Both tables are sized by TutorMessageList.tutorMessageCnt and indexed by
 * the enum cast to int, so the text and voice parts of a message share an index. The two methods
 * can therefore run in either order.
 */
using UnityEngine;

/// <summary>
/// Stores nothing itself; its only effect is through the inherited tutorMessageList and
/// soundMsgPartNameListList fields.
/// </summary>
public class TutorMessageListIT : TutorMessageList 
{
	/// <summary>
	/// Empty; the base parameterless constructor runs before this body.
	/// </summary>
	public TutorMessageListIT()
	{
	}
	
	/// <summary>
	/// Allocates a fresh table on every call, discarding what an earlier call wrote. Slots are
	/// chosen by (int)TutorMessage, so the order of the lines is free and a duplicated value keeps
	/// its last string. An enum value at or beyond tutorMessageCnt throws IndexOutOfRangeException.
	/// </summary>
	protected override void BuildTutorMessageList()
	{
		// Every slot starts null, so a value not assigned below would be read back as null, not as
		// an empty string.
		tutorMessageList = new string[TutorMessageList.tutorMessageCnt];
		// The greeting already asks for the seatbelt with key 'G'. Its voice list has five parts;
		// only BEFORE2CROSSROAD and FOURTHCROSSROAD have more, with six each.
		tutorMessageList[(int)TutorMessage.HELLO] =  "Ciao, sono Paula. Dato che questa å la prima ora di lezione con il simulatore di guida, cominciamo con calma. Prima della partenza e durante il viaggio ti do ancora qualche consiglio. Prima di partire devi sapere che il viaggio comincia già prima di mettere in moto il veicolo. Per prima cosa devi allacciare la cintura di sicurezza. (tasto 'G')";
		tutorMessageList[(int)TutorMessage.FASTEN] =  "";
		tutorMessageList[(int)TutorMessage.E_FASTEN] =  "Con il tasto 'G' allaccia la cintura.";
		tutorMessageList[(int)TutorMessage.STARTENGINE] =  "Ora puoi avviare il motore. (tasto 'S')";
		// Asks for 'H' and the down arrow in one sentence; START_PRESSBRAKE near the end repeats
		// only the brake half of it.
		tutorMessageList[(int)TutorMessage.RELEASEHANDBRAKE] =  "Ora devi sbloccare il freno a mano (tasto 'H') e schiacciare il pedale del freno. (tasto 'freccia in giè')";
		tutorMessageList[(int)TutorMessage.E_RELEASEHANDBRAKE] =  "Con il tasto 'H' allentare il freno a mano.";
		tutorMessageList[(int)TutorMessage.PRESSBRAKE] =  "Frena con il tasto 'freccia in giè'.";
		tutorMessageList[(int)TutorMessage.E_PRESSBRAKE] =  "Con il tasto 'freccia in giè' frena.";
		// REARMIRROR and E_REARMIRROR carry identical text, as do LEFTWINDOW and E_LEFTWINDOW and
		// the two RIGHTWINDOW entries. Their voice lists still name different clips: msg07/msg35,
		// msg09/msg37 and msg15/msg41.
		tutorMessageList[(int)TutorMessage.REARMIRROR] =  "Guarda nello specchietto retrovisore! (tasto 'Home')";
		tutorMessageList[(int)TutorMessage.E_REARMIRROR] =  "Guarda nello specchietto retrovisore! (tasto 'Home')";
		tutorMessageList[(int)TutorMessage.LEFTMIRROR] =  "Guarda nello specchietto sinistro usando il tasto 'Insert'.";
		tutorMessageList[(int)TutorMessage.E_LEFTMIRROR] =  "Con il tasto 'insert' guarda nello specchietto sinistro!";
		tutorMessageList[(int)TutorMessage.LEFTWINDOW] =  "Guarda a sinistra! (tasto 'Del')";
		tutorMessageList[(int)TutorMessage.E_LEFTWINDOW] =  "Guarda a sinistra! (tasto 'Del')";
		tutorMessageList[(int)TutorMessage.DRIVE] =  "Ma che bravo! Dove hai imparato? Adesso puoi cambiare su 'guida' (tasto 'D') E osservare il traffico sulla strada.";
		tutorMessageList[(int)TutorMessage.E_DRIVE] =  "Attiva la modalità 'partenza' (tasto 'freccia in giè')";
		tutorMessageList[(int)TutorMessage.GO] =  "Å veramente la prima volta con il simulatore? Rimaniamo sulla corsia di destra e al semaforo svoltiamo a destra . Cerca di tenere d'occhio costantemente il traffico attorno a te.";
		tutorMessageList[(int)TutorMessage.E_STARTENGINE] =  "Con il tasto 'S' avvia il motore.";
		// Closes with the right-blinker request. In the voice table this entry ends with msg13,
		// the clip that RIGHTBLINKERON uses alone.
		tutorMessageList[(int)TutorMessage.BEFORE1TL] =  "Quando il semaforo diventa verde, guarda brevemente a destra per assicurarti che nessun ciclista si sia avvicinato a te (tasto 'PageDown'). Quando la via é libera si può proseguire, quindi inserirei la freccia verso destra! (tasto 'Alt')";
		tutorMessageList[(int)TutorMessage.GREENLIGHT] =  "Aspetta finche il semaforo sia diventato verde!";
		tutorMessageList[(int)TutorMessage.E_GREENLIGHT] =  "Aspetta il segnale verde!";
		tutorMessageList[(int)TutorMessage.RIGHTWINDOW] =  "Guarda a destra! (tasto 'PageDown')";
		tutorMessageList[(int)TutorMessage.E_RIGHTWINDOW] =  "Guarda a destra! (tasto 'PageDown')";
		// Both brake-release entries hold empty strings, so their slots are filled without text.
		tutorMessageList[(int)TutorMessage.RELEASEBRAKE] =  "";
		tutorMessageList[(int)TutorMessage.E_RELEASEBRAKE] =  "";
		tutorMessageList[(int)TutorMessage.AFTER1TL] =  "Controlla la corsia laterale piè avanti! Quando ci sono delle strade secondarie bisogna stare particolarmente attenti perche qualcuno potrebbe non osservare la precedenza. In questo modo puoi evitare un possibile incidente!";
		tutorMessageList[(int)TutorMessage.BEFORE2CROSSROAD] =  "Ad una strada con lo 'Stop' devi fermarti, anche se non arrivano veicoli dalle altre direzioni. Ah, lo sapevi già? Benissimo! Allo stop svolteremo a destra, perciò inserisci la freccia verso destra. (tasto 'Alt')";
		// BEFORE3CROSSROAD, IMKREIS, E_KONTROLBLICK, VERGISSNICHTBLINKER, LIGHTOFF and E_LIGHTOFF
		// are all empty strings in this table, while BEFORE3CROSSROAD1 and BEFORE3CROSSROAD2 carry
		// text.
		tutorMessageList[(int)TutorMessage.BEFORE3CROSSROAD] =  "";
		tutorMessageList[(int)TutorMessage.PEDESTRIANPASS] =  "Lascia passare i pedoni per favore.";
		tutorMessageList[(int)TutorMessage.E_PEDESTRIANPASS] =  "Lascia passare il pedone!";
		// PARK and E_PARK differ in wording, while the two STOPENGINE entries are identical. In
		// the voice table, E_PARK, E_STOPENGINE and E_APPLYHANDBRAKE each still get their own
		// clip: msg43, msg44 and msg45.
		tutorMessageList[(int)TutorMessage.PARK] =  "Con il tasto 'P' puoi parcheggiare.";
		tutorMessageList[(int)TutorMessage.STOPENGINE] =  "Con il tasto 'S' spegni il motore.";
		tutorMessageList[(int)TutorMessage.APPLYHANDBRAKE] =  "Con il tasto 'H' tiri il freno a mano.";
		tutorMessageList[(int)TutorMessage.E_PARK] =  "Con il tasto 'P' parcheggia.";
		tutorMessageList[(int)TutorMessage.E_STOPENGINE] =  "Con il tasto 'S' spegni il motore.";
		tutorMessageList[(int)TutorMessage.E_APPLYHANDBRAKE] =  "Con il tasto 'H' tira il freno a mano.";
		tutorMessageList[(int)TutorMessage.IMKREIS] =  "";
		tutorMessageList[(int)TutorMessage.FOURTHCROSSROAD] =  "All'incrocio svoltiamo a destra e torniamo al parcheggio dal quale siamo partiti. Vedi il pedone? Anche se il semaforo diventa verde, ha lui la precedenza. Sai perche ? Se non lo sai ancora, lo imparerai nel prossimo capitolo di teoria. Inserisci il lampeggiante destro! (tasto 'Alt')";
		tutorMessageList[(int)TutorMessage.PARKPLATZ] =  "Complimenti, te la sei cavata egregiamente! Ci vediamo alla prossima simulazione!";
		tutorMessageList[(int)TutorMessage.KONTROLBLICK] =  "Quando vedi uno spazio sufficientemente grande partiamo. Da ultimo guarda dal finestrino sinistro. (tasto 'Del')";
		tutorMessageList[(int)TutorMessage.E_KONTROLBLICK] =  "";
		tutorMessageList[(int)TutorMessage.ACCEL_TURN_SWITCH] =  "Spostati a sinistra e disinserisci il lampeggiatore! (tasto 'Alt')";
		// E_REDLIGHT through E_KREISVORTRITT have no plain counterpart and name no key.
		tutorMessageList[(int)TutorMessage.E_REDLIGHT] =  "Il semaforo era rosso!";
		tutorMessageList[(int)TutorMessage.E_KILLPEDESTRIAN] =  "Attenzione, frena!";
		tutorMessageList[(int)TutorMessage.E_ACCIDENT] =  "Ti sei scontrato con un altro veicolo!";
		tutorMessageList[(int)TutorMessage.E_SPEEDING] =  "Attenzione, bisogna adattare la velocità!";
		tutorMessageList[(int)TutorMessage.E_CURVESPEEDING] =  "Riduci la velocità!";
		tutorMessageList[(int)TutorMessage.E_NOPASSAGE] =  "Attenzione, divieto di circolazione!";
		tutorMessageList[(int)TutorMessage.E_KREISVORTRITT] =  "Osserva la precedenza nella rotonda!";
		tutorMessageList[(int)TutorMessage.START_PRESSBRAKE] =  "Schiacciare il pedale del freno. (tasto 'freccia in giè')";
		// START_REARMIRROR and START_LEFTMIRROR share one sentence but map to different clips,
		// msg06d and msg06e.
		tutorMessageList[(int)TutorMessage.START_REARMIRROR] =  "Prima guardi nello specchietto retrovisore (tasto 'Home') poi nello specchietto esterno sinistro (tasto 'Insert').";
		tutorMessageList[(int)TutorMessage.START_LEFTMIRROR] =  "Prima guardi nello specchietto retrovisore (tasto 'Home') poi nello specchietto esterno sinistro (tasto 'Insert').";
		tutorMessageList[(int)TutorMessage.BEFOREPARKING] =  "Ora parcheggia di nuovo a destra. Inserisci il lampeggiante destro! (tasto 'Alt')";
		tutorMessageList[(int)TutorMessage.RIGHTBLINKERON] =  "Inserisci il lampeggiante destro! (tasto 'Alt')";
		tutorMessageList[(int)TutorMessage.RIGHTBLINKEROFF] =  "Disinserisci il lampeggiatore di destra! (tasto 'Alt')";
		tutorMessageList[(int)TutorMessage.LEFTBLINKERON] =  "Inserisci il lampeggiatore di sinistra. (tasto 'Ctrl')";
		tutorMessageList[(int)TutorMessage.LEFTBLINKEROFF] =  "Disinserisci il lampeggiatore di sinistra. (tasto 'Ctrl')";
		// Only E_LEFTBLINKER ties the left blinker, key 'Ctrl', to being in a parking space;
		// LEFTBLINKERON and LEFTBLINKEROFF name the same key without a place.
		tutorMessageList[(int)TutorMessage.E_LEFTBLINKER] =  "Ti trovi in un posteggio. Inserisci il lampeggiatore sinistro! (tasto 'Ctrl')";
		tutorMessageList[(int)TutorMessage.E_RIGHTBLINKERON] =  "Inserisci il lampeggiatore destro! (tasto 'Alt')";
		tutorMessageList[(int)TutorMessage.E_RIGHTBLINKEROFF] =  "Disinserisci il lampeggiatore destro! (tasto 'Alt')";
		tutorMessageList[(int)TutorMessage.VERGISSNICHTBLINKER] =  "";
		// LIGHTON and E_LIGHTON both name key 'L', and in the voice table both map to msg27.
		tutorMessageList[(int)TutorMessage.LIGHTON] =  "Accender le luci! Luci di marcia diurna oppure anabbaglianti. Non luci di posizione. (tasto 'L')";
		tutorMessageList[(int)TutorMessage.LIGHTOFF] =  "";
		tutorMessageList[(int)TutorMessage.E_LIGHTON] =  "Accendere i fari anabbaglianti! (tasto 'L')";
		tutorMessageList[(int)TutorMessage.E_LIGHTOFF] =  "";
		tutorMessageList[(int)TutorMessage.RIGHTMIRROR] =  "Con il tasto 'PageUp' guarda nello specchietto destro. ";
		tutorMessageList[(int)TutorMessage.E_RIGHTMIRROR] =  "Con il tasto 'PageUp'guarda nello specchietto destro!";
    tutorMessageList[(int)TutorMessage.BEFORE3CROSSROAD1] =  "Per quanto riguarda la rotonda, ha sempre la precedenza chi si trova già nella stessa, quindi  vale la precedenza da sinistra. Se nella rotonda non ci sono veicoli non devi fermarti.";
    tutorMessageList[(int)TutorMessage.BEFORE3CROSSROAD2] =  "Svoltiamo nella prima strada a destra. Inserisci il lampeggiante destro! (tasto 'Alt')";
		// NONE gets an empty string here and { "" } in the voice table, so it has a non-null entry
		// in both.
		tutorMessageList[(int)TutorMessage.NONE] =  "";
	}
	
	/// <summary>
	/// Builds the jagged voice table, which holds an ordered array of clip part names per
	/// TutorMessage so that one message can span several clips. Like the text table, it is replaced
	/// on each call and addressed by (int)TutorMessage. Line order is free, but the names inside
	/// each inner array stay in the order written.
	/// </summary>
	protected override void BuildSoundMsgPartNameListList()
	{
		// Only the outer array exists at first. Every assignment below supplies an inner array
		// with at least one element, including the silent entries, which hold a single empty name.
		soundMsgPartNameListList = new string[TutorMessageList.tutorMessageCnt][];
		
		soundMsgPartNameListList[(int)TutorMessage.HELLO] =  new string[] { "msg01a", "msg01b", "msg01c", "msg01e", "msg02" };
		soundMsgPartNameListList[(int)TutorMessage.FASTEN] =  new string[] { "" };
		soundMsgPartNameListList[(int)TutorMessage.E_FASTEN] =  new string[] { "msg30" };
		soundMsgPartNameListList[(int)TutorMessage.STARTENGINE] =  new string[] { "msg04" };
		soundMsgPartNameListList[(int)TutorMessage.RELEASEHANDBRAKE] =  new string[] { "msg03" };
		soundMsgPartNameListList[(int)TutorMessage.E_RELEASEHANDBRAKE] =  new string[] { "msg32" };
		soundMsgPartNameListList[(int)TutorMessage.PRESSBRAKE] =  new string[] { "msg05" };
		soundMsgPartNameListList[(int)TutorMessage.E_PRESSBRAKE] =  new string[] { "msg33" };
		soundMsgPartNameListList[(int)TutorMessage.REARMIRROR] =  new string[] { "msg07" };
		soundMsgPartNameListList[(int)TutorMessage.E_REARMIRROR] =  new string[] { "msg35" };
		soundMsgPartNameListList[(int)TutorMessage.LEFTMIRROR] =  new string[] { "msg08" };
		soundMsgPartNameListList[(int)TutorMessage.E_LEFTMIRROR] =  new string[] { "msg36" };
		soundMsgPartNameListList[(int)TutorMessage.LEFTWINDOW] =  new string[] { "msg09" };
		soundMsgPartNameListList[(int)TutorMessage.E_LEFTWINDOW] =  new string[] { "msg37" };
		// DRIVE has three parts here, msg06a to msg06c.
		soundMsgPartNameListList[(int)TutorMessage.DRIVE] =  new string[] { "msg06a", "msg06b", "msg06c" };
		soundMsgPartNameListList[(int)TutorMessage.E_DRIVE] =  new string[] { "msg34" };
		soundMsgPartNameListList[(int)TutorMessage.GO] =  new string[] { "msg11a", "msg11b", "msg11c" };
		soundMsgPartNameListList[(int)TutorMessage.E_STARTENGINE] =  new string[] { "msg31" };
		soundMsgPartNameListList[(int)TutorMessage.BEFORE1TL] =  new string[] { "msg12a", "msg12b", "msg12c", "msg13" };
		soundMsgPartNameListList[(int)TutorMessage.GREENLIGHT] =  new string[] { "msg14" };
		soundMsgPartNameListList[(int)TutorMessage.E_GREENLIGHT] =  new string[] { "msg40" };
		soundMsgPartNameListList[(int)TutorMessage.RIGHTWINDOW] =  new string[] { "msg15" };
		soundMsgPartNameListList[(int)TutorMessage.E_RIGHTWINDOW] =  new string[] { "msg41" };
		soundMsgPartNameListList[(int)TutorMessage.RELEASEBRAKE] =  new string[] { "msg16" };
		soundMsgPartNameListList[(int)TutorMessage.E_RELEASEBRAKE] =  new string[] { "" };
		soundMsgPartNameListList[(int)TutorMessage.AFTER1TL] =  new string[] { "msg17a", "msg17b", "msg17c", "msg17d" };
		// Six parts: four from the msg18 group, then msg17e, a letter of the msg17 group that
		// AFTER1TL above does not list, then msg13.
		soundMsgPartNameListList[(int)TutorMessage.BEFORE2CROSSROAD] =  new string[] { "msg18a", "msg18b", "msg18c", "msg18d", "msg17e", "msg13" };
		soundMsgPartNameListList[(int)TutorMessage.BEFORE3CROSSROAD] =  new string[] { "" };
		soundMsgPartNameListList[(int)TutorMessage.PEDESTRIANPASS] =  new string[] { "msg20" };
		soundMsgPartNameListList[(int)TutorMessage.E_PEDESTRIANPASS] =  new string[] { "msg42" };
		soundMsgPartNameListList[(int)TutorMessage.PARK] =  new string[] { "msg21" };
		soundMsgPartNameListList[(int)TutorMessage.STOPENGINE] =  new string[] { "msg22" };
		soundMsgPartNameListList[(int)TutorMessage.APPLYHANDBRAKE] =  new string[] { "msg23" };
		soundMsgPartNameListList[(int)TutorMessage.E_PARK] =  new string[] { "msg43" };
		soundMsgPartNameListList[(int)TutorMessage.E_STOPENGINE] =  new string[] { "msg44" };
		soundMsgPartNameListList[(int)TutorMessage.E_APPLYHANDBRAKE] =  new string[] { "msg45" };
		soundMsgPartNameListList[(int)TutorMessage.IMKREIS] =  new string[] { "" };
		soundMsgPartNameListList[(int)TutorMessage.FOURTHCROSSROAD] =  new string[] { "msg25a", "msg25b", "msg25c", "msg25d", "msg25e", "msg13" };
		soundMsgPartNameListList[(int)TutorMessage.PARKPLATZ] =  new string[] { "msg26" };
    // Lists msg28b before msg28a, so part order is set per entry and need not follow the letter
    // suffix.
    soundMsgPartNameListList[(int)TutorMessage.KONTROLBLICK] =  new string[] { "msg28b", "msg28a" };
    soundMsgPartNameListList[(int)TutorMessage.E_KONTROLBLICK] =  new string[] { "" };
		soundMsgPartNameListList[(int)TutorMessage.ACCEL_TURN_SWITCH] =  new string[] { "msg29" };
		soundMsgPartNameListList[(int)TutorMessage.E_REDLIGHT] =  new string[] { "msg46" };
		soundMsgPartNameListList[(int)TutorMessage.E_KILLPEDESTRIAN] =  new string[] { "msg47" };
		soundMsgPartNameListList[(int)TutorMessage.E_ACCIDENT] =  new string[] { "msg48" };
		soundMsgPartNameListList[(int)TutorMessage.E_SPEEDING] =  new string[] { "msg51" };
		soundMsgPartNameListList[(int)TutorMessage.E_CURVESPEEDING] =  new string[] { "msg49" };
		soundMsgPartNameListList[(int)TutorMessage.E_NOPASSAGE] =  new string[] { "msg50" };
		soundMsgPartNameListList[(int)TutorMessage.E_KREISVORTRITT] =  new string[] { "msg55" };
		soundMsgPartNameListList[(int)TutorMessage.START_PRESSBRAKE] =  new string[] { "msg03_2" };
		soundMsgPartNameListList[(int)TutorMessage.START_REARMIRROR] =  new string[] { "msg06d" };
		soundMsgPartNameListList[(int)TutorMessage.START_LEFTMIRROR] =  new string[] { "msg06e" };
		// msg13 closes BEFORE1TL, BEFORE2CROSSROAD, FOURTHCROSSROAD, BEFOREPARKING and
		// BEFORE3CROSSROAD2, and stands alone for RIGHTBLINKERON, making six entries in this
		// table. E_RIGHTBLINKERON uses its own clip, msg39.
		soundMsgPartNameListList[(int)TutorMessage.BEFOREPARKING] =  new string[] { "BEFOREPARKING", "msg13" };
		soundMsgPartNameListList[(int)TutorMessage.RIGHTBLINKERON] =  new string[] { "msg13" };
		// RIGHTBLINKEROFF and E_RIGHTBLINKEROFF both name the part E_RIGHTBLINKEROFF, so one clip
		// serves both.
		soundMsgPartNameListList[(int)TutorMessage.RIGHTBLINKEROFF] =  new string[] { "E_RIGHTBLINKEROFF" };
		soundMsgPartNameListList[(int)TutorMessage.LEFTBLINKERON] =  new string[] { "msg10" };
		soundMsgPartNameListList[(int)TutorMessage.LEFTBLINKEROFF] =  new string[] { "" };
		soundMsgPartNameListList[(int)TutorMessage.E_LEFTBLINKER] =  new string[] { "msg38" };
		soundMsgPartNameListList[(int)TutorMessage.E_RIGHTBLINKERON] =  new string[] { "msg39" };
		soundMsgPartNameListList[(int)TutorMessage.E_RIGHTBLINKEROFF] =  new string[] { "E_RIGHTBLINKEROFF" };
		soundMsgPartNameListList[(int)TutorMessage.VERGISSNICHTBLINKER] =  new string[] { "" };
		soundMsgPartNameListList[(int)TutorMessage.LIGHTON] =  new string[] { "msg27" };
		soundMsgPartNameListList[(int)TutorMessage.LIGHTOFF] =  new string[] { "" };
		soundMsgPartNameListList[(int)TutorMessage.E_LIGHTON] =  new string[] { "msg27" };
		soundMsgPartNameListList[(int)TutorMessage.E_LIGHTOFF] =  new string[] { "" };
		// RIGHTMIRROR and E_RIGHTMIRROR likewise share the single part E_RIGHTMIRROR.
		soundMsgPartNameListList[(int)TutorMessage.RIGHTMIRROR] =  new string[] { "E_RIGHTMIRROR" };
    soundMsgPartNameListList[(int)TutorMessage.E_RIGHTMIRROR] =  new string[] { "E_RIGHTMIRROR" };
    // BEFORE3CROSSROAD1 has three msg19 parts here, a to c, and the next entry starts with msg19d
    // before msg13.
    soundMsgPartNameListList[(int)TutorMessage.BEFORE3CROSSROAD1] =  new string[] { "msg19a", "msg19b", "msg19c" };
    soundMsgPartNameListList[(int)TutorMessage.BEFORE3CROSSROAD2] =  new string[] { "msg19d", "msg13" };
    soundMsgPartNameListList[(int)TutorMessage.NONE] =  new string[] { "" };
	}
}
