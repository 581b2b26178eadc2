/*
 * Sets a renderer's sorting order from the object's world y, so lower objects draw in front. It
 * handles plain sprites, Spine meshes or particle systems, selected by the Spine and Particle
 * flags. Start resolves the renderers and zeroes local z unless NonZeroZ is set. Update recomputes
 * only when y has changed since its last pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ObjectSort : MonoBehaviour
{
	private void Start()
	{
		this.TransformSave = base.transform;
		bool flag = !this.Particle && this.SR == null;
		if (flag)
		{
			this.SR = base.GetComponent<SpriteRenderer>();
		}
		bool particle = this.Particle;
		if (particle)
		{
			this.PS = base.GetComponentsInChildren<ParticleSystemRenderer>().ToList<ParticleSystemRenderer>();
		}
		bool flag2 = this.Spine && this.MR == null;
		if (flag2)
		{
			this.MR = base.GetComponent<MeshRenderer>();
		}
		bool flag3 = !this.NonZeroZ;
		if (flag3)
		{
			this.TransformSave.localPosition = new Vector3(this.TransformSave.localPosition.x, this.TransformSave.localPosition.y, 0f);
		}
	}

	private void OnBecameInvisible()
	{
		base.enabled = false;
	}

	private void OnBecameVisible()
	{
		base.enabled = true;
	}

	public void SelfDestroy()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}

	public void Update()
	{
		// SaveY starts at 0, so an object sitting at exactly y = 0 is skipped until it moves.
		bool flag = this.SaveY != this.TransformSave.position.y;
		if (flag)
		{
			bool particle = this.Particle;
			if (particle)
			{
				string sortingLayerName = base.GetComponent<ParticleSystemRenderer>().sortingLayerName;
				foreach (ParticleSystemRenderer particleSystemRenderer in this.PS)
				{
					// The order is -(int)(y * 100) + PlusOrder, so y = 1.25 with PlusOrder 3 gives
					// -122. Every child particle renderer also takes this object's own sorting
					// layer.
					particleSystemRenderer.sortingOrder = -(int)(this.TransformSave.position.y * 100f) + this.PlusOrder;
					particleSystemRenderer.sortingLayerName = sortingLayerName;
				}
			}
			else
			{
				bool spine = this.Spine;
				if (spine)
				{
					this.MR.sortingOrder = -(int)(this.TransformSave.position.y * 100f) + this.PlusOrder;
				}
				else
				{
					this.SR.sortingOrder = -(int)(this.TransformSave.position.y * 100f) + this.PlusOrder;
				}
			}
			bool spine2 = this.Spine;
			if (spine2)
			{
				// Order mirrors the applied sorting order, except that Spine objects always report
				// -10000.
				this.Order = -10000;
			}
			else
			{
				bool particle2 = this.Particle;
				if (particle2)
				{
					this.Order = this.PS[0].sortingOrder;
				}
				else
				{
					this.Order = this.SR.sortingOrder;
				}
			}
			this.SaveY = this.TransformSave.position.y;
		}
		bool @static = this.Static;
		if (@static)
		{
			// Static objects run one Update and then disable themselves. OnBecameVisible
			// re-enables them, so they run once more each time they reappear.
			base.enabled = false;
		}
	}

    public SpriteRenderer SR;

    private float SaveY;

    public bool NonZeroZ;

    public bool Static;

    public bool Spine;

    public bool Particle;

    public int Order;

    public int PlusOrder;

    private List<ParticleSystemRenderer> PS;

    public MeshRenderer MR;

    private Transform TransformSave;
}
