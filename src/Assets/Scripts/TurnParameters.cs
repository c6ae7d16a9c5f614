/*
 * Describes one turn: its direction, whether it is possible, allowed, immediate or
 * uninterruptable, its angle, a target x and y and the distance at which turning starts, with
 * field-by-field equality and a debug string.
 */
using UnityEngine;

public class TurnParameters
{
    public Direction direction;

    public bool isImmediate;  // turn should be made immediate, not after some distance, i.e. turn left

    public bool isPossible;

    public bool isAllowed;

    public bool isUninterruptable; // the turn from route gives Vector3 target, which we should stick to.

    public float angle;

    public float x;

    public float y;

    public float startTurnDist;

    public TurnParameters(Direction direction, bool isPossible, bool isAllowed, bool isImmediate, bool isUninterruptable, float angle, float x, float y, float startTurnDist)
    {
        this.direction = direction;
        this.isImmediate = isImmediate;
        this.isPossible = isPossible;
        this.isAllowed = isAllowed;
        this.isUninterruptable = isUninterruptable;
        this.angle = angle;
        this.x = x;
        this.y = y;
        this.startTurnDist = startTurnDist;
    }

    /// <summary>
    /// Compares all nine fields, floats with exact ==, so values differing only by rounding are
    /// unequal. This overloads rather than overrides object.Equals, so it runs only when the
    /// argument's static type is TurnParameters, and a null argument throws.
    /// </summary>
    public bool Equals(TurnParameters other)
    {
        return
            this.direction == other.direction &&
            this.isImmediate == other.isImmediate &&
            this.isPossible == other.isPossible &&
            this.isAllowed == other.isAllowed &&
            this.angle == other.angle &&
            this.isUninterruptable == other.isUninterruptable &&
            this.x == other.x &&
            this.y == other.y &&
            this.startTurnDist == other.startTurnDist;
    }

    public string ToDebugString()
    {
        return "isImmediate=" + isImmediate + " isPossible=" + isPossible + " isAllowed=" + isAllowed + " isUninterruptable=" + isUninterruptable + " angle=" + angle + " x=" + x + " y=" + y + " startTurnDist=" + startTurnDist;
    }
}
