/*
 * Builds the starting-party selection list in the closet screen. Init adds two fixed party
 * definitions to Partys, creates one button under ClosetList for each, labels it with the party
 * name and hands it to its ClosetButton together with this ClosetUI. Partys is appended to and
 * never cleared, so each Init call adds two more entries and creates buttons for every entry.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using GameDataEditor;

public class ClosetUI : MonoBehaviour
{
    public Transform ClosetList;
    public GameObject PartyButton;
    public GameObject StartingItemM;
    public GameObject StartingPartyMember;
    public GameObject[] MemberView;
    public List<GDEStartingPartyData> Partys = new List<GDEStartingPartyData>();
    public Text InfoName;
    public Text InfoDes;
    public List<ItemBase> SelectedItems = new List<ItemBase>();
    public GDEStartingPartyData NowSelected;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
    public void Init()
    {
        Partys.Add(new GDEStartingPartyData(GDEItemKeys.StartingParty_Party_Defult));
        Partys.Add(new GDEStartingPartyData(GDEItemKeys.StartingParty_Party_Adventurer));

        for (int n = 0; n < Partys.Count; n++)
        {
            var PButonInst = Instantiate(PartyButton);
            // The instance is parented first, then its scale, position and rotation are reset so
            // it sits at the list's local origin unscaled.
            PButonInst.transform.SetParent(ClosetList);
            PButonInst.transform.localScale = new Vector3(1, 1, 1);
            PButonInst.transform.localPosition = new Vector3(0, 0);
            PButonInst.transform.localRotation = Quaternion.identity;
            PButonInst.transform.Find("Text").GetComponent<Text>().text =Partys[n].Name;
            PButonInst.GetComponent<ClosetButton>().Init(this, Partys[n]);
        }
    }
}
