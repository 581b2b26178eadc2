/*
 * Party selection pieces: CharacterButton is a roster entry, PassivePreview a hover tooltip
 * source, and SelectedAlly a party slot. A CharacterButton is set up by Init from character data
 * and save statistics. It darkens itself while locked or already placed in any of main.Selected's
 * slots, and on right click asks main to select the character in main's info view unless an
 * unlocked slot already holds it. SelectedAlly holds a roster index in CharacterNum, with -1
 * meaning empty, and removes the paired TW_Red and TW_Blue characters together.
 */
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using GameDataEditor;
using TMPro;
using I2.Loc;

public class CharacterButton : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{
    public Transform FaceTrans;
    public GameObject SelectObject;
    public bool Lock;
    public bool Unknow;
    public GameObject LockObject;
    public GameObject LevelupObject;

    public Transform Face;
    Image FaceImage;
    public Image Role;
    public Image LockImage;
    public Sprite CasualClear;
    public Sprite NomalClear_0;
    public Sprite NomalClear_1;
    public Sprite ExpertClear_0;
    public Sprite ExpertClear_1;
    public Image ClearAura;
    public Image MainFrame;

    int Mynum;
    public StartPartySelect main;
    GDECharacterData CharD;

    // Update is called once per frame
    void Update()
    {
        // Unknown entries never get a face, so FaceImage stays null and the tint below must be
        // skipped.
        if (Unknow)
            return;

        // Tint rule: locked is dark gray, placed in any slot is black, otherwise white; recomputed
        // every frame so it follows slot changes.
        if (Lock)
        {
            FaceImage.color = new Color(0.2f, 0.2f, 0.2f);
        }
        else
        {
            FaceImage.color = Color.white;
            foreach (var ff in main.Selected)
            {
                if (ff.CharacterNum == Mynum)
                {
                    FaceImage.color = Color.black;
                    break;
                }
            }
        }
    }

    public void Init(StartPartySelect Main, GDECharacterData CharData,int MyInt)
    {
        main = Main;
        Mynum = MyInt;

        // LevelupObject is shown when the saved party already has three members, whether or not
        // data is given.
        if (PlayData.TSavedata.Party.Count == 3)
        {
            LevelupObject.SetActive(true);
        }

        // Null data makes a locked placeholder with no face and no role icon.
        if (CharData == null)
        {
            Unknow = true;
            Role.gameObject.SetActive(false);
            Lock = true;
            LockImage.gameObject.SetActive(true);
            return;
        }

        Face = Instantiate(CharData.FaceOriginChar,FaceTrans).transform;
        Face.transform.localPosition = Vector3.zero;
        FaceImage = Face.GetComponent<Image>();

        CharD = CharData;

        // A character is locked only when its data marks it locked and the save's unlock list
        // lacks its key.
        if (CharData.Lock && !SaveManager.IsUnlock(CharData.Key, SaveManager.NowData.unlockList.UnlockCharacter))
        {
            Role.gameObject.SetActive(false);
            LockImage.gameObject.SetActive(true);
            Lock = true;
            LockObject.SetActive(false);
            FaceImage.color = new Color(0.2f, 0.2f, 0.2f);
        }
        else
        {
            // The role icon is chosen by role key; a role matching none of the three keys keeps
            // the prefab's sprite.
            if (CharData.Role.Key == GDEItemKeys.CharRole_Role_DPS)
                Role.sprite = main.Role_DPS;
            if (CharData.Role.Key == GDEItemKeys.CharRole_Role_Support)
                Role.sprite = main.Role_Sup;
            if (CharData.Role.Key == GDEItemKeys.CharRole_Role_Tank)
                Role.sprite = main.Role_Tank;

            LockObject.SetActive(false);
        }
        Role.SetNativeSize();

        var temp = SaveManager.NowData.statistics.GetCharData(CharData.Key);

        // Casual mode reads the Hope counters and other modes the plain ones, expert winning over
        // normal; for example ExpertClear 0 and NomalClear 2 gives the normal frame with its aura.
        // Only the non-casual path has a casual-clear frame, and it shows no aura.
        if (SaveManager.NowData.GameOptions.CasualMode)
        {
            if (temp.HopeExpertClear >= 1)
            {
                MainFrame.sprite = ExpertClear_0;
                ClearAura.sprite = ExpertClear_1;
                ClearAura.gameObject.SetActive(true);
            }
            else if (temp.HopeNomalClear >= 1)
            {
                MainFrame.sprite = NomalClear_0;
                ClearAura.sprite = NomalClear_1;
                ClearAura.gameObject.SetActive(true);
            }
        }
        else
        {
            if (temp.ExpertClear >= 1)
            {
                MainFrame.sprite = ExpertClear_0;
                ClearAura.sprite = ExpertClear_1;
                ClearAura.gameObject.SetActive(true);
            }
            else if (temp.NomalClear >= 1)
            {
                MainFrame.sprite = NomalClear_0;
                ClearAura.sprite = NomalClear_1;
                ClearAura.gameObject.SetActive(true);
            }
            else if (temp.CasualClear >= 1)
            {
                MainFrame.sprite = CasualClear;
            }
        }


    }

