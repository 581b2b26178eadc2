using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Lives in the Main scene and is kept across scene loads. LoadFade darkens the screen through
/// ScreenFade, loads the scene, and lifts the fade once the new scene is in.
/// </summary>
public class LoadManager : MonoBehaviour
{
	public static LoadManager Ins;

	public FadeScript ScreenFade;

	private void Awake()
	{
		// Only the first instance is kept; a copy coming with a reloaded Main scene removes itself.
		if (Ins == null)
		{
			Ins = this;
			DontDestroyOnLoad(gameObject);
		}
		else if (Ins != this)
		{
			Destroy(gameObject);
		}
	}

	public IEnumerator LoadFade(string SceneName, LoadSceneMode Mode = LoadSceneMode.Single)
	{
		ScreenFade.Fade = true;
		// Waits for the fade to reach black; the step count bounds the wait to one full fade.
		for (int i = 0; i < 100 && ScreenFade.Alpha < 1f; i++)
		{
			yield return new WaitForFixedUpdate();
		}
		AsyncOperation operation = SceneManager.LoadSceneAsync(SceneName, Mode);
		// The caller may belong to the scene being replaced, so the fade back is run by this object.
		StartCoroutine(FadeIn(operation));
		yield return operation;
	}

	private IEnumerator FadeIn(AsyncOperation operation)
	{
		while (!operation.isDone)
		{
			yield return null;
		}
		ScreenFade.Fade = false;
	}
}
