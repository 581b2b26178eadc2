/*
 * Field effect that keeps a leaf particle effect on the player and hides it while the active scene
 * is named Battle. It also restarts the particles after a teleport.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Stage2Effect : FieldEffect
{
	private void Start()
	{
	}

	private void Update()
	{
		// This runs every frame, so the position and visibility follow the player and the scene
		// without needing any events.
		this.LeafsEffect.position = FieldSystem.instance.Player.transform.position;
		if (SceneManager.GetActiveScene().name == "Battle")
		{
			this.LeafsEffect.gameObject.SetActive(false);
		}
		else
		{
			this.LeafsEffect.gameObject.SetActive(true);
		}
	}

	public override void EffectSet()
	{
		base.EffectSet();
		// The leaves are parented to the stage map object.
		this.LeafsEffect.SetParent(StageSystem.instance.StageMapObject.transform);
	}

	public override void teleport()
	{
		base.teleport();
		base.StartCoroutine(this.Tele());
	}

	/// <summary>
	/// Runs after base.teleport. It stops the particles and plays them again, one fixed step apart.
	/// </summary>
	public IEnumerator Tele()
	{
		yield return new WaitForFixedUpdate();
		this.LeafsEffect.GetComponent<ParticleSystem>().Stop();
		yield return new WaitForFixedUpdate();
		this.LeafsEffect.GetComponent<ParticleSystem>().Play();
		yield break;
	}

	public Transform LeafsEffect;
}
