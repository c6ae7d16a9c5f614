/*
 * Carries one lane change's data: whether it is possible or required, its angle, direction and
 * road width, plus a text form for debug logs.
 */
using UnityEngine;

public class ChangeLineParameters
{
    public bool isPossible;

    public bool isObligatory;

    public float angle;

    public Direction direction;

    /// <summary>
    /// The 3.5 default never survives construction, since the only constructor assigns roadWidth.
    /// </summary>
    public float roadWidth = 3.5f;

    public ChangeLineParameters(bool isPossible, bool isObligatory, float angle, Direction direction, float roadWidth)
    {
        this.isPossible = isPossible;
        this.isObligatory = isObligatory;
        this.angle = angle;
        this.direction = direction;
        this.roadWidth = roadWidth;
    }

    public string ToDebugString()
    {
        return "isObligatory=" + isObligatory + "\nangle=" + angle + "\ndirection=" + direction;
    }
}
