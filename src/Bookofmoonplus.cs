/*
 * Skill extensions give a hand card a bonus while it sits at one end of the allied hand, and a
 * buff grants critical bonuses tied to its owner's Strength stat. Each frame, until the card is
 * played and while it is not casting, the moon extension checks the last slot, the sun extension
 * checks the first slot and the combined one accepts either slot. A card that leaves its slot
 * loses the extension. Playing the card sets Use, which stops the checks so the bonus stays on for
 * that use.
 */
using UnityEngine;
using GameDataEditor;

public class Bookofmoon_Ex : Skill_Extended
{
    /// <summary>
    /// Becomes true in SkillUseHand. Once it is set, FixedUpdate does nothing more, so leaving the
    /// last slot after being played no longer removes this extension.
    /// </summary>
    bool Use = false;
    public Bookofmoon_Ex() { }
    public override void Init()
    {
        base.Init();
    }
    public override void FixedUpdate()
    {
        if(Use == false && MySkill.IsNowCasting == false)
        {
            base.FixedUpdate();


            // An empty hand skips both the removal and the bonus. Example: with 5 cards, only the
            // card at index 4 keeps this extension.
            if (BattleSystem.instance.AllyTeam.Skills.Count != 0 && BattleSystem.instance.AllyTeam.Skills[BattleSystem.instance.AllyTeam.Skills.Count - 1] != MySkill)
            {
                SelfDestroy();
            }
            else
            if (MySkill.MySkill.Effect_Target != null)
            {
                // The bonus is 10% of the original value, truncated by the int cast: 25 damage
                // gives 2, and any value under 10 gives 0. The heal original is read only when the
                // damage original is 0.
                if (MySkill.TargetDamageOriginal != 0)
                {
                    SkillBasePlus.Target_BaseDMG = (int)(MySkill.TargetDamageOriginal * 0.1f);
                }
                else if (MySkill.TargetHealOriginal != 0)
                {
                    SkillBasePlus.Target_BaseDMG = (int)(MySkill.TargetHealOriginal * 0.1f);
                }
            }
        }
    }
    public override void SkillUseHand()
    {
        base.SkillUseHand();
        Use = true;
    }
}
public class Bookofsun_Ex : Skill_Extended
{
    bool Use = false;
    public Bookofsun_Ex() { }
    public override void Init()
    {
        base.Init();
    }
    public override void FixedUpdate()
    {
        if (Use == false && MySkill.IsNowCasting == false)
        {
            base.FixedUpdate();

            // Same check as the moon version, but against index 0, the first card in the hand.
            if (BattleSystem.instance.AllyTeam.Skills.Count != 0 && BattleSystem.instance.AllyTeam.Skills[0] != MySkill)
            {
                SelfDestroy();
            }
            else
            if (MySkill.MySkill.Effect_Target != null)
            {
                if (MySkill.TargetDamageOriginal != 0)
                {
                    SkillBasePlus.Target_BaseDMG = (int)(MySkill.TargetDamageOriginal * 0.1f);
                }
                else if (MySkill.TargetHealOriginal != 0)
                {
                    SkillBasePlus.Target_BaseDMG = (int)(MySkill.TargetHealOriginal * 0.1f);
                }
            }
        }
    }
    public override void SkillUseHand()
    {
        base.SkillUseHand();
        Use = true;
    }
}
public class Bookofsunmoon_Ex : Skill_Extended
{
    bool Use = false;
    public Bookofsunmoon_Ex() { }
    public override void Init()
    {
        base.Init();
        // Set once in Init, so the 100 critical bonus holds for as long as the extension exists.
        PlusSkillStat.cri = 100.0f;
    }
    public override void FixedUpdate()
    {
        if (Use == false && MySkill.IsNowCasting == false)
        {
            base.FixedUpdate();

            // Unlike the single-slot versions, an empty hand still reaches the bonus in the else
            // branch below instead of skipping it.
            if(BattleSystem.instance.AllyTeam.Skills.Count != 0)
            {
                // The extension is removed only when the card is at neither end. With a one-card
                // hand, both indices point to the same card, so it stays.
                if (BattleSystem.instance.AllyTeam.Skills[BattleSystem.instance.AllyTeam.Skills.Count - 1] != MySkill && BattleSystem.instance.AllyTeam.Skills[0] != MySkill)
                {
                    SelfDestroy();
                }
                else
                if (MySkill.MySkill.Effect_Target != null)
                {
                    if (MySkill.TargetDamageOriginal != 0)
                    {
                        SkillBasePlus.Target_BaseDMG = (int)(MySkill.TargetDamageOriginal * 0.1f);
                    }
                    else if (MySkill.TargetHealOriginal != 0)
                    {
                        SkillBasePlus.Target_BaseDMG = (int)(MySkill.TargetHealOriginal * 0.1f);
                    }
                }
            }
            else
            if (MySkill.MySkill.Effect_Target != null)
            {
                if (MySkill.TargetDamageOriginal != 0)
                {
                    SkillBasePlus.Target_BaseDMG = (int)(MySkill.TargetDamageOriginal * 0.1f);
                }
                else if (MySkill.TargetHealOriginal != 0)
                {
                    SkillBasePlus.Target_BaseDMG = (int)(MySkill.TargetHealOriginal * 0.1f);
                }
            }
        }
    }
    public override void SkillUseHand()
    {
        base.SkillUseHand();
        Use = true;
    }
}

public class B_BrightShield : Buff
{
    public B_BrightShield() { }
    public override void Init()
    {
        base.Init();
        // Fixed at Init: 100 critical chance, with damage lowered by 15 percent.
        PlusStat.cri = 100;
        PlusPerStat.Damage = -15;
    }
    public override void FixedUpdate()
    {
        base.FixedUpdate();
        // Checked every frame, so the buff disappears as soon as the owner's Strength stat turns
        // false. The BrightShield passive adds it again while Strength is true.
        if(!this.BChar.GetStat.Strength)
        {
            SelfDestroy();
        }
    }
}
