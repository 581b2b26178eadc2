/*
 * Spawns speech-bubble text popups for field and battle scenes and controls how long they stay up.
 * Static helpers instantiate the BattleTalkTextUI prefab under a parent or at a position and hand
 * the string to its PrintText. Most helpers then run or start BattleTextOut, which waits for the
 * printout to finish, holds for a time based on the text's length and plays the closing animation.
 * A pointer click, or E or Space during battle, calls Click, which shows the whole string at once
 * and ends a running hold. Disabling a bubble destroys it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using I2.Loc;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

public class BattleText : MonoBehaviour, IPointerClickHandler, IEventSystemHandler
{
	public void Update()
	{
		// Every live BattleText polls this, so one key press skips all visible bubbles at once;
		// outside battle only a pointer click skips.
		if (BattleSystem.instance != null && (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.Space)))
		{
			this.Click();
		}
	}

	/// <summary>
	/// Any path that disables the bubble, including deactivating a parent, removes it for good
	/// rather than leaving it for reuse.
	/// </summary>
	private void OnDisable()
	{
		this.SelfDestroy();
	}

	public void SelfDestroy()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}

	public static void InstFieldText(AllyWindow window, string Text)
	{
		BattleText.InstFieldText(window.TextPos, Text);
	}

	/// <summary>
	/// Runs the Transform overload on FieldSystem's coroutine runner, so FieldSystem.instance must
	/// exist when this is called.
	/// </summary>
	public static IEnumerator InstFieldText_CO(AllyWindow window, string Text)
	{
		yield return FieldSystem.instance.StartCoroutine(BattleText.InstFieldText_CO(window.TextPos, Text));
		yield break;
	}

	public static IEnumerator InstFieldText_CO(Transform Pos, string Text)
	{
		BattleText Temp = Misc.UIInst(UIManager.inst.BattleTalkTextUI, Pos).GetComponent<BattleText>();
		Temp.Ptext.TextInput(Text);
		yield return FieldSystem.instance.StartCoroutine(Temp.BattleTextOut());
		yield break;
	}

	/// <summary>
	/// Fire-and-forget form: BattleTextOut is started on FieldSystem and the caller carries on
	/// without waiting for the bubble to close.
	/// </summary>
	public static void InstFieldText(Transform Pos, string Text)
	{
		BattleText battleText = Misc.UIInst(UIManager.inst.BattleTalkTextUI, Pos).GetComponent<BattleText>();
		battleText.Ptext.TextInput(Text);
		FieldSystem.instance.StartCoroutine(battleText.BattleTextOut());
	}

	/// <summary>
	/// Builds an ally-style bubble under the main battle canvas but starts no BattleTextOut, so the
	/// caller owns its timing and must close it.
	/// </summary>
	public static BattleText CustomText(Vector3 Pos, string Text)
	{
		BattleText component = Misc.UIInst(UIManager.inst.BattleTalkTextUI, BattleSystem.instance.MainUICanvas.transform).GetComponent<BattleText>();
		component.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
		component.transform.rotation = Quaternion.identity;
		component.transform.position = Pos;
		RectTransform rectTransform = component.transform.GetComponent<RectTransform>();
		// The 150-unit leftward shift is applied in local space after the world position is set,
		// the same offset the ally bubbles use.
		rectTransform.localPosition -= new Vector3(150f, 0f, 0f);
		component.Ptext.TextInput(Text);
		return component;
	}

	public static IEnumerator InstBattleText_Co(Vector3 Pos, string Text)
	{
		// Enemy bubbles go under the object tagged "3DUICanvas" at full scale; ally bubbles go
		// under the main UI canvas at 0.9 scale.
		BattleText Temp = Misc.UIInst(UIManager.inst.BattleTalkTextUI, GameObject.FindGameObjectWithTag("3DUICanvas").transform).GetComponent<BattleText>();
		Temp.transform.localScale = new Vector3(1f, 1f, 1f);
		Temp.transform.rotation = Quaternion.identity;
		Temp.transform.position = Pos;
		Temp.Ptext.TextInput(Text);
		// Yielding the enumerator itself makes Unity run it as a nested coroutine of whatever is
		// running this one.
		yield return Temp.BattleTextOut();
		yield break;
	}

	public static IEnumerator InstBattleText_Co(BattleChar EnemyChar, string Text, bool targetlook = false, int PlusYPos = 0, float DelayTime = 0f)
	{
		// The death check runs before the delay, so a character who dies during DelayTime still
		// speaks.
		if (EnemyChar.IsDead)
		{
			yield break;
		}
		if (targetlook)
		{
			EnemyChar.TargetLook();
		}
		if (DelayTime != 0f)
		{
			yield return new WaitForSecondsRealtime(DelayTime);
		}
		// EnemyChar must be a BattleEnemy; the bubble sits at its head component's world position,
		// raised by PlusYPos units.
		yield return BattleText.InstBattleText_Co(((EnemyChar as BattleEnemy).MyUIObject.custom.Head as Component).transform.position + new Vector3(0f, (float)PlusYPos, 0f), Text);
		yield break;
	}

	public static IEnumerator InstBattleTextAlly_Co(Vector3 Pos, string Text, bool Event = false)
	{
		// Ally lines are dropped when the BattleAllyMute option is on, unless Event forces them
		// through.
		if (Event || !SaveManager.NowData.GameOptions.BattleAllyMute)
		{
			BattleText Temp = Misc.UIInst(UIManager.inst.BattleTalkTextUI, BattleSystem.instance.MainUICanvas.transform).GetComponent<BattleText>();
			Temp.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
			Temp.transform.rotation = Quaternion.identity;
			Temp.transform.position = Pos;
			RectTransform tempRect = Temp.transform.GetComponent<RectTransform>();
			tempRect.localPosition -= new Vector3(150f, 0f, 0f);
			Temp.Ptext.TextInput(Text);
			yield return Temp.BattleTextOut();
		}
		yield break;
	}

	public static IEnumerator InstBattleTextAlly_Co(BattleChar Ally, string Text, bool Event = false)
	{
		if (!Ally.IsDead)
		{
			yield return BattleText.InstBattleTextAlly_Co(Ally.GetTopPos(), Text, Event);
		}
		yield break;
	}

	/// <summary>
	/// Holds the bubble for 2 seconds plus an extra amount for long text, then plays the off
	/// animation.
	/// </summary>
	public IEnumerator BattleTextOut()
	{
		float WaitNumPlus = 0f;
		yield return new WaitForSecondsRealtime(0.1f);
		if (this.Ptext.TextString.Length >= 14)
		{
			// Integer division: 14 characters gives (14-12)/20 = 0 extra seconds, 32 gives 1 and
			// 52 gives 2.
			WaitNumPlus = (float)((this.Ptext.TextString.Length - 12) / 20);
		}
		// Polls every 0.1 real seconds until PrintText reports both init and OutEnd.
		while (!this.Ptext.init || !this.Ptext.OutEnd)
		{
			yield return new WaitForSecondsRealtime(0.1f);
		}
		yield return base.StartCoroutine(WaitForSecondSkip(2f + WaitNumPlus));
		this.End();
		yield break;
	}

	public void End()
	{
		this.Ani.Play("BattleText_Off");
	}

	public void Click()
	{
		// WaitForSecondSkip sets _WaitSec again when it starts, so a click before the hold begins
		// does not shorten it; a click during the hold ends it on the next frame.
		this.Ptext.TextUI.text = this.Ptext.TextString;
		this._WaitSec = 0f;
	}

	public IEnumerator WaitForSecondSkip(float Second)
	{
		this._WaitSec = Second;
		// The hold counts down with scaled Time.deltaTime, while the waits above use real time, so
		// the time scale affects only this part.
		while ((double)this._WaitSec > 0.0)
		{
			this._WaitSec -= Time.deltaTime;
			yield return null;
		}
		yield return null;
		yield break;
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		this.Click();
	}

	public PrintText Ptext;

	public Animator Ani;

	/// <summary>
	/// Seconds left in the current hold, written by WaitForSecondSkip and zeroed by Click.
	/// </summary>
	private float _WaitSec;
}
