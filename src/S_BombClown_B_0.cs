/*
 * Bomb card extension. Each frame it keeps its particle on and hides the mana cost display. Once
 * the card is first in the allies' hand, TickUpdate latches terms and queues Del. Del forces a
 * Skill_S_BombClown_B_1 cast by the team's dummy character at the card's owner, then removes the
 * card with Except.
 */
using I2.Loc;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class S_BombClown_B_0 : Skill_Extended
{
    bool terms;
    public S_BombClown_B_0 ()
    {

    }

    public override void Init()
    {
        this.SkillParticleObject = new GameDataEditor.GDESkillExtendedData(GameDataEditor.GDEItemKeys.SkillExtended_BombClown_P_Ex).Particle;
        base.Init();
        this.terms = false;
        this.SkillParticleNoTooltip = true;
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();
        SkillParticleOn();
        if (this.MySkill.MyButton.ManaView == true)
        {
            this.MySkill.MyButton.ManaView = false;
        }
    }
    
    public override void TickUpdate()
    {
        base.TickUpdate();
        if (this.terms == false && BattleSystem.instance.AllyTeam.Skills.Count >= 1)
            if (this.MySkill.MyButton.gameObject != null)
                if (BattleSystem.instance.AllyTeam.Skills[0] == this.MySkill)
                {
                    BattleSystem.DelayInput(this.Del());
                    this.terms = true;
                }
    }

    /// <summary>
    /// Returns the latch, so Terms is true only after the forced cast has been queued.
    /// </summary>
    public override bool Terms()
    {
        return terms;
    }

    public IEnumerator Del()
    {
        yield return BattleSystem.instance.ForceAction(Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_BombClown_B_1,this.BChar.MyTeam.DummyChar,this.BChar.MyTeam), this.BChar,false,false,false,null);
        this.MySkill.Except();
    }
}
