/*
 * Forwards pointer hover and click to bool parameters of an animator: Enter follows whether the
 * pointer is over the button, while Click is only ever set to true here.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DarkTonic.MasterAudio;

public class UI_ModeSelect_ButtonAni : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{
    public Animator MainAni;

    public void OnPointerClick(PointerEventData eventData)
    {
        MainAni.SetBool("Click",true);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        MainAni.SetBool("Enter", true);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        MainAni.SetBool("Enter",false);
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       
    }
}
