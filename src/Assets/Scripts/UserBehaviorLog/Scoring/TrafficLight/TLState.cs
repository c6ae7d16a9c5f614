/*
 * Traffic light on or off, with ON as the zero default.
 */
using UnityEngine;

public enum TLState { ON, OFF}
