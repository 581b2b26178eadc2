/*
 * These are field potions, drunk outside battle by a Character. Potion_Idenfify is the shared
 * base: Use plays the potion sound and records the item key as identified, and ResTextout shows
 * the resist text. Each subclass raises or lowers OriginStat values, adds a field buff, heals,
 * damages, or changes skills or equipment. Most harmful potions first roll against the drinker's
 * debuff resistance, or its damage-over-time resistance for poison; on a resist only the resist
 * text shows and nothing changes. Most subclasses call the base first, while Oblivion and
 * transformation do their own work before it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;

using TMPro;
using DG.Tweening;
using DarkTonic.MasterAudio;
using GameDataEditor;
using I2.Loc;


namespace Potions
{
    #region Potions

    public class Potion_Idenfify : UseitemBase
    {
        public int Res = 120;

        public override void Use(Character CharInfo)
        {
            MasterAudio.PlaySound("Potion");
            // The key is added only when it is missing, so the identified list holds each key
            // once.
            if (PlayData.TSavedata.IdentifyItems.Find((string a) => a == MyItem.itemkey) == null)
            {
                PlayData.TSavedata.IdentifyItems.Add(MyItem.itemkey);
            }
        }

        /// <summary>
        /// This shows when a harmful potion is resisted, in place of the item name and the stat
        /// change.
        /// </summary>
        public void ResTextout(Character CharInfo)
        {
            CharInfo.TextOut(ScriptLocalization.UI_Field.PotionResist);
        }
    }

    #region Stat_Potions
    public class Potion_atk_up : Potion_Idenfify
    {
        public override void Use(Character CharInfo)
        {
            base.Use(CharInfo);
            // Attack moves by 0.75 per potion. The name text shows before the positive field text.
            CharInfo.OriginStat.atk += 0.75f;
            CharInfo.TextOut(MyItem.GetName);
            FieldSystem.instance.FieldScript.Text_Potion_P(CharInfo);
        }
    }

    public class Potion_atk_down : Potion_Idenfify
    {
        public override void Use(Character CharInfo)
        {
            base.Use(CharInfo);
            // The roll uses the drinker's debuff resistance, cast to int, with 120 as the range.
            if (Misc.RandomPer(120, (int)CharInfo.get_stat.RES_DEBUFF))
            {
                this.ResTextout(CharInfo);
            }
            else
            {
                CharInfo.OriginStat.atk -= 0.75f;
                CharInfo.TextOut(MyItem.GetName);
            }
            // The negative field text shows whether or not the potion was resisted.
            FieldSystem.instance.FieldScript.Text_Potion_N(CharInfo);
        }
    }

    public class Potion_reg_up : Potion_Idenfify
    {
        public override void Use(Character CharInfo)
        {
            base.Use(CharInfo);
            // Regeneration moves by the same 0.75 step as attack.
            CharInfo.OriginStat.reg += 0.75f;
            CharInfo.TextOut(MyItem.GetName);
            FieldSystem.instance.FieldScript.Text_Potion_P(CharInfo);
        }
    }

    public class Potion_reg_down : Potion_Idenfify
    {
        public override void Use(Character CharInfo)
        {
            base.Use(CharInfo);
            if (Misc.RandomPer(120, (int)CharInfo.get_stat.RES_DEBUFF))
            {
                this.ResTextout(CharInfo);
            }
            else
            {
                // On a failed resist, regeneration drops by 0.75 and the item name shows.
                CharInfo.OriginStat.reg -= 0.75f;
                CharInfo.TextOut(MyItem.GetName);
            }
            FieldSystem.instance.FieldScript.Text_Potion_N(CharInfo);
        }
    }

    public class Potion_def_up : Potion_Idenfify
    {
        public override void Use(Character CharInfo)
        {
            base.Use(CharInfo);
            // Defense moves in steps of 2 rather than 0.75.
            CharInfo.OriginStat.def += 2f;
            CharInfo.TextOut(MyItem.GetName);
            FieldSystem.instance.FieldScript.Text_Potion_P(CharInfo);
        }
    }

    public class Potion_def_down : Potion_Idenfify
    {
        public override void Use(Character CharInfo)
        {
            base.Use(CharInfo);
            if (Misc.RandomPer(120, (int)CharInfo.get_stat.RES_DEBUFF))
            {
                this.ResTextout(CharInfo);
            }
            else
            {
                // On a failed resist, 2 defense is removed from the base stat.
                CharInfo.OriginStat.def -= 2f;
                CharInfo.TextOut(MyItem.GetName);
            }
            FieldSystem.instance.FieldScript.Text_Potion_N(CharInfo);
        }
    }

    public class Potion_maxhp_up : Potion_Idenfify
    {
        public override void Use(Character CharInfo)
        {
            base.Use(CharInfo);
            // Max HP is an integer stat and moves by 2.
            CharInfo.OriginStat.maxhp += 2;
            CharInfo.TextOut(MyItem.GetName);
            FieldSystem.instance.FieldScript.Text_Potion_P(CharInfo);
        }
    }

    public class Potion_maxhp_down : Potion_Idenfify
    {
        public override void Use(Character CharInfo)
        {
            base.Use(CharInfo);
            if (Misc.RandomPer(120, (int)CharInfo.get_stat.RES_DEBUFF))
            {
                this.ResTextout(CharInfo);
            }
            else
            {
                // On a failed resist, max HP drops by 2.
                CharInfo.OriginStat.maxhp -= 2;
                CharInfo.TextOut(MyItem.GetName);
            }
            FieldSystem.instance.FieldScript.Text_Potion_N(CharInfo);
        }
    }

    public class Potion_luck_up : Potion_Idenfify
    {
        public override void Use(Character CharInfo)
        {
            base.Use(CharInfo);
            // Luck raises dodge, critical and hit by 1 each.
            CharInfo.OriginStat.dod++;
            CharInfo.OriginStat.cri++;
            CharInfo.OriginStat.hit++;
            CharInfo.TextOut(MyItem.GetName);
            FieldSystem.instance.FieldScript.Text_Potion_P(CharInfo);
        }
    }

    public class Potion_luck_down : Potion_Idenfify
    {
        public override void Use(Character CharInfo)
        {
            base.Use(CharInfo);
            if (Misc.RandomPer(120, (int)CharInfo.get_stat.RES_DEBUFF))
            {
                this.ResTextout(CharInfo);
            }
            else
            {
                // On a failed resist, dodge, critical and hit each drop by 1.
                CharInfo.OriginStat.dod--;
                CharInfo.OriginStat.cri--;
                CharInfo.OriginStat.hit--;
                CharInfo.TextOut(MyItem.GetName);
            }
            FieldSystem.instance.FieldScript.Text_Potion_N(CharInfo);
        }
    }

    public class Potion_CC_up : Potion_Idenfify
    {
        public override void Use(Character CharInfo)
        {
            base.Use(CharInfo);
            // Crowd-control hit and resistance both rise by 8.
            CharInfo.OriginStat.HIT_CC += 8f;
            CharInfo.OriginStat.RES_CC += 8f;
            CharInfo.TextOut(MyItem.GetName);
            FieldSystem.instance.FieldScript.Text_Potion_P(CharInfo);
        }
    }

    public class Potion_CC_down : Potion_Idenfify
    {
        public override void Use(Character CharInfo)
        {
            base.Use(CharInfo);
            if (Misc.RandomPer(120, (int)CharInfo.get_stat.RES_DEBUFF))
            {
                this.ResTextout(CharInfo);
            }
            else
            {

                // On a failed resist, crowd-control hit and resistance each drop by 8.
                CharInfo.OriginStat.HIT_CC -= 8f;
                CharInfo.OriginStat.RES_CC -= 8f;
                CharInfo.TextOut(MyItem.GetName);
            }
            FieldSystem.instance.FieldScript.Text_Potion_N(CharInfo);
        }
    }

    public class Potion_DOT_up : Potion_Idenfify
    {
        public override void Use(Character CharInfo)
        {
            base.Use(CharInfo);
            // Damage-over-time hit and resistance both rise by 8.
            CharInfo.OriginStat.HIT_DOT += 8f;
            CharInfo.OriginStat.RES_DOT += 8f;
            CharInfo.TextOut(MyItem.GetName);
            FieldSystem.instance.FieldScript.Text_Potion_P(CharInfo);
        }
    }

    public class Potion_DOT_down : Potion_Idenfify
    {
        public override void Use(Character CharInfo)
        {
            base.Use(CharInfo);
            if (Misc.RandomPer(120, (int)CharInfo.get_stat.RES_DEBUFF))
            {
                this.ResTextout(CharInfo);
            }
            else
            {
                // On a failed resist, damage-over-time hit and resistance each drop by 8.
                CharInfo.OriginStat.HIT_DOT -= 8f;
                CharInfo.OriginStat.RES_DOT -= 8f;
                CharInfo.TextOut(MyItem.GetName);
            }
            FieldSystem.instance.FieldScript.Text_Potion_N(CharInfo);
        }
    }

    public class Potion_debuff_up : Potion_Idenfify
    {
        public override void Use(Character CharInfo)
        {
            base.Use(CharInfo);
            // This potion also raises debuff resistance, which later harmful potions roll against.
            CharInfo.OriginStat.HIT_DEBUFF += 8f;
            CharInfo.OriginStat.RES_DEBUFF += 8f;
            CharInfo.TextOut(MyItem.GetName);
            FieldSystem.instance.FieldScript.Text_Potion_P(CharInfo);
        }
    }

    public class Potion_debuff_down : Potion_Idenfify
    {
        public override void Use(Character CharInfo)
        {
            base.Use(CharInfo);
            if (Misc.RandomPer(120, (int)CharInfo.get_stat.RES_DEBUFF))
            {
                this.ResTextout(CharInfo);
            }
            else
            {
                // Lowering debuff resistance here makes later resist rolls for this character less
                // likely to pass.
                CharInfo.OriginStat.HIT_DEBUFF -= 8f;
                CharInfo.OriginStat.RES_DEBUFF -= 8f;
                CharInfo.TextOut(MyItem.GetName);
            }
            FieldSystem.instance.FieldScript.Text_Potion_N(CharInfo);
        }
    }

    #endregion

    #region Practical_Potions

    public class Potion_heal : Potion_Idenfify
    {
        public override void Use(Character CharInfo)
        {
            base.Use(CharInfo);
            // The potion heals 12 HP. Unlike the stat potions, the field text shows before the
            // item name.
            CharInfo.HealHP(12, true);
            FieldSystem.instance.FieldScript.Text_Potion_P(CharInfo);
            CharInfo.TextOut(MyItem.GetName);
        }
    }

    public class Potion_poison : Potion_Idenfify
    {
        public override void Use(Character CharInfo)
        {
            base.Use(CharInfo);
            // Poison rolls against damage-over-time resistance instead of debuff resistance. The
            // item name shows whether or not the potion was resisted.
            if (Misc.RandomPer(120, (int)CharInfo.get_stat.RES_DOT))
            {
                this.ResTextout(CharInfo);
            }
            else
            {
                CharInfo.Damage(8);
            }
            FieldSystem.instance.FieldScript.Text_Potion_N(CharInfo);
            CharInfo.TextOut(MyItem.GetName);
        }
    }

    public class Potion_weak : Potion_Idenfify
    {
        public override void Use(Character CharInfo)
        {
            base.Use(CharInfo);
            // There is no resist roll, so the B_Potion_weak buff is always added.
            CharInfo.Buff_FieldAdd(GDEItemKeys.Buff_B_Potion_weak);
            FieldSystem.instance.FieldScript.Text_Potion_N(CharInfo);
            CharInfo.TextOut(MyItem.GetName);
        }
    }

    public class Potion_holywater : Potion_Idenfify
    {
        public override void Use(Character CharInfo)
        {
            base.Use(CharInfo);
            CharInfo.Buff_FieldAdd(GDEItemKeys.Buff_B_Potion_holywater);
            FieldSystem.instance.FieldScript.Text_Potion_P(CharInfo);
            CharInfo.TextOut(MyItem.GetName);
        }
    }

    public class Potion_alldebuff_down : Potion_Idenfify
    {
        public override void Use(Character CharInfo)
        {
            base.Use(CharInfo);
            // All six hit and resistance values drop by 4 each, half the step of the single-kind
            // potions.
            if (Misc.RandomPer(120, (int)CharInfo.get_stat.RES_DEBUFF))
            {
                this.ResTextout(CharInfo);
            }
            else
            {
                CharInfo.OriginStat.HIT_DEBUFF -= 4f;
                CharInfo.OriginStat.RES_DEBUFF -= 4f;
                CharInfo.OriginStat.HIT_CC -= 4f;
                CharInfo.OriginStat.RES_CC -= 4f;
                CharInfo.OriginStat.HIT_DOT -= 4f;
                CharInfo.OriginStat.RES_DOT -= 4f;
                CharInfo.TextOut(MyItem.GetName);
            }
            FieldSystem.instance.FieldScript.Text_Potion_N(CharInfo);
        }
    }

    public class Potion_Shield : Potion_Idenfify
    {
        public override void Use(Character CharInfo)
        {
            base.Use(CharInfo);
            // The B_ShieldPotion buff gives a barrier or defense when it starts.
            CharInfo.Buff_FieldAdd(GDEItemKeys.Buff_B_ShieldPotion);
            FieldSystem.instance.FieldScript.Text_Potion_P(CharInfo);
            CharInfo.TextOut(MyItem.GetName);
        }
    }

    public class Potion_Mana : Potion_Idenfify
    {
        public override void Use(Character CharInfo)
        {
            base.Use(CharInfo);
            CharInfo.Buff_FieldAdd(GDEItemKeys.Buff_B_MPPotion);
            FieldSystem.instance.FieldScript.Text_Potion_P(CharInfo);
            CharInfo.TextOut(MyItem.GetName);
        }
    }

    public class Potion_Enegy : Potion_Idenfify
    {
        public override void Use(Character CharInfo)
        {
            base.Use(CharInfo);
            // The buff repeats the next normally played skill once and then removes itself.
            CharInfo.Buff_FieldAdd(GDEItemKeys.Buff_B_Potion_Enegy_T);
            FieldSystem.instance.FieldScript.Text_Potion_P(CharInfo);
            CharInfo.TextOut(MyItem.GetName);
        }
    }

    public class Potion_Oblivion : Potion_Idenfify
    {
        public override void Use(Character CharInfo)
        {
            // The battle character's skills feed the forget selector. The selector opens before
            // the base step and the name text.
            List<Skill> skillList = new List<Skill>();
            foreach (Skill skill in CharInfo.GetBattleChar.Skills)
            {
                skillList.Add(skill);
            }
            if (skillList.Count != 0)
            {
                SelectSkillList.NewSelectSkillList(false, ScriptLocalization.UI_Field_Object_Vending.SelectFogetSkill, skillList, DeleteDel, true, true);
            }
            base.Use(CharInfo);
            CharInfo.TextOut(MyItem.GetName);
        }
        public void DeleteDel(SkillButton Mybutton)
        {
            // Removes the first skill whose Key or KeyID matches the chosen skill's KeyID, at most
            // one per pick.
            for (int i = 0; i < Mybutton.Myskill.Master.Info.Skills.Count; i++)
            {
                if (Mybutton.Myskill.Master.Info.Skills[i].Key == Mybutton.Myskill.MySkill.KeyID || Mybutton.Myskill.Master.Info.Skills[i].KeyID == Mybutton.Myskill.MySkill.KeyID)
                {
                    Mybutton.Myskill.Master.Info.Skills.RemoveAt(i);
                    break;
                }
            }
        }
    }

    public class Potion_transformatin : Potion_Idenfify
    {
        public override void Use(Character CharInfo)
        {
            // Empty slots are skipped. Slots are replaced in place, so a later slot's duplicate
            // check already sees earlier replacements.
            for (int i = 0; i < CharInfo.Equip.Count; i++)
            {
                if (CharInfo.Equip[i] != null)
                {
                    // A random item of the slot's class is drawn. If the
                    // hero already wears that item, this slot stays unchanged.
                    var targetItem = ItemBase.GetItem(PlayData.GetEquipRandom(CharInfo.Equip[i].ItemClassNum));
                    if (CharInfo.Equip.Find((ItemBase a) => a != null && a.itemkey == targetItem.itemkey) == null)
                        CharInfo.Equip[i] = targetItem;
                    else
                        continue;
                }
            }
            base.Use(CharInfo);
            CharInfo.TextOut(MyItem.GetName);

        }
    }

    public class Potion_Devil : Potion_Idenfify
    {
        public override void Use(Character CharInfo)
        {
            base.Use(CharInfo);
            CharInfo.TextOut(MyItem.GetName);
            // The potion adds one attack buff of +2 and two heal-reversing buffs. As a result,
            // heals hurt this character for a while.
            CharInfo.Buff_FieldAdd(GDEItemKeys.Buff_B_Potion_Devil_T);
            CharInfo.Buff_FieldAdd(GDEItemKeys.Buff_B_Potion_Devil_T_2);
            CharInfo.Buff_FieldAdd(GDEItemKeys.Buff_B_Potion_Devil_T_2);
        }
    }
    #endregion

    #endregion


}
