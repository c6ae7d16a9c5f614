// The turn and lane-change geometry that the cars' paths rest on.
using System;
using UnityEngine;
using Xunit;

public class GeometryTests
{
  [Fact]
  public void QuarterTurnPathHasTheArcsLengthAndEndsOnTheTurnsHeading()
  {
    // Judging by the reversed start checked below, this turn runs from the origin, heading north,
    // to (10, 0, 10). That makes it a quarter circle of radius 10.
    TurnSensor.TurnInfo turn = Build.QuarterTurn(0f, 0f, 0f, 1, 10f);
    Vector3[] cp = turn.controlPointList;
    BezierCurvePath path = new BezierCurvePath(cp[0], cp[1], cp[2], cp[3]);
    // A quarter circle of radius 10 is 2π·10/4 ≈ 15.708 long, so the cubic Bézier may differ from
    // the true arc by only about 0.1.
    Assert.InRange(path.Length, 15.6f, 15.8f);
    Assert.Equal(0f, path.GetAngle(0f), 2);
    Assert.Equal(90f, path.GetAngle(1f), 2);
    // The arc is symmetric, so moving half its length from t = 0 should land near t = 0.5.
    Assert.InRange(path.CalcT(0f, path.Length / 2f), 0.48f, 0.52f);
    // A distance longer than what is left of the path clamps to t = 1 rather than running past the
    // end.
    Assert.Equal(1f, path.CalcT(0.9f, 100f));
    // Reverse swaps the ends. The path then starts at (10, 0, 10) and ends at the origin heading
    // 180, the opposite of the original start heading.
    path.Reverse();
    Assert.Equal(new Vector3(10f, 0f, 10f), path.GetPoint(0f));
    Assert.Equal(180f, path.GetAngle(1f), 2);
  }

  [Fact]
  public void StraightLaneChangeEndsOnTheOtherLaneAtTheChangeDistance()
  {
    // The car starts at z = 50 heading 0 and must be on the lane at x = -3.5 after 30 units of
    // straight-line distance. So the end lies at z = 50 + √(900 − 12.25) ≈ 79.8, heading along the
    // lane again.
    BezierCurvePath path = BezierCurvePath.CreateStraightToStraightChangeLinePath(new Vector3(0f, 0f, 50f), 0f, 30f, new Vector3(-3.5f, 0f, 200f));
    Vector3 end = path.GetPoint(1f);
    Assert.Equal(-3.5f, end.x, 3);
    Assert.Equal(30f, Vector3.Distance(new Vector3(0f, 0f, 50f), end), 3);
    Assert.True(end.z > 50f);
    Assert.Equal(0f, path.GetAngle(1f), 2);

    // The same check heading 90 (along +x). The end is at z = 3.5 and x = √(400 − 12.25) ≈ 19.69.
    BezierCurvePath eastward = BezierCurvePath.CreateStraightToStraightChangeLinePath(new Vector3(0f, 0f, 0f), 90f, 20f, new Vector3(50f, 0f, 3.5f));
    Assert.Equal(20f, Vector3.Distance(Vector3.zero, eastward.GetPoint(1f)), 2);
    Assert.Equal(3.5f, eastward.GetPoint(1f).z, 2);
  }

  [Fact]
  public void LaneChangeIntoATurnEndsOnTheTurnsCurve()
  {
    TurnSensor.TurnInfo turn = Build.QuarterTurn(-3.5f, 40f, 0f, 1, 10f);
    float t = 0f;
    // t is passed by ref and comes back as the turn-curve parameter where the lane change joins
    // the turn. The asserts below need it to be strictly inside the curve.
    BezierCurvePath path = BezierCurvePath.CreateStraightToTurnChangeLinePath(new Vector3(0f, 0f, 30f), 0f, 20f, turn, ref t);
    Vector3[] cp = turn.controlPointList;
    Assert.InRange(t, 0.01f, 0.99f);
    Assert.Equal(Bezier.GetPoint(cp[0], cp[1], cp[2], cp[3], t), path.GetPoint(1f));
    // The join point is found only approximately, so the 20-unit distance is checked to one
    // decimal.
    Assert.Equal(20f, Vector3.Distance(new Vector3(0f, 0f, 30f), path.GetPoint(1f)), 1);
  }

  /// <summary>
  /// The expected values lie in [−180, 180). For example, 90 → −135 is −225 and wraps to +135, and
  /// 540 → 0 gives −180, not +180.
  /// </summary>
  [Theory]
  [InlineData(0f, 90f, 90f)]
  [InlineData(350f, 10f, 20f)]
  [InlineData(170f, -170f, 20f)]
  [InlineData(-170f, 170f, -20f)]
  [InlineData(90f, -135f, 135f)]
  [InlineData(-90f, 180f, -90f)]
  [InlineData(180f, -90f, 90f)]
  [InlineData(540f, 0f, -180f)]
  public void AngleDifferenceTakesTheShortWayRound(float from, float to, float expected)
  {
    Assert.Equal(expected, Utils.CalcAngleDiff(from, to));
  }
}
