using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Singleton holding the scene streaming state. LoadScenes runs for the object's whole life, first
/// working through loadSceneNameList and then unloadSceneNameList.
/// </summary>
public class GameController : MonoBehaviour
{
  [SerializeField] protected bool debug;

  // reference to PlayerController (unity editor)
  [SerializeField] protected PlayerCar playerController;

  // progress of terrain generation/scene loading (range 0..1)
  [SerializeField] protected Slider progressSlider;

  // panel with message which informs the player about progress
  // of terrain generation/scene loading
  [SerializeField] protected Canvas sceneLoadMessagePanel;

  // reference to Config for Unity Editor
  [SerializeField] protected Config config;

  public HelpScreenController helpScreen;
  public ScorePanelController scoresScreen;

  protected static GameController _instance;

  // constant parameter used to update fps counter smoothly (slow down)
  protected const float RENDERING_SPEED_UPDATE_RATE = 10.0f;
  // frames per second
  public float renderingSpeed;

  protected bool gamePaused;
  protected bool isSceneLoaded;
  protected bool isSceneUnloaded = true;
  protected bool isPlayerForcedToStop;

  protected bool initialSceneLoaded;

  /* scenes with trail terrains*/
  protected string[] initialSceneNameList = new string[] 
  {
    "Sim1_H1V1", "Sim1_H1V2_01", "Sim1_H1V6", 
    "Sim1_H2", "Sim1_H2V3_01", "Sim1_H2V3_02", "Sim1_H2V5", "Sim1_H2V6",
    "Sim1_H3", "Sim1_H3V3_01", "Sim1_H3V3_02", "Sim1_H3V3_03", "Sim1_H3V5",
    "Sim1_H4", "Sim1_H4V2", "Sim1_H4V3", "Sim1_H4V5",
    "Sim1_H5V1",
    "Sim1_RathausSquare",
    "Sim1_V3_01", "Sim1_V3_02", "Sim1_V5"
  };

  /* sets of scenes with terrains, which must be loaded and unloaded when player 
   is in one of simulator trial parts; index in array corresponds 
   trial part enum (i.e. H1V2_01 -> 0)*/
  protected string[][] sceneToLoadListList = new string[][] 
  {
    new string[]{"Sim1_H2", "Sim1_H2V3_01", "Sim1_H2V3_02", 
      "Sim1_H2V6", "Sim1_H3V3_01", "Sim1_V3_02", "Sim1_H2V5"},
    new string[] {"Sim1_V5", "Sim1_H3", "Sim1_H3V3_02", "Sim1_H3V5", 
      "Sim1_H3V6", "Sim1_H4", "Sim1_H4V5", "Sim1_H4V3"},
    new string[] {"Sim1_H3V3_03", "Sim1_RathausSquare", "Sim1_H4V2", 
      "Sim1_H4V3"},
    new string[] {"Sim1_H1V2_01", "Sim1_H2V3_01", "Sim1_V3_01"},
    new string[] {"Sim1_H1V1"},
    new string[] {"Sim1_H1V6"},
    new string[] {"Sim1_H3V3_01"},
    new string[] {"Sim1_H2V3_01"},
    new string[] {"Sim1_V3_01", "Sim1_V3_02"},
    new string[] {"Sim1_H3"},
    new string[] {"Sim1_H3V3_02"},
    new string[] {"Sim1_H3V3_02", "Sim1_H3V3_03", "Sim1_H3", "Sim1_H3V5", 
      "Sim1_H3V6", "Sim1_H4V3", "Sim1_RathausSquare", "Sim1_H4V2"},
    new string[] {"Sim1_H2V3_02"},
    new string[] {"Sim1_RathausSquare"},
    new string[] {"Sim1_H4V2"},
    new string[] {"Sim1_H3V5"},
    new string[] {"Sim1_H3V6"},
    new string[] {"Sim1_H4"},
    new string[] {"Sim1_H4V5"},
    new string[] {"Sim1_H4V3"},
    new string[] {"Sim1_H2"},
    new string[] {"Sim1_H1V2_01"},
    new string[] {"Sim1_H3V3_03"},
    new string[] {"Sim1_H3V3_03", "Sim1_H4V3", "Sim1_H4", "Sim1_H4V5"},
    new string[] {"Sim1_H3V3_02", "Sim1_V5", "Sim1_H2V5", "Sim1_H3V5", "Sim1_H3V6"},
    new string[] {"Sim1_H3", "Sim1_H3V3_01", "Sim1_H3V6"},
    new string[] {"Sim1_H2", "Sim1_H1V2_01", "Sim1_H2V3_01", "Sim1_H2V3_02", "Sim1_H2V6"},
    new string[] {"Sim1_V3_01", "Sim1_V3_02", "Sim1_H3V3_01"},
    new string[] {"Sim1_H2V5", "Sim1_H4V5", "Sim1_V5"},
    new string[] {"Sim1_H5V1"},
    new string[] {"Sim1_H3V3_03", "Sim1_H4V3", "Sim1_RathausSquare", "Sim1_H4V2"},
    new string[] {"Sim1_H3V3_01", "Sim1_H3V3_02", "Sim1_H3V3_03", 
      "Sim1_H3", "Sim1_H3V5", "Sim1_H3V6"},
    new string[] {"Sim1_H4", "Sim1_H4V5"},
    new string[] {"Sim1_H2", "Sim1_H2V3_02", "Sim1_H2V6", 
      "Sim1_H3V3_01", "Sim1_V3_02", "Sim1_H2V5", "Sim1_V3_01", "Sim1_V3_02", 
      "Sim1_H2V3_01"}
  };

