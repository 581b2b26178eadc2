/*
 * Switches the anvil window between combine and convert modes, with matching highlights, help text
 * and layout.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectAnvilType : MonoBehaviour
{
    public Image CombineHighlightImage;
    public Image ConvertHighlightImage;

    public Sprite SelectEffect;
    public Sprite HighlightSprite;
    public Sprite Non_HighlightSprite;

    public GameObject CombineBtn;
    public GameObject ConvertBtn;

    public GameObject CombineHelp;
    public GameObject ConvertHelp;

    public RectTransform SelectPos;
    public RectTransform Align;
    public AnvilEvent AnvilEvent;
    /// <summary>
    /// Start puts the window into combine mode, so AnvilEvent's mode flags start as IsCombine true.
    /// </summary>
    void Start()
    {
        ChangeToCombine();
    }

    public void ChangeToConvert()
    {
        // Returns slotted items to the party inventory before the flags flip, since OnDropSlot
        // accepts different item kinds in each mode.
        AnvilEvent.ChangeType();
        AnvilEvent.IsCombine = false;
        AnvilEvent.IsConvert = true;
        CombineHelp.SetActive(false);
        ConvertHelp.SetActive(true);
        CombineHighlightImage.sprite = Non_HighlightSprite;
        ConvertHighlightImage.sprite = HighlightSprite;
        CombineHighlightImage.SetNativeSize();
        ConvertHighlightImage.SetNativeSize();
        CombineBtn.SetActive(false);
        ConvertBtn.SetActive(true);
        // Convert uses one slot, so the second child is hidden and the row narrows from 230 to
        // 100. The selector moves from -75 to 75.
        Align.GetChild(1).gameObject.SetActive(false);
        Align.sizeDelta = new Vector2(100, 100);
        SelectPos.localPosition = new Vector2(75, SelectPos.localPosition.y);
    }
    public void ChangeToCombine()
    {
        AnvilEvent.ChangeType();
        AnvilEvent.IsCombine = true;
        AnvilEvent.IsConvert = false;
        CombineHelp.SetActive(true);
        ConvertHelp.SetActive(false);
        CombineHighlightImage.sprite = HighlightSprite;
        ConvertHighlightImage.sprite = Non_HighlightSprite;
        CombineHighlightImage.SetNativeSize();
        ConvertHighlightImage.SetNativeSize();
        CombineBtn.SetActive(true);
        ConvertBtn.SetActive(false);
        Align.GetChild(1).gameObject.SetActive(true);
        Align.sizeDelta = new Vector2(230, 100);
        SelectPos.localPosition = new Vector2(-75, SelectPos.localPosition.y);
    }
}
