/*
 * Traffic light colours, with RED as the zero default value.
 */
using UnityEngine;

public enum TLColor {RED, YELLOW, GREEN}