  /* sets of scenes with terrains, which must be unloaded when 
   player is in one of simulator trial parts; index in array corresponds 
   trial part enum (i.e. H1V2_01 -> 0)*/
  protected string[][] sceneToUnloadListList = new string[][] 
  {
    new string[]{"Sim1_H4V2", "Sim1_RathausSquare"},
    new string[] {"Sim1_H1V2_01", "Sim1_H2", "Sim1_H2V6", "Sim1_H2V3_02"},
    new string[] {"Sim1_H2V5", "Sim1_H3V5", "Sim1_H3V6", "Sim1_V5"},
    new string[] {"Sim1Part8"},
    new string[] {"Sim1_H1V1"},
    new string[] {"Sim1_H1V6"},
    new string[] {"Sim1_H3V3_01"},
    new string[] {"Sim1_H2V3_01"},
    new string[] {"Sim1_V3_01", "Sim1_V3_02"},
    new string[] {"Sim1_H3"},
    new string[] {"Sim1_H3V3_02"},
    new string[] {"Sim1_H1V2_01", "Sim1_H2", "Sim1_H2V6", "Sim1_H2V5"},
    new string[] {"Sim1_H2V3_02"},
    new string[] {"Sim1_RathausSquare"},
    new string[] {"Sim1_H4V2"},
    new string[] {"Sim1_H3V5"},
    new string[] {"Sim1_H3V6"},
    new string[] {"Sim1_H4"},
    new string[] {"Sim1_H4V5"},
    new string[] {"Sim1_H4V3"},
    new string[] {"Sim1_H2"},
    new string[] {"Sim1_H1V2_01"},
    new string[] {"Sim1_H3V3_03"},
    new string[] {"Sim1_H2", "Sim1_H2V3_01", "Sim1_H2V3_02", 
      "Sim1_H2V5", "Sim1_H2V6"},
    new string[] {},
    new string[] {"Sim1_RathausSquare", "Sim1_H4V3", "Sim1_H4V2", 
      "Sim1_H4", "Sim1_H3V3_03"},
    new string[] {"Sim1_H3", "Sim1_H3V3_01", "Sim1_H3V3_02", "Sim1_H3V6"},
    new string[] {"Sim1_V5", "Sim1_H4V5", "Sim1_H3V5"},
    new string[] {"Sim1_RathausSquare", "Sim1_H4V2", 
      "Sim1_H3V3_03", "Sim1_H4V3"},
    new string[] {"Sim1_H5V1"},
    new string[] {"Sim1_H2V5", "Sim1_H4V5", "Sim1_V5"},
    new string[] {"Sim1_RathausSquare", "Sim1_H4V2", "Sim1_H4V5", "Sim1_H4"},
    new string[] {"Sim1_H3V6", "Sim1_H3V5"},
    new string[] {"Sim1_H4V3", "Sim1_RathausSquare", "Sim1_H4V2"}
  };

