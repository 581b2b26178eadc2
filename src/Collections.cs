/*
 * Drives a row of category tabs. Selecting a tab slides the SelectPos marker to its x position
 * over 0.1 s and shows the tab at full alpha, with a full-strength effect and bold text, while
 * every other tab dims to half alpha. Hovering brightens an unselected tab and shows its effect at
 * half strength, and never touches the selected tab. The three lists are indexed in parallel, so
 * any index passed in must exist in all of them.
 */
using DG.Tweening;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Collections : MonoBehaviour
{
    public RectTransform SelectPos;
    public Sprite HighlightSprite;
    public Sprite Non_HighlightSprite;

    public List<RectTransform> CategoryTransform;
    public List<Image> CategorySelectEffect;
    public List<TextMeshProUGUI> CategoryText;

    /// <summary>
    /// Index of the selected tab. It starts at 0, changes only through SelectCategory, and the
    /// hover handlers skip it.
    /// </summary>
    private int selectNum;

    // Start is called before the first frame update
    void Start()
    {
        
    }
    /// <summary>
    /// Every tab is reset before n is highlighted, so the previous selection is cleared without
    /// having to be tracked.
    /// </summary>
    private void ChangeSelect(int n)
    {
        SelectPos.transform.DOMoveX(CategoryTransform[n].transform.position.x, 0.1f);

        foreach (var i in CategoryTransform)
        {
            i.GetComponent<CanvasGroup>().alpha = 0.5f;
        }
        foreach(var i in CategorySelectEffect)
        {
            i.color = new Color(1, 1, 1, 0);
        }
        foreach (var i in CategoryText)
        {
            i.fontStyle = FontStyles.Normal;
        }
        CategoryTransform[n].GetComponent<CanvasGroup>().alpha= 1;
        CategorySelectEffect[n].color = new Color(1, 1, 1, 1);
        CategoryText[n].fontStyle = FontStyles.Bold;
    }
    private void ChangeMouseEnter(int n)
    {
        for(int i =0; i < CategoryTransform.Count;i++)
        {
            if (selectNum == i)
                continue;
            CategoryTransform[i].GetComponent<CanvasGroup>().alpha = 0.5f;
        }
        for (int i = 0; i < CategorySelectEffect.Count; i++)
        {
            if (selectNum == i)
                continue;
            CategorySelectEffect[i].color = new Color(1, 1, 1, 0);
        }
        // Hovering the selected tab only resets the other tabs, and its full highlight stays as it
        // is.
        if (selectNum == n)
            return;
        CategoryTransform[n].GetComponent<CanvasGroup>().alpha = 1;
        CategorySelectEffect[n].color = new Color(1, 1, 1, 0.5f);
    }
    public void MouseOverCategory(int num)
    {
        ChangeMouseEnter(num);
    }
    public void MouseExitCategory(int num)
    {
        for (int i = 0; i < CategoryTransform.Count; i++)
        {
            if (selectNum == i)
                continue;
            CategoryTransform[i].GetComponent<CanvasGroup>().alpha = 0.5f;
        }
        for (int i = 0; i < CategorySelectEffect.Count; i++)
        {
            if (selectNum == i)
                continue;
            CategorySelectEffect[i].color = new Color(1, 1, 1, 0);
        }
    }
    public void SelectCategory(int num)
    {
        selectNum = num;
        ChangeSelect(num);
    }
}
