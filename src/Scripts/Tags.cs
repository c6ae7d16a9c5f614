/*
 * Keeps tag names in one place for tag lookups and comparisons, such as GameController finding the
 * tutor through GameObject.FindWithTag(Tags.TUTOR). Each value must match a tag defined in the
 * Unity project exactly, including case and spaces.
 */
using UnityEngine;

public class Tags
{
  public const string BUILDING = "Building";
  public const string CAR = "Car";
  public const string CROSSROAD_CONTROLLER = "CrossroadController";
  public const string CHANGE_LINE_SENSOR = "ChangeLineSensor";
  public const string CHANGE_VAR_VALUE_SENSOR = "ChangeVarValueSensor";
  public const string GAME_CONTROLLER = "GameController";
  public const string OFFROAD_SENSOR = "OffRoadSensor";
  public const string PEDESTRIAN = "Pedestrian";
  public const string PLAYER = "Player";
  public const string STOP_SIGN_SENSOR = "StopSignSensor";
  public const string TERRAIN = "Terrain";
  public const string TRAFFIC_LIGHT = "TrafficLight";
  public const string TRAM = "Tram";
  /// <summary>
  /// The space is part of the tag name.
  /// </summary>
  public const string TRAM_PART = "Tram Part";
  public const string TURN_SENSOR = "TurnSensor";
  public const string TRAM_STOP_SENSOR = "TramStopSensor";
  public const string TRAM_TURN_SENSOR = "TramTurnSensor";
  public const string TUTOR = "Tutor";
  public const string WAY_POINT = "WayPoint";
}
