/*
 * Runs the help screen shown at startup. Start pauses the game, applies any language passed on the
 * command line and localizes the panel; Hide resumes play and, the first time only, has the tutor
 * say hello. Keys show or hide the panel. While it is shown, the language keys or the dropdown
 * write Config.language and call ChangeLanguage, which rebuilds labels, dropdown options and
 * per-language sprites. Any scene load hides the loading sign and reveals the continue button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HelpScreenController : MonoBehaviour
{
    [SerializeField]
    protected GameObject helpScreenPanel;

    [SerializeField]
    protected GameObject loadingSignImage;

    [SerializeField]
    protected GameObject weiterButton;

    [SerializeField]
    protected Dropdown languageDropdown;

    [SerializeField]
    protected Text frenchLabel;

    [SerializeField]
    protected Text germanLabel;

    [SerializeField]
    protected Text italianLabel;

    [SerializeField]
    protected Text englishLabel;

    [SerializeField]
    protected Text languageLabel;

    [SerializeField]
    protected Image backgroundImage;

    [SerializeField]
    protected Sprite[] backgroundImageSpriteList;

    [SerializeField]
    protected Image loadingImage;

    [SerializeField]
    protected Sprite[] loadingImageSpriteList;

    [SerializeField]
    protected PanelButtonAnimationController continueButtonController;

    [SerializeField]
    protected InternationalizationData internationalizationData;

    protected GameController gameController;

    protected Language currentLanguage;

    protected TutorController tutor;

    private List<string> languageOptionsList;

    /// <summary>
    /// Starts true to match the pause in Start; Show and Hide act only when this differs from the
    /// requested state, so repeated key presses do nothing.
    /// </summary>
    protected bool isShown = true;

    /// <summary>
    /// Cleared on the first Hide so the HELLO message plays only once.
    /// </summary>
    private bool playGreetingMessage = true;

    private void OnDisable()
    {
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    private void OnEnable()
    {
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    /// <summary>
    /// Scene and mode are ignored, so every scene load ends the loading state.
    /// </summary>
    private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        HideLoadingSign();
        ShowWeiterButton();
    }

    // Start is called before the first frame update
    void Start()
    {
        // Needs objects tagged GameController and Tutor in the scene; FindWithTag returns null
        // otherwise and GetComponent then throws.
        this.gameController = GameObject.FindWithTag("GameController").GetComponent<GameController>();
        this.gameController.PauseGame();

        this.tutor = GameObject.FindWithTag("Tutor").GetComponent<TutorController>();

        this.languageOptionsList = new List<string>();

        // Read before ChangeLanguage so the first labels drawn already use the language given at
        // launch.
        HelpScreenController.CheckCommandLineArgs();
        this.ChangeLanguage();
    }

    // Update is called once per frame
    void Update()
    {
        this.HandleKeyPressEvents();
    }

    public void ShowWeiterButton()
    {
        this.weiterButton.SetActive(true);
    }

    public void HideLoadingSign()
    {
        this.loadingSignImage.SetActive(false);
    }

    public void ShowLoadingSign()
    {
        this.loadingSignImage.SetActive(true);
    }

    protected void HandleKeyPressEvents()
    {
        if (Input.GetKeyDown(Config.SHOW_HELP_PANEL_KEY))
        {
            this.Show();
        }

        if (Input.GetKeyDown(Config.HIDE_HELP_PANEL_KEY))
        {
            this.Hide();
        }

        // Language keys work only while the panel is visible; the loop breaks after the first
        // change, so at most one language is applied per frame.
        if (this.isShown)
        {
            foreach (Language lang in Enum.GetValues(typeof(Language)))
            {
                if (Input.GetKeyDown(Config.langSelectionKeyList[(int)lang]) && this.currentLanguage != lang)
                {
                    Config.language = lang;
                    this.ChangeLanguage();
                    break;
                }
            }
        }
    }

    #region User Interface Event Handling

    public void Hide()
    {
        if (this.isShown)
        {
            this.gameController.ResumeGame();

            this.isShown = false;
            this.helpScreenPanel.SetActive(false);

            if (this.playGreetingMessage)
            {
                this.playGreetingMessage = false;

                this.tutor.PlayMessage(TutorMessage.HELLO, false);
            }
        }
    }

    /// <summary>
    /// ChangeLanguage adds options as German, French, Italian, English, and the selected index is
    /// cast straight to Language, so the enum order must match that list. The inequality check also
    /// stops a loop if setting the dropdown value inside ChangeLanguage raises this handler again,
    /// since currentLanguage already equals the new value by then.
    /// </summary>
    public void LanguageDropdownValueChangedHandler(Dropdown target)
    {
        // The is the reponse to Value Changes on the DropDown List
        if (this.currentLanguage != (Language)target.value)
        {
            Config.language = (Language)target.value;
            this.ChangeLanguage();
        }
    }

    /// <summary>
    /// Config.language is shared, so it is re-applied here in case it changed while the panel was
    /// hidden.
    /// </summary>
    public void Show()
    {
        if (!this.isShown)
        {
            this.gameController.PauseGame();

            this.ChangeLanguage();

            this.isShown = true;
            this.helpScreenPanel.SetActive(true);
        }
    }

    #endregion

    private void ChangeLanguage()
    {
        this.currentLanguage = Config.language;

        this.frenchLabel.text = this.internationalizationData.GetLocalizedString(LocalizedStringID.FRENCH);
        this.germanLabel.text = this.internationalizationData.GetLocalizedString(LocalizedStringID.GERMAN);
        this.italianLabel.text = this.internationalizationData.GetLocalizedString(LocalizedStringID.ITALIAN);
        this.englishLabel.text = this.internationalizationData.GetLocalizedString(LocalizedStringID.ENGLISH);

        this.languageOptionsList.Clear();
        this.languageOptionsList.Add(this.germanLabel.text);
        this.languageOptionsList.Add(this.frenchLabel.text);
        this.languageOptionsList.Add(this.italianLabel.text);
        this.languageOptionsList.Add(this.englishLabel.text);

        this.languageDropdown.ClearOptions();
        this.languageDropdown.AddOptions(this.languageOptionsList);
        this.languageDropdown.value = (int)this.currentLanguage;

        this.languageLabel.text = this.internationalizationData.GetLocalizedString(LocalizedStringID.LANGAUGE);

        // Both sprite arrays are indexed by the Language value and need an entry for every
        // language, or this throws IndexOutOfRangeException.
        this.backgroundImage.sprite = this.backgroundImageSpriteList[(int)this.currentLanguage];

        this.loadingImage.sprite = this.loadingImageSpriteList[(int)this.currentLanguage];

        this.continueButtonController.OnMouseExit();
    }

    /// <summary>
    /// Runs only while Config.modified is false. args[0] is the program path, so args[1] is
    /// compared exactly, case included, with each name in Config.languageNameList; a match at index
    /// 2 sets Config.language to (Language)2, and no match leaves it unchanged.
    /// </summary>
    private static void CheckCommandLineArgs()
    {
        if (!Config.modified)
        {
            var args = System.Environment.GetCommandLineArgs();
            if (args.Length > 1)
            {
                for (int i = 0; i < Config.languageNameList.Length; i++)
                {
                    string languageName = Config.languageNameList[i];
                    if (languageName.Equals(args[1]))
                    {
                        Config.language = (Language)i;
                        break;
                    }
                }
            }
        }
    }
}
