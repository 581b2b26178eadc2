/*
 * Spins the object every frame about the normalized axis, Speed degrees per second.
 */
using UnityEngine;

public class SimpleRotator : MonoBehaviour {
	public float Speed = 4;
	public Vector3 RotateAbout = Vector3.up;
	void Update () {
		transform.Rotate ( RotateAbout.normalized, Speed * Time.deltaTime );
	}
}
