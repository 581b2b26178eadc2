/*
 * Holds one starting-party data record and its closet screen, both set by Init, and takes pointer
 * clicks through Unity's event system.
 */
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Video;

public class ClosetButton : MonoBehaviour, IPointerClickHandler
{
   public GameDataEditor.GDEStartingPartyData MyData;
   public ClosetUI MainUI;
   public void OnPointerClick(PointerEventData eventData)
   {
   }
   /// <summary>
   /// Overwrites any references set in the Inspector, since both fields are public.
   /// </summary>
   public void Init(ClosetUI Main, GameDataEditor.GDEStartingPartyData Data)
   {
     MainUI = Main;
     MyData = Data;
   }
   private void Start()
   {
   }
   private void Update()
   {
   }
}
