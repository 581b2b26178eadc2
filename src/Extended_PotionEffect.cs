/*
 * Potion effects used in battle, and the buffs those potions leave behind.
 * Extended_PoitionIdentify is the shared step: it shows the used item's name over the first target
 * and records the item key as identified. Its subclasses branch on whether the target is an ally
 * and call that step, some before and some after their own work. The buff classes either change
 * stats in Init or react to heal, skill-use and turn events. The event-driven ones remove
 * themselves, or one stack, once they act. PotionSprite only pairs a key with a sprite.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;


[System.Serializable]
public class PotionSprite
{
    public string key;

    public Sprite sprite;

    public PotionSprite(string K, Sprite sp)
    {
        this.key = K;
        this.sprite = sp;
    }

}

public class Extended_transformatin : Extended_PoitionIdentify
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        // On an ally, each filled equipment slot is rerolled to a random item of the same class.
        // On an enemy, the potion instead adds the common rest buff.
        if (Targets[0].Info.Ally)
        {
            for (int i = 0; i < Targets[0].Info.Equip.Count; i++)
            {
                if (Targets[0].Info.Equip[i] != null)
                {
                    var targetItem = ItemBase.GetItem(PlayData.GetEquipRandom(Targets[0].Info.Equip[i].ItemClassNum));
                    // The search also matches the slot's own current item, so drawing that same
                    // item back leaves the slot as it is. Slots already changed earlier in the
                    // loop count as worn.
                    if (Targets[0].Info.Equip.Find((ItemBase a) => a != null && a.itemkey == targetItem.itemkey) == null)
                        Targets[0].Info.Equip[i] = targetItem;
                    else continue;
                }
            }
        }
        else
        {
            Targets[0].BuffAdd(GDEItemKeys.Buff_B_Common_Rest, this.BChar, false, 250, false, -1, false);
        }
        base.SkillUseSingle(SkillD, Targets);
    }
}


public class B_Potion_Devil_T_2 : Buff, IP_HealChange
{
    public void HealChange(BattleChar Healer, BattleChar HealedChar, ref int HealNum, bool Cri)
    {
        // The heal is turned into self-damage of the same amount and then cancelled. One stack is
        // spent per heal.
        this.BChar.Damage(this.BChar, HealNum);
        HealNum = 0;
        this.SelfStackDestroy();
    }
}

public class B_Potion_Devil_T : Buff
{
    public override void Init()
    {
        base.Init();
        this.PlusStat.atk = 2f;
    }
}

public class B_Potion_Enegy_T : Buff, IP_SkillUse_User
{
    public void SkillUse(Skill SkillD, List<BattleChar> Targets)
    {
        // Only a normally played skill triggers this; free, extra-hit and basic skills are
        // ignored. The buff is removed after the first skill that qualifies.
        if (!SkillD.FreeUse && !SkillD.PlusHit && !SkillD.BasicSkill)
        {
            // A 0.4 wait is queued first. The same skill is then forced again on the first target,
            // or with no target when Targets is null.
            BattleSystem.DelayInput(BattleSystem.instance.Wait(0.4f));
            if (Targets != null)
            {
                BattleSystem.DelayInput(BattleSystem.instance.ForceAction(SkillD, Targets[0], false, false, true, null));
            }
            else
            {
                BattleSystem.DelayInput(BattleSystem.instance.ForceAction(SkillD, null, false, false, true, null));
            }
            this.SelfDestroy();
        }
    }
}

public class B_ShieldPotion : Buff
{
    public override void Init()
    {
        base.Init();
        // Allies get a barrier of 12, while enemies get 12 defense instead.
        if (BChar.Info.Ally)
        {
            this.BarrierHP += 12;
        }
        else
        {
            this.PlusStat.def += 12;
        }
    }
}

public class B_Potion_weak : Buff
{
    public override void Init()
    {
        base.Init();
        this.PlusStat.DMGTaken = 10f;
    }
}

public class B_Potion_holywater : Buff
{
    public override void Init()
    {
        base.Init();
        this.PlusStat.RES_CC = 20;
        this.PlusStat.RES_DOT = 20;
        this.PlusStat.RES_DEBUFF = 20;
    }
}

public class B_Potion_Mana : Buff, IP_PlayerTurn
{
    public void Turn()
    {
        // At the player's turn, the team's AP rises by the stack count, then the whole buff is
        // removed. For example, 2 stacks give 2 AP.
        this.BChar.MyTeam.AP += this.StackNum;
        this.SelfDestroy();
    }
}

public class Extended_PoitionIdentify : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        GameObject gameObject = Misc.UIInst(this.BChar.BattleInfo.EffectView);
        // For allies the name text appears at the target's position; for enemies it appears at the
        // target's top position.
        if (this.BChar.Info.Ally)
        {
            gameObject.transform.position = Targets[0].GetPos();
        }
        else
        {
            gameObject.transform.position = Targets[0].GetTopPos();
        }
        // The key is added only when it is missing, so repeated use never creates a duplicate
        // entry.
        if (PlayData.TSavedata.IdentifyItems.Find((string a) => a == BattleSystem.instance.UseingItem.itemkey) == null)
        {
            PlayData.TSavedata.IdentifyItems.Add(BattleSystem.instance.UseingItem.itemkey);
        }
        gameObject.GetComponent<EffectView>().TextOut(Targets[0].Info.Ally, BattleSystem.instance.UseingItem.GetName);
    }
}

public class Extended_MPPotion : Extended_PoitionIdentify
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        // On an ally, overload is cleared and the team gains 1 AP. On an enemy, the target is
        // forced to use the basic skill against a random ally.
        if (Targets[0].Info.Ally)
        {
            Targets[0].Overload = 0;
            Targets[0].MyTeam.AP += 1;
        }
        else
        {
            BattleSystem.DelayInput(BattleSystem.instance.ForceAction(Skill.TempSkill(GDEItemKeys.Skill_S_DefultSkill_0, Targets[0], Targets[0].MyTeam), BattleSystem.instance.AllyList.Random(), false, false, false, null));
        }
    }
}

public class Extended_Oblivion : Extended_PoitionIdentify
{

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {

        if (Targets[0].Info.Ally)
        {
            // The target's skills are copied into a list for the forget selector. DeleteDel then
            // runs for the button the player picks. Nothing opens if the target has no skills.
            List<Skill> skillList = new List<Skill>();
            foreach (Skill skill in Targets[0].Skills)
            {
                skillList.Add(skill);
            }
            if (skillList.Count != 0)
            {
                SelectSkillList.NewSelectSkillList(false, I2.Loc.ScriptLocalization.UI_Field_Object_Vending.SelectFogetSkill, skillList, DeleteDel, true, true);
            }
        }
        else
        {
            Targets[0].BuffAdd(GDEItemKeys.Buff_B_Common_Rest, this.BChar, false, 250, false, -1, false);
        }
        base.SkillUseSingle(SkillD, Targets);
    }

    public void DeleteDel(SkillButton Mybutton)
    {
        // Removes the first skill in the owner's list whose Key or KeyID equals the chosen skill's
        // KeyID. The break keeps this to one removal, even if there are duplicates.
        for (int i = 0; i < Mybutton.Myskill.Master.Info.Skills.Count; i++)
        {
            if (Mybutton.Myskill.Master.Info.Skills[i].Key == Mybutton.Myskill.MySkill.KeyID ||
                Mybutton.Myskill.Master.Info.Skills[i].KeyID == Mybutton.Myskill.MySkill.KeyID)
            {
                Mybutton.Myskill.Master.Info.Skills.RemoveAt(i);
                break;
            }
        }
    }
}
