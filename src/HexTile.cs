/*
 * A per-tile scene component that fades its child sprites in and out and toggles its lights as the
 * tile enters or leaves sight, and can burn open a hidden-wall tile. Init must run first: it
 * collects the child sprites, saves each alpha in AlphaColorSave, sets them all to 0, turns the
 * lights off and prepares hidden copies of the deco blocks. SightOn and SightOff flip On, switch
 * the layer and start COn or COff. Those coroutines fade alpha with SmoothStep, measured from
 * startTime over duration, and use Opened to end.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class HexTile : MonoBehaviour
{
    public MapTile Tile;

    public List<SpriteRenderer> Sprites;
    public List<DLight> Lights;
    public float duration;
    private float startTime;
    public Collider2D PosEnter;
    public List<float> AlphaColorSave = new List<float>();
    public bool Opened;
    public bool On;

    public PosEnter enter;
    public Animator Ani;

    /// <summary>
    /// Collects the non-null DecoObject of every tile in Tile.MyTiles, building a new list on each
    /// read.
    /// </summary>
    public List<GameObject> TileBlocks
    {
        get {
            List<GameObject> tmp = new List<GameObject>();
            foreach(var TileIso in Tile.MyTiles)
            {
                if(TileIso.DecoObject != null)
                    tmp.Add(TileIso.DecoObject);
            }
            return tmp;
        }
    }

    public List<GameObject> HiddenWall;
    public GameObject EventObject;

    // Start is called before the first frame update
    private void Start()
    {

    }

    public IEnumerator COn()
    {
        if(Sprites != null)
        {
            while (!Opened)
            {
                // t passes 1 after duration seconds, and Mathf.SmoothStep clamps it, so each alpha
                // settles at its saved value. The loop ends only once some sprite's alpha equals
                // exactly 1.
                float t = (Time.time - startTime) / duration;
                for (int i = 0; i < Sprites.Count; i++)
                {
                    Sprites[i].color = new Color(Sprites[i].color.r, Sprites[i].color.g, Sprites[i].color.b, Mathf.SmoothStep(0, AlphaColorSave[i], t));
                    if (Sprites[i].color.a == 1f)
                    {
                        Opened = true;
                    }
                }

                yield return null;
            }
        }
        

        yield return null;
    }

    public IEnumerator COff()
    {
        if (Sprites != null)
        {
            while (Opened)
            {
                float t = (Time.time - startTime) / duration;
                for (int i = 0; i < Sprites.Count; i++)
                {
                    Sprites[i].color = new Color(Sprites[i].color.r, Sprites[i].color.g, Sprites[i].color.b, Mathf.SmoothStep(AlphaColorSave[i], 0, t));
                    if (Sprites[i].color.a == 0f)
                    {
                        Opened = false;
                    }

                    // This yield sits inside the sprite loop, so each frame updates one sprite.
                    // Opened clears once any alpha equals exactly 0.
                    yield return null;
                }
            }
        }
            

        yield return null;
    }

    public void Init()
    {
        Sprites = GetComponentsInChildren<SpriteRenderer>().ToList();
        // The object's own renderer is removed from the list, so the fades never change it.
        Sprites.Remove(GetComponent<SpriteRenderer>());
        Lights = GetComponentsInChildren<DLight>().ToList();
        gameObject.layer = LayerMask.NameToLayer("Tile");
        foreach (var Sprite in Sprites)
        {
            // AlphaColorSave indices line up with Sprites, which COn and COff index in parallel.
            AlphaColorSave.Add(Sprite.color.a);
            Sprite.color = new Color(Sprite.color.r, Sprite.color.g, Sprite.color.b, 0);
        }

        foreach (var Light in Lights)
        {
            Light.LightOn = false;
        }

        enter.Hex = this;
        

        // For hidden-wall tiles, each deco block is cloned under the same parent with a burn
        // effect added. The clones stay inactive until HiddenWallOpen runs.
        if(Tile.Info.Type as TileTypes.HiddenWall != null)
        {
            HiddenWall = new List<GameObject>();
            foreach(var Block in TileBlocks)
            {
                GameObject Object = Instantiate(Block, Block.transform.parent);
                Object.AddComponent<_2dxFX_BurnFX>().Destroyed = 0;
                Object.SetActive(false);
                HiddenWall.Add(Object); 
            }
        }
    }


    public void HiddenWallOpen()
    {
        // IsUnlocked limits this to one run per tile. It disables the colliders of all MyTiles,
        // hides the original blocks, shows and burns the clones, and spawns the hidden chest at
        // the tile's centre.
        if(HiddenWall != null && (Tile.Info.Type as TileTypes.HiddenWall).IsUnlocked == false)
        {
            foreach (var TileIso in Tile.MyTiles)
            {
                TileIso.TileComponent.GetComponent<PolygonCollider2D>().enabled = false;
            }
            foreach (var Block in TileBlocks)
            {
                Block.SetActive(false);
            }

            foreach(var Wall in HiddenWall)
            {
                Wall.SetActive(true);
                Wall.GetComponent<SpriteRenderer>().color = Color.white;
                Wall.GetComponent<Animator>().SetBool("Burn", true);
            }

            GameObject FireTile = Instantiate((new GameDataEditor.GDEGameobjectDatasData(GameDataEditor.GDEItemKeys.GameobjectDatas_Object_HiddenChest).Gameobject),transform);
            FireTile.transform.localPosition = Vector3.zero;
            (Tile.Info.Type as TileTypes.HiddenWall).IsUnlocked = true;

            DarkTonic.MasterAudio.MasterAudio.PlaySound("SE_FireEffect");
        }
    }
    
    public void SightOn()
    {
        if (Sprites == null)
        {
            return;
        }

        // On stops the fade from restarting while the tile is already in sight. FogWall decides
        // which layer the tile moves to.
        if (On == false)
        {
            if(Tile.Info.Type.FogWall == false)
            {
                gameObject.layer = LayerMask.NameToLayer("DefaultTile");
            }
            else
            {
                gameObject.layer = LayerMask.NameToLayer("BlockTile");
            }
            // startTime is reset so the fade's t starts at 0 from this call.
            startTime = Time.time;
            On = true;

            StartCoroutine(COn());

            foreach (var Light in Lights)
            {
                Light.LightOn = true;
            }
        }
    }
    public void SightOff()
    {
        if (Sprites == null)
        {
            return;
        }

        // This mirrors SightOn: the tile goes back to the Tile layer and the fade-out starts from
        // this moment.
        if (On == true)
        {
            gameObject.layer = LayerMask.NameToLayer("Tile");
            startTime = Time.time;
            On = false;

            StartCoroutine(COff());

            foreach (var Light in Lights)
            {
                Light.LightOn = false;
            }
        }
    }
}
