/*
 * Builds cubic Bezier lane-change paths from a start point and heading to a point on a destination
 * straight lane or turn curve, and samples them for points, tangents, signed headings, arc length
 * and distance-based parameters. Each factory finds the end point first, either by intersecting a
 * circle with a line or by halving a parameter range on the turn. It then places the inner control
 * points 15 m along the start and end tangents. Arc length is summed from short chords and cached.
 */
using UnityEngine;

using TurnInfo = TurnSensor.TurnInfo;

public class BezierCurvePath
{
  // result (in m) when changed line dist is calculated differs from the real value; 
  // error is around this value, e.g. consider real value -> 1.0f_, calculated -> 1.25f_
  // max error <= 2 * CALC_PATH_LENGTH_STEP_; 
  // performance depends on this value - the lower the value the more precise 
  // and performance lowering change line distance calculation;
  // changing this value will not make any effect _in not so slow PC's
  protected const float CALC_PATH_LENGTH_STEP = 0.0001f;

  // min precision for change line end point calculation in meters; (e.g. value = 0.01f => 1cm)
  // lower value -> higher precision -> more performance
  // calc error can be double as this value
  protected const float CHANGE_LINE_DIST_PRECISION = 0.01f;

  // in meters; defines curvature of bezier curve
  protected const float CONTROL_POINT_DIST = 15.0f;

  protected Vector3 _cp0;
  protected Vector3 _cp1;
  protected Vector3 _cp2;
  protected Vector3 _cp3;

  /// <summary>
  /// Cached arc length; 0 means not yet measured, so a curve whose measured length is 0 is measured
  /// again on every Length read.
  /// </summary>
  protected float _length;

  /// <summary>
  /// Caps _CalcChangeLineEndPointT at 15 corrections; when the search starts with k = 0.5, the last
  /// correction moves t by only 0.5/2^15.
  /// </summary>
  private const int INVOCATION_DEPTH_MAX = 15;

  public BezierCurvePath(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3)
  {
    _cp0 = p0;
    _cp1 = p1;
    _cp2 = p2;
    _cp3 = p3;
  }

  public float Length
  {
    get { return _length > 0.0f ? _length : _CalcPathLength(); }
  }

  public Vector3 ControlPoint0
  {
    get { return _cp0; }
  }

  public Vector3 ControlPoint1
  {
    get { return _cp1; }
  }

  public Vector3 ControlPoint2
  {
    get { return _cp2; }
  }

  public Vector3 ControlPoint3
  {
    get { return _cp3; }
  }


  public static BezierCurvePath CreateStraightToStraightChangeLinePath(
    Vector3 startPosition, float startAngle,
    float changeLineDistance, Vector3 destPosition)
  {
    Vector3 cp0 = startPosition;
    Vector3 cp3 = _CalcStraightChangeLineEndPointCoordinates(
      startPosition, destPosition, startAngle, changeLineDistance);

    // cos(90° - a) = sin a and sin(90° - a) = cos a, so heading a maps to (sin a, 0, cos a): 0° is
    // +z, and 90° gives (15, 0, 0) after scaling. Both inner points reuse this vector, so the path
    // leaves and arrives parallel to startAngle.
    Vector3 dirVector = new Vector3(Mathf.Cos((90.0f - startAngle) * Mathf.Deg2Rad), 0.0f, 
      Mathf.Sin((90.0f - startAngle) * Mathf.Deg2Rad)).normalized * CONTROL_POINT_DIST;

    Vector3 cp1 = cp0 + dirVector;
    Vector3 cp2 = cp3 - dirVector;

    return new BezierCurvePath(cp0, cp1, cp2, cp3);
  }


  public static BezierCurvePath CreateStraightToTurnChangeLinePath(
    Vector3 startPosition, float startAngle, float changeLineDistance,
    TurnInfo destTurn, ref float destTurnT)
  {
    Vector3[] cp = destTurn.controlPointList;
    Vector3 tangentVector = new Vector3(Mathf.Cos((90.0f - startAngle) * Mathf.Deg2Rad), 0.0f, 
      Mathf.Sin((90.0f - startAngle) * Mathf.Deg2Rad)).normalized * CONTROL_POINT_DIST;

    Vector3 endPoint;
    // Searches the whole turn from t = 0.5 with half-range 0.5. The first correction goes to 0.75
    // if the turn midpoint is nearer than changeLineDistance, and to 0.25 otherwise.
    destTurnT = _CalcChangeLineEndPointT(0.50f, 0.50f, 
      startPosition, cp, changeLineDistance, out endPoint);

    Vector3 endVector = Bezier.GetFirstDerivative(
        cp[0], cp[1], cp[2], cp[3], destTurnT).normalized * CONTROL_POINT_DIST;

    return new BezierCurvePath(
        startPosition, 
        startPosition + tangentVector, 
        endPoint - endVector,
        endPoint);
  }


