/*
 * Debug window that, on start, creates one load box for each .sav file in the Debug folder under
 * persistentDataPath.
 */
using System.IO;
using UnityEngine;

public class UI_DebugLoadWindow : UI
{
	public GameObject DebugLoadBoxs;

	public Transform LoadBoxPos;

	private void Start()
	{
		// The Debug folder must exist; otherwise Directory.GetFiles throws
		// DirectoryNotFoundException.
		string[] files = Directory.GetFiles(Application.persistentDataPath + "/Debug", "*.sav");
		for (int i = 0; i < files.Length; i++)
		{
			// Paths are switched to forward slashes before each box receives them.
			files[i] = files[i].Replace("\\", "/");
			GameObject gameObject = Object.Instantiate<GameObject>(this.DebugLoadBoxs, this.LoadBoxPos);
			gameObject.GetComponent<DebugLoadBox>().Init(files[i]);
		}
	}

	private void Update()
	{
	}
}
