/*
 * Supplies the French text and the matching voice-clip part names for every tutor message of the
 * driving lesson by overriding the two build hooks inherited from TutorMessageList.
 * BuildTutorMessageList fills one string per TutorMessage value, and BuildSoundMsgPartNameListList
 * fills, for the same value, an ordered array of clip part names. Both tables are sized by
 * TutorMessageList.tutorMessageCnt and indexed by the enum cast to int, so the text and the voice
 * parts of one message sit at the same index. Neither method reads the other's table, so they can
 * run in either order.
 */
using UnityEngine;

/// <summary>
/// Keeps no state of its own; it writes only into the tutorMessageList and soundMsgPartNameListList
/// fields declared on the base class.
/// </summary>
public class TutorMessageListFR : TutorMessageList 
{

	/// <summary>
	/// Adds nothing: the base class's parameterless constructor runs first, and this body does no
	/// further work.
	/// </summary>
	public TutorMessageListFR () 
	{
	}
	

	/// <summary>
	/// Replaces the whole text table with a fresh array, so a second call discards earlier entries
	/// instead of merging with them. Every assignment names its slot through (int)TutorMessage, so
	/// reordering these lines changes nothing. A value listed twice would keep its later text, and
	/// a value whose int is tutorMessageCnt or larger would throw IndexOutOfRangeException.
	/// </summary>
	protected override void BuildTutorMessageList()
	{
		// A new string array starts with every slot null, so a TutorMessage value missing from the
		// list below would stay null rather than empty.
		tutorMessageList = new string[TutorMessageList.tutorMessageCnt];
		// Key names are written into the sentences themselves, so rebinding an input means editing
		// every string that names it. For 'G' that is this greeting and also E_FASTEN.
		tutorMessageList[(int)TutorMessage.HELLO] =  "Bonjour, je m’appelle Martin. Nous commencerons doucement, vu que c’est ta première heure dans le simulateur de conduite. Avant la conduite, mais aussi pendant, je te donnerai quelques indications. Sache tout d’abord que la conduite commence avant même de démarrer le moteur. Il faut d’abord mettre ta ceinture (Touche 'G').";
		// Filled with an empty string rather than left null; the matching voice entry is a
		// one-element array holding an empty name.
		tutorMessageList[(int)TutorMessage.FASTEN] =  "";
		tutorMessageList[(int)TutorMessage.E_FASTEN] =  "Avec la touche 'G' attache ta ceinture.";
		tutorMessageList[(int)TutorMessage.STARTENGINE] =  "Bien, maintenant démarre le moteur. (Touche 'S')";
		// One sentence asks for two inputs, 'H' and the down arrow, while its voice list below has
		// the single part msg03.
		tutorMessageList[(int)TutorMessage.RELEASEHANDBRAKE] =  "Bien, desserre maintenant le frein à main (Touche 'H') et appuie sur la pédale de frein avec ton pied ('flèche vers le bas').";
		tutorMessageList[(int)TutorMessage.E_RELEASEHANDBRAKE] =  "Avec la touche 'H' desserre le frein à main.";
		tutorMessageList[(int)TutorMessage.PRESSBRAKE] =  "Pour freiner, appuie sur la touche 'flèche vers le bas'!";
		tutorMessageList[(int)TutorMessage.E_PRESSBRAKE] =  "Avec la touche 'flèche vers le bas' freine. ";
		tutorMessageList[(int)TutorMessage.REARMIRROR] =  "Regardes dans le rétroviseur interne. (Touche 'Home')";
		tutorMessageList[(int)TutorMessage.E_REARMIRROR] =  "Regarde ton rétroviseur interne! (Touche 'Home')";
		tutorMessageList[(int)TutorMessage.LEFTMIRROR] =  "Jette un regard dans ton rétroviseur gauche avec la touche ‘Insert’";
		tutorMessageList[(int)TutorMessage.E_LEFTMIRROR] =  "Regarde ton rétroviseur gauche avec la touche 'Insert'!";
		tutorMessageList[(int)TutorMessage.LEFTWINDOW] =  "Regarde à ta gauche! (Touche 'Del')";
		tutorMessageList[(int)TutorMessage.E_LEFTWINDOW] =  "Regarde à gauche! (Touche 'Del')";
		tutorMessageList[(int)TutorMessage.DRIVE] =  "Hey! Où as-tu appris cela? Maintenant tu peux passer en mode 'Drive' (Touche 'D') et observer le trafic de la route.";
		tutorMessageList[(int)TutorMessage.E_DRIVE] =  "Passe en mode de conduite ‘Drive’! (Touche 'D')";
		tutorMessageList[(int)TutorMessage.GO] =  "Est-ce qu’il s’agit vraiment de ta première heure sur le simulateur ? Nous restons sur la voie de droite jusqu’au feu, là nous tournerons à droite. Essaie de garder constamment une vue sur le trafic autour de toi.";
		tutorMessageList[(int)TutorMessage.E_STARTENGINE] =  "Avec la touche 'S' démarre le moteur. ";
		// Ends with the same right-blinker request that RIGHTBLINKERON holds on its own. In the
		// voice table both finish with the clip msg13, which is the last of four parts here.
		tutorMessageList[(int)TutorMessage.BEFORE1TL] =  "Regarde rapidement à droite, lorsque le feu passera au vert (Touche 'PageDown') pour vérifier s’il n’y a pas de cycliste qui s’est glissé à coté de ton véhicule. Lorsque la voie est libre, on continue. Enclenche le clignoteur droit! (Touche 'Alt')";
		tutorMessageList[(int)TutorMessage.GREENLIGHT] =  "Attends, s’il te plaît, que le feu passe au vert !";
		tutorMessageList[(int)TutorMessage.E_GREENLIGHT] =  "Attends que le feu soit vert s’il te plaît !";
		tutorMessageList[(int)TutorMessage.RIGHTWINDOW] =  "Regarde à droite! (Touche 'PageDown')";
		tutorMessageList[(int)TutorMessage.E_RIGHTWINDOW] =  "Regarde à droite! (Touche 'PageDown')";
		tutorMessageList[(int)TutorMessage.RELEASEBRAKE] =  "Retire ton pied de la pédale de frein !";
		// E_RELEASEBRAKE is empty while RELEASEBRAKE above carries text; the voice table mirrors
		// this with msg16 against an empty name.
		tutorMessageList[(int)TutorMessage.E_RELEASEBRAKE] =  "";
		tutorMessageList[(int)TutorMessage.AFTER1TL] =  "Observe bien les sorties de routes latérales devant toi! Ça vaut toujours la peine d’être plus particulièrement attentif, lorsque l’on croise d’autres routes, car quelqu’un pourrait ne pas respecter la priorité.";
		tutorMessageList[(int)TutorMessage.BEFORE2CROSSROAD] =  "Au stop il faut t’arrêter qu’il y ait ou non des véhicules venant des autres directions. Ah, tu le savais déjà? Très bien! N’oublie pas d’enclencher le clignoteur! (Touche 'Alt') Au prochain Stop nous tournerons à droite.";
		// BEFORE3CROSSROAD stays empty, while BEFORE3CROSSROAD1 and BEFORE3CROSSROAD2 near the end
		// of this method both carry text.
		tutorMessageList[(int)TutorMessage.BEFORE3CROSSROAD] =  "";
		tutorMessageList[(int)TutorMessage.PEDESTRIANPASS] =  "Laisse traverser le piéton, s’il te plaît.";
		tutorMessageList[(int)TutorMessage.E_PEDESTRIANPASS] =  "S’il te plaît laisse passer les piétons !";
		// PARK and E_PARK hold identical text, as do STOPENGINE and E_STOPENGINE. The voice table
		// gives each pair one shared clip, msg21 and msg22.
		tutorMessageList[(int)TutorMessage.PARK] =  "Avec la touche 'P' passe en mode de parcage.";
		tutorMessageList[(int)TutorMessage.STOPENGINE] =  "Avec la touche 'S' éteins le moteur.";
		tutorMessageList[(int)TutorMessage.APPLYHANDBRAKE] =  "Avec la touche 'H' tire le frein à main.";
		tutorMessageList[(int)TutorMessage.E_PARK] =  "Avec la touche 'P' passe en mode de parcage.";
		tutorMessageList[(int)TutorMessage.E_STOPENGINE] =  "Avec la touche 'S' éteins le moteur.";
		tutorMessageList[(int)TutorMessage.E_APPLYHANDBRAKE] =  "Avec la touche 'H' serre le frein à main.";
		tutorMessageList[(int)TutorMessage.IMKREIS] =  "";
		tutorMessageList[(int)TutorMessage.FOURTHCROSSROAD] =  "A l’intersection nous obliquons à droite pour nous arrêter sur le parking duquel nous sommes partis. Est-ce que tu as vu le piéton? Même si le feu passe maintenant au vert, il a la priorité. Sais-tu pourquoi ? Si ce n’est pas le cas tu l’apprendras prochainement dans un des chapitres théoriques. Enclenche le clignoteur droit! (Touche 'Alt')";
		tutorMessageList[(int)TutorMessage.PARKPLATZ] =  "Félicitations, tu t’es surpassé! Nous nous reverrons à la prochaine simulation!";
		tutorMessageList[(int)TutorMessage.KONTROLBLICK] =  "Lorsque tu verras un espace assez grand nous démarrons. Pour finir jette un regard sur ta gauche. (Touche 'Del')";
		tutorMessageList[(int)TutorMessage.E_KONTROLBLICK] =  "";
		tutorMessageList[(int)TutorMessage.ACCEL_TURN_SWITCH] =  "Oblique à droite et éteins le clignoteur! (Touche 'Alt')";
		// From E_REDLIGHT through E_KREISVORTRITT, each E_ entry has no plain counterpart in this
		// table and names no key.
		tutorMessageList[(int)TutorMessage.E_REDLIGHT] =  "Le feu était rouge!";
		tutorMessageList[(int)TutorMessage.E_KILLPEDESTRIAN] =  "Attention! Freine !";
		tutorMessageList[(int)TutorMessage.E_ACCIDENT] =  "Tu es entré en collision avec un autre véhicule!";
		tutorMessageList[(int)TutorMessage.E_SPEEDING] =  "Attention, adapte ta vitesse s’il te plaît !";
		tutorMessageList[(int)TutorMessage.E_CURVESPEEDING] =  "Réduis ta vitesse !";
		tutorMessageList[(int)TutorMessage.E_NOPASSAGE] =  "Attention ! Passage interdit !";
		tutorMessageList[(int)TutorMessage.E_KREISVORTRITT] =  "Respecte la priorité dans le giratoire s’il te plaît !";
		tutorMessageList[(int)TutorMessage.START_PRESSBRAKE] =  "Appuie sur la pédale de frein avec ton pied ('flèche vers le bas').";
		// START_REARMIRROR and START_LEFTMIRROR share one sentence naming both mirror keys in
		// order, 'Home' then 'Insert'. Their voice lists still differ: msg06d and msg06e.
		tutorMessageList[(int)TutorMessage.START_REARMIRROR] =  "D’abord tu regardes dans le rétroviseur interne. (Touche 'Home') puis dans le rétroviseur gauche (Touche 'Insert').";
		tutorMessageList[(int)TutorMessage.START_LEFTMIRROR] =  "D’abord tu regardes dans le rétroviseur interne. (Touche 'Home') puis dans le rétroviseur gauche (Touche 'Insert').";
		tutorMessageList[(int)TutorMessage.BEFOREPARKING] =  "Tu peux de nouveau te parquer à droite maintenant. Enclenche le clignoteur droit! (Touche 'Alt')";
		tutorMessageList[(int)TutorMessage.RIGHTBLINKERON] =  "Enclenche le clignoteur droit! (Touche 'Alt')";
		tutorMessageList[(int)TutorMessage.RIGHTBLINKEROFF] =  "Arrête ton clignoteur droit ! (Touche 'Alt')";
		tutorMessageList[(int)TutorMessage.LEFTBLINKERON] =  "S’il te plaît, enclenche le clignoteur gauche. (Touche 'Ctrl')";
		tutorMessageList[(int)TutorMessage.LEFTBLINKEROFF] =  "Arrête ton clignoteur gauche s’il te plaît (Touche ‘Ctrl’)";
		tutorMessageList[(int)TutorMessage.E_LEFTBLINKER] =  "Tu te trouves dans un parking, enclenche ton clignoteur gauche s’il te plaît ! (Touche 'Ctrl')";
		// E_RIGHTBLINKERON and E_RIGHTBLINKEROFF repeat the text of RIGHTBLINKERON and
		// RIGHTBLINKEROFF word for word.
		tutorMessageList[(int)TutorMessage.E_RIGHTBLINKERON] =  "Enclenche le clignoteur droit! (Touche 'Alt')";
		tutorMessageList[(int)TutorMessage.E_RIGHTBLINKEROFF] =  "Arrête ton clignoteur droit ! (Touche 'Alt')";
		tutorMessageList[(int)TutorMessage.VERGISSNICHTBLINKER] =  "";
		// LIGHTON names key 'L' like E_LIGHTON, while LIGHTOFF and E_LIGHTOFF are left empty.
		tutorMessageList[(int)TutorMessage.LIGHTON] =  "Allume tes feux !  Feux de jours ou de croisement. Pas les feux de positions. (Touche 'L')";
		tutorMessageList[(int)TutorMessage.LIGHTOFF] =  "";
		tutorMessageList[(int)TutorMessage.E_LIGHTON] =  "Allume tes feux! (Touche 'L')";
		tutorMessageList[(int)TutorMessage.E_LIGHTOFF] =  "";
		tutorMessageList[(int)TutorMessage.RIGHTMIRROR] =  "Jette un regard dans le rétroviseur droit avec la  touche 'PageUp'.";
		tutorMessageList[(int)TutorMessage.E_RIGHTMIRROR] =  "Jette un coup d’oeil dans le rétroviseur droit avec la touche 'PageUp'.";
		tutorMessageList[(int)TutorMessage.BEFORE3CROSSROAD1] =  "Dans les giratoires ce sont ceux qui s’y trouvent déjà engagés qui ont la priorité. La priorité est donc à gauche. Tu n’as pas besoin de t’arrêter lorsqu’il n’y aucun véhicule dans le giratoire.";
		tutorMessageList[(int)TutorMessage.BEFORE3CROSSROAD2] =  "Nous prendrons la première route à droite. Enclenche le clignoteur droit! (Touche 'Alt')";
		// NONE is set to an empty string here and to { "" } in the voice table, so even this value
		// has a non-null entry in both.
		tutorMessageList[(int)TutorMessage.NONE] =  "";
	}