  public static BezierCurvePath CreateTurnToTurnChangeLinePath(BezierCurvePath currentPath,
    float currentPathT, float changeLineDistance, TurnInfo destTurn, ref float destTurnT)
  {
    Vector3 currentPathPoint = currentPath.GetPoint(currentPathT);
    Vector3[] cp = destTurn.controlPointList;
    Vector3 tangentVector = currentPath.GetDirection(currentPathT).normalized * 
      CONTROL_POINT_DIST;

    Vector3 endPoint;
    // Searches only beyond currentPathT: with 0.4 the search starts at t = 0.7 with half-range
    // 0.3, so the first correction is ±0.15.
    destTurnT = _CalcChangeLineEndPointT(
        currentPathT + (1.0f - currentPathT) / 2.0f, 
        (1.0f - currentPathT) / 2.0f,
        currentPathPoint, cp, changeLineDistance, out endPoint);

    Vector3 endVector = Bezier.GetFirstDerivative (
      cp[0], cp[1], cp[2], cp[3], destTurnT).normalized * 
        CONTROL_POINT_DIST;

    return new BezierCurvePath (
      currentPathPoint,
      currentPathPoint + tangentVector,
      endPoint - endVector,
      endPoint);
  }

  public static BezierCurvePath CreateTurnToStraightChangeLinePath(
    BezierCurvePath currentPath, float currentPathT, float changeLineDistance, 
    TurnInfo destTurn, ref float destTurnT)
  {
    Vector3 currentPathPoint = currentPath.GetPoint(currentPathT);
    Vector3[] cp = destTurn.controlPointList;
    Vector3 tangentVector = currentPath.GetDirection (currentPathT).normalized * 
      CONTROL_POINT_DIST;

    Vector3 endPoint = _CalcStraightChangeLineEndPointCoordinates(
      currentPathPoint, cp[3], destTurn.angle, changeLineDistance);

    Vector3 endVector = new Vector3(
      Mathf.Cos((90.0f - destTurn.angle) * Mathf.Deg2Rad), 0.0f, 
      Mathf.Sin((90.0f - destTurn.angle) * Mathf.Deg2Rad)).normalized * 
        CONTROL_POINT_DIST;

    return new BezierCurvePath (
      currentPathPoint,
      currentPathPoint + tangentVector,
      endPoint - endVector,
      endPoint);
  }

  /// <summary>
  /// Shared by all searches on all paths; it is reset to 0 only when a search returns.
  /// </summary>
  private static int invocationDepth = 0;

  // there is no need to calculate the change line end point precisely, 
  // instead recursion is used
  protected static float _CalcChangeLineEndPointT(float t, 
    float k,
    Vector3 startPoint, 
    Vector3[] controlPointList,
    float changeLineDistance,
    out Vector3 endPoint)
  {
    // Each call samples the turn at t and returns t once the chord from startPoint is within 1 cm
    // of changeLineDistance, or once the depth cap is passed. Otherwise it steps t by k/2 toward a
    // longer or shorter chord and recurses with k/2, which assumes the chord grows as t grows.
    invocationDepth++;

    endPoint = Bezier.GetPoint(
        controlPointList[0], 
        controlPointList[1], 
        controlPointList[2], 
        controlPointList[3], 
        t);

    float pointDistance = Vector3.Distance(startPoint, endPoint);

    // approximate value is enough
    if (Mathf.Abs(changeLineDistance - pointDistance) < CHANGE_LINE_DIST_PRECISION ||
      invocationDepth > INVOCATION_DEPTH_MAX) 
    {
      invocationDepth = 0;
      return t;
    }

    t += Mathf.Sign(changeLineDistance - pointDistance) * k / 2.0f;

    return _CalcChangeLineEndPointT(
        t, 
        k / 2.0f, 
        startPoint, 
        controlPointList,
        changeLineDistance,
        out endPoint);
  }


