/*
 * Fills in one popup entry that announces a buff being gained, lost or resisted. It sets the icon,
 * the +/- sign, the name and the border, plays a sound chosen from the buff's data and tag, moves
 * enemy entries to the 3DUICanvas and finally hides itself. Something else must activate the entry
 * to show it.
 */
using System;
using DarkTonic.MasterAudio;
using GameDataEditor;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class BuffView : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public void SelfDestroy()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}

	public void InputBuff(Buff AddBuff, bool isally, bool add, bool resis = false)
	{
		this.buff = AddBuff;
		base.transform.localScale = new Vector3(1f, 1f, 1f);
		base.transform.localRotation = Quaternion.identity;
		this.Icon.sprite = Misc.CreatSprite(AddBuff.BuffData.Icon);
		this.BuffEffectIcon.sprite = this.Icon.sprite;
		// Add is a Unity Text, so the check means the component still exists; the effect icon
		// shows only for buffs without a BuffEffect that were not resisted.
		if (AddBuff.BE == null && !resis && this.Add)
		{
			this.BuffEffectIcon.gameObject.SetActive(true);
		}
		if (add)
		{
			this.Add.text = "+";
		}
		else
		{
			this.Add.text = "-";
		}
		if (resis)
		{
			// A resist clears the sign set above.
			this.Add.text = string.Empty;
		}
		this.Name.text = AddBuff.BuffData.Name;
		if (resis)
		{
			Text name = this.Name;
			name.text += " " + ScriptLocalization.UI_Battle.DebuffResist;
			// The resist sound plays for resisted buffs and debuffs alike.
			MasterAudio.PlaySound("SE_Resis", 1f, null, 0f, null, null, false, false);
		}
		if (AddBuff.BuffData.Debuff)
		{
			this.Border.sprite = this.BorderRed;
			this.BuffEffectIcon.color = new Color(1f, 0.35f, 0.35f);
			if (!resis)
			{
				// Without a custom sound the default comes from the tag; Buff_B_Neardeath can also
				// play its own sound on top of that.
				if (AddBuff.BuffData.BuffSoundEffect == null || AddBuff.BuffData.BuffSoundEffect == string.Empty)
				{
					if (AddBuff.BuffData.BuffTag.Key == GDEItemKeys.BuffTag_Debuff)
					{
						MasterAudio.PlaySound("SE_Debuff_DebuffNomal", 1f, null, 0f, null, null, false, false);
					}
					if (AddBuff.BuffData.BuffTag.Key == GDEItemKeys.BuffTag_DOT)
					{
						MasterAudio.PlaySound("SE_AcidEffect", 1f, null, 0f, null, null, false, false);
					}
					if (AddBuff.BuffData.BuffTag.Key == GDEItemKeys.BuffTag_CrowdControl)
					{
						MasterAudio.PlaySound("SE_Debuff_Impact", 1f, null, 0f, null, null, false, false);
					}
					if (AddBuff.BuffData.Key == GDEItemKeys.Buff_B_Neardeath)
					{
						MasterAudio.PlaySound("NearDeath", 1f, null, 0f, null, null, false, false);
					}
				}
				else
				{
					MasterAudio.PlaySound(AddBuff.BuffData.BuffSoundEffect, 1f, null, 0f, null, null, false, false);
				}
			}
		}
		else if (AddBuff.BuffData.BuffSoundEffect == null || AddBuff.BuffData.BuffSoundEffect == string.Empty)
		{
			MasterAudio.PlaySound("SE_Buff_Nomal", 1f, null, 0f, null, null, false, false);
		}
		else
		{
			MasterAudio.PlaySound(AddBuff.BuffData.BuffSoundEffect, 1f, null, 0f, null, null, false, false);
		}
		if (!isally)
		{
			base.transform.SetParent(GameObject.FindGameObjectWithTag("3DUICanvas").transform);
			// The scale is reset after reparenting because SetParent keeps the world scale by
			// default.
			base.transform.localScale = new Vector3(1f, 1f, 1f);
		}
		// Entries are created hidden.
		base.gameObject.SetActive(false);
	}

	public void TagDelete()
	{
		// Clears the tag, so lookups by the previous tag no longer find this entry.
		base.gameObject.tag = "Untagged";
	}

	public bool Ally;

	public Buff buff;

	public Image Icon;

	public Text Add;

	public Text Name;

	public Image BuffEffectIcon;

	public Image Border;

	public Sprite BorderRed;
}
