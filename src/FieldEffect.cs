/*
 * Scatters ground decoration on the isometric map. Each edge tile that passes a
 * Misc.RandomPer(100, 8) check gets a DecoObject under the stage map object, with a random
 * GroundDeco sprite that is mirrored half the time. Subclasses can extend EffectSet and teleport.
 */
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;

public class FieldEffect : MonoBehaviour
{
    public GameObject DecoObject;
    public List<Sprite> GroundDeco;
    public virtual void EffectSet()
    {
        HexMap NowMap = StageSystem.instance.Map;
        IsoMap NowMap2 = StageSystem.instance.Map_Iso;
        for (int i = 0; i < NowMap2.Size.x; i++)
        {
            for (int j = 0; j < NowMap2.Size.y; j++)
            {
                if (NowMap2.MapObject[i, j].Edge && Misc.RandomPer(100, 8))
                {
                    GameObject go = Instantiate(DecoObject, StageSystem.instance.StageMapObject.transform);
                    SpriteRenderer spr = go.GetComponent<SpriteRenderer>();
                    go.transform.position = NowMap2.MapObject[i, j].TileObject.transform.position;
                    spr.sprite = GroundDeco.Random();
                    if (Misc.RandomPer(100, 50))
                        spr.flipX = true;
                }
            }
        }
    }
    /// <summary>
    /// Does nothing by default; subclasses can override it.
    /// </summary>
    public virtual void teleport()
    {

    }
}
