/*
 * Builds the hover preview for a skill on one target: estimated damage, hit chance, crit chance
 * and each debuff's landing chance. The preview is written into a TextMeshPro text, and the object
 * is activated to show it. deleteView hides it again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using GameDataEditor;

public class SkillTargetTooltip : MonoBehaviour
{
    public TextMeshProUGUI Text;
    public string BuffCheckKey;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void deleteView()
    {
        gameObject.SetActive(false);
    }

    public void InputInfo(BattleChar bc, Skill useskill)
    {
        bool PopView;
        try
        {
            Debug.Log("마우스 올림");
            gameObject.SetActive(true);
            int dam = useskill.TargetDamageView;

            // When TargetDamageView is 0, the damage stays 0 and none of the adjustments below
            // run.
            if (dam != 0)
            {
                // Damage is first adjusted by the target's DMGTaken and floored at 1. It is then
                // scaled by defense; for positive defense, penetration (capped at 100) reduces how
                // much that defense counts. After another floor of 1, each IP_DamageChange hook on
                // the skill's owner may rewrite the value in turn.
                dam += (int)Misc.PerToNum(dam, (int)bc.GetStat.DMGTaken);
                if (dam <= 0)
                    dam = 1;
                int ap = 0;
                ap = (int)useskill.Master.GetStat.Penetration + (int)useskill.PlusSkillStat.Penetration;
                if (ap >= 100)
                    ap = 100;
                if (bc.GetStat.def > 0)
                    dam = (int)Misc.PerToNum(dam, (-Misc.PerToNum(bc.GetStat.def, (-ap + 100))) + 100f);
                else dam = (int)Misc.PerToNum(dam, -bc.GetStat.def + 100f);
                if (dam <= 0)
                    dam = 1;

                foreach (IP_DamageChange p in useskill.Master.IReturn<IP_DamageChange>())
                {
                    // Each hook gets its own LastDMG flag, which is discarded afterwards.
                    bool LastDMG = false;
                    if (p != null)
                        dam = p.DamageChange(useskill, bc, dam, ref LastDMG);
                }
            }

            int hit = bc.HitPerNum(useskill.Master, useskill);
            // Skills flagged NODOD that deal no damage always show 100 hit.
            if ((useskill.MySkill.NODOD) && !useskill.IsDamage)
            {
                hit = 100;
            }

            int cri = (int)useskill.Master.GetStat.cri + useskill.MySkill.Effect_Target.CRI + (int)useskill.PlusSkillStat.cri + bc.GetStat.crihit;
            if (hit >= 100)
            {
                // When hit is at least 100 and the owner has Item_Equip_AgentSunglass equipped,
                // the excess hit becomes crit. For example, hit 130 adds 30.
                if (useskill.Master.Info.Equip.Find(a => a != null && a.itemkey == GDEItemKeys.Item_Equip_AgentSunglass) != null)
                {
                    cri += (hit - 100);
                }
            }

            Text.text = useskill.MySkill.Name + "\n" + string.Format(I2.Loc.ScriptLocalization.UI_Battle_TargetTooltip.Dmg, dam) + "\n"
                + string.Format(I2.Loc.ScriptLocalization.UI_Battle_TargetTooltip.Hit, hit) + "\n" + string.Format(I2.Loc.ScriptLocalization.UI_Battle_TargetTooltip.Crihit, cri);

            List<BuffTag> tags = new List<BuffTag>();
            foreach (var ext in useskill.AllExtendeds)
            {
                tags.AddRange(ext.TargetBuff);
            }
            // The tags are the skill's target buffs plus every extended effect's TargetBuff,
            // ordered by Buff.BuffsSort.
            List<BuffTag> CopyList = Buff.BuffsSort(useskill.MySkill.Effect_Target, tags);

            if (CopyList.Count != 0)
            {
                Text.text += "\n";
                BuffCheckKey = string.Empty;
                foreach (BuffTag b in CopyList)
                {
                    // A buff is listed only if it is not hidden, has a tag whose key is neither
                    // empty nor "null", and is a debuff. It is also skipped when its key equals
                    // the one shown just before, because BuffCheckKey holds only the most recently
                    // shown key.
                    if(b.BuffData.Hide == false)
                    PopView = true;
                    else PopView = false;

                    if (b.BuffData.BuffTag != null)
                    {
                        if (b.BuffData.BuffTag.Key == string.Empty || b.BuffData.BuffTag.Key == "null") 
                            PopView = false;
                    }
                    else PopView = false;

                    if (b.BuffData.Debuff == false) PopView = false;

                    if (BuffCheckKey == b.BuffData.Key) PopView = false;
                    if (PopView)
                    {
                        // The sprite index is 2 for crowd control, 1 for damage over time and 0
                        // for debuffs. The chance is the owner's matching HIT stat plus TagPer,
                        // PlusTagPer and the skill's bonus, minus the target's matching RES. Any
                        // other tag shows 0 with sprite 0.
                        int SkillKey = 0;
                        int BuffKey = 0;

                        BuffCheckKey = b.BuffData.Key;

                        if (b.BuffData.BuffTag.Key == GDEItemKeys.BuffTag_CrowdControl)
                        {
                            BuffKey = 2;
                            SkillKey = (int)(useskill.Master.GetStat.HIT_CC + b.BuffData.TagPer + b.PlusTagPer + useskill.PlusSkillStat.HIT_CC) - (int)bc.GetStat.RES_CC;
                        }
                        if (b.BuffData.BuffTag.Key == GDEItemKeys.BuffTag_Debuff)
                        {
                            BuffKey = 0;
                            SkillKey = (int)(useskill.Master.GetStat.HIT_DEBUFF + b.BuffData.TagPer + b.PlusTagPer + useskill.PlusSkillStat.HIT_DEBUFF) - (int)bc.GetStat.RES_DEBUFF;
                        }
                        if (b.BuffData.BuffTag.Key == GDEItemKeys.BuffTag_DOT)
                        {
                            BuffKey = 1;
                            SkillKey = (int)(useskill.Master.GetStat.HIT_DOT + b.BuffData.TagPer + b.PlusTagPer + useskill.PlusSkillStat.HIT_DOT) - (int)bc.GetStat.RES_DOT;
                        }

                        Text.text += $"\n<sprite={BuffKey}> {b.BuffData.Name} " + string.Format(I2.Loc.ScriptLocalization.UI_Battle_TargetTooltip.Hit, SkillKey);
                    }
                }
            }

            // Runs after the text changes so that the layout is rebuilt with the new text.
            Canvas.ForceUpdateCanvases();
            Text.enabled = false;
            Text.enabled = true;

        }
        catch
        {

            // Any exception is logged and swallowed. The object was already activated, so it can
            // stay visible with the text built so far.
            Debug.Log("마우스 올림 catch");
        }
    }
}
