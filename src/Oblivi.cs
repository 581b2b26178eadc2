/*
 * Handlers that dialogue options at this event call. NeedBread and NeedP3 to NeedP5 disable or
 * hide an option through static Dialogue flags. Ovl1 charges 200 gold and rerolls Lucy's saved
 * skills through selection windows. Ovl2 to Ovl5 pass one Battleallys entry (index 0 to 3) to
 * _OvlParty. That method strips the ally's own skills, resets its level and refunds its soul. Each
 * Ovl handler first marks MyEventObj used.
 */
using DarkTonic.MasterAudio;
using GameDataEditor;
using I2.Loc;
using UnityEngine;
using static PartyInventory;

public class Oblivi : MonoBehaviour {
    public EventObject MyEventObj;

    public BattleAlly SelectedAlly;

    /// <summary>
    /// Disables the option under 200 gold, the amount Ovl1 deducts without checking again.
    /// </summary>
    public void NeedBread() {
        if (PlayData.Gold < 200) Dialogue.conversationOptionIsDisabled = true;
    }


    private void Start() {

    }

    private void Update() {

    }

    public void Ovl1() {
        PlayData.Gold -= 200;
        MyEventObj.Useless();
        int LucySkillCount=0;
        // Counts and strips every saved Lucy skill key that matches a Lucy-owned entry in
        // ALLSKILLLIST. The i-- after RemoveAt keeps the next entry from being skipped, and break
        // stops at the first match.
        for (int i = 0; i < PlayData.TSavedata.LucySkills.Count; i++) {
            foreach (var v in PlayData.ALLSKILLLIST) {
                if (PlayData.TSavedata.LucySkills[i] == v.KeyID && v.User == "Lucy") {
                    LucySkillCount++;

                    PlayData.TSavedata.LucySkills.RemoveAt(i);
                    i--;
                    break;
                }
            }
        }
        // Opens one selection window per stripped skill. Each offers three distinct unlocked
        // Lucy-category skills, since a picked skill is removed from skilllist. Choosing adds its
        // key back through LucySkillAdd, so two stripped skills give two windows and two new keys.
        for (int i = 0; i < LucySkillCount; i++) {

            var Skills = new System.Collections.Generic.List<Skill>();




            var skilllist = new System.Collections.Generic.List<GDESkillData>();
            foreach (var v in PlayData.ALLSKILLLIST) {
                if (v.Category.Key == GDEItemKeys.SkillCategory_LucySkill && v.User == "Lucy" && SaveManager.IsUnlock(v)) skilllist.Add(v);
            }
            for (int a = 0; a < 3; a++) {
                var skill = skilllist.Random();
                skilllist.Remove(skill);
                Skills.Add(Skill.TempSkill(skill.Key, PlayData.TempBattleTeam.DummyChar, PlayData.TempBattleTeam).CloneSkill(false));
            }
            SkillButton.SkillClickDel Del = LucySkillAdd;
            var window = SelectSkillList.NewSelectSkillList(false, ScriptLocalization.UI_Field_Object_Oblivi.LucySkillSelect, Skills, Del,true,true);


        }
    }

    private void LucySkillAdd(SkillButton skill) {
        PlayData.TSavedata.LucySkills.Add(skill.Myskill.MySkill.KeyID);
    }

    public void Ovl2() {
        MyEventObj.Useless();
        _OvlParty(PlayData.Battleallys[0]);
    }
    public void Ovl3() {
        MyEventObj.Useless();
        _OvlParty(PlayData.Battleallys[1]);
    }
    public void Ovl4() {
        MyEventObj.Useless();
        _OvlParty(PlayData.Battleallys[2]);
    }
    public void Ovl5() {
        MyEventObj.Useless();
        _OvlParty(PlayData.Battleallys[3]);
    }

    /// <summary>
    /// Ovl4 and Ovl5 index Battleallys[2] and [3], which need at least three and four entries.
    /// </summary>
    public void NeedP3() {
        if (PlayData.TSavedata.Party.Count < 3) Dialogue.conversationOptionIsHide = true;
    }
    public void NeedP4() {
        if (PlayData.TSavedata.Party.Count < 4) Dialogue.conversationOptionIsHide = true;
    }
    public void NeedP5() {
        if (PlayData.TSavedata.Party.Count < 5) Dialogue.conversationOptionIsHide = true;
    }

    private void _OvlParty(BattleAlly Char) {
        SelectedAlly = Char;
        bool isDefSkill = false;

        // A non-public basic skill is swapped for DefultSkill_0 and flagged. When swapped, the
        // refill at the end adds DefultSkill_0 and _1; otherwise it adds DefultSkill_0 twice and
        // _1.
        if (SelectedAlly.Info.BasicSkill.Category.Key != GDEItemKeys.SkillCategory_PublicSkill) {
            SelectedAlly.Info.BasicSkill = new GDESkillData(GDEItemKeys.Skill_S_DefultSkill_0);
            isDefSkill = true;
        }

        // Drops the character's own non-public skills and every default-category skill, with i--
        // after each RemoveAt so no entry is skipped.
        for (int i = 0; i < Char.Info.Skills.Count; i++) {
            if(Char.Info.Skills[i].Category.Key != GDEItemKeys.SkillCategory_PublicSkill && Char.Info.Skills[i].User == Char.Info.KeyData) {
                Char.Info.Skills.RemoveAt(i); i--;
            }
            else if (Char.Info.Skills[i].Category.Key == GDEItemKeys.SkillCategory_DefultSkill) {
                Char.Info.Skills.RemoveAt(i); i--;
            }
        }

        Char.Info.LV = 1;

        // InputSoul is zeroed and refunded as that many Soul items; a zero value refunds nothing.
        var resultsoul = Char.Info.InputSoul;
        Char.Info.InputSoul = 0;

        var rewardlist = new System.Collections.Generic.List<ItemBase>();

        if (resultsoul != 0) {
            rewardlist.Add(ItemBase.GetItem(GDEItemKeys.Item_Misc_Soul, resultsoul));
            InventoryManager.Reward(rewardlist);
        }
        if(!isDefSkill)Char.Info.Skills.Add(new GDESkillData(GDEItemKeys.Skill_S_DefultSkill_0));
        Char.Info.Skills.Add(new GDESkillData(GDEItemKeys.Skill_S_DefultSkill_0));
        Char.Info.Skills.Add(new GDESkillData(GDEItemKeys.Skill_S_DefultSkill_1));
    }

    private void _SkillAdd(SkillButton Mybutton) {
        SelectedAlly.Info.Skills.Add(Mybutton.Myskill.MySkill);
    }
}