	/// <summary>
	/// Builds a jagged array that holds, for each TutorMessage, an ordered array of clip part
	/// names, so one spoken message can be split across several clips; HELLO, for example, uses
	/// five. Like the text table, it is replaced wholesale on each call and addressed by
	/// (int)TutorMessage. Line order here therefore does not matter, while the names inside each
	/// inner array keep the order written.
	/// </summary>
	protected override void BuildSoundMsgPartNameListList()
	{
		// Only the outer array is allocated, and each outer slot is null until assigned. Every
		// assignment below supplies an inner array of at least one name, even the silent entries,
		// which hold a single empty string.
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
		// LEFTMIRROR reuses msg36, the same clip as E_LEFTMIRROR on the next line.
		soundMsgPartNameListList[(int)TutorMessage.LEFTMIRROR] =  new string[] { "msg36" };
		soundMsgPartNameListList[(int)TutorMessage.E_LEFTMIRROR] =  new string[] { "msg36" };
		soundMsgPartNameListList[(int)TutorMessage.LEFTWINDOW] =  new string[] { "msg09" };
		soundMsgPartNameListList[(int)TutorMessage.E_LEFTWINDOW] =  new string[] { "msg37" };
		soundMsgPartNameListList[(int)TutorMessage.DRIVE] =  new string[] { "msg06a", "msg06b" };
		soundMsgPartNameListList[(int)TutorMessage.E_DRIVE] =  new string[] { "msg34" };
		soundMsgPartNameListList[(int)TutorMessage.GO] =  new string[] { "msg11a", "msg11b", "msg11c" };
		soundMsgPartNameListList[(int)TutorMessage.E_STARTENGINE] =  new string[] { "msg31" };
		// The clip msg13 closes BEFORE1TL, BEFORE2CROSSROAD, FOURTHCROSSROAD, BEFOREPARKING and
		// BEFORE3CROSSROAD2, and stands alone for RIGHTBLINKERON and E_RIGHTBLINKERON. That is
		// seven entries in all, so replacing that one clip changes all of them.
		soundMsgPartNameListList[(int)TutorMessage.BEFORE1TL] =  new string[] { "msg12a", "msg12b", "msg12c", "msg13" };
		soundMsgPartNameListList[(int)TutorMessage.GREENLIGHT] =  new string[] { "msg14" };
		soundMsgPartNameListList[(int)TutorMessage.E_GREENLIGHT] =  new string[] { "msg40" };
		soundMsgPartNameListList[(int)TutorMessage.RIGHTWINDOW] =  new string[] { "msg15" };
		soundMsgPartNameListList[(int)TutorMessage.E_RIGHTWINDOW] =  new string[] { "msg41" };
		soundMsgPartNameListList[(int)TutorMessage.RELEASEBRAKE] =  new string[] { "msg16" };
		soundMsgPartNameListList[(int)TutorMessage.E_RELEASEBRAKE] =  new string[] { "" };
		soundMsgPartNameListList[(int)TutorMessage.AFTER1TL] =  new string[] { "msg17a", "msg17b", "msg17c", "msg17d" };
		soundMsgPartNameListList[(int)TutorMessage.BEFORE2CROSSROAD] =  new string[] { "msg18a", "msg18b", "msg18c", "msg18d", "msg13" };
		soundMsgPartNameListList[(int)TutorMessage.BEFORE3CROSSROAD] =  new string[] { "" };
		soundMsgPartNameListList[(int)TutorMessage.PEDESTRIANPASS] =  new string[] { "msg20" };
		soundMsgPartNameListList[(int)TutorMessage.E_PEDESTRIANPASS] =  new string[] { "msg42" };
		soundMsgPartNameListList[(int)TutorMessage.PARK] =  new string[] { "msg21" };
		soundMsgPartNameListList[(int)TutorMessage.STOPENGINE] =  new string[] { "msg22" };
		soundMsgPartNameListList[(int)TutorMessage.APPLYHANDBRAKE] =  new string[] { "msg23" };
		soundMsgPartNameListList[(int)TutorMessage.E_PARK] =  new string[] { "msg21" };
		soundMsgPartNameListList[(int)TutorMessage.E_STOPENGINE] =  new string[] { "msg22" };
		soundMsgPartNameListList[(int)TutorMessage.E_APPLYHANDBRAKE] =  new string[] { "msg45" };
		soundMsgPartNameListList[(int)TutorMessage.IMKREIS] =  new string[] { "" };
		// Six parts: five from the msg25 group, a to e, followed by the shared msg13.
		soundMsgPartNameListList[(int)TutorMessage.FOURTHCROSSROAD] =  new string[] { "msg25a", "msg25b", "msg25c", "msg25d", "msg25e", "msg13" };
		soundMsgPartNameListList[(int)TutorMessage.PARKPLATZ] =  new string[] { "msg26" };
		soundMsgPartNameListList[(int)TutorMessage.KONTROLBLICK] =  new string[] { "msg28a", "msg28b" };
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
		// Part names need not follow the msgNN pattern. BEFOREPARKING, RIGHTBLINKEROFF and
		// LEFTBLINKEROFF reuse the enum name, and E_RIGHTBLINKEROFF uses new03.
		soundMsgPartNameListList[(int)TutorMessage.BEFOREPARKING] =  new string[] { "BEFOREPARKING", "msg13" };
		soundMsgPartNameListList[(int)TutorMessage.RIGHTBLINKERON] =  new string[] { "msg13" };
		soundMsgPartNameListList[(int)TutorMessage.RIGHTBLINKEROFF] =  new string[] { "RIGHTBLINKEROFF" };
		soundMsgPartNameListList[(int)TutorMessage.LEFTBLINKERON] =  new string[] { "msg10" };
		soundMsgPartNameListList[(int)TutorMessage.LEFTBLINKEROFF] =  new string[] { "LEFTBLINKEROFF" };
		soundMsgPartNameListList[(int)TutorMessage.E_LEFTBLINKER] =  new string[] { "msg38" };
		soundMsgPartNameListList[(int)TutorMessage.E_RIGHTBLINKERON] =  new string[] { "msg13" };
		soundMsgPartNameListList[(int)TutorMessage.E_RIGHTBLINKEROFF] =  new string[] { "new03" };
		soundMsgPartNameListList[(int)TutorMessage.VERGISSNICHTBLINKER] =  new string[] { "" };
		soundMsgPartNameListList[(int)TutorMessage.LIGHTON] =  new string[] { "msg27" };
		soundMsgPartNameListList[(int)TutorMessage.LIGHTOFF] =  new string[] { "" };
		// E_LIGHTON uses msg27_2, a different clip from the msg27 of LIGHTON, just as its text is
		// shorter.
		soundMsgPartNameListList[(int)TutorMessage.E_LIGHTON] =  new string[] { "msg27_2" };
		soundMsgPartNameListList[(int)TutorMessage.E_LIGHTOFF] =  new string[] { "" };
		soundMsgPartNameListList[(int)TutorMessage.RIGHTMIRROR] =  new string[] { "new02" };
		soundMsgPartNameListList[(int)TutorMessage.E_RIGHTMIRROR] =  new string[] { "msg52" };
		// The two entries after BEFORE3CROSSROAD get separate lists: two msg19 parts here, and
		// msg19d plus msg13 on the next line.
		soundMsgPartNameListList[(int)TutorMessage.BEFORE3CROSSROAD1] =  new string[] { "msg19a", "msg19b" };
		soundMsgPartNameListList[(int)TutorMessage.BEFORE3CROSSROAD2] =  new string[] { "msg19d", "msg13" };
		soundMsgPartNameListList[(int)TutorMessage.NONE] =  new string[] { "" };
	}
}
