/*
 * Equipment curses that either set a stat penalty in Init or react to a battle event. The stat
 * curses set their PlusStat values after base.Init. Loss of will and morale low respond to HP
 * changes and player turns by queuing a coroutine or a forced action through BattleSystem.
 * Curse_oblivion acts only for one specific character.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using I2.Loc;
using GameDataEditor;

namespace Curse
{
    public class Curse_misfortune : EquipCurse
    {

        public override void Init()
        {
            base.Init();
            PlusStat.dod = -300;
            PlusStat.cri = -300;
        }

    }

    public class Curse_loss_of_will : EquipCurse, IP_HPChange
    {
        /// <summary>
        /// Runs on every HP change, whether healed or not. The check is deferred through
        /// DelayInputAfter, and an iterator body does not run until it is enumerated, so HP is read
        /// when the coroutine runs.
        /// </summary>
        public void HPChange(BattleChar Char, bool Healed)
        {
            BattleSystem.DelayInputAfter(Dead(Char));
        }
        public static IEnumerator Dead(BattleChar Char)
        {
            // A character at zero HP or below shows the instant-death text and is killed;
            // otherwise the coroutine just yields once.
            if (Char.HP <= 0)
            { 
                Char.SimpleTextOut(ScriptLocalization.UI_Battle.instantdeath);
                Char.Dead(false);
            }
            yield return null;
        }
    }

    public class Curse_morale_low : EquipCurse, IP_PlayerTurn
    {
        public void Turn()
        {
            // On each player turn, a 50-in-100 roll forces the owner to perform a temporary curse
            // skill cast by the team's dummy ally.
            if (Misc.RandomPer(100, 50))
                BattleSystem.DelayInput(BattleSystem.instance.ForceAction(Skill.TempSkill(GDEItemKeys.Skill_S_Curse_morale_low, (BattleChar)BChar.MyTeam.DummyCharAlly, BChar.MyTeam), BChar));
        }
    }

    public class Curse_healing_refusal : EquipCurse
    {
        public override void Init()
        {
            base.Init();
            PlusStat.HEALTaken = -50;
        }
    }

    public class Curse_weak : EquipCurse
    {
        public override void Init()
        {
            base.Init();
            PlusStat.atk = -1;
            PlusStat.reg = -1;
        }
    }

    public class Curse_cantresist : EquipCurse
    {
        public override void Init()
        {
            base.Init();
            PlusStat.RES_CC = -300;
            PlusStat.RES_DOT = -300;
            PlusStat.RES_DEBUFF = -300;
        }
    }



    public class Curse_confusion : EquipCurse
    {


    }

    public class Curse_fatal : EquipCurse
    {
        public override void Init()
        {
            base.Init();
            PlusStat.DMGTaken = 50;
        }
    }

    public class Curse_oblivion : EquipCurse
    {
        /// <summary>
        /// Does nothing unless the owner is the Phoenix character, who gets entry 12 of their
        /// character text shown and the stat window closed.
        /// </summary>
        public override void Init()
        {

            if (this.MyChar != null && this.MyChar.KeyData == GDEItemKeys.Character_Phoenix)
            {
                BattleText.InstFieldText(MyChar.GetAllyWindow, MyChar.GetData.Text_Character[12]);
                UIManager.inst.CharstatUI.GetComponent<CharStatV3>().Close();
            }
     
        }
    }
}

public class Skill_Extended_Curse_morale_low : Skill_Extended
{
    /// <summary>
    /// Using a skill with this extension costs the user's team one AP.
    /// </summary>
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        BChar.MyTeam.AP--;
    }
}
