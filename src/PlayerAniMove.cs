/*
 * Plays the player's walk or idle animation from a movement vector rebuilt every frame, but only
 * while PlayerController is disabled.
 */
using UnityEngine;

public class PlayerAniMove : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		this.Movevec = Vector2.zero;
		bool up = this.Up;
		if (up)
		{
			this.Movevec += Vector2.up * (float)this.Speed;
		}
		bool enabled = base.GetComponent<PlayerController>().enabled;
		if (!enabled)
		{
			// Only Up adds movement, so with Speed 0 the vector stays zero and idle plays even
			// when Up is set.
			bool flag = this.Movevec.x != 0f || this.Movevec.y != 0f;
			if (flag)
			{
				this.Sprite.GetComponent<Animator>().Play("P_Walk");
			}
			else
			{
				this.Sprite.GetComponent<Animator>().Play("P_Idle");
			}
		}
	}

	private void FixedUpdate()
	{
	}

	public bool Up;

	public GameObject Sprite;

	private Vector2 Movevec = Vector2.zero;

	public int Speed = 100;
}
