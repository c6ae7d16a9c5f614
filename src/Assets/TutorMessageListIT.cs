using UnityEngine;

public class TutorMessageListIT : TutorMessageList 
{
	public TutorMessageListIT()
	{
	}
	
	protected override void BuildTutorMessageList()
	{
		tutorMessageList = new string[TutorMessageList.tutorMessageCnt];
		tutorMessageList[11] =  "Ciao, sono Paula. Dato che questa å la prima ora di lezione con il simulatore di guida, cominciamo con calma. Prima della partenza e durante il viaggio ti do ancora qualche consiglio. Prima di partire devi sapere che il viaggio comincia già prima di mettere in moto il veicolo. Per prima cosa devi allacciare la cintura di sicurezza. (tasto 'G')";
		tutorMessageList[12] =  "";
		tutorMessageList[45] =  "Con il tasto 'G' allaccia la cintura.";
		tutorMessageList[38] =  "Ora puoi avviare il motore. (tasto 'S')";
		tutorMessageList[30] =  "Ora devi sbloccare il freno a mano (tasto 'H') e schiacciare il pedale del freno. (tasto 'freccia in giè')";
		tutorMessageList[62] =  "Con il tasto 'H' allentare il freno a mano.";
		tutorMessageList[27] =  "Frena con il tasto 'freccia in giè'.";
		tutorMessageList[58] =  "Con il tasto 'freccia in giè' frena.";
		tutorMessageList[28] =  "Guarda nello specchietto retrovisore! (tasto 'Home')";
		tutorMessageList[59] =  "Guarda nello specchietto retrovisore! (tasto 'Home')";
		tutorMessageList[20] =  "Guarda nello specchietto sinistro usando il tasto 'Insert'.";
		tutorMessageList[51] =  "Con il tasto 'insert' guarda nello specchietto sinistro!";
		tutorMessageList[21] =  "Guarda a sinistra! (tasto 'Del')";
		tutorMessageList[52] =  "Guarda a sinistra! (tasto 'Del')";
		tutorMessageList[10] =  "Ma che bravo! Dove hai imparato? Adesso puoi cambiare su 'guida' (tasto 'D') E osservare il traffico sulla strada.";
		tutorMessageList[44] =  "Attiva la modalità 'partenza' (tasto 'freccia in giè')";
		tutorMessageList[14] =  "Å veramente la prima volta con il simulatore? Rimaniamo sulla corsia di destra e al semaforo svoltiamo a destra . Cerca di tenere d'occhio costantemente il traffico attorno a te.";
		tutorMessageList[68] =  "Con il tasto 'S' avvia il motore.";
		tutorMessageList[4] =  "Quando il semaforo diventa verde, guarda brevemente a destra per assicurarti che nessun ciclista si sia avvicinato a te (tasto 'PageDown'). Quando la via é libera si può proseguire, quindi inserirei la freccia verso destra! (tasto 'Alt')";
		tutorMessageList[15] =  "Aspetta finche il semaforo sia diventato verde!";
		tutorMessageList[46] =  "Aspetta il segnale verde!";
		tutorMessageList[34] =  "Guarda a destra! (tasto 'PageDown')";
		tutorMessageList[66] =  "Guarda a destra! (tasto 'PageDown')";
		tutorMessageList[29] =  "";
		tutorMessageList[61] =  "";
		tutorMessageList[2] =  "Controlla la corsia laterale piè avanti! Quando ci sono delle strade secondarie bisogna stare particolarmente attenti perche qualcuno potrebbe non osservare la precedenza. In questo modo puoi evitare un possibile incidente!";
		tutorMessageList[5] =  "Ad una strada con lo 'Stop' devi fermarti, anche se non arrivano veicoli dalle altre direzioni. Ah, lo sapevi già? Benissimo! Allo stop svolteremo a destra, perciò inserisci la freccia verso destra. (tasto 'Alt')";
		tutorMessageList[6] =  "";
		tutorMessageList[26] =  "Lascia passare i pedoni per favore.";
		tutorMessageList[57] =  "Lascia passare il pedone!";
		tutorMessageList[24] =  "Con il tasto 'P' puoi parcheggiare.";
		tutorMessageList[39] =  "Con il tasto 'S' spegni il motore.";
		tutorMessageList[3] =  "Con il tasto 'H' tiri il freno a mano.";
		tutorMessageList[56] =  "Con il tasto 'P' parcheggia.";
		tutorMessageList[69] =  "Con il tasto 'S' spegni il motore.";
		tutorMessageList[42] =  "Con il tasto 'H' tira il freno a mano.";
		tutorMessageList[16] =  "";
		tutorMessageList[13] =  "All'incrocio svoltiamo a destra e torniamo al parcheggio dal quale siamo partiti. Vedi il pedone? Anche se il semaforo diventa verde, ha lui la precedenza. Sai perche ? Se non lo sai ancora, lo imparerai nel prossimo capitolo di teoria. Inserisci il lampeggiante destro! (tasto 'Alt')";
		tutorMessageList[25] =  "Complimenti, te la sei cavata egregiamente! Ci vediamo alla prossima simulazione!";
		tutorMessageList[17] =  "Quando vedi uno spazio sufficientemente grande partiamo. Da ultimo guarda dal finestrino sinistro. (tasto 'Del')";
		tutorMessageList[48] =  "";
		tutorMessageList[1] =  "Spostati a sinistra e disinserisci il lampeggiatore! (tasto 'Alt')";
		tutorMessageList[60] =  "Il semaforo era rosso!";
		tutorMessageList[47] =  "Attenzione, frena!";
		tutorMessageList[41] =  "Ti sei scontrato con un altro veicolo!";
		tutorMessageList[67] =  "Attenzione, bisogna adattare la velocità!";
		tutorMessageList[43] =  "Riduci la velocità!";
		tutorMessageList[55] =  "Attenzione, divieto di circolazione!";
		tutorMessageList[49] =  "Osserva la precedenza nella rotonda!";
		tutorMessageList[36] =  "Schiacciare il pedale del freno. (tasto 'freccia in giè')";
		tutorMessageList[37] =  "Prima guardi nello specchietto retrovisore (tasto 'Home') poi nello specchietto esterno sinistro (tasto 'Insert').";
		tutorMessageList[35] =  "Prima guardi nello specchietto retrovisore (tasto 'Home') poi nello specchietto esterno sinistro (tasto 'Insert').";
		tutorMessageList[9] =  "Ora parcheggia di nuovo a destra. Inserisci il lampeggiante destro! (tasto 'Alt')";
		tutorMessageList[32] =  "Inserisci il lampeggiante destro! (tasto 'Alt')";
		tutorMessageList[31] =  "Disinserisci il lampeggiatore di destra! (tasto 'Alt')";
		tutorMessageList[19] =  "Inserisci il lampeggiatore di sinistra. (tasto 'Ctrl')";
		tutorMessageList[18] =  "Disinserisci il lampeggiatore di sinistra. (tasto 'Ctrl')";
		tutorMessageList[50] =  "Ti trovi in un posteggio. Inserisci il lampeggiatore sinistro! (tasto 'Ctrl')";
		tutorMessageList[64] =  "Inserisci il lampeggiatore destro! (tasto 'Alt')";
		tutorMessageList[63] =  "Disinserisci il lampeggiatore destro! (tasto 'Alt')";
		tutorMessageList[40] =  "";
		tutorMessageList[23] =  "Accender le luci! Luci di marcia diurna oppure anabbaglianti. Non luci di posizione. (tasto 'L')";
		tutorMessageList[22] =  "";
		tutorMessageList[54] =  "Accendere i fari anabbaglianti! (tasto 'L')";
		tutorMessageList[53] =  "";
		tutorMessageList[33] =  "Con il tasto 'PageUp' guarda nello specchietto destro. ";
		tutorMessageList[65] =  "Con il tasto 'PageUp'guarda nello specchietto destro!";
    tutorMessageList[7] =  "Per quanto riguarda la rotonda, ha sempre la precedenza chi si trova già nella stessa, quindi  vale la precedenza da sinistra. Se nella rotonda non ci sono veicoli non devi fermarti.";
    tutorMessageList[8] =  "Svoltiamo nella prima strada a destra. Inserisci il lampeggiante destro! (tasto 'Alt')";
		tutorMessageList[0] =  "";
	}
	
