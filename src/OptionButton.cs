/*
 * Builds an animated option button whose Content children are copied under Mask, tinted black
 * there, and kept in step with the originals. Start makes the copies and gathers both text lists,
 * then Update copies each Content text into its Mask counterpart by index. The animator's "On"
 * bool follows hover and visibility, and the Interactable property drives its "inter" bool.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class OptionButton : MonoBehaviour
{
    public Animator ButtonAni;

    public Transform Content;
    public Transform Mask;
    bool _Interactable;

    /// <summary>
    /// Every assignment is pushed to the animator's "inter" bool, so the visual state always
    /// follows the value.
    /// </summary>
    public bool Interactable
    {
        get { return _Interactable; }
        set
        {
            _Interactable = value;
                if (_Interactable)
                {
                    ButtonAni.SetBool("inter", true);
                }
                else
                {
                    ButtonAni.SetBool("inter", false);
                }
        }
    }


    List<TextMeshProUGUI> Texts = new List<TextMeshProUGUI>();
    List<TextMeshProUGUI> MainTexts = new List<TextMeshProUGUI>();

    // Use this for initialization
    void Start()
    {
        // The copies are made before the text lists are gathered, so the texts under Mask include
        // them.
        for (int i = 0; i < Content.childCount; i++)
        {
            Instantiate(Content.GetChild(i).gameObject, Mask);
        }

        MainTexts.Clear();
        var temp = Content.GetComponentsInChildren<TextMeshProUGUI>();
        foreach (var Te in temp)
        {
            MainTexts.Add(Te);
        }

        Texts.Clear();
        var temp2 = Mask.GetComponentsInChildren<TextMeshProUGUI>();
        foreach (var Te in temp2)
        {
            Texts.Add(Te);
            Te.color = Color.black;
        }

        var maska = Mask.GetComponent<Image>();
        var temp3 = Mask.GetComponentsInChildren<Image>();
        foreach (var Te in temp3)
        {
            // Mask's own Image is skipped so only the copied children turn black.
            if (Te != maska)
                Te.color = Color.black;
        }

        ButtonAni.SetBool("On", false);
        ButtonAni.Play(0);
    }

    public void OnBecameVisible()
    {
        ButtonAni.SetBool("On", false);
    }

    public virtual void PointerEnter()
    {
        ButtonAni.SetBool("On", true);
    }

    public virtual void PointerExit()
    {
        ButtonAni.SetBool("On", false);
    }

    public virtual void Update()
    {
        // Texts are paired by index, so Content and Mask must yield their texts in the same count
        // and order; a text changed under Content shows under Mask within a frame.
        for (int i = 0; i < Texts.Count; i++)
        {
            Texts[i].text = MainTexts[i].text;
        }
    }
}