  protected AsyncOperation asyncOperation;

  protected int loadedSceneNameIdx = -1;
  protected int unloadedSceneNameIdx = -1;

  protected float loadTime;

  // list of terrains for async loading/unloading (load/unload sequence)
  protected List<string> sceneNameList;

  protected string[] loadSceneNameList;
  protected string[] unloadSceneNameList;

  private TutorController tutor;

  // singleton
  private void Awake()
  {
    // The last instance to wake wins, and instance is null until Awake.
    _instance = this;
  }

  /* BEGIN: unity functions */
  // Use this for initialization
  private void Start()
  {
    // An object tagged Tags.TUTOR must exist, or this line throws.
    tutor = GameObject.FindWithTag(Tags.TUTOR).GetComponent<TutorController>();

    StartCoroutine(CalcFPS());

    // show "Please wait..." message while the trail terrains are loaded
    LoadScene(initialSceneNameList, false);
    // The initial load does not force the player to stop. The panel stays up until LoadScenes
    // reaches the end of the list.
    progressSlider.value = 0.0f;
    sceneLoadMessagePanel.enabled = true;
    StartCoroutine(LoadScenes());
  }

  // Update is called once per frame
  private void Update()
  {
    HandleKeyPressEvents();
  }

  private void OnGUI()
  {
  }

  private void OnApplicationQuit()
  {
  }
  /* END: unity functions */

  /* BEGIN: private non unity functions */
  protected void HandleKeyPressEvents()
  {
    // (int)lang indexes Config.langSelectionKeyList, so the enum values must run 0..3 in that
    // list's order. Only a real change saves the file and replays the tutor message.
    foreach (Language lang in System.Enum.GetValues(typeof(Language)))
    {
      if (Input.GetKeyDown(Config.langSelectionKeyList[(int)lang]) && 
        Config.language != lang)
      {
        Config.language = lang;
        tutor.ReplayCurrentMessage();
      }
    }
  }
  /* END: private non unity functions */

  public float RenderingSpeed 
  {
    get { return renderingSpeed; }
  }

  public static GameController instance 
  {
    get { return _instance; }
  }

  public void FinishGame()
  {
    scoresScreen.DisableWeiterButton();
    scoresScreen.Show();
  }

  /* game functions */
  public bool IsGamePaused()
  {
    return gamePaused;
  }

  /// <summary>
  /// Replaces the load list, and LoadScenes starts over at index 0 on its next pass. No panel is
  /// shown here.
  /// </summary>
  public void LoadScene(string[] sceneList, bool forceToStop)
  {
    isSceneLoaded = false;
    loadedSceneNameIdx = -1;

    loadSceneNameList = sceneList;
  }

  public void LoadScene(SceneLoadPlace place, bool forceToStop)
  { 
    // SceneLoadPlace values index both sceneToLoadListList and sceneToUnloadListList, so the enum
    // and both arrays must stay in the same order.
    int idx = (int)place;

    // check whether scenes have been already loaded
    bool alreadyLoaded = true;
    // If every scene of the set is already loaded, nothing changes and no panel appears.
    foreach (string name in sceneToLoadListList[idx])
    {
      if (!SceneManager.GetSceneByName(name).isLoaded)
      {
        alreadyLoaded = false;
        break;
      }
    }

    // load scenes if necessary
    if (!alreadyLoaded)
    {
      // check player motion, must stop before terrain generation
      if (playerController.motion != Motion.STANDING && forceToStop)
      {
        // Only a moving car is stopped, and only when forceToStop is set. Loading then waits until
        // the car stands.
        playerController.ForceStop();
        isPlayerForcedToStop = true;
      }

      isSceneLoaded = false;
      loadedSceneNameIdx = -1;

      loadSceneNameList = sceneToLoadListList[idx];

      // show "Please wait..." message
      progressSlider.value = 0.0f;
      sceneLoadMessagePanel.enabled = true;
    }
  }

