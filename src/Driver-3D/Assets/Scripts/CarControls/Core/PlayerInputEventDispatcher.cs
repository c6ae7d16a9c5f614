/*
 * A shared ScriptableObject asset that relays player-input commands to any listeners. Components
 * that reference the same asset share one event hub, so an input reader can call a Dispatch method
 * without knowing who reacts. Each Dispatch method raises its matching event, and only the
 * engine-mode event carries an argument.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Driver 3D/Scriptable Object/Player Input Event Dispatcher")]
public class PlayerInputEventDispatcher : ScriptableObject
{
	/// <summary>
	/// Each command has its own parameterless delegate type and event. Subscribers attach in
	/// OnEnable and detach in OnDisable, so only enabled components receive calls.
	/// </summary>
	public delegate void Accelerate();
	public event Accelerate OnAccelerate;
	public delegate void Decelerate();
	public event Decelerate OnDecelerate;
	public delegate void MustCheckInsideMirror();
        public event MustCheckInsideMirror OnMustCheckInsideMirror;
        public delegate void MustCheckLeftMirror();
	public event MustCheckLeftMirror OnMustCheckLeftMirror;
	public delegate void MustCheckLeftWindow();
	public event MustCheckLeftWindow OnMustCheckLeftWindow;
	public delegate void MustCheckRightMirror();
	public event MustCheckRightMirror OnMustCheckRightMirror;
	public delegate void MustCheckRightWindow();
	public event MustCheckRightWindow OnMustCheckRightWindow;
    public delegate void MustStartStopEngine();
	public event MustStartStopEngine OnMustStartStopEngine;
	public delegate void MustSwitchEngineMode(EngineMode mode);
	public event MustSwitchEngineMode OnMustSwitchEngineMode;
	public delegate void MustSwitchHandbrake();
	public event MustSwitchHandbrake OnMustSwitchHandbrake;
	public delegate void MustSwitchHeadlight();
	public event MustSwitchHeadlight OnMustSwitchHeadlight;
	public delegate void MustSwitchLeftBlinker();
	public event MustSwitchLeftBlinker OnMustSwitchLeftBlinker;
	public delegate void MustSwitchRightBlinker();
	public event MustSwitchRightBlinker OnMustSwitchRightBlinker;
	public delegate void MustSwitchSeatbelt();
	public event MustSwitchSeatbelt OnMustSwitchSeatbelt;

	/// <summary>
	/// Each Dispatch method checks the event for null before invoking it, because raising an event
	/// with no subscribers would throw a NullReferenceException. With no listeners, the call does
	/// nothing.
	/// </summary>
	public void DispatchAccelerate()
	{
		if (OnAccelerate != null) OnAccelerate();
	}

	public void DispatchDecelerate()
	{
		if (OnDecelerate != null) OnDecelerate();
	}

	public void DispatchMustCheckInsideMirror()
	{
		if (OnMustCheckInsideMirror != null) OnMustCheckInsideMirror();
	}

	public void DispatchMustCheckLeftMirror()
	{
		if (OnMustCheckLeftMirror != null) OnMustCheckLeftMirror();
	}

	public void DispatchMustCheckLeftWindow()
	{
		if (OnMustCheckLeftWindow != null) OnMustCheckLeftWindow();
	}

	public void DispatchMustCheckRightMirror()
	{
		if (OnMustCheckRightMirror != null) OnMustCheckRightMirror();
	}

	public void DispatchMustCheckRightWindow()
	{
		if (OnMustCheckRightWindow != null) OnMustCheckRightWindow();
	}
	public void DispatchMustStartStopEngine()
	{
		if (OnMustStartStopEngine != null) OnMustStartStopEngine();
	}

	/// <summary>
	/// The requested mode is passed through unchanged. Listeners decide what a repeated or
	/// unchanged mode means.
	/// </summary>
	public void DispatchMustSwitchEngineMode(EngineMode mode)
	{
		if (OnMustSwitchEngineMode != null) OnMustSwitchEngineMode(mode);
	}

	public void DispatchMustSwitchHandbrake()
	{
		if (OnMustSwitchHandbrake != null) OnMustSwitchHandbrake();
	}

	public void DispatchMustSwitchHeadlight()
	{
		if (OnMustSwitchHeadlight != null) OnMustSwitchHeadlight();
	}

	public void DispatchMustSwitchLeftBlinker()
	{
		if (OnMustSwitchLeftBlinker != null) OnMustSwitchLeftBlinker();
	}

	public void DispatchMustSwitchRightBlinker()
	{
		if (OnMustSwitchRightBlinker != null) OnMustSwitchRightBlinker();
	}

	public void DispatchMustSwitchSeatbelt()
	{
		if (OnMustSwitchSeatbelt != null) OnMustSwitchSeatbelt();
	}

}
