/*
 * Reads the player's input each frame while the game is not paused and turns it into commands.
 * Most commands go through the shared dispatcher asset. Steering calls the player car directly.
 * The game controller and player car are found by tag in Start, so both tagged objects must exist
 * before this component starts.
 */
using UnityEngine;

public class PlayerInputManager : MonoBehaviour
{
	[SerializeField]
	private PlayerInputEventDispatcher dispatcher;

	private GameController gameController;
    private PlayerCar playerCar;

	// Use this for initialization
	void Start()
	{
		// If no object has the tag, FindGameObjectWithTag returns null and this line throws.
		gameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		playerCar = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerCar>();
	}

	// Update is called once per frame
	void Update()
	{
		// While paused, no input is read and no command is sent.
		if (!gameController.IsGamePaused())
		{
			HandleKeyPressEvents();
		}
	}

	/// <summary>
	/// Every check runs each frame, so several commands can fire in one frame. For example, holding
	/// accelerate and brake together dispatches both Accelerate and Decelerate.
	/// </summary>
	protected void HandleKeyPressEvents()
	{
		if (InputController.MustCheckInsideMirror(true))
		{
			dispatcher.DispatchMustCheckInsideMirror();
		}

		if (InputController.MustCheckLeftMirror(true))
		{
			dispatcher.DispatchMustCheckLeftMirror();
		}

		if (InputController.MustCheckLeftWindow(true))
		{
			dispatcher.DispatchMustCheckLeftWindow();
		}

		if (InputController.MustCheckRightMirror(true))
		{
			dispatcher.DispatchMustCheckRightMirror();
		}

		if (InputController.MustCheckRightWindow(true))
		{
			dispatcher.DispatchMustCheckRightWindow();
		}

		if (InputController.MustStartStopEngine())
		{
			dispatcher.DispatchMustStartStopEngine();
		}

		if (InputController.MustSwitchHandbrake())
		{
			dispatcher.DispatchMustSwitchHandbrake();
		}

		if (InputController.MustSwitchHeadlight())
		{
			dispatcher.DispatchMustSwitchHeadlight();
		}

		if (InputController.MustSwitchLeftBlinker())
		{
			dispatcher.DispatchMustSwitchLeftBlinker();
		}

		if (InputController.MustSwitchRightBlinker())
		{
			dispatcher.DispatchMustSwitchRightBlinker();
		}

		if (InputController.MustSwitchSeatbelt())
		{
			dispatcher.DispatchMustSwitchSeatbelt();
		}

		// The three mode checks run in a fixed order: backwards, drive, park. If two of them are
		// true in the same frame, both are dispatched, and the later one reaches listeners last.
		if (InputController.MustSwitchEngineModeBackwards())
		{
			dispatcher.DispatchMustSwitchEngineMode(EngineMode.BACKWARDS);
		}

		if (InputController.MustSwitchEngineModeDrive())
		{
			dispatcher.DispatchMustSwitchEngineMode(EngineMode.DRIVE);
		}

		if (InputController.MustSwitchEngineModePark())
		{
			dispatcher.DispatchMustSwitchEngineMode(EngineMode.PARK);
		}

		if (InputController.MustAccelerate())
		{
			dispatcher.DispatchAccelerate();
		}

		if (InputController.MustBrake())
		{
			dispatcher.DispatchDecelerate();
		}

		// Turning bypasses the dispatcher and is applied straight to the car. Holding both keys
		// sends LEFT then RIGHT.
		if (InputController.MustTurnLeft())
		{
			playerCar.OnMustTurn(Direction.LEFT);
		}

		if (InputController.MustTurnRight())
		{
			playerCar.OnMustTurn(Direction.RIGHT);
		}
	}
}