    public void Click()
    {

    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Left and right clicks both open the info view; only a right click also tries to add the
        // character.
        if (!Lock)
        {
            main.InfoView(Mynum);
            if (eventData.button == PointerEventData.InputButton.Right)
            {
                // Only slots from main.Locked onward are checked; if one already holds
                // main.NowSelectedVIew the click ends without sound or selection.
                for (int i = main.Locked; i < main.Selected.Length; i++)
                {
                    if (main.Selected[i].CharacterNum == main.NowSelectedVIew)
                    {
                        return;
                    }
                }
                MasterAudio.PlaySound("SE_ClickButton");
                main.Select();
            }
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (Unknow)
        {
            ToolTipWindow.NewToolTip(this.transform, ScriptLocalization.UI_SelectParty.Soon, 500, new Vector2(), new Vector2(), new Vector2());
        }
        else if (Lock)
        {
            // With no unlock text, the CantUnlock message is shown instead.
            if(CharD.UnlockString== string.Empty)
            {
                ToolTipWindow.NewToolTip(this.transform, ScriptLocalization.UI_SelectParty.CantUnlock, 500, new Vector2(), new Vector2(), new Vector2());
            }
            else
            {
                string temp = CharD.UnlockString;

                // Each of these characters fills the "&a" placeholder with its own counter from
                // the save, such as the journal count for SilverStein; other characters show the
                // text unchanged.
                if (CharD.Key == GDEItemKeys.Character_SilverStein)
                {
                    temp = temp.Replace("&a", SaveManager.NowData.Journals.ToString());
                }
                if (CharD.Key == GDEItemKeys.Character_Sizz)
                {
                    temp = temp.Replace("&a", SaveManager.NowData.WitchKill.ToString());
                }
                if (CharD.Key == GDEItemKeys.Character_Lian)
                {
                    temp = temp.Replace("&a", SaveManager.NowData.LianUnlockNum.ToString());
                }
                if (CharD.Key == GDEItemKeys.Character_Control)
                {
                    temp = temp.Replace("&a", SaveManager.NowData.JokerKill.ToString());
                }
                if (CharD.Key == GDEItemKeys.Character_Queen)
                {
                    temp = temp.Replace("&a", SaveManager.NowData.HuzUnlockGold.ToString());
                }

                ToolTipWindow.NewToolTip(this.transform, temp, 500, new Vector2(), new Vector2(), new Vector2());

            }
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        ToolTipWindow.ToolTipDestroy();
    }
}

public class PassivePreview : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public GameObject PassiveDesObject;
    public Character Info;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // The tooltip's CanvasGroup stops blocking raycasts so the popup cannot catch the pointer
        // and take hover away from this element.
        PassiveUnlock PDO = ToolTipWindow.WindowToolTip(PassiveDesObject).GetComponent<PassiveUnlock>();
        PDO.GetComponent<CanvasGroup>().blocksRaycasts = false;
        PDO.Init(Info);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        ToolTipWindow.ToolTipDestroy();
    }
}
/// <summary>
/// A party slot; CharacterNum is -1 when empty and otherwise an index into Main.Chars.
/// </summary>
public class SelectedAlly : MonoBehaviour
{
    public GameObject FaceImage;
    public GameObject Lock;
    bool IsLock;

    public int CharacterNum;

    public StartPartySelect Main;
    public GameObject Out;

    // Use this for initialization
    void Start()
    {
        CharacterNum = -1;
    }

    // Update is called once per frame
    void Update()
    {
        if (CharacterNum != -1)
        {
            Out.SetActive(true);
        }
        else
        {
            Out.SetActive(false);
        }
    }

    /// <summary>
    /// Locks the slot and shows the face of saved party member Num; CharacterNum is left as it was.
    /// </summary>
    public void InitLock(int Num)
    {
        Lock.SetActive(true);
        IsLock = true;

        ChildClear.Clear(FaceImage.transform);
        Misc.UIInst(PlayData.TSavedata.Party[Num].GetData.FaceOriginChar, FaceImage.transform);
    }

    /// <summary>
    /// Num is an index into Main.Chars; the previous face is cleared first so the slot shows only
    /// one.
    /// </summary>
    public void Input(int Num)
    {
        CharacterNum = Num;

        ChildClear.Clear(FaceImage.transform);
        Misc.UIInst(Main.Chars[Num].FaceOriginChar, FaceImage.transform);
    }

    /// <summary>
    /// Does nothing on a locked slot, and expects an occupied one, since the removed index is used
    /// to read Main.Chars.
    /// </summary>
    public void OutPut()
    {
        if (!IsLock)
        {
            // The index is kept before CharacterNum is reset so the partner check below can still
            // read the removed character.
            int Avi = CharacterNum;

            CharacterNum = -1;
            ChildClear.Clear(FaceImage.transform);
            MasterAudio.PlaySound("SE_ClickButton");

            // Removing TW_Red also empties the first slot holding TW_Blue, and the reverse, unless
            // that slot is locked. The partner's own OutPut finds this slot already at -1, so it
            // stops after one step; for example both slots become -1 and the click sound plays
            // twice.
            if (Main.Chars[Avi].Key == GDEItemKeys.Character_TW_Red)
            {
                foreach (var Select in Main.Selected)
                {
                    if (Select.CharacterNum == -1)
                        continue;
                    if (Main.Chars[Select.CharacterNum].Key == GDEItemKeys.Character_TW_Blue)
                    {
                        Select.OutPut();
                        break;
                    }
                }
            }
            if (Main.Chars[Avi].Key == GDEItemKeys.Character_TW_Blue)
            {
                foreach (var Select in Main.Selected)
                {
                    if (Select.CharacterNum == -1)
                        continue;
                    if (Main.Chars[Select.CharacterNum].Key == GDEItemKeys.Character_TW_Red)
                    {
                        Select.OutPut();
                        break;
                    }
                }

            }
        }
    }
}
