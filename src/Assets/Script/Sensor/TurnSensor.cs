/*
 * Describes the turns available at a road point: left, right and obligatory, each a TurnInfo with
 * flags, an angle and four control points, plus links to the sensors on the neighbouring lanes.
 * GetStartPoint takes the first control point of the first possible turn, checking left and then
 * right, and falls back to the obligatory turn even when it is not marked possible. Reset replaces
 * all three turns with fresh defaults.
 */
using UnityEngine;

[System.Serializable]
public class TurnSensor: MonoBehaviour {
    public bool reverse;
    public bool ignoringPossible;
    [SerializeField] protected bool _showLeftTurn = false;
    [SerializeField] protected bool _showRightTurn = false;
    [SerializeField] protected bool _showObligatoryTurn = false;
    public TurnInfo leftTurn;
    public TurnInfo rightTurn;
    public TurnInfo obligatoryTurn;

    // for loops do not detect if obligatoryTurn is true
    public TurnSensor leftLane = null;
    public TurnSensor rightLane = null;

    [System.Serializable]
    public class TurnInfo {
        public bool possible;
        public bool allowed;
        public bool immediateStart;
        public bool uninterruptable;
        public float angle;
        public Vector3[] controlPointList;

        /// <summary>
        /// Starts with four points at x = 1, 2, 3 and 4 on the x axis; the equality operator reads
        /// exactly indices 0 to 3.
        /// </summary>
        public TurnInfo() {
            controlPointList = new Vector3[] { new Vector3(1,0,0), new Vector3(2,0,0), new Vector3(3,0,0), new Vector3(4,0,0)};
        }

        /// <summary>
        /// Compares by value on the angle and the first four control points only, not the flags.
        /// The same reference or two nulls are equal, while one null against a non-null is not.
        /// </summary>
        public static bool operator == (TurnInfo turn1, TurnInfo turn2) {
            if (object.ReferenceEquals(turn1, turn2))
                return true;
            if (object.ReferenceEquals(turn1, null) && object.ReferenceEquals(turn2, null))
                return true;
            if (object.ReferenceEquals(turn1, null) || object.ReferenceEquals(turn2, null))
                return false;

            bool r = turn1.angle == turn2.angle &&
                     turn1.controlPointList[0] == turn2.controlPointList[0] &&
                     turn1.controlPointList[1] == turn2.controlPointList[1] &&
                     turn1.controlPointList[2] == turn2.controlPointList[2] &&
                     turn1.controlPointList[3] == turn2.controlPointList[3];
            return r;
        }

        /// <summary>
        /// Defined as the negation of ==, so its null handling follows that operator.
        /// </summary>
        public static bool operator != (TurnInfo turn1, TurnInfo turn2) {
            bool r = !(turn1 == turn2);
            return r;
        }
    }

    public Vector3 GetStartPoint() {
        if (leftTurn.possible)
            return leftTurn.controlPointList[0];
        else if (rightTurn.possible)
            return rightTurn.controlPointList[0];
        else
            return obligatoryTurn.controlPointList[0];
    }

    public void Reset() {
        leftTurn = new TurnInfo();
        leftTurn.controlPointList = new Vector3[] { new Vector3(1, 0, 0), new Vector3(2, 0, 0), new Vector3(3, 0, 0), new Vector3(4, 0, 0) };
        rightTurn = new TurnInfo();
        rightTurn.controlPointList = new Vector3[] { new Vector3(1, 0, 0), new Vector3(2, 0, 0), new Vector3(3, 0, 0), new Vector3(4, 0, 0) };
        obligatoryTurn = new TurnInfo();
        obligatoryTurn.controlPointList = new Vector3[] { new Vector3(1, 0, 0), new Vector3(2, 0, 0), new Vector3(3, 0, 0), new Vector3(4, 0, 0) };
    }
}
