/*
 * Buff whose only effect is a fixed stat change made once at initialization: it sets dod to -8 and
 * RES_DEBUFF to -20 on the bearer.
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

public class B_TW_Red_2_T : Buff
{
	public override void Init()
	{
		base.Init();
		PlusStat.dod = -8f;
		PlusStat.RES_DEBUFF = -20f;
	}
}
