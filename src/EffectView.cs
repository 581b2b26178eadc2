/*
 * Floating combat text: a spawned prefab shows damage, a heal, endure, dodge or free text, plays
 * the matching Animator state, drifts sideways and then removes itself. Each public show method
 * first calls init, which resets scale and rotation and caches the Text child; for non-ally
 * targets it also moves the prefab under the 3D UI canvas. Update schedules destruction once,
 * Timer seconds (3, set in Awake) after the first frame, and moves the text each frame by
 * XRand/1000.
 */
using DarkTonic.MasterAudio;
using GameDataEditor;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class EffectView : MonoBehaviour
{
	private void Awake()
	{
		this.Timer = 3f;
	}

	private void Start()
	{
	}

	public void init(bool isally)
	{
		base.transform.localScale = new Vector3(1f, 1f, 1f);
		base.transform.localRotation = Quaternion.identity;
		this.MyText = base.transform.Find("Text").GetComponent<Text>();
		this.MyText.font = this.DamageFont;
		this.Ally = isally;
		// Non-ally effects move under the object tagged 3DUICanvas. The scale is reset again after
		// reparenting because SetParent keeps the world scale and so changes the local scale.
		if (!isally)
		{
			base.transform.SetParent(GameObject.FindGameObjectWithTag("3DUICanvas").transform);
			base.transform.localScale = new Vector3(1f, 1f, 1f);
		}
	}

	public void InputDamage(int Dmg, bool Cri, bool ally)
	{
		this.init(ally);
		this.MyText.text = Dmg.ToString();
		// XRand gives a drift of up to 0.015 units per frame. For example, XRand = 9 moves the
		// text 0.009 units right every frame.
		this.XRand = Random.Range(-15f, 15f);
		this.MyText.transform.localPosition = new Vector3(0f, 0f, 0f);
		// A critical hit switches to the critical font and turns on the extra CriText label.
		if (Cri)
		{
			base.GetComponent<Animator>().Play("Effect_Critical");
			this.MyText.font = this.CritDamageFont;
			this.CriText.enabled = true;
		}
		else
		{
			base.GetComponent<Animator>().Play("Effect_Damage");
		}
		this.TagDelete();
	}

	public void SelfDestroy()
	{
		Object.Destroy(base.gameObject);
	}

	private void Update()
	{
		if (!this.destroyenable)
		{
			this.destroyenable = true;
			// The destroyenable flag makes sure the delayed Destroy is scheduled only once. The
			// object is destroyed Timer seconds later no matter which animation is playing.
			Object.Destroy(base.gameObject, this.Timer);
		}
		base.transform.Find("Text").Translate(this.XRand / 1000f, 0f, 0f);
	}

	public void TagDelete()
	{
		base.gameObject.tag = "Untagged";
	}

	public void HeldOut(bool ally)
	{
		this.init(ally);
		this.MyText.font = this.TextFont;
		base.GetComponent<Animator>().Play("Effect_HeldOut");
		this.MyText.fontSize = 50;
		this.MyText.text = ScriptLocalization.UI_Battle.Endure;
		this.TagDelete();
	}

	public void TextOut(bool ally, string Textt)
	{
		this.init(ally);
		base.GetComponent<Animator>().Play("Effect_TextOut");
		this.Text2.text = Textt;
		this.TagDelete();
	}

	public static void SimpleTextout(Vector3 Pos, string Text, bool Localposition = false, float Size = 1f, bool UI3d = false, float speed = 1f)
	{
		GameObject gameObject = Misc.UIInst(new GDEGameobjectDatasData(GDEItemKeys.GameobjectDatas_GUI_EffectView).Gameobject);
		if (Localposition)
		{
			gameObject.transform.localPosition = Pos;
		}
		else
		{
			gameObject.transform.position = Pos;
		}
		// TextOut gets !UI3d as its ally flag. With the default UI3d = false the effect stays
		// where it is; with UI3d = true it moves under the 3D UI canvas.
		gameObject.GetComponent<EffectView>().TextOut(!UI3d, Text);
		gameObject.GetComponent<Animator>().speed = speed;
		// Scale is set last because TextOut's init has just reset it to 1. For example, Size = 2
		// gives a final scale of (2, 2).
		gameObject.transform.localScale = new Vector3(Size, Size);
	}

	public void Dodge(bool ally)
	{
		this.init(ally);
		this.MyText.font = this.TextFont;
		// Dodge reuses the Effect_HeldOut animation state and shows the Dodged string in place of
		// Endure.
		base.GetComponent<Animator>().Play("Effect_HeldOut");
		this.MyText.fontSize = 50;
		this.MyText.text = ScriptLocalization.UI_Battle.Dodged;
		this.TagDelete();
	}

	public void Heal(int HealNum, bool cri, bool ally)
	{
		this.init(ally);
		this.MyText.font = this.HealFont;
		this.MyText.text = HealNum.ToString();
		// The crit font is assigned after the heal font, so it is the one used when cri is true.
		if (cri)
		{
			this.CriText.enabled = true;
			this.MyText.font = this.CritHealFont;
		}
		base.GetComponent<Animator>().Play("Effect_Heal");
		MasterAudio.PlaySound("SE_HealDOT", 1f, null, 0f, null, null, false, false);
	}

	public static void TextOutSimple(BattleChar Main, string Text)
	{
		GameObject gameObject = Misc.UIInst(Main.BattleInfo.EffectView);
		// Allies appear at GetPos and others at GetTopPos. The same ally flag also decides, inside
		// init, whether the effect is reparented.
		if (Main.Info.Ally)
		{
			gameObject.transform.position = Main.GetPos();
		}
		else
		{
			gameObject.transform.position = Main.GetTopPos();
		}
		gameObject.GetComponent<EffectView>().TextOut(Main.Info.Ally, Text);
	}

	public float XRand;

	private float Timer;

	public Text MyText;

	public bool Ally;

	public Font DamageFont;

	public Font HealFont;

	public Font TextFont;

	public Font CritDamageFont;

	public Font CritHealFont;

	public Text CriText;

	public TMPro.TextMeshProUGUI Text2;

	private bool destroyenable;
}
