/*
 * Supported languages, plus identifiers for localized strings including language names.
 */
using UnityEngine;

public enum Language {GERMAN, FRENCH, ITALIAN, ENGLISH}

public enum LocalizedStringID {
	FRENCH,
	GERMAN,
	ITALIAN,
	ENGLISH,
	LANGAUGE,
	LANGUAGE_NAME
}
