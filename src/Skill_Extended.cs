using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;

/// <summary>
/// Flat bonuses an extension adds to its skill's base numbers.
/// </summary>
public struct SkillBaseStat
{
    public int Target_BaseDMG;

    public int Target_BaseHeal;

    public bool TargetForceHeal;
}

/// <summary>
/// A script attached to a skill (card). The owning skill is MySkill; its user is BChar. Every
/// virtual is a hook the skill or the battle calls at that moment; the bases do nothing.
/// </summary>
public class Skill_Extended : Passive_Char
{
    public Skill MySkill;

    public GDESkillExtendedData Data;

    // An extension marked BattleExtended stays on the card when the card is drawn (copied to the hand clone).
    public bool BattleExtended;

    // A counting extension keeps reacting to hooks while its skill waits in the cast queue.
    public bool CountingExtedned;

    public int APChange;

    public bool NotCount;

    public bool IgnoreTaunt;

    public bool Traking;

    public bool IsDamage;

    public bool IsHeal;

    public bool BasicOption;

    public string Name = string.Empty;

    public List<string> ChoiceSkillList;

    public Stat PlusSkillStat;

    public PerStat PlusSkillPerStat;

    public SkillBaseStat SkillBasePlus;

    // Bonus shown in the tooltip only, not dealt.
    public SkillBaseStat SkillBasePlusPreview;

    public SelfBuff SelfBuff = new SelfBuff();

    public List<BuffTag> TargetBuff = new List<BuffTag>();

    public bool ParticleOn;

    public bool SkillParticleNoTooltip;

    public GameObject SkillParticleObject;

    public GameObject SkillParticleLive;

    // The caution icon the card shows for this extension.
    public GameObject BuffIcon;

    // Card art this extension gives its skill.
    public Sprite SpriteImage;

    // Set by SelfDestroy; the card's button drops the extension.
    public bool isDestroy;

    public override BattleChar BChar
    {
        get
        {
            if (MySkill == null)
            {
                return null;
            }
            return MySkill.Master;
        }
    }

    /// <summary>
    /// Builds the extension named by a SkillExtended data entry: its ClassName is the type, its
    /// Particle the particle the extension shows.
    /// </summary>
    public static Skill_Extended DataToExtended(GDESkillExtendedData data)
    {
        Skill_Extended extended = DataToExtendedC(data.ClassName);
        extended.Data = data;
        extended.Name = data.Name;
        if (data.AlwaysParticle && data.Particle != null)
        {
            extended.SkillParticleObject = data.Particle;
            extended.ParticleOn = true;
        }
        return extended;
    }

    public static Skill_Extended DataToExtended(string key)
    {
        return DataToExtended(new GDESkillExtendedData(key));
    }

    /// <summary>
    /// Builds an extension from its class name alone. An unknown name gives a plain extension.
    /// </summary>
    public static Skill_Extended DataToExtendedC(string ClassName)
    {
        Type type = null;
        if (!string.IsNullOrEmpty(ClassName))
        {
            type = Type.GetType(ClassName);
        }
        if (type == null || !typeof(Skill_Extended).IsAssignableFrom(type))
        {
            return new Skill_Extended();
        }
        return (Skill_Extended)Activator.CreateInstance(type);
    }

    public void SkillParticleOn()
    {
        ParticleOn = true;
        SkillParticleAdd();
    }

    public void SkillParticleOff()
    {
        ParticleOn = false;
        if (SkillParticleLive != null)
        {
            UnityEngine.Object.Destroy(SkillParticleLive);
        }
        SkillParticleLive = null;
    }

    /// <summary>
    /// Puts the particle on the skill's button while ParticleOn; only one live copy.
    /// </summary>
    public void SkillParticleAdd()
    {
        if (!ParticleOn || SkillParticleObject == null || SkillParticleLive != null || MySkill == null)
        {
            return;
        }
        Transform parent = null;
        if (MySkill.MyButton != null)
        {
            parent = MySkill.MyButton.transform;
        }
        else if (MySkill.BasicSkillButton != null)
        {
            parent = MySkill.BasicSkillButton.transform;
        }
        if (parent == null)
        {
            return;
        }
        SkillParticleLive = UnityEngine.Object.Instantiate(SkillParticleObject, parent);
    }

    public void SkillBuffAdd(string key, bool Target)
    {
        SkillBuffAdd(new GDEBuffData(key), Target);
    }

    /// <summary>
    /// Adds a buff this skill gives: to its targets (Target) or to its user.
    /// </summary>
    public void SkillBuffAdd(GDEBuffData data, bool Target)
    {
        BuffTag tag = new BuffTag();
        tag.BuffData = data;
        tag.User = BChar;
        if (Target)
        {
            TargetBuff.Add(tag);
        }
        else
        {
            SelfBuff.Add(tag);
        }
    }

    /// <summary>
    /// Marks this extension as gone; the card's button takes it off the skill.
    /// </summary>
    public virtual void SelfDestroy()
    {
        isDestroy = true;
        SkillParticleOff();
        if (BuffIcon != null)
        {
            UnityEngine.Object.Destroy(BuffIcon);
        }
    }

    public virtual string ExtendedDes()
    {
        return string.Empty;
    }

    public virtual bool Terms()
    {
        return true;
    }

    public virtual bool ButtonSelectTerms()
    {
        return true;
    }

    public virtual bool TargetSelectExcept(BattleChar ExceptTarget)
    {
        return false;
    }

    public virtual bool SkillTargetSelectExcept(Skill ExceptSkill)
    {
        return false;
    }

    public virtual List<BattleChar> Special_Target()
    {
        return null;
    }

    public virtual void Special_PointerEnter(BattleChar Char)
    {
    }

    public virtual void Special_PointerExit()
    {
    }

    public virtual void ButtonInit()
    {
    }

    public virtual void HandInit()
    {
    }

    public virtual void TickUpdate()
    {
    }

    public virtual IEnumerator DrawAction()
    {
        yield break;
    }

    public virtual void BattleStartDeck(List<Skill> Skills_Deck)
    {
    }

    public virtual void DiscardSingle(bool Click)
    {
    }

    public virtual void UseWaste()
    {
    }

    public virtual void SkillUseHand()
    {
    }

    public virtual void SkillUseHandNotFree()
    {
    }

    public virtual void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
    }

    public virtual void SkillUseSingleAfter(Skill SkillD, List<BattleChar> Targets)
    {
    }

    public virtual IEnumerator SkillUseSingle_IEnum(Skill SkillD, List<BattleChar> Targets)
    {
        yield break;
    }

    public virtual void SkillTargetSingle(List<Skill> Targets)
    {
    }

    public virtual void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
    }

    public virtual void SkillKill(SkillParticle SP)
    {
    }

    public virtual void SkillKillDummy(SkillParticle SP)
    {
    }

    public virtual void EnemyCastEnqueueInit()
    {
    }
}
