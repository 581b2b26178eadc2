/*
 * One-shot extension that gives its skill 100 cri and adds 1 to its cost, then removes itself
 * through a queued coroutine after the skill is used.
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

public class TW_Red_2_Ex : Skill_Extended
{
	public override void Init()
	{
		PlusSkillStat.cri = 100f;
		// Incremented rather than set, so it adds to any APChange already present.
		APChange++;
	}

	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		base.SkillUseSingle(SkillD, Targets);
		BattleSystem.DelayInput(DelEffect());
	}

	public IEnumerator DelEffect()
	{
		this.SelfDestroy();
		yield return null;
		yield break;
	}
}