  /// <summary>
  /// Intersects a circle of radius changeLineDistance around start with the line through
  /// destPosition at heading destAngle, in the XZ plane with y = 0. It keeps the root that lies on
  /// destPosition's side of start, where the dot product is positive.
  /// </summary>
  protected static Vector3 _CalcStraightChangeLineEndPointCoordinates(
    Vector3 start, Vector3 destPosition, float destAngle, float changeLineDistance)
  {
    float x2c, z2c;
    // Near 0° or 180° the line is x = destPosition.x and tan(90° - a) would blow up, so z is
    // solved directly. For example, start at the origin with x2c = 3 and d = 5 gives D = 64 and z
    // = 4, or -4 when destPosition lies toward -z.
    if (Mathf.Abs(destAngle) < 0.1f || Mathf.Abs(Mathf.Abs(destAngle) - 180.0f) < 0.1f)
    {
      x2c = destPosition.x;
      float x1 = start.x;
      float z1 = start.z;
      float d = changeLineDistance;
      float a = -2.0f * z1;
      float b = z1 * z1 + (x1 - x2c) * (x1 - x2c) - d * d;
      float D = a * a - 4.0f * b;
      z2c = (-a + Mathf.Sqrt(D)) / 2.0f;
      Vector3 res = new Vector3(x2c, 0.0f, z2c);
      if (Vector3.Dot(destPosition - start, res - start) <= 0.0f) // not true
      {
        z2c = (-a - Mathf.Sqrt(D)) / 2.0f;
        res = new Vector3(x2c, 0.0f, z2c);
      }
      return res;
    }
    else
    {
      x2c = destPosition.x;
      float z2 = destPosition.z;
      float tga = Mathf.Tan((90.0f - destAngle) * Mathf.Deg2Rad);
      float x1 = start.x;
      float z1 = start.z;
      // Substituting the line z = tga·(x - destPosition.x) + destPosition.z into the circle gives
      // this quadratic in x.
      float a = 1.0f + tga * tga;
      float b = 2.0f * tga * (z2 - x2c * tga - z1) - 2.0f * x1;
      float c = x1 * x1 + (z2 - x2c * tga - z1) * (z2 - x2c * tga - z1) - 
        changeLineDistance * changeLineDistance;
      float D = b * b - 4.0f * a * c;
      x2c = (-b + Mathf.Sqrt(D)) / (2.0f * a);
      z2c = x2c * tga + z2 - destPosition.x * tga;
      Vector3 res = new Vector3(x2c, 0.0f, z2c);
      if (Vector3.Dot(destPosition - start, res - start) <= 0.0f) // not true
      {
        x2c = (-b - Mathf.Sqrt(D)) / (2.0f * a);
        z2c = x2c * tga + z2 - destPosition.x * tga;
        res = new Vector3(x2c, 0.0f, z2c);
      }
      return res;
    }
  }


  /// <summary>
  /// Steps t forward by 0.0001 until the point one step ahead is at least distance from the point
  /// at currentT, measured as a straight line and not along the arc. It returns the t just before
  /// that point, clamped to 1; a distance of 0 or less returns currentT.
  /// </summary>
  public float CalcT(float currentT, float distance)
  {
    Vector3 currentPoint = GetPoint(currentT);
    float t = 0.0f;

    for (t = currentT; t <= 1.0f; t += CALC_PATH_LENGTH_STEP)
    {
      Vector3 p = GetPoint(t + CALC_PATH_LENGTH_STEP);

      if (Vector3.Distance(currentPoint, p) >= distance)
        break;
    }

    return Mathf.Clamp01(t);
  }


  /// <summary>
  /// Signed angle from +z, positive toward +x (forward × +x has y = 1), matching the factories'
  /// heading convention; a tangent pointing along +x gives 90.
  /// </summary>
  public float GetAngle(float t)
  {
    Vector3 dir = Bezier.GetFirstDerivative(_cp0, _cp1, _cp2, _cp3, t);
    float angle = Vector3.Angle(Vector3.forward, dir);
    float sign = Mathf.Sign(Vector3.Cross(Vector3.forward, dir).y);

    return angle * sign;
  }


  public Vector3 GetDirection(float t)
  {
    return Bezier.GetFirstDerivative(_cp0, _cp1, _cp2, _cp3, t);
  }


  public Vector3 GetPoint(float t)
  {
    return Bezier.GetPoint(_cp0, _cp1, _cp2, _cp3, t);
  }


  /// <summary>
  /// Traces the same curve backwards, so the cached length stays valid.
  /// </summary>
  public void Reverse()
  {
    Vector3 temp = _cp0;
    _cp0 = _cp3;
    _cp3 = temp;

    temp = _cp1;
    _cp1 = _cp2;
    _cp2 = temp;
  }

  /// <summary>
  /// Makes about 10,000 pairs of GetPoint calls, which is why Length caches the result.
  /// </summary>
  protected float _CalcPathLength()
  {
    _length = 0.0f;
    for (float t = 0.0f; t <= 1.0f - CALC_PATH_LENGTH_STEP; t += CALC_PATH_LENGTH_STEP)
    {
      Vector3 v0 = GetPoint(t);
      Vector3 v1 = GetPoint(t + CALC_PATH_LENGTH_STEP);
      _length += Vector3.Distance(v0, v1);
    }
    return _length;
  }
}
