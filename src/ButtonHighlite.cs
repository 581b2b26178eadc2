/*
 * Tints a button's images and text labels by grey level as the pointer interacts with it: 0.6
 * while pressed, 0.9 while hovered or just released, and full white when the pointer leaves. Each
 * of the four pointer handlers walks both inspector lists and gives every entry the same colour,
 * so all parts of the button change together.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DarkTonic.MasterAudio;
using TMPro;

public class ButtonHighlite : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler, IPointerUpHandler
{
    public List<Image> imgs;
    public List<TextMeshProUGUI> texts;

    /// <summary>
    /// Colours are built with an alpha of 1, so any transparency set on these graphics is replaced
    /// by full opacity on every pointer event.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        if (imgs.Count > 0)
        {
            foreach (Image img in imgs)
            {
                img.color = new Color(0.6f, 0.6f, 0.6f);
            }
        }
        if (texts.Count > 0)
        {
            foreach (TextMeshProUGUI text in texts)
            {
                text.color = new Color(0.6f, 0.6f, 0.6f);
            }
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (imgs.Count > 0)
        {
            foreach (Image img in imgs)
            {
                img.color = new Color(0.9f, 0.9f, 0.9f);
            }
        }

        if (texts.Count > 0)
        {
            foreach (TextMeshProUGUI text in texts)
            {
                text.color = new Color(0.9f, 0.9f, 0.9f);
            }
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (imgs.Count > 0)
        {
            foreach (Image img in imgs)
            {
                img.color = new Color(1f, 1f, 1f);
            }
        }
        if (texts.Count > 0)
        {
            foreach (TextMeshProUGUI text in texts)
            {
                text.color = new Color(1f, 1f, 1f);
            }
        }


    }

    /// <summary>
    /// Release goes back to the hover tint rather than white; only the exit handler restores full
    /// white.
    /// </summary>
    public void OnPointerUp(PointerEventData eventData)
    {
        if (imgs.Count > 0)
        {
            foreach (Image img in imgs)
            {
                img.color = new Color(0.9f, 0.9f, 0.9f);
            }
        }
        if (texts.Count > 0)
        {
            foreach (TextMeshProUGUI text in texts)
            {
                text.color = new Color(0.9f, 0.9f, 0.9f);
            }
        }
        
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
