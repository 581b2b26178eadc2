/*
 * Stacking buff whose bonuses scale linearly with StackNum: each stack adds 8 cri, 5 Damage
 * percent and 3 hit.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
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

public class B_Trisha_6_S : Buff
{
	public override void Init()
	{
		base.Init();
		PlusStat.cri = 8 * StackNum;
		PlusPerStat.Damage = 5 * StackNum;
		PlusStat.hit = 3 * StackNum;
	}

	/// <summary>
	/// Recomputed every tick so stacks gained or lost after Init are reflected, e.g. 3 stacks give
	/// cri 24, Damage 15 and hit 9; the stats are set before base.FixedUpdate runs.
	/// </summary>
	public override void FixedUpdate()
	{
		PlusStat.cri = 8 * StackNum;
		PlusPerStat.Damage = 5 * StackNum;
		PlusStat.hit = 3 * StackNum;
		base.FixedUpdate();
	}
}
