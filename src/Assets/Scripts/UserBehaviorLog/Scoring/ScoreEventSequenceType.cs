/*
 * Scoring sequence stages with explicit values from None 0 to Parkieren 9.
 */
using UnityEngine;

public enum ScoreEventSequenceType {
		None = 0,
		Start = 1,
		ErsteAmpel = 2,
		Seitenstrasse1 = 3,
		StopSignal = 4,
		Kreuzung = 5,
		Kreisvortritt = 6,
		Seitenstrasse2 = 7,
		ZweiteAmpel = 8,
		Parkieren = 9
	}
