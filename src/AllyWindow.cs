/*
 * Drives one ally's portrait panel on the field: HP bar, level, name, face, buff icons, a dead
 * flag on the animator, and a toggle between the equipment view and the name/level view. Update
 * runs every frame and LateUpdate runs its heavier buff work only every tenth call. Click and
 * PointerEnter feed FieldSystem's target-selection mode, and init must be called with a Character
 * before the panel shows real data.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using GameDataEditor;
using TMPro;

public class AllyWindow : MonoBehaviour
{
    public Image HPBar;
    public GameObject CharFace;
    public Transform TargetSelectPos;
    public SimpleTooltip stooltip;
    public TextMeshProUGUI CharName, Level;
    public Transform BuffAlign;
    public Transform TextPos;
    public Animator AliveAni;
    public Character Info = new Character();
    private void Start()
    {

    }
    int lateupdate;
    public bool EquipUpdateBool;
    public bool EquipViewBool, EquipViewBoolBefore;
    public GameObject Equips;
    public GameObject NameLV;
    /// <summary>
    /// Rebuilds the equipment inventory from Info.Equip. It clears the slots first, so repeated
    /// calls do not stack items.
    /// </summary>
    public void EquipUpdate()
    {
        MyInven.SlotClear();
        MyInven.Info = Info;
        MyInven.CreateInven(Info.Equip);
        MyInven.Equip = true;
    }
    void Update()
    {
        if (EquipViewBool)
        {
            Equips.SetActive(true);
            NameLV.SetActive(false);
        }
        else
        {
            NameLV.SetActive(true);
            Equips.SetActive(false);
        }
        // Detects a change of EquipViewBool against the previous frame's value. A switch of view,
        // or EquipUpdateBool set from outside, triggers one inventory rebuild.
        if(EquipViewBoolBefore != EquipViewBool)
        {
            EquipUpdateBool = true;
        }
        EquipViewBoolBefore = EquipViewBool;
        if (EquipUpdateBool)
        {
            EquipUpdateBool = false;
            EquipUpdate();
        }
        // The 0.01 factor turns the percentage from Misc.NumToPer into Image.fillAmount's 0–1
        // range.
        HPBar.fillAmount = Misc.NumToPer(Info.get_stat.maxhp, Info.Hp)*0.01f;
        // The tooltip is disabled while targets are being picked and when no FieldSystem exists.
        if (FieldSystem.instance != null && !FieldSystem.instance.TargetSelecting)
        {
            stooltip.enabled = true;
        }
        else
        {
            stooltip.enabled = false;
        }
        AliveAni.SetBool("Dead", Info.Incapacitated);
    }
    public CharEquipInven MyInven;
    private void LateUpdate()
    {
        lateupdate++;
        // The buff sync runs once every ten LateUpdate calls rather than every frame.
        if(lateupdate >= 10)
        {
            Level.text = "Lv."+Info.LV;
            lateupdate = 0;
            List<BuffObject> DelObj = new List<BuffObject>();
            foreach (BuffObject Obj in BuffAlign.GetComponentsInChildren<BuffObject>())
            {
                if (Obj.MyBuff.DestroyBuff)
                {
                    DelObj.Add(Obj);
                }
            }
            // Objects are collected first and destroyed afterwards, so the child list is not
            // changed while it is being enumerated.
            foreach (BuffObject Del in DelObj)
            {
                Destroy(Del.gameObject);
            }
            // Destroy takes effect at the end of the frame, so icons flagged above are still found
            // here and their buffs count as present in this pass.
            foreach (Buff BDB in Info.Buffs_Field)
            {
                bool Ex = false;
                foreach (BuffObject Obj in BuffAlign.GetComponentsInChildren<BuffObject>())
                {
                    if (Obj.MyBuff == BDB)
                    {
                        Ex = true;
                        break;
                    }
                }
                if (!Ex)
                {
                    // Buffs with no icon under BuffAlign are bound to this character's battle
                    // object and have Set(null) called on them.
                    BDB.BChar = Info.GetBattleChar;
                    BDB.Set(null);
                }
            }
        }
        
    }
    public void init(Character Data)
    {
        Info = Data;
        // Destroy is deferred to the end of the frame, so childCount does not shrink during this
        // loop and every old face is removed.
        for (int i = 0; i < CharFace.transform.childCount; i++)
        {
            Destroy(CharFace.transform.GetChild(i).gameObject);
        }
        GameObject SD = Instantiate(Data.GetData.FaceOriginChar);
        SD.transform.SetParent(CharFace.transform);
        Misc.UIInit(SD);
        CharName.text = Data.GetData.name;
    }
    public void Click()
    {
        // While target selecting, an incapacitated ally can be targeted only when the item in use
        // is one of the four LucysNecklace keys. A conscious ally can always be targeted.
        if (FieldSystem.instance.TargetSelecting)
        {
            if (Info.Incapacitated)
            {
                if ((FieldSystem.instance.UseingItemObject.itemkey == GDEItemKeys.Item_Active_LucysNecklace) ||
                    (FieldSystem.instance.UseingItemObject.itemkey == GDEItemKeys.Item_Active_LucysNecklace2) ||
                    (FieldSystem.instance.UseingItemObject.itemkey == GDEItemKeys.Item_Active_LucysNecklace3) ||
                    (FieldSystem.instance.UseingItemObject.itemkey == GDEItemKeys.Item_Active_LucysNecklace4))
                {
                    FieldSystem.instance.Target(this);
                }
            }
            else
            {
                FieldSystem.instance.Target(this);
            }
        }
        else
        {
            if (PlayerStop.CanstatOpen)
            {
                UIManager.CharstatOpen();
            }
        }
    }
    /// <summary>
    /// Moves the single-target selection marker onto this panel when hovered during target
    /// selection.
    /// </summary>
    public void PointerEnter()
    {
        if(FieldSystem.instance != null && FieldSystem.instance.TargetSelecting)
        {
            if (TargetSelects.OneSelect != null)
            {
                TargetSelects.OneSelect.TargetPos = TargetSelectPos.position;
            }
        }
    }

    /// <summary>
    /// Refreshes the equipment slots and then passes this panel to UI.Drop.
    /// </summary>
    public void OnDrop()
    {
        EquipUpdate();
        UI.Drop(gameObject);
    }
}