  public void OnScoreEvent(ScoreEventSequenceType eventSequenceType, ScoreEventType scoreEvent)
  {
  }

  public void PauseGame()
  {
    // timeScale 0 stops scaled time and physics, but coroutines yielding null keep running.
    Time.timeScale = 0.0f;
    gamePaused = true;
  }

  public void ResumeGame()
  {
    Time.timeScale = 1.0f;
    gamePaused = false;
  }

  public void UnloadScene(string[] sceneList)
  {
    isSceneUnloaded = false;
    unloadedSceneNameIdx = -1;

    unloadSceneNameList = sceneList;
  }

  public void UnloadScene(SceneLoadPlace place)
  {
    int idx = (int)place;

    // Unloading starts only after the current load finishes, so a pending load always runs first.
    isSceneUnloaded = false;
    unloadedSceneNameIdx = -1;

    unloadSceneNameList = sceneToUnloadListList[idx];
  }

  // loads the scenes of the load list additively one after another (once the player car 
  // stands if it was forced to stop), then unloads the scenes of the unload list
  private IEnumerator LoadScenes()
  {
    while (true)
    {
      // While a force-stopped car is still moving, loading pauses and the coroutine idles.
      if (!isSceneLoaded && !(isPlayerForcedToStop && playerController.motion != Motion.STANDING))
      {
        loadedSceneNameIdx++;
        // Set before the bounds check. With 4 scenes the slider shows 0, 0.25, 0.5, 0.75 and then
        // 1 on completion.
        progressSlider.value = (float)loadedSceneNameIdx / loadSceneNameList.Length;

        if (loadedSceneNameIdx < loadSceneNameList.Length)
        {
          string sceneName = loadSceneNameList[loadedSceneNameIdx];
          // A scene that is already loaded is skipped without yielding, so the next one is checked
          // in the same frame.
          if (!SceneManager.GetSceneByName(sceneName).isLoaded)
          {
            asyncOperation = SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);
            yield return asyncOperation;
          }
        }
        else
        {
          isSceneLoaded = true;
          // Set after any completed load, not only the initial one.
          initialSceneLoaded = true;
          sceneLoadMessagePanel.enabled = false;

          if (isPlayerForcedToStop)
          {
            isPlayerForcedToStop = false;
            playerController.EnableMovingAfterForcedStop();
          }
        }
      }
      else if (isSceneLoaded && !isSceneUnloaded)
      {
        unloadedSceneNameIdx++;

        if (unloadedSceneNameIdx < unloadSceneNameList.Length)
        {
          // scenes which are not loaded are passed over
          asyncOperation = SceneManager.UnloadSceneAsync(unloadSceneNameList[unloadedSceneNameIdx]);
          // A null operation skips the yield, so the loop moves on to the next name at once.
          if (asyncOperation != null)
          {
            yield return asyncOperation;
          }
        }
        else
        {
          isSceneUnloaded = true;
        }
      }
      else
      {
        // Nothing to do, so wait a frame.
        yield return null;
      }
    }
  }

  private IEnumerator CalcFPS()
  {
    float frameCount = 0.0f;
    float deltaTime = 0.0f;

    while (true)
    {
      frameCount++;
      deltaTime += Time.deltaTime;

      // Averages over windows of at least 0.1 s. E.g. 12 frames in 0.104 s gives about 115 fps.
      // Time.deltaTime is 0 while paused, so the value stays frozen.
      if (deltaTime > 1.0f / RENDERING_SPEED_UPDATE_RATE)
      {
        renderingSpeed = frameCount / deltaTime;

        frameCount = 0.0f;
        deltaTime = 0.0f;
      }

      yield return null;
    }
  }
}
