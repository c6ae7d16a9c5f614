/*
 * Display mode for the tutor message panel: normal or warning.
 */
using UnityEngine;

public enum TutorMessagePanelMode {NORMAL, WARNING}
