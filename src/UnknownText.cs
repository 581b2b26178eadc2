/*
 * Types a message one character at a time into a text field with a typing sound, then ends a
 * scripted sequence. NomalString mutes the music buses, plays a noise sound, types the given
 * string, destroys this UI and opens the pause window with one button label turned red;
 * TutorialString stops all audio, types a localized message in red and quits the application. Both
 * rely on _TextOut, which handles only [tX] delay commands.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;
using DebugModeMenu;
using System.Runtime.InteropServices;

public class UnknownText : UI
{

	public TextMeshProUGUI NowUseText;

	public string MaxText;

	public int TextIndex;

	public Transform Content;

	[DllImport("user32.dll")]
	public static extern bool SetCursorPos(int X, int Y);



	private void Start()
	{
	}

	// Update is called once per frame
	private void Update()
	{

	}






	/// <summary>
	/// Runs as a coroutine, so the caller must start it; typing begins at the current TextIndex.
	/// </summary>
	public IEnumerator NomalString(string st)
	{
		MaxText = st;
		MasterAudio.StopBus("SE");
		MasterAudio.MuteBus("BattleBGM");
		MasterAudio.MuteBus("BGM");
		MasterAudio.MuteBus("FieldBGM");
		MasterAudio.PlaySound("Noise 2");
		yield return new WaitForSecondsRealtime(0.5f);
		MasterAudio.StopBus("SE");
		yield return StartCoroutine(_TextOut());
		SelfDestroy();
		PauseWindow Pause = UIManager.InstantiateActive(UIManager.inst.PauseUI).GetComponent<PauseWindow>();
		// Colours the label of the pause window's third button red.
		Pause.Buttons[2].Content.GetChild(0).GetComponent<TextMeshProUGUI>().color = Color.red;
	}

	public void TutorialString()
	{
		StartCoroutine(_TutorialString());
	}



	public IEnumerator _TutorialString()
	{
		MasterAudio.StopEverything();
		MasterAudio.PlaySound("Noise 2");
		yield return new WaitForSecondsRealtime(0.5f);
		MasterAudio.StopBus("SE");
		NowUseText.color = Color.red;
		MaxText = I2.Loc.ScriptLocalization.System_Unknown.Tuto;
		yield return StartCoroutine(_TextOut());

		yield return new WaitForSecondsRealtime(2f);
		Application.Quit();
	}

	/// <summary>
	/// Unlike the dialogue window, the delay goes back to 0.08 s on every step, so [tX] affects
	/// only the next character; for [t0.3] that one character waits 0.3 s. Commands are removed
	/// from MaxText, and the loop also ends when one sits at the very end.
	/// </summary>
	public IEnumerator _TextOut()
	{
		var wait = new WaitForFixedUpdate();

		float Next = Time.time;
		float Delaytime = 0.08f;
		while (MaxText != NowUseText.text && TextIndex != -1)
		{
			Delaytime = 0.08f;
			if (MaxText.IndexOf('[', TextIndex) == TextIndex)
			{
				if (MaxText.IndexOf(']', TextIndex) != -1)
				{
					string[] SPAR = new string[2] { "[", "]" };
					string str = MaxText;

					if (TextIndex != 0)
					{
						str = MaxText.Replace(MaxText.Remove(TextIndex), string.Empty);
					}

					string[] sParse = str.Split(SPAR, 4, System.StringSplitOptions.None);
					string datastr = sParse[1];

					if (datastr[0] == 't')
					{
						char[] chars = { 't', ']' };
						string[] vs = datastr.Split(chars, 3);
						Delaytime = float.Parse(vs[1], System.Globalization.CultureInfo.InvariantCulture);
					}

					int num1 = MaxText.IndexOf(']', TextIndex);
					MaxText = MaxText.Remove(TextIndex, num1 - TextIndex + 1);
					if (TextIndex >= MaxText.Length)
					{
						break;
					}
				}
			}

			if (Time.time >= Next)
			{
				Next += Delaytime;
				while (true)
				{
					if (Time.time >= Next)
					{
						break;
					}
					yield return wait;
				}
				NowUseText.text = NowUseText.text.Insert(TextIndex, MaxText[TextIndex].ToString());
				TextIndex++;
				MasterAudio.PlaySound("UnknownText");
			}
			else
			{
				yield return wait;
			}
		}
		// Holds the finished text for one second of real time before the caller continues.
		yield return new WaitForSecondsRealtime(1f);
	}
}
