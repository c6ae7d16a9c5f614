/*
 * Switches a car mirror between a muted material and a live reflection while the player holds a
 * matching look input. Update starts one coroutine when the mirror should show. The coroutine
 * keeps running until the input stops, then hides the mirror. The isShown flag keeps a second
 * coroutine from starting while one is already running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CarMirrorController : MonoBehaviour
{

	private enum Type { LEFT_SIDE, RIGHT_SIDE, REAR_VIEW };

	[SerializeField]
	private bool debug;
	[SerializeField]
	private GameController gameController;
	[SerializeField]
	private float maxFPS;
	[SerializeField]
	private GameObject mirrorCamera;
	[SerializeField]
	private Material mutedMaterial;
	[SerializeField]
	private Material reflectionMaterial;
	[SerializeField]
	private bool secondMirror;
	[SerializeField]
	private Type type;

	/// <summary>
	/// This is the material slot on the renderer that gets swapped between muted and reflection.
	/// </summary>
	protected const int MATERIAL_IDX = 0;

	/* Variables */

	protected bool isShown;
	protected Renderer renderer;

	/* Built-In Functions */

	// Use this for initialization
	void Start()
	{
		_Assert();
		renderer = GetComponent<Renderer>();
	}

	// Update is called once per frame
	void Update()
	{
		if (!isShown && _MustBeShown())
		{
			_Show();
		}
	}

	/* Methods */
	private void _Assert()
	{

	}

	private void _Hide()
	{
		isShown = false;
		Utils.ReplaceMaterial(renderer, MATERIAL_IDX, mutedMaterial);
		mirrorCamera.SetActive(false);
	}

	private bool _MustBeShown()
	{
		bool show = false;

		switch (type)
		{
			case Type.LEFT_SIDE:
				// The left mirror shows for either the left-mirror or the left-window input.
				show = InputController.MustCheckLeftMirror(false) || InputController.MustCheckLeftWindow(false);
				break;

			case Type.REAR_VIEW:
				show = InputController.MustCheckInsideMirror(false) || InputController.MustCheckRightMirror(false) || InputController.MustCheckRightWindow(false);
				break;

			case Type.RIGHT_SIDE:
				show = InputController.MustCheckInsideMirror(false) || InputController.MustCheckRightMirror(false) || InputController.MustCheckRightWindow(false);
				break;
		}

		return show;
	}

	private void _Show()
	{
		isShown = true;
		Utils.ReplaceMaterial(renderer, MATERIAL_IDX, reflectionMaterial);
		StartCoroutine(Show());
	}

	/// <summary>
	/// Unless secondMirror is set, each pass flips the mirror camera on or off. The wait is 1 /
	/// RenderingSpeed while the camera is on and 1 / maxFPS while it is off. For example, maxFPS =
	/// 20 gives a 0.05 s off period. With secondMirror set, the camera is left as it is and every
	/// wait uses 1 / maxFPS.
	/// </summary>
	private IEnumerator Show()
	{
		var sleepPeriod = 1.0f / maxFPS;

		while (_MustBeShown())
		{
			if (!secondMirror)
			{
				mirrorCamera.SetActive(!mirrorCamera.activeSelf);
				sleepPeriod = mirrorCamera.activeSelf ? 1.0f / gameController.RenderingSpeed : 1.0f / maxFPS;
			}
			yield return new WaitForSeconds(sleepPeriod);
		}

		// Hiding clears isShown, which lets Update start a new coroutine on the next press.
		_Hide();
	}
}
