/*
 * Swaps a button's sprite between hover and normal versions for the current Config.language,
 * resizing the image to each sprite's native size.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelButtonAnimationController : MonoBehaviour
{
    /// <summary>
    /// Both arrays are indexed by the Language value and need one sprite per language.
    /// </summary>
    [SerializeField]
    protected Sprite[] mouseOverSprite;

    [SerializeField]
    protected Sprite[] mouseOutsideSprite;

    [SerializeField]
    protected Image buttonImage;

    public void OnMouseEnter()
    {
        this.buttonImage.sprite = this.mouseOverSprite[(int)Config.language];
        this.buttonImage.SetNativeSize();
    }

    public void OnMouseExit()
    {
        this.buttonImage.sprite = this.mouseOutsideSprite[(int)Config.language];
        this.buttonImage.SetNativeSize();
    }
}
