/*
 * Maps Input Manager buttons and axes to driving commands through static queries, so every string
 * constant has to match its Input Manager name exactly. Held actions such as accelerating, braking
 * and steering use GetButton, which is true on every frame the button is down. Toggles use
 * GetButtonDown, which is true only on the frame of the press. Pedal and wheel axes are
 * thresholded so that analog devices act like the keyboard buttons they are ORed with.
 */
using UnityEngine;

/*
 * If key values in Unity Editor (Input Manager) are changed then also make changes here
 * using BUTTON constants
 */ 
public class InputController 
{
  /* main section */
  protected const string ACCELERATE_BUTTON = "Accelerate (Keyboard)";
  protected const string ACCELERATION_AXIS_PEDAL = "Accelerate (Steering Wheel)";
  protected const string BRAKE_AXIS_PEDAL = "Brake (Steering Wheel)";
  protected const string BRAKE_BUTTON = "Brake (Keyboard)";

  protected const string ENGINE_MODE_BACKWARDS_BUTTON = "Engine Mode Backwards";
  protected const string ENGINE_MODE_DRIVE_BUTTON = "Engine Mode Drive";
  protected const string ENGINE_MODE_PARK_BUTTON = "Engine Mode Park";

  protected const string ENGINE_START_STOP_BUTTON = "Start/Stop Engine";

  protected const string HANDBRAKE_BUTTON = "Hand Brake";

  protected const string HEADLIGHT_BUTTON = "Turn Headlights On/Off";

  protected const string INSIDE_MIRROR_BUTTON = "Inside Mirror";

  protected const string LEFT_BLINKER_BUTTON = "Toggle Left Turn Signal";
  protected const string LEFT_MIRROR_BUTTON = "Left Mirror";
  protected const string LEFT_WINDOW_BUTTON = "Left Window";

  protected const string RIGHT_BLINKER_BUTTON = "Toggle Right Turn Signal";
  protected const string RIGHT_MIRROR_BUTTON = "Right Mirror";
  protected const string RIGHT_WINDOW_BUTTON = "Right Window";

  protected const string SEATBELT_BUTTON = "Fasten/Unfasten Seat Belt";

  // these buttons are used in case when car with no wheel is played
  protected const string TURN_LEFT_BUTTON = "Turn Left (Keyboard)";
  /// <summary>
  /// Must equal the Input Manager entry character for character, spelled exactly as here.
  /// </summary>
  protected const string TURN_RIGHT_BUTTON = "Turn Rigtht (Keyboard)";

  // for devices with wheel
  protected const string TURN_AXIS_WHEEL = "Turn (Steering Wheel)";

  // button "pressed" state for devices with pedals is true when 
  // pedal position is lower than 0.5
  protected const float PEDAL_THRASHHOLD = 0.5f;
  // button "pressed" state for devices with steering wheel is true when 
  // wheel is turned left or right more than 0.25
  protected const float STEERING_WHELL_THRASHHOLD = 0.25f;
 
  /* BEGIN: acceleration, engine start and engine mode switch buttons */
  public static bool MustAccelerate()
  {
    // A pedal reading below 0.5 counts as pressed, except exactly 0, which is the reading with no
    // input. So 0.3 or -1 accelerates, while 0.7 or 0 does not; the keyboard button alone also
    // suffices.
    return Input.GetButton(ACCELERATE_BUTTON) || (Input.GetAxis(ACCELERATION_AXIS_PEDAL) < PEDAL_THRASHHOLD && 
      Input.GetAxis(ACCELERATION_AXIS_PEDAL) != 0.0f);
  }

  public static bool MustBrake()
  {
    // Uses the same pedal rule as MustAccelerate, on the brake axis.
    return Input.GetButton(BRAKE_BUTTON) || (Input.GetAxis(BRAKE_AXIS_PEDAL) < PEDAL_THRASHHOLD  &&
      Input.GetAxis(BRAKE_AXIS_PEDAL) != 0.0f);
  }

  /// <summary>
  /// checkButtonDown chooses between the first frame only (GetButtonDown) and every frame while
  /// held (GetButton); the four other mirror and window checks below work the same way.
  /// </summary>
  public static bool MustCheckInsideMirror(bool checkButtonDown)
  {
    return checkButtonDown ? 
      Input.GetButtonDown(INSIDE_MIRROR_BUTTON) : Input.GetButton(INSIDE_MIRROR_BUTTON);    
  }

  public static bool MustCheckLeftMirror(bool checkButtonDown)
  {
    return checkButtonDown ? 
      Input.GetButtonDown(LEFT_MIRROR_BUTTON) : Input.GetButton(LEFT_MIRROR_BUTTON);    
  }

  public static bool MustCheckLeftWindow(bool checkButtonDown)
  {
    return checkButtonDown ? 
      Input.GetButtonDown(LEFT_WINDOW_BUTTON) : Input.GetButton(LEFT_WINDOW_BUTTON);    
  }

  public static bool MustCheckRightMirror(bool checkButtonDown)
  {
    return checkButtonDown ? 
      Input.GetButtonDown(RIGHT_MIRROR_BUTTON) : Input.GetButton(RIGHT_MIRROR_BUTTON);    
  }

  public static bool MustCheckRightWindow(bool checkButtonDown)
  {
    return checkButtonDown ? 
      Input.GetButtonDown(RIGHT_WINDOW_BUTTON) : Input.GetButton(RIGHT_WINDOW_BUTTON);    
  }

  /// <summary>
  /// Fires once per press, so holding the button does not toggle the engine again on every frame.
  /// </summary>
  public static bool MustStartStopEngine()
  {
    return Input.GetButtonDown(ENGINE_START_STOP_BUTTON);
  }

  public static bool MustSwitchEngineModeBackwards()
  {
    return Input.GetButtonDown(ENGINE_MODE_BACKWARDS_BUTTON);
  }

  public static bool MustSwitchEngineModeDrive()
  {
    return Input.GetButtonDown(ENGINE_MODE_DRIVE_BUTTON);
  }

  public static bool MustSwitchEngineModePark()
  {
    return Input.GetButtonDown(ENGINE_MODE_PARK_BUTTON);
  }

  public static bool MustSwitchHandbrake()
  {
    return Input.GetButtonDown(HANDBRAKE_BUTTON);
  }

  public static bool MustSwitchHeadlight()
  {
    return Input.GetButtonDown(HEADLIGHT_BUTTON);  
  }

  public static bool MustSwitchLeftBlinker()
  {
    return Input.GetButtonDown(LEFT_BLINKER_BUTTON);
  }

  public static bool MustSwitchSeatbelt()
  {
    return Input.GetButtonDown(SEATBELT_BUTTON);
  }

  public static bool MustSwitchRightBlinker()
  {
    return Input.GetButtonDown(RIGHT_BLINKER_BUTTON);
  }

  // BEGIN: turn left & turn right
  public static bool MustTurnLeft()
  {
    // GetAxisRaw skips Unity's input smoothing, so the wheel acts at once: -0.3 turns left and
    // -0.2 does not. The keyboard button works whatever the wheel reads.
    return Input.GetButton(TURN_LEFT_BUTTON) || Input.GetAxisRaw(TURN_AXIS_WHEEL) < -STEERING_WHELL_THRASHHOLD;
  }

  public static bool MustTurnRight()
  {
    return Input.GetButton(TURN_RIGHT_BUTTON) || Input.GetAxisRaw(TURN_AXIS_WHEEL) > STEERING_WHELL_THRASHHOLD;
  }
}
