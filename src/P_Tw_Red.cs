/*
 * Red-side counterpart of P_Tw_Blue: links its character to a party member with P_Tw_Blue, so
 * lethal damage spills onto the partner, deaths are shared, and used items also affect the
 * partner. The partner is looked up each tick until found, and the paired deadcheck flags stop the
 * two Dead handlers from calling each other endlessly.
 */
using UnityEngine;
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
using System.Xml.Serialization;

public class P_Tw_Red : Passive_Char, IP_Dead, IP_ItemUse, IP_DamageTake
{
	public override void Init()
	{
		base.Init();
		OnePassive = true;
	}

	public override void FixedUpdate()
	{
		// Cleared every tick; the guard only has to hold within the call chain of a single death.
		deadcheck = false;
		base.FixedUpdate();
		if (blue == null)
		{
			// Skips this character itself; with several P_Tw_Blue holders, the last in party order
			// is kept.
			using (List<Character>.Enumerator enumerator = PlayData.TSavedata.Party.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					Character character = enumerator.Current;
					if (character != MyChar && character.Passive is P_Tw_Blue)
					{
						blue = (P_Tw_Blue)character.Passive;
					}
				}
			}
		}
	}

	public void DamageTake(BattleChar User, int Dmg, bool Cri, ref bool resist, bool NODEF = false, bool NOEFFECT = false)
	{
		// The redirect happens only when this character is already at 0 HP or below and the
		// partner has at least 1 HP; resist is set and the partner takes the full hit.
		if (BChar.HP <= 0 && blue != null && blue.BChar.HP >= 1)
		{
			resist = true;
			blue.BChar.Damage(User, Dmg, Cri, NODEF, NOEFFECT, 0, false, false);
		}
	}

	public void Dead()
	{
		// Both flags are set before the partner dies, so its Dead call returns without reaching
		// back here.
		if (blue != null && !deadcheck)
		{
			deadcheck = true;
			blue.deadcheck = true;
			blue.BChar.Dead(false);
		}
	}

	public void ItemUse(UseitemBase itembase)
	{
		for (int i = 0; i < PlayData.TSavedata.Party.Count; i++)
		{
			// Every party member with P_Tw_Blue receives the item's effect.
			if (PlayData.TSavedata.Party[i].Passive is P_Tw_Blue)
			{
				itembase.Effect(PlayData.TSavedata.Party[i]);
			}
		}
	}

	/// <summary>
	/// Not written to XML; after loading it stays null until FixedUpdate links it again.
	/// </summary>
	[XmlIgnore]
	public P_Tw_Blue blue;

	public bool deadcheck;
}
