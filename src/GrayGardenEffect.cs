/*
 * Adds drifting fog to the ground decoration. Each hex map cell that passes a Misc.RandomPer(100,
 * 37) check gets a FogObject at the matching isometric tile, and the base decoration runs
 * afterwards.
 */
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;

public class GrayGardenEffect : FieldEffect
{
    public List<Sprite> Fogs;
    public GameObject FogObject;
    void Start()
    {
        
    }
    public override void EffectSet()
    {
        HexMap NowMap = StageSystem.instance.Map;
        IsoMap NowMap2 = StageSystem.instance.Map_Iso;
        if (FogObject != null)
        {
            for (int i = 0; i < NowMap.Size.x; i++)
            {
                for (int j = 0; j < NowMap.Size.y; j++)
                {
                    if (Misc.RandomPer(100, 37))
                    {
                        GameObject go = Instantiate(FogObject, StageSystem.instance.StageMapObject.transform);
                        SpriteRenderer spr = go.transform.GetChild(0).GetComponent<SpriteRenderer>();
                        Animation ani = go.transform.GetChild(0).GetComponent<Animation>();
                        spr.sprite = Fogs.Random();
                        go.transform.position = StageSystem.instance.Map_Iso.HexPosToIso(new Vector2(i,j)).TileObject.transform.position;
                        // Each fog is shifted 4 units along x, then jittered by up to 1 in x and y
                        // and pulled toward negative z by up to 1.
                        go.transform.position += new Vector3(4, 0, 0);
                        go.transform.position += new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 0f));
                        // X and y scale vary independently between 0.75 and 1.1, and z scale is
                        // set to 0.
                        go.transform.localScale = new Vector3(Random.Range(0.75f, 1.1f), Random.Range(0.75f, 1.1f), 0);
                        if (Misc.RandomPer(100, 50))
                            spr.flipX = true;
                        if(Misc.RandomPer(100, 50))
                        {
                            // Half the fogs play their animation forward at 0.2 to 1 speed and the
                            // rest play it backward at the same rates, so neighbouring fogs do not
                            // move in lockstep.
                            foreach (AnimationState ns in ani)
                                ns.speed = Random.Range(0.2f, 1f);
                        }
                        else
                        {
                            foreach (AnimationState ns in ani)
                                ns.speed = Random.Range(-1f, -0.2f);
                        }
                    }
                }
            }
        }
        base.EffectSet();
    }
}
