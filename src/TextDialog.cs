/*
 * Shows a timed text popup: Init sets the text, replays the open animation from the closed pose
 * and schedules Close, which fades the dialog out and destroys it 0.2 seconds later.
 */
using UnityEngine;
using System;
public class TextDialog : MonoBehaviour
{
	public GameObject ObjectText;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void Init(string Text)
	{
		// Needs a PrintText component on ObjectText and an Animator on this object; Close is
		// invoked by name 1.5 seconds later.
		ObjectText.GetComponent<PrintText>().TextInput(Text);
		GetComponent<Animator>().Rebind();
		GetComponent<Animator>().Play("ODialog_Close");
		GetComponent<Animator>().CrossFade("ODialog_Open", 0.1f);
		Invoke("Close", 1.5f);
	}

	public void Close()
	{
		GetComponent<Animator>().CrossFade("ODialog_Close", 0.1f);
		UnityEngine.Object.Destroy(base.gameObject, 0.2f);
	}
}
