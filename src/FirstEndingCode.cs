/*
 * Types MaxText into MainText one character at a time after a two-second pause, then fades out,
 * opens the game-over loop UI for the first-ending restart and destroys itself. Bracketed tags in
 * MaxText are stripped when the cursor reaches them and change the per-character delay. A [t…] tag
 * sets the delay for the next character only, and [long…] sets it until [lend] or [next].
 * Otherwise the delay is 0.02 seconds.
 */
using DG.Tweening;
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.AI;
using TMPro;


public class FirstEndingCode : MonoBehaviour
{
    public TextMeshProUGUI MainText;
    int TextIndex;
    public string MaxText;
    public Animator Fade;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Print());
    }

    // Update is called once per frame
    void Update()
    {
    }


    public IEnumerator Print()
    {
        MainText.text = string.Empty;
        
        yield return new WaitForSecondsRealtime(2);
        WaitForFixedUpdate delay_fixed = new WaitForFixedUpdate();
        TextIndex = 0;
        // Next is an absolute time. Adding each delay to Next rather than to the current time
        // keeps the pace steady when a frame runs late.
        float Next = Time.time;
        var delay = 0.02f;
        float Delaytime = delay;
        bool DelayTimeUse = false;
        float DelayTimeChange = 0;
        while (MaxText != MainText.text && TextIndex != -1)
        {
            if (Time.time >= Next)
            {
                bool tdelay = false;
                while (true)
                {
                    bool next = true;
                    // A tag is handled only if '[' sits exactly at the cursor and a ']' follows.
                    // The inner loop repeats so that back-to-back tags are all consumed before the
                    // next character.
                    if (MaxText.IndexOf('[', TextIndex) == TextIndex && MaxText.IndexOf(']', TextIndex) != -1)
                    {
                        string[] splitWord = { "[", "]" };
                        var sources = MaxText;
                        if (TextIndex != 0)
                            sources = MaxText.Replace(MaxText.Remove(TextIndex), string.Empty);
                        string[] parsedText = sources.Split(splitWord, 4, System.StringSplitOptions.None);
                        var text = parsedText[1];
                        if (text[0] == 't')
                        {
                            char[] splitWord2 = { 't', ']' };
                            string[] parsedText2 = text.Split(splitWord2, 3);
                            Delaytime = float.Parse(parsedText2[1], System.Globalization.CultureInfo.InvariantCulture);
                            tdelay = true;
                        }
                        if (text.Contains("long"))
                        {
                            string[] splitWord2 = { "long", "]" };
                            string[] parsedText2 = text.Split(splitWord2, 3, System.StringSplitOptions.None);
                            DelayTimeUse = true;
                            DelayTimeChange = float.Parse(parsedText2[1], System.Globalization.CultureInfo.InvariantCulture);
                        }
                        if (text.Contains("lend"))
                        {
                            string[] splitWord2 = { "lend", "]" };
                            string[] parsedText2 = text.Split(splitWord2, 3, System.StringSplitOptions.None);
                            DelayTimeUse = false;
                        }
                        if (text.Contains("next"))
                        {
                            string[] splitWord2 = { "next", "]" };
                            string[] parsedText2 = text.Split(splitWord2, 3, System.StringSplitOptions.None);
                            DelayTimeUse = false;
                        }
                        int dum = MaxText.IndexOf(']', TextIndex);
                        // The tag is cut out of MaxText itself, so TextIndex keeps pointing at the
                        // next visible character and the final comparison with MainText can
                        // succeed.
                        MaxText = MaxText.Remove(TextIndex, dum - TextIndex + 1);
                        next = false;
                    }
                    if (next) break;
                }

                if (tdelay) { }
                else if (DelayTimeUse)
                    Delaytime = DelayTimeChange;
                else
                    Delaytime = delay;

                // A newline adds a fixed 0.5-second pause instead of the current delay, except at
                // the very first character.
                if (TextIndex >= 1 && TextIndex < MaxText.Length && MaxText[TextIndex] == '\n')
                {
                    Next += 0.5f;
                }
                else
                    Next += Delaytime;

                while (true)
                {
                    if (Time.time >= Next) break;
                    yield return delay_fixed;
                }

                // Stops if tags at the end have consumed the rest of MaxText.
                if (MaxText.Length < TextIndex + 1 || TextIndex == -1)
                {
                    Delaytime = delay;
                    break;
                }
                // TextIndex always equals the current length of MainText, so this insert appends
                // one character.
                MainText.text = MainText.text.Insert(TextIndex, MaxText[TextIndex].ToString());
                TextIndex++;
            }
            else
                yield return delay_fixed;
        }
        Fade.Play("FirstEnding_FadeOut");
        yield return new WaitForSecondsRealtime(1);
        LoopScript loop = UIManager.InstantiateActive(UIManager.inst.GameOverUI).GetComponent<LoopScript>();
        loop.FirstEndingRestart();
        Destroy(this.gameObject);
    }
}
