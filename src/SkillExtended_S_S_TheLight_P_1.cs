/*
 * Skill effect that passes the TheLight_P_0 buff from its user to the first target, then queues a
 * line of battle text spoken by the user that depends on which character they are. The buff moves
 * only if the user holds it, but the removal runs either way. The text coroutine is queued with
 * DelayInputAfter, so it runs after pending battle actions rather than interrupting them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkillExtended_S_S_TheLight_P_1 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        // The check must come before the removal below; reversed, the user would never be found
        // holding the buff and the target would never receive it.
        if (BChar.BuffFind(GameDataEditor.GDEItemKeys.Buff_TheLight_P_0))
        {
            // Only the first target is used, and the buff is added with the user as its source.
            Targets[0].BuffAdd(GameDataEditor.GDEItemKeys.Buff_TheLight_P_0, BChar);
        }
        // Runs whether or not the check above passed.
        BChar.BuffRemove(GameDataEditor.GDEItemKeys.Buff_TheLight_P_0, true);
        // Queued behind pending actions so the spoken line comes after the buff handoff.
        BattleSystem.DelayInputAfter(AfterText());
    }

    /// <summary>
    /// Compares the user's character key with seventeen keys and starts one text coroutine per
    /// match; a key matching none shows nothing. The branches are independent ifs, not else-ifs.
    /// Each line is started with StartCoroutine rather than yielded, so this coroutine does not
    /// wait for the text and ends after one frame.
    /// </summary>
    public IEnumerator AfterText()
    {
        // Each branch pairs a character key with that character's special-key text and speaks it
        // as the user, BChar.
        if (GameDataEditor.GDEItemKeys.Character_Azar == BChar.Info.KeyData)
        {
            BattleSystem.instance.StartCoroutine(BattleText.InstBattleTextAlly_Co(BChar, new GameDataEditor.GDESpecialKeyData(GameDataEditor.GDEItemKeys.SpecialKey_SPK_TheLight_Power_Azar).Name, false));

        }

        if (GameDataEditor.GDEItemKeys.Character_Lian == BChar.Info.KeyData)
        {
            BattleSystem.instance.StartCoroutine(BattleText.InstBattleTextAlly_Co(BChar, new GameDataEditor.GDESpecialKeyData(GameDataEditor.GDEItemKeys.SpecialKey_SPK_TheLight_Power_Lian).Name, false));

        }

        if (GameDataEditor.GDEItemKeys.Character_Hein == BChar.Info.KeyData)
        {
            BattleSystem.instance.StartCoroutine(BattleText.InstBattleTextAlly_Co(BChar, new GameDataEditor.GDESpecialKeyData(GameDataEditor.GDEItemKeys.SpecialKey_SPK_TheLight_Power_Hein).Name, false));

        }

        if (GameDataEditor.GDEItemKeys.Character_Joey == BChar.Info.KeyData)
        {
            BattleSystem.instance.StartCoroutine(BattleText.InstBattleTextAlly_Co(BChar, new GameDataEditor.GDESpecialKeyData(GameDataEditor.GDEItemKeys.SpecialKey_SPK_TheLight_Power_Joey).Name, false));

        }

        if (GameDataEditor.GDEItemKeys.Character_MissChain == BChar.Info.KeyData)
        {
            BattleSystem.instance.StartCoroutine(BattleText.InstBattleTextAlly_Co(BChar, new GameDataEditor.GDESpecialKeyData(GameDataEditor.GDEItemKeys.SpecialKey_SPK_TheLight_Power_Miss).Name, false));

        }

        if (GameDataEditor.GDEItemKeys.Character_Phoenix == BChar.Info.KeyData)
        {
            BattleSystem.instance.StartCoroutine(BattleText.InstBattleTextAlly_Co(BChar, new GameDataEditor.GDESpecialKeyData(GameDataEditor.GDEItemKeys.SpecialKey_SPK_TheLight_Power_Phoenix).Name, false));

        }

        // The Priest key is paired with the Pressel text key.
        if (GameDataEditor.GDEItemKeys.Character_Priest == BChar.Info.KeyData)
        {
            BattleSystem.instance.StartCoroutine(BattleText.InstBattleTextAlly_Co(BChar, new GameDataEditor.GDESpecialKeyData(GameDataEditor.GDEItemKeys.SpecialKey_SPK_TheLight_Power_Pressel).Name, false));

        }

        if (GameDataEditor.GDEItemKeys.Character_Prime == BChar.Info.KeyData)
        {
            BattleSystem.instance.StartCoroutine(BattleText.InstBattleTextAlly_Co(BChar, new GameDataEditor.GDESpecialKeyData(GameDataEditor.GDEItemKeys.SpecialKey_SPK_TheLight_Power_Iron).Name, false));

        }

        if (GameDataEditor.GDEItemKeys.Character_ShadowPriest == BChar.Info.KeyData)
        {
            BattleSystem.instance.StartCoroutine(BattleText.InstBattleTextAlly_Co(BChar, new GameDataEditor.GDESpecialKeyData(GameDataEditor.GDEItemKeys.SpecialKey_SPK_TheLight_Power_Charon).Name, false));

        }

        if (GameDataEditor.GDEItemKeys.Character_SilverStein == BChar.Info.KeyData)
        {
            BattleSystem.instance.StartCoroutine(BattleText.InstBattleTextAlly_Co(BChar, new GameDataEditor.GDESpecialKeyData(GameDataEditor.GDEItemKeys.SpecialKey_SPK_TheLight_Power_Silver).Name, false));

        }

        if (GameDataEditor.GDEItemKeys.Character_Sizz == BChar.Info.KeyData)
        {
            BattleSystem.instance.StartCoroutine(BattleText.InstBattleTextAlly_Co(BChar, new GameDataEditor.GDESpecialKeyData(GameDataEditor.GDEItemKeys.SpecialKey_SPK_TheLight_Power_Sizz).Name, false));

        }

        if (GameDataEditor.GDEItemKeys.Character_Trisha == BChar.Info.KeyData)
        {
            BattleSystem.instance.StartCoroutine(BattleText.InstBattleTextAlly_Co(BChar, new GameDataEditor.GDESpecialKeyData(GameDataEditor.GDEItemKeys.SpecialKey_SPK_TheLight_Power_Trisha).Name, false));

        }

        if (GameDataEditor.GDEItemKeys.Character_Queen == BChar.Info.KeyData)
        {
            BattleSystem.instance.StartCoroutine(BattleText.InstBattleTextAlly_Co(BChar, new GameDataEditor.GDESpecialKeyData(GameDataEditor.GDEItemKeys.SpecialKey_SPK_TheLight_Power_Huz).Name, false));

        }

        if (GameDataEditor.GDEItemKeys.Character_Control == BChar.Info.KeyData)
        {
            BattleSystem.instance.StartCoroutine(BattleText.InstBattleTextAlly_Co(BChar, new GameDataEditor.GDESpecialKeyData(GameDataEditor.GDEItemKeys.SpecialKey_SPK_TheLIght_Power_Control).Name, false));

        }

        if (GameDataEditor.GDEItemKeys.Character_Mement == BChar.Info.KeyData)
        {
            BattleSystem.instance.StartCoroutine(BattleText.InstBattleTextAlly_Co(BChar, new GameDataEditor.GDESpecialKeyData(GameDataEditor.GDEItemKeys.SpecialKey_SPK_TheLight_Power_Mement).Name, false));

        }

        if (GameDataEditor.GDEItemKeys.Character_TW_Blue == BChar.Info.KeyData)
        {
            BattleSystem.instance.StartCoroutine(BattleText.InstBattleTextAlly_Co(BChar, new GameDataEditor.GDESpecialKeyData(GameDataEditor.GDEItemKeys.SpecialKey_SPK_TheLight_Power_Blue).Name, false));

        }

        if (GameDataEditor.GDEItemKeys.Character_TW_Red == BChar.Info.KeyData)
        {
            BattleSystem.instance.StartCoroutine(BattleText.InstBattleTextAlly_Co(BChar, new GameDataEditor.GDESpecialKeyData(GameDataEditor.GDEItemKeys.SpecialKey_SPK_TheLight_Power_Red).Name, false));

        }

        // The single frame's wait ends the coroutine, while the started text coroutines keep
        // running on the battle system.
        yield return null;
    }

    /// <summary>
    /// Only forwards to the base per-frame update.
    /// </summary>
    public override void FixedUpdate()
    {
        base.FixedUpdate();
    }
}
