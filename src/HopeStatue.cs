/*
 * Runs a statue event that offers a paid skill addition, a charge for active items and a
 * skill-book trade. Start fills SkillList with two distinct random skills for each party member,
 * taken from ALLSKILLLIST entries whose User matches the character's key. Active opens Dial_1 when
 * ArkUpgrade_Vending2 is unlocked and Dial_0 otherwise. The Need methods hide options once Charged
 * or SkillChanged is set, or when fewer than two character skill books are held. SkillChange opens
 * a picker over SkillList, and SkillAdd charges 400 gold to add the chosen skill.
 */
using DarkTonic.MasterAudio;
using GameDataEditor;
using System.Collections.Generic;
using UnityEngine;

public class HopeStatue : MonoBehaviour
{
    public bool Charged;
    public bool SkillChanged;
    public Dialogue Dial_0;
    public Dialogue Dial_1;
    public List<Skill> SkillList = new List<Skill>();
    void Start()
    {
        // On difficulty 2 the charge option starts hidden, because NeedOne checks Charged.
        if(SaveManager.NowData.GameOptions.Difficulty == 2)
        {
            Charged=true;
        }
        foreach (Character i in PlayData.TSavedata.Party)
        {
            List<GDESkillData> TempList = new List<GDESkillData>();
            foreach (GDESkillData j in PlayData.ALLSKILLLIST)
            {
                if (j.User == i.KeyData)
                {
                    TempList.Add(j);
                }
            }
            // Removing each pick keeps a character's two skills distinct, so each character needs
            // at least two matching skills.
            for (int j = 0; j < 2; j++)
            {
                GDESkillData Selected = TempList.Random();
                TempList.Remove(Selected);
                SkillList.Add(Skill.TempSkill(Selected.Key, i.GetBattleChar, PlayData.TempBattleTeam).CloneSkill());
            }
        }

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Active()
    {
        if (SaveManager.IsUnlock(GDEItemKeys.ArkUpgrade_Vending2))
        {
            Dial_1.Activate();
        }
        else
        {
            Dial_0.Activate();
        }
    }
    public void SkillChange()
    {
        List<Skill> TempList = new List<Skill>();
        foreach (Skill i in SkillList)
        {
            TempList.Add(i.CloneSkill());
        }

         SelectSkillList.NewSelectSkillList(true, I2.Loc.ScriptLocalization.System_Item.HopeStatueSkill, TempList, SkillAdd, true, true);
    }
    public void ChargeLucyNeck()
    {
        foreach(var i in PartyInventory.InvenM.InventoryItems)
        {
            if (i is Item_Active)
            {
                ((Item_Active)i).ChargeNow += 1;
            }
            Charged = true;
        }
    }
    public void NeedOne()
    {
        if (Charged)
        {
            Dialogue.conversationOptionIsHide = true;
        }
    }
    public void NeedPSkillChange()
    {
        if(SkillChanged)
        {
            Dialogue.conversationOptionIsHide = true;
        }
    }
    public void SkillAdd(SkillButton Mybutton)
    {
        // A skill is added only when 400 gold or more is held. That sets SkillChanged, which then
        // hides both skill options through NeedPSkillChange and NeedSkillBook.
        if(PlayData.Gold >= 400)
        {
            SkillChanged = true;
            PlayData.Gold -= 400;
            Mybutton.Myskill.Master.Info.Skills.Add(Mybutton.Myskill.MySkill);
        }
        else
        {
            // Converts the player's world position to screen pixels, shifts it to a centre origin
            // and raises it 100 for the gold message. For example, on 1920x1080 a player at (960,
            // 540) gives (0, 100).
            Vector2 Screen = FieldSystem.instance.MainCamera.WorldToScreenPoint(FieldSystem.instance.Player.transform.position);
            Screen.x -= UnityEngine.Screen.width / 2;
            Screen.y -= UnityEngine.Screen.height / 2;
            Screen.y += 100;
            EffectView.SimpleTextout(Screen, I2.Loc.ScriptLocalization.UI_Field_Object_Vending.Gold,true, 0.8f);
        }
    }

    public void NeedSkillBook()
    {
        if(SkillChanged || PartyInventory.InvenM.FindItem(GDEItemKeys.Item_Consume_SkillBookCharacter) < 2)
        {
            Dialogue.conversationOptionIsHide = true;
        }
    }
    public void GiveRareSkillBook()
    {
        // Trades two character skill books for one rare book; NeedSkillBook hides this option when
        // fewer than two are held.
        PartyInventory.InvenM.DelItem(GDEItemKeys.Item_Consume_SkillBookCharacter, 2);
        InventoryManager.Reward(ItemBase.GetItem(GDEItemKeys.Item_Consume_SkillBookCharacter_Rare));
    }
}
