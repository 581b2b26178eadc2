/*
 * Buff that, once initialized, sets HEALTaken and RES_DOT to 33 each on the bearer; the values are
 * set once and do not depend on stacks or turns.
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

public class B_Trisha_4_T : Buff
{
	public override void Init()
	{
		base.Init();
		PlusStat.HEALTaken = 33f;
		PlusStat.RES_DOT = 33f;
	}
}
