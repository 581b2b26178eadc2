/*
 * Buff that sets PlusPerStat.Damage to a flat 20 once at initialization; unlike the stacking buffs
 * it ignores StackNum and is not recomputed afterwards.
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

public class B_Trisha_P_2 : Buff
{
	public override void Init()
	{
		base.Init();
		PlusPerStat.Damage = 20;
	}
}
