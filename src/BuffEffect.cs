/*
 * Plays clips on this object's AudioSource and adds, then removes, a frozen shader effect on
 * MainSprite.
 */
using UnityEngine;
using UnityEngine.Events;

public class BuffEffect : MonoBehaviour
{
	public UnityEvent OnEvent;

	public UnityEvent OffEvent;

	public int Layer;

	public bool Head;

	public bool Center;

	public bool Floor;

	public SpriteRenderer MainSprite;

	private MonoBehaviour fx;

	public void PlayAudio(AudioClip Clip)
	{
		((Component)this).GetComponent<AudioSource>().clip = Clip;
		((Component)this).GetComponent<AudioSource>().Play();
	}

	public void FXFrozen()
	{
		fx = ((Component)MainSprite).gameObject.AddComponent<_2dxFX_Frozen>();
		(fx as _2dxFX_Frozen)._Value1 = 1f;
	}

	public void FXEnd()
	{
		// Expects FXFrozen to have set fx; afterwards the sprite's EnemyShader is reinitialized.
		Object.Destroy((Object)fx);
		((Component)MainSprite).GetComponent<EnemyShader>().init();
	}
}
