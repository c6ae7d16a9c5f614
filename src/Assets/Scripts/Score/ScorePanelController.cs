/*
 * Shows the score panel on demand. Show pauses the game, applies the current language to the
 * background, button sprites and checkbox positions, then marks each scored check with a tick or
 * cross from the logger before making the UI visible. Hide resumes the game; once the continue
 * button is disabled, the hide key quits the application instead. Keys are polled every frame, and
 * Quit does nothing unless the panel is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScorePanelController : MonoBehaviour
{
    [SerializeField]
    protected ScoreEventLogger logger;

    [SerializeField]
    protected GameObject weiterButton;

    [SerializeField]
    protected Sprite checkMarkSprite;

    [SerializeField]
    protected Sprite crossMarkSprite;

    /// <summary>
    /// Each check group holds one Image per scored item of a score sequence; its length sets how
    /// many entries of the logger's list are read.
    /// </summary>
    [SerializeField]
    protected Image[] startCheckGroup;

    [SerializeField]
    protected Image[] ersteAmpelCheckGroup;

    [SerializeField]
    protected Image[] seitenstrasseCheckGroup;

    [SerializeField]
    protected Image[] stopSignalCheckGroup;

    [SerializeField]
    protected Image[] kreuzungCheckGroup;

    [SerializeField]
    protected Image[] kreisvortrittCheckGroup;

    [SerializeField]
    protected Image[] seitenstrasse2CheckGroup;

    [SerializeField]
    protected Image[] zweiteAmpelCheckGroup;

    [SerializeField]
    protected Image[] parkierenCheckGroup;

    [SerializeField]
    protected Image backgroundImage;

    [SerializeField]
    protected Sprite[] backgroundImageSpriteList;

    [SerializeField]
    protected PanelButtonAnimationController continueButtonController;

    [SerializeField]
    protected PanelButtonAnimationController exitButtonController;

    /// <summary>
    /// Each controller receives the Language value as the index of the position to use for its
    /// checkbox.
    /// </summary>
    [SerializeField]
    protected UIElementPositionController[] checkboxPositionControllerList;

    protected GameController gameController;

    protected GameObject ui;

    protected Language currentLanguage;

    /// <summary>
    /// Starts false, so Hide and Quit do nothing until Show has run.
    /// </summary>
    protected bool isShown;

    /// <summary>
    /// Decides what the hide key does: hide and resume while true, quit while false.
    /// </summary>
    protected bool isWeiterButtonActive = true;

    // Start is called before the first frame update
    void Start()
    {
        this.gameController = GameObject.FindWithTag("GameController").GetComponent<GameController>();

        // Find looks for a direct child named UI; if none exists, reading gameObject from the null
        // result throws here.
        this.ui = this.transform.Find("UI").gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        this.HandleKeyPressEvents();
    }

    protected void HandleKeyPressEvents()
    {
        if (Input.GetKeyDown(Config.QUIT_APPLICATION_KEY))
        {
            this.Quit();
        }

        if (Input.GetKeyDown(Config.SHOW_SCORE_PANEL_KEY))
        {
            this.Show();
        }

        if (Input.GetKeyDown(Config.HIDE_SCORE_PANEL_KEY))
        {
            if (this.isWeiterButtonActive)
            {
                this.Hide();
            }
            else
            {
                this.Quit();
            }
        }

        // Language keys are only polled while the panel is visible; the loop stops at the first
        // pressed key that differs from the current language.
        if (this.isShown)
        {
            foreach (Language lang in System.Enum.GetValues(typeof(Language)))
            {
                if (Input.GetKeyDown(Config.langSelectionKeyList[(int)lang]) && this.currentLanguage != lang)
                {
                    this.CheckLanguageChange();
                    break;
                }
            }
        }
    }

    #region User Interface Event Handling


    /// <summary>
    /// No method here sets the flag back to true, so after this call the hide key always quits
    /// while the panel is shown.
    /// </summary>
    public void DisableWeiterButton()
    {
        this.weiterButton.SetActive(false);
        this.isWeiterButtonActive = false;
    }

    public void Hide()
    {
        if (this.isShown)
        {
            this.gameController.ResumeGame();

            this.isShown = false;
            this.ui.SetActive(false);
        }
    }

    /// <summary>
    /// Guarded by isShown so the quit key is ignored during play; Application.Quit has no effect in
    /// the editor.
    /// </summary>
    public void Quit()
    {
        if (this.isShown)
        {
            Application.Quit();
        }
    }

    /// <summary>
    /// Language is applied before the checkmarks and the UI is activated last, so the panel appears
    /// already localized and filled.
    /// </summary>
    public void Show()
    {
        if (!this.isShown)
        {
            this.gameController.PauseGame();

            this.CheckLanguageChange();

            this.UpdateCheckmarks();

            this.isShown = true;
            this.ui.SetActive(true);
        }
    }

    #endregion

    protected void CheckLanguageChange()
    {
        this.currentLanguage = Config.language;
        this.backgroundImage.sprite = this.backgroundImageSpriteList[(int)this.currentLanguage];
        this.continueButtonController.OnMouseExit();
        this.exitButtonController.OnMouseExit();
        this.RepositionCheckboxes();
    }

    protected void RepositionCheckboxes()
    {
        foreach (UIElementPositionController positionController in checkboxPositionControllerList)
        {
            positionController.SetLocalPosition((int)this.currentLanguage);
        }
    }

    /// <summary>
    /// For each of the nine score sequences the logger returns a bool list; entry i true shows the
    /// tick, false the cross, on image i of that sequence's group. With a list {true, false, true}
    /// and a group of three, the images read tick, cross, tick. Each list must be at least as long
    /// as its group, or indexing throws.
    /// </summary>
    protected void UpdateCheckmarks()
    {
        bool[] displayedScoreList;

        displayedScoreList = this.logger.GetDisplayedScoreList(ScoreEventSequenceType.Start);
        for (int i = 0; i < this.startCheckGroup.Length; i++)
        {
            this.startCheckGroup[i].sprite = displayedScoreList[i] ? this.checkMarkSprite : this.crossMarkSprite;
        }

        displayedScoreList = this.logger.GetDisplayedScoreList(ScoreEventSequenceType.ErsteAmpel);
        for (int i = 0; i < this.ersteAmpelCheckGroup.Length; i++)
        {
            this.ersteAmpelCheckGroup[i].sprite = displayedScoreList[i] ? this.checkMarkSprite : this.crossMarkSprite;
        }

        displayedScoreList = this.logger.GetDisplayedScoreList(ScoreEventSequenceType.Seitenstrasse1);
        for (int i = 0; i < this.seitenstrasseCheckGroup.Length; i++)
        {
            this.seitenstrasseCheckGroup[i].sprite = displayedScoreList[i] ? this.checkMarkSprite : this.crossMarkSprite;
        }

        displayedScoreList = this.logger.GetDisplayedScoreList(ScoreEventSequenceType.StopSignal);
        for (int i = 0; i < this.stopSignalCheckGroup.Length; i++)
        {
            this.stopSignalCheckGroup[i].sprite = displayedScoreList[i] ? this.checkMarkSprite : this.crossMarkSprite;
        }

        displayedScoreList = this.logger.GetDisplayedScoreList(ScoreEventSequenceType.Kreuzung);
        for (int i = 0; i < this.kreuzungCheckGroup.Length; i++)
        {
            this.kreuzungCheckGroup[i].sprite = displayedScoreList[i] ? this.checkMarkSprite : this.crossMarkSprite;
        }

        displayedScoreList = this.logger.GetDisplayedScoreList(ScoreEventSequenceType.Kreisvortritt);
        for (int i = 0; i < this.kreisvortrittCheckGroup.Length; i++)
        {
            this.kreisvortrittCheckGroup[i].sprite = displayedScoreList[i] ? this.checkMarkSprite : this.crossMarkSprite;
        }

        displayedScoreList = this.logger.GetDisplayedScoreList(ScoreEventSequenceType.Seitenstrasse2);
        for (int i = 0; i < this.seitenstrasse2CheckGroup.Length; i++)
        {
            this.seitenstrasse2CheckGroup[i].sprite = displayedScoreList[i] ? this.checkMarkSprite : this.crossMarkSprite;
        }

        displayedScoreList = this.logger.GetDisplayedScoreList(ScoreEventSequenceType.ZweiteAmpel);
        for (int i = 0; i < this.zweiteAmpelCheckGroup.Length; i++)
        {
            this.zweiteAmpelCheckGroup[i].sprite = displayedScoreList[i] ? this.checkMarkSprite : this.crossMarkSprite;
        }

        displayedScoreList = this.logger.GetDisplayedScoreList(ScoreEventSequenceType.Parkieren);
        for (int i = 0; i < this.parkierenCheckGroup.Length; i++)
        {
            this.parkierenCheckGroup[i].sprite = displayedScoreList[i] ? this.checkMarkSprite : this.crossMarkSprite;
        }
    }
}
