/*
 * Saves the camera's starting y and z, then each frame eases it back there through SmoothMove.
 */
using UnityEngine;

public class BattleCamera : MonoBehaviour
{
	public Camera UICam;

	public Camera ObjectCam;

	public Camera ParticleAlpha2D;

	public Camera ParticleCam;

	public Camera ParticleCam3D;

	public float ZSave;

	public float YSave;

	private void Start()
	{
		ZSave = base.transform.position.z;
		YSave = base.transform.position.y;
		// The camera starts at x 0 and z 30, so it glides in.
		base.transform.position = new Vector3(0f, base.transform.position.y, 30f);
	}

	private void Update()
	{
		GetComponent<SmoothMove>().Move(new Vector3(0f, YSave, ZSave));
	}
}
