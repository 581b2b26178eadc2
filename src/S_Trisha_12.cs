/*
 * On use, removes B_Trisha_P_1 from the caster at once and queues a coroutine through
 * DelayInputAfter that later adds B_Trisha_P_0 to the caster, so the removal always comes before
 * the new buff.
 */
using UnityEngine;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using GameDataEditor;
using GameDataEditor.Auxiliary;
using DarkTonic.MasterAudio;
using I2.Loc;
using TMPro;
using TileTypes;
using Coffee.UIEffects;
using SRF;
using Doozy.Engine.UI;
using Doozy.Engine;
using DG.Tweening;
using Spine.Unity;
using Cinemachine;
using BBOnlineSDK;
using MagicaCloth;
using Spine;

public class S_Trisha_12 : Skill_Extended
{
	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		base.SkillUseSingle(SkillD, Targets);
		BChar.BuffRemove(GDEItemKeys.Buff_B_Trisha_P_1, false);
		BattleSystem.DelayInputAfter(this.Del());
	}

	public IEnumerator Del()
	{
		BChar.BuffAdd(GDEItemKeys.Buff_B_Trisha_P_0, BChar, false, 0, false, -1, false);
		yield return null;
		yield break;
	}
}
