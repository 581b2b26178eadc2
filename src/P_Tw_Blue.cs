/*
 * Passive that ties its character to a party member holding P_Tw_Red: lethal damage is redirected
 * to the partner while the partner still has HP, the death of one kills the other, and used items
 * are also applied to the partner. FixedUpdate finds the partner lazily, and the deadcheck flags
 * on both passives stop the two Dead handlers from calling each other without end.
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

public class P_Tw_Blue : Passive_Char, IP_Dead, IP_ItemUse, IP_DamageTake
{
	public override void Init()
	{
		base.Init();
		OnePassive = true;
	}

	public void Dead()
	{
		// Both flags are set before the partner's Dead is called, so when the partner's handler
		// fires it sees deadcheck set and does not call back here.
		if (red != null && !deadcheck)
		{
			deadcheck = true;
			red.deadcheck = true;
			red.BChar.Dead(false);
		}
	}

	public override void FixedUpdate()
	{
		// The flag is cleared each tick, so the mutual-death guard lasts only until the next
		// FixedUpdate.
		deadcheck = false;
		base.FixedUpdate();
		if (red == null)
		{
			// Skips this character itself; if several party members hold P_Tw_Red, the last one
			// found is kept.
			using (List<Character>.Enumerator enumerator = PlayData.TSavedata.Party.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					Character character = enumerator.Current;
					if (character != MyChar && character.Passive is P_Tw_Red)
					{
						red = (P_Tw_Red)character.Passive;
					}
				}
			}
		}
	}

	public void DamageTake(BattleChar User, int Dmg, bool Cri, ref bool resist, bool NODEF = false, bool NOEFFECT = false)
	{
		// Applies only once this character's HP is already at or below zero: resist is set and the
		// same damage is dealt to the partner instead, e.g. a 30-damage hit at 0 HP goes to a
		// partner that has at least 1 HP.
		if (BChar.HP <= 0 && red != null && red.BChar.HP >= 1)
		{
			resist = true;
			red.BChar.Damage(User, Dmg, Cri, NODEF, NOEFFECT, 0, false, false);
		}
	}

	public void ItemUse(UseitemBase itembase)
	{
		for (int i = 0; i < PlayData.TSavedata.Party.Count; i++)
		{
			// Every party member holding P_Tw_Red receives the item's effect.
			if (PlayData.TSavedata.Party[i].Passive is P_Tw_Red)
			{
				itembase.Effect(PlayData.TSavedata.Party[i]);
			}
		}
	}

	/// <summary>
	/// Not written by XmlSerializer, so after loading it is null until FixedUpdate finds the
	/// partner again.
	/// </summary>
	[XmlIgnore]
	public P_Tw_Red red;

	public bool deadcheck;
}
