using UnityEngine;

public class TutorMessageListFR : TutorMessageList 
{

	public TutorMessageListFR () 
	{
	}
	

	protected override void BuildTutorMessageList()
	{
		tutorMessageList = new string[TutorMessageList.tutorMessageCnt];
		tutorMessageList[11] =  "Bonjour, je m’appelle Martin. Nous commencerons doucement, vu que c’est ta première heure dans le simulateur de conduite. Avant la conduite, mais aussi pendant, je te donnerai quelques indications. Sache tout d’abord que la conduite commence avant même de démarrer le moteur. Il faut d’abord mettre ta ceinture (Touche 'G').";
		tutorMessageList[12] =  "";
		tutorMessageList[45] =  "Avec la touche 'G' attache ta ceinture.";
		tutorMessageList[38] =  "Bien, maintenant démarre le moteur. (Touche 'S')";
		tutorMessageList[30] =  "Bien, desserre maintenant le frein à main (Touche 'H') et appuie sur la pédale de frein avec ton pied ('flèche vers le bas').";
		tutorMessageList[62] =  "Avec la touche 'H' desserre le frein à main.";
		tutorMessageList[27] =  "Pour freiner, appuie sur la touche 'flèche vers le bas'!";
		tutorMessageList[58] =  "Avec la touche 'flèche vers le bas' freine. ";
		tutorMessageList[28] =  "Regardes dans le rétroviseur interne. (Touche 'Home')";
		tutorMessageList[59] =  "Regarde ton rétroviseur interne! (Touche 'Home')";
		tutorMessageList[20] =  "Jette un regard dans ton rétroviseur gauche avec la touche ‘Insert’";
		tutorMessageList[51] =  "Regarde ton rétroviseur gauche avec la touche 'Insert'!";
		tutorMessageList[21] =  "Regarde à ta gauche! (Touche 'Del')";
		tutorMessageList[52] =  "Regarde à gauche! (Touche 'Del')";
		tutorMessageList[10] =  "Hey! Où as-tu appris cela? Maintenant tu peux passer en mode 'Drive' (Touche 'D') et observer le trafic de la route.";
		tutorMessageList[44] =  "Passe en mode de conduite ‘Drive’! (Touche 'D')";
		tutorMessageList[14] =  "Est-ce qu’il s’agit vraiment de ta première heure sur le simulateur ? Nous restons sur la voie de droite jusqu’au feu, là nous tournerons à droite. Essaie de garder constamment une vue sur le trafic autour de toi.";
		tutorMessageList[68] =  "Avec la touche 'S' démarre le moteur. ";
		tutorMessageList[4] =  "Regarde rapidement à droite, lorsque le feu passera au vert (Touche 'PageDown') pour vérifier s’il n’y a pas de cycliste qui s’est glissé à coté de ton véhicule. Lorsque la voie est libre, on continue. Enclenche le clignoteur droit! (Touche 'Alt')";
		tutorMessageList[15] =  "Attends, s’il te plaît, que le feu passe au vert !";
		tutorMessageList[46] =  "Attends que le feu soit vert s’il te plaît !";
		tutorMessageList[34] =  "Regarde à droite! (Touche 'PageDown')";
		tutorMessageList[66] =  "Regarde à droite! (Touche 'PageDown')";
		tutorMessageList[29] =  "Retire ton pied de la pédale de frein !";
		tutorMessageList[61] =  "";
		tutorMessageList[2] =  "Observe bien les sorties de routes latérales devant toi! Ça vaut toujours la peine d’être plus particulièrement attentif, lorsque l’on croise d’autres routes, car quelqu’un pourrait ne pas respecter la priorité.";
		tutorMessageList[5] =  "Au stop il faut t’arrêter qu’il y ait ou non des véhicules venant des autres directions. Ah, tu le savais déjà? Très bien! N’oublie pas d’enclencher le clignoteur! (Touche 'Alt') Au prochain Stop nous tournerons à droite.";
		tutorMessageList[6] =  "";
		tutorMessageList[26] =  "Laisse traverser le piéton, s’il te plaît.";
		tutorMessageList[57] =  "S’il te plaît laisse passer les piétons !";
		tutorMessageList[24] =  "Avec la touche 'P' passe en mode de parcage.";
		tutorMessageList[39] =  "Avec la touche 'S' éteins le moteur.";
		tutorMessageList[3] =  "Avec la touche 'H' tire le frein à main.";
		tutorMessageList[56] =  "Avec la touche 'P' passe en mode de parcage.";
		tutorMessageList[69] =  "Avec la touche 'S' éteins le moteur.";
		tutorMessageList[42] =  "Avec la touche 'H' serre le frein à main.";
		tutorMessageList[16] =  "";
		tutorMessageList[13] =  "A l’intersection nous obliquons à droite pour nous arrêter sur le parking duquel nous sommes partis. Est-ce que tu as vu le piéton? Même si le feu passe maintenant au vert, il a la priorité. Sais-tu pourquoi ? Si ce n’est pas le cas tu l’apprendras prochainement dans un des chapitres théoriques. Enclenche le clignoteur droit! (Touche 'Alt')";
		tutorMessageList[25] =  "Félicitations, tu t’es surpassé! Nous nous reverrons à la prochaine simulation!";
		tutorMessageList[17] =  "Lorsque tu verras un espace assez grand nous démarrons. Pour finir jette un regard sur ta gauche. (Touche 'Del')";
		tutorMessageList[48] =  "";
		tutorMessageList[1] =  "Oblique à droite et éteins le clignoteur! (Touche 'Alt')";
		tutorMessageList[60] =  "Le feu était rouge!";
		tutorMessageList[47] =  "Attention! Freine !";
		tutorMessageList[41] =  "Tu es entré en collision avec un autre véhicule!";
		tutorMessageList[67] =  "Attention, adapte ta vitesse s’il te plaît !";
		tutorMessageList[43] =  "Réduis ta vitesse !";
		tutorMessageList[55] =  "Attention ! Passage interdit !";
		tutorMessageList[49] =  "Respecte la priorité dans le giratoire s’il te plaît !";
		tutorMessageList[36] =  "Appuie sur la pédale de frein avec ton pied ('flèche vers le bas').";
		tutorMessageList[37] =  "D’abord tu regardes dans le rétroviseur interne. (Touche 'Home') puis dans le rétroviseur gauche (Touche 'Insert').";
		tutorMessageList[35] =  "D’abord tu regardes dans le rétroviseur interne. (Touche 'Home') puis dans le rétroviseur gauche (Touche 'Insert').";
		tutorMessageList[9] =  "Tu peux de nouveau te parquer à droite maintenant. Enclenche le clignoteur droit! (Touche 'Alt')";
		tutorMessageList[32] =  "Enclenche le clignoteur droit! (Touche 'Alt')";
		tutorMessageList[31] =  "Arrête ton clignoteur droit ! (Touche 'Alt')";
		tutorMessageList[19] =  "S’il te plaît, enclenche le clignoteur gauche. (Touche 'Ctrl')";
		tutorMessageList[18] =  "Arrête ton clignoteur gauche s’il te plaît (Touche ‘Ctrl’)";
		tutorMessageList[50] =  "Tu te trouves dans un parking, enclenche ton clignoteur gauche s’il te plaît ! (Touche 'Ctrl')";
		tutorMessageList[64] =  "Enclenche le clignoteur droit! (Touche 'Alt')";
		tutorMessageList[63] =  "Arrête ton clignoteur droit ! (Touche 'Alt')";
		tutorMessageList[40] =  "";
		tutorMessageList[23] =  "Allume tes feux !  Feux de jours ou de croisement. Pas les feux de positions. (Touche 'L')";
		tutorMessageList[22] =  "";
		tutorMessageList[54] =  "Allume tes feux! (Touche 'L')";
		tutorMessageList[53] =  "";
		tutorMessageList[33] =  "Jette un regard dans le rétroviseur droit avec la  touche 'PageUp'.";
		tutorMessageList[65] =  "Jette un coup d’oeil dans le rétroviseur droit avec la touche 'PageUp'.";
		tutorMessageList[7] =  "Dans les giratoires ce sont ceux qui s’y trouvent déjà engagés qui ont la priorité. La priorité est donc à gauche. Tu n’as pas besoin de t’arrêter lorsqu’il n’y aucun véhicule dans le giratoire.";
		tutorMessageList[8] =  "Nous prendrons la première route à droite. Enclenche le clignoteur droit! (Touche 'Alt')";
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
		soundMsgPartNameListList[20] =  new string[] { "msg36" };
		soundMsgPartNameListList[51] =  new string[] { "msg36" };
		soundMsgPartNameListList[21] =  new string[] { "msg09" };
		soundMsgPartNameListList[52] =  new string[] { "msg37" };
		soundMsgPartNameListList[10] =  new string[] { "msg06a", "msg06b" };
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
		soundMsgPartNameListList[5] =  new string[] { "msg18a", "msg18b", "msg18c", "msg18d", "msg13" };
		soundMsgPartNameListList[6] =  new string[] { "" };
		soundMsgPartNameListList[26] =  new string[] { "msg20" };
		soundMsgPartNameListList[57] =  new string[] { "msg42" };
		soundMsgPartNameListList[24] =  new string[] { "msg21" };
		soundMsgPartNameListList[39] =  new string[] { "msg22" };
		soundMsgPartNameListList[3] =  new string[] { "msg23" };
		soundMsgPartNameListList[56] =  new string[] { "msg21" };
		soundMsgPartNameListList[69] =  new string[] { "msg22" };
		soundMsgPartNameListList[42] =  new string[] { "msg45" };
		soundMsgPartNameListList[16] =  new string[] { "" };
		soundMsgPartNameListList[13] =  new string[] { "msg25a", "msg25b", "msg25c", "msg25d", "msg25e", "msg13" };
		soundMsgPartNameListList[25] =  new string[] { "msg26" };
		soundMsgPartNameListList[17] =  new string[] { "msg28a", "msg28b" };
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
		soundMsgPartNameListList[31] =  new string[] { "RIGHTBLINKEROFF" };
		soundMsgPartNameListList[19] =  new string[] { "msg10" };
		soundMsgPartNameListList[18] =  new string[] { "LEFTBLINKEROFF" };
		soundMsgPartNameListList[50] =  new string[] { "msg38" };
		soundMsgPartNameListList[64] =  new string[] { "msg13" };
		soundMsgPartNameListList[63] =  new string[] { "new03" };
		soundMsgPartNameListList[40] =  new string[] { "" };
		soundMsgPartNameListList[23] =  new string[] { "msg27" };
		soundMsgPartNameListList[22] =  new string[] { "" };
		soundMsgPartNameListList[54] =  new string[] { "msg27_2" };
		soundMsgPartNameListList[53] =  new string[] { "" };
		soundMsgPartNameListList[33] =  new string[] { "new02" };
		soundMsgPartNameListList[65] =  new string[] { "msg52" };
		soundMsgPartNameListList[7] =  new string[] { "msg19a", "msg19b" };
		soundMsgPartNameListList[8] =  new string[] { "msg19d", "msg13" };
		soundMsgPartNameListList[0] =  new string[] { "" };
	}
}
