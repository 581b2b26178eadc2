/*
 * Cutscene hooks for a scripted dialogue scene, each acting on the shared
 * UIManager.inst.TextDialogue. Most public entry points call Pause on it, then start a coroutine
 * that waits with WaitForSecondsRealtime, so Time.timeScale does not stretch the delays. The
 * coroutine changes illustration, shader or sound state and then calls Play again. CutOpen must
 * run before CutExit, because only _CutOpen assigns the ingame illustration that _CutExit
 * animates. Event2 and EventEnd form a pair: TurnToblood switches on blood and hologram effects
 * and sounds that eventend later switches off and stops.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DarkTonic.MasterAudio;

public class AzarCutscene : MonoBehaviour
{
	public GameObject Illust;
	/// <summary>
	/// Illustration instance that _CutOpen creates under FadeUp; it stays null until then.
	/// </summary>
	private GameObject ingame;

	public Animator Lightani;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void CutOpen()
	{
		UIManager.inst.TextDialogue.Pause();
		StartCoroutine(_CutOpen());
	}

	public IEnumerator _CutOpen()
    {
		yield return new WaitForSecondsRealtime(0.8f);
		ingame = Instantiate(Illust, UIManager.inst.FadeUp.transform);
		// As the first sibling it draws behind the other children of FadeUp.
		ingame.transform.SetAsFirstSibling();

		yield return new WaitForSecondsRealtime(0.8f);
		UIManager.inst.TextDialogue.Play();
	}

	public IEnumerator _CutExit()
	{
		yield return new WaitForSecondsRealtime(0.8f);
		// This reads ingame, so it throws if CutOpen has not run first.
		ingame.GetComponent<Animator>().Play("IllustCutScene_Off");

		yield return new WaitForSecondsRealtime(0.8f);
		UIManager.inst.TextDialogue.Play();
		
	}

	public void CutExit()
	{
		UIManager.inst.TextDialogue.Pause();
		StartCoroutine(_CutExit());
		
	}

	public void dest()
    {
		Destroy(gameObject);
	}

	public void Light()
    {
		Lightani.SetBool("On", true);
		MasterAudio.PlaySound("NeckLight");
    }

	public void Unlight()
	{
		Lightani.SetBool("On", false);
	}

	public void memstart( DialogueUI dialogue)
    {
		dialogue.FlashEffect.Play("Dialogue_LucyStackMemory");
		MasterAudio.PlaySound("Tinnitus");
		MasterAudio.PlaySound("TVNoise");
	}

	public void Event2()
    {
		UIManager.inst.TextDialogue.PauseOnStnading();
		StartCoroutine(TurnToblood());
    }

	public void EventEnd()
    {
		UIManager.inst.TextDialogue.Pause();
		StartCoroutine(eventend());
	}

	public void BGOff()
    {
		MasterAudio.FadeBusToVolume("FieldBGM", 0, 2);
    }
	public void BGOn()
	{
		MasterAudio.FadeBusToVolume("FieldBGM", 1, 1);
	}

	public void Auto()
    {
		StartCoroutine(_Auto());
    }

	public IEnumerator _Auto()
    {
		yield return new WaitForFixedUpdate();
		MasterAudio.PlaySound("Insidious Reverse");

		// The localized line is repeated 350 times into one string and appended to MaxText, so a
		// single line becomes a long run of text.
		string UseText = I2.Loc.ScriptLocalization.Story.LucyTell_1;
		System.Text.StringBuilder Tempbuil = new System.Text.StringBuilder();
		for (int i = 0; i < 350; i++)
		{
			Tempbuil.Append(UseText);
		}
		UIManager.inst.TextDialogue.MaxText += Tempbuil.ToString();


		// The typing delay steps down through 0.025, 0.012, 0.006 and 0.003, held for 0.5, 1.0,
		// 1.5 and 2.5 seconds. With the first 1 second wait, TextIndex is set to -1 about 6.5 real
		// seconds after the fixed-update wait.
		yield return new WaitForSecondsRealtime(1.0f);
		UIManager.inst.TextDialogue.DelayTimeUse = true;
		UIManager.inst.TextDialogue.DelayTimeChange = 0.025f;
		yield return new WaitForSecondsRealtime(0.5f);

		UIManager.inst.TextDialogue.DelayTimeChange = 0.012f;
		yield return new WaitForSecondsRealtime(1.0f);

		UIManager.inst.TextDialogue.DelayTimeChange = 0.006f;
		yield return new WaitForSecondsRealtime(1.5f);

		UIManager.inst.TextDialogue.DelayTimeChange = 0.003f;
		yield return new WaitForSecondsRealtime(2.5f);
		UIManager.inst.TextDialogue.TextIndex = -1;
	}

	public IEnumerator eventend()
    {
		UIManager.inst.TextDialogue.TextBoxSound = string.Empty;
		UIManager.inst.TextDialogue.FlashEffect.Rebind();
		UIManager.inst.TextDialogue.FlashEffect.Play("DIalogueFlash");
		// The dialogue sits under FadeLayer while the white fade runs, and it moves back under
		// FadeUp only after FadeWhite_In finishes.
		UIManager.inst.TextDialogue.transform.SetParent(UIManager.inst.FadeLayer.transform);
		yield return StartCoroutine(UIManager.inst.FadeWhite_Out(3.0f));
		// Once the screen has faded to white, these undo the effects that TurnToblood enabled.
		UIManager.inst.TextDialogue.NowUseStanding.GetComponent<_2dxFX_Blood>().enabled = false;
		UIManager.inst.TextDialogue.WindowShake.GetComponent<_2dxFX_Hologram>().enabled = false;

		yield return new WaitForSecondsRealtime(0.5f);
		UIManager.inst.TextDialogue.MainText.alignment = TextAlignmentOptions.TopLeft;

		UIManager.inst.TextDialogue.Play();
		yield return StartCoroutine(UIManager.inst.FadeWhite_In(0.08f));
		UIManager.inst.TextDialogue.transform.SetParent(UIManager.inst.FadeUp.transform);

		// Stops sounds started by memstart (Tinnitus, TVNoise) and TurnToblood (HeartBeat), and
		// also Noise4.
		MasterAudio.StopAllOfSound("Tinnitus");
		MasterAudio.StopAllOfSound("TVNoise");
		MasterAudio.StopAllOfSound("HeartBeat");
		MasterAudio.StopAllOfSound("Noise4");
	}

	public IEnumerator TurnToblood()
    {
		yield return new WaitForSecondsRealtime(1.0f);
		MasterAudio.PlaySound("Flood");
		MasterAudio.PlaySound("HeartBeat");
		UIManager.inst.TextDialogue.TextBoxSound = "UnknownText";
		UIManager.inst.TextDialogue.NowUseStanding.GetComponent<_2dxFX_Blood>().enabled = true;
		while (true)
		{
			// Adds 0.025 per fixed update; starting from 0, about 40 steps reach 1 and end the
			// loop.
			UIManager.inst.TextDialogue.NowUseStanding.GetComponent<_2dxFX_Blood>().TurnToBlood += 0.025f;
			if (UIManager.inst.TextDialogue.NowUseStanding.GetComponent<_2dxFX_Blood>().TurnToBlood >= 1)
				break;
			yield return new WaitForFixedUpdate();
		}
		
		// eventend reverts the hologram effect and the BottomLeft alignment set below.
		yield return new WaitForSecondsRealtime(2);
		
		UIManager.inst.TextDialogue.WindowShake.GetComponent<_2dxFX_Hologram>().enabled = true;
		UIManager.inst.TextDialogue.MainText.alignment = TextAlignmentOptions.BottomLeft;
		UIManager.inst.TextDialogue.Play();
	}
}
