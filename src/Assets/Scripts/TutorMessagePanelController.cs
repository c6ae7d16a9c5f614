/*
 * Switches a tutor message panel between a normal layout, a warning layout and hidden by toggling
 * which images and texts are enabled. A warning also starts Blink, which flips the warning label
 * every half second until DisplayMessage or Hide sets the mode back to NORMAL.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorMessagePanelController : MonoBehaviour
{
    [SerializeField]
    protected Image backgroundImage;

    public Image warningImage;

    public Text warningMessageText;

    public Text warningText;

    public Text messageText;

    protected const float BLINK_PERIOD = 0.5f;

    /// <summary>
    /// Read by Blink on each wake-up; leaving WARNING is what ends the blinking.
    /// </summary>
    protected TutorMessagePanelMode mode;

    public void DisplayWarningMessage(string text)
    {
        this.backgroundImage.enabled = true;
        this.mode = TutorMessagePanelMode.WARNING;
        this.warningImage.enabled = true;
        this.warningMessageText.enabled = true;
        this.warningText.enabled = true;
        this.messageText.enabled = false;
        this.warningMessageText.text = text;
        this.StartCoroutine(this.Blink());
    }

    public void DisplayMessage(string text)
    {
        this.backgroundImage.enabled = true;
        this.mode = TutorMessagePanelMode.NORMAL;
        this.warningImage.enabled = false;
        this.warningMessageText.enabled = false;
        this.warningText.enabled = false;
        this.messageText.enabled = true;
        this.messageText.text = text;
    }

    public void Hide()
    {
        this.backgroundImage.enabled = false;
        this.mode = TutorMessagePanelMode.NORMAL;
        this.warningImage.enabled = false;
        this.warningMessageText.enabled = false;
        this.warningText.enabled = false;
        this.messageText.enabled = false;
    }

    private IEnumerator Blink()
    {
        // One WaitForSeconds is created and reused for every wait.
        var blinkPeriod = new WaitForSeconds(TutorMessagePanelController.BLINK_PERIOD);

        // The mode is checked before each flip, so after Hide or DisplayMessage the loop exits on
        // its next wake without touching the label they disabled.
        while (this.mode == TutorMessagePanelMode.WARNING)
        {
            this.warningText.enabled = !this.warningText.enabled;
            yield return blinkPeriod;
        }
    }
}
