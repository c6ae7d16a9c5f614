/*
 * Runs the loading screen: on start it applies a language named on the command line, localizes the
 * labels, dropdown and images, then loads the scene at build index 1 asynchronously. The
 * localization steps match HelpScreenController.ChangeLanguage apart from the continue-button
 * reset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class SceneLoader : MonoBehaviour
{
    public GameObject helpScreenPanel;

    public GameObject loadingSignImage;

    public GameObject weiterButton;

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
    protected InternationalizationData internationalizationData;

    protected Language currentLanguage;

    private List<string> languageOptionsList;

    // Start is called before the first frame update
    void Start()
    {
        // Created before ChangeLanguage, which clears and refills it.
        this.languageOptionsList = new List<string>();

        // The command line must be read first so ChangeLanguage picks up the language it sets.
        SceneLoader.CheckCommandLineArgs();
        this.ChangeLanguage();

        // Started only after the labels are set, so the localized loading screen shows while the
        // next scene loads.
        StartCoroutine(LoadScene());
    }

    IEnumerator LoadScene()
    {
        // LoadSceneAsync with only a build index uses single mode, so the loaded scene replaces
        // this one; the coroutine ends once the operation completes.
        yield return SceneManager.LoadSceneAsync(1);
    }

    protected void ChangeLanguage()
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
        // Dropdown index i is treated as (Language)i, so the option order German, French, Italian,
        // English must match the enum.
        this.languageDropdown.value = (int)this.currentLanguage;

        this.languageLabel.text = this.internationalizationData.GetLocalizedString(LocalizedStringID.LANGAUGE);

        // Sprite arrays are indexed by the Language value and need one entry per language.
        this.backgroundImage.sprite = this.backgroundImageSpriteList[(int)this.currentLanguage];

        this.loadingImage.sprite = this.loadingImageSpriteList[(int)this.currentLanguage];
    }

    /// <summary>
    /// Same check as in HelpScreenController: skipped once Config.modified is set, otherwise an
    /// exact match of args[1] against Config.languageNameList picks the language by index.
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