	protected override void BuildSoundMsgPartNameListList()
	{
		soundMsgPartNameListList = new string[TutorMessageList.tutorMessageCnt][];
		
		soundMsgPartNameListList[11] =  new string[] { "msg01a", "msg01b", "msg01c", "msg01e", "msg02" };
		soundMsgPartNameListList[12] =  new string[] { "" };
		soundMsgPartNameListList[45] =  new string[] { "msg30" };
		soundMsgPartNameListList[38] =  new string[] { "msg04" };
		soundMsgPartNameListList[30] =  new string[] { "msg03" };
		soundMsgPartNameListList[62] =  new string[] { "msg32" };
		soundMsgPartNameListList[27] =  new string[] { "msg05" };
		soundMsgPartNameListList[58] =  new string[] { "msg33" };
		soundMsgPartNameListList[28] =  new string[] { "msg07" };
		soundMsgPartNameListList[59] =  new string[] { "msg35" };
		soundMsgPartNameListList[20] =  new string[] { "msg08" };
		soundMsgPartNameListList[51] =  new string[] { "msg36" };
		soundMsgPartNameListList[21] =  new string[] { "msg09" };
		soundMsgPartNameListList[52] =  new string[] { "msg37" };
		soundMsgPartNameListList[10] =  new string[] { "msg06a", "msg06b", "msg06c" };
		soundMsgPartNameListList[44] =  new string[] { "msg34" };
		soundMsgPartNameListList[14] =  new string[] { "msg11a", "msg11b", "msg11c" };
		soundMsgPartNameListList[68] =  new string[] { "msg31" };
		soundMsgPartNameListList[4] =  new string[] { "msg12a", "msg12b", "msg12c", "msg13" };
		soundMsgPartNameListList[15] =  new string[] { "msg14" };
		soundMsgPartNameListList[46] =  new string[] { "msg40" };
		soundMsgPartNameListList[34] =  new string[] { "msg15" };
		soundMsgPartNameListList[66] =  new string[] { "msg41" };
		soundMsgPartNameListList[29] =  new string[] { "msg16" };
		soundMsgPartNameListList[61] =  new string[] { "" };
		soundMsgPartNameListList[2] =  new string[] { "msg17a", "msg17b", "msg17c", "msg17d" };
		soundMsgPartNameListList[5] =  new string[] { "msg18a", "msg18b", "msg18c", "msg18d", "msg17e", "msg13" };
		soundMsgPartNameListList[6] =  new string[] { "" };
		soundMsgPartNameListList[26] =  new string[] { "msg20" };
		soundMsgPartNameListList[57] =  new string[] { "msg42" };
		soundMsgPartNameListList[24] =  new string[] { "msg21" };
		soundMsgPartNameListList[39] =  new string[] { "msg22" };
		soundMsgPartNameListList[3] =  new string[] { "msg23" };
		soundMsgPartNameListList[56] =  new string[] { "msg43" };
		soundMsgPartNameListList[69] =  new string[] { "msg44" };
		soundMsgPartNameListList[42] =  new string[] { "msg45" };
		soundMsgPartNameListList[16] =  new string[] { "" };
		soundMsgPartNameListList[13] =  new string[] { "msg25a", "msg25b", "msg25c", "msg25d", "msg25e", "msg13" };
		soundMsgPartNameListList[25] =  new string[] { "msg26" };
    soundMsgPartNameListList[17] =  new string[] { "msg28b", "msg28a" };
    soundMsgPartNameListList[48] =  new string[] { "" };
		soundMsgPartNameListList[1] =  new string[] { "msg29" };
		soundMsgPartNameListList[60] =  new string[] { "msg46" };
		soundMsgPartNameListList[47] =  new string[] { "msg47" };
		soundMsgPartNameListList[41] =  new string[] { "msg48" };
		soundMsgPartNameListList[67] =  new string[] { "msg51" };
		soundMsgPartNameListList[43] =  new string[] { "msg49" };
		soundMsgPartNameListList[55] =  new string[] { "msg50" };
		soundMsgPartNameListList[49] =  new string[] { "msg55" };
		soundMsgPartNameListList[36] =  new string[] { "msg03_2" };
		soundMsgPartNameListList[37] =  new string[] { "msg06d" };
		soundMsgPartNameListList[35] =  new string[] { "msg06e" };
		soundMsgPartNameListList[9] =  new string[] { "BEFOREPARKING", "msg13" };
		soundMsgPartNameListList[32] =  new string[] { "msg13" };
		soundMsgPartNameListList[31] =  new string[] { "E_RIGHTBLINKEROFF" };
		soundMsgPartNameListList[19] =  new string[] { "msg10" };
		soundMsgPartNameListList[18] =  new string[] { "" };
		soundMsgPartNameListList[50] =  new string[] { "msg38" };
		soundMsgPartNameListList[64] =  new string[] { "msg39" };
		soundMsgPartNameListList[63] =  new string[] { "E_RIGHTBLINKEROFF" };
		soundMsgPartNameListList[40] =  new string[] { "" };
		soundMsgPartNameListList[23] =  new string[] { "msg27" };
		soundMsgPartNameListList[22] =  new string[] { "" };
		soundMsgPartNameListList[54] =  new string[] { "msg27" };
		soundMsgPartNameListList[53] =  new string[] { "" };
		soundMsgPartNameListList[33] =  new string[] { "E_RIGHTMIRROR" };
    soundMsgPartNameListList[65] =  new string[] { "E_RIGHTMIRROR" };
    soundMsgPartNameListList[7] =  new string[] { "msg19a", "msg19b", "msg19c" };
    soundMsgPartNameListList[8] =  new string[] { "msg19d", "msg13" };
    soundMsgPartNameListList[0] =  new string[] { "" };
	}
}
