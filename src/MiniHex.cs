/*
 * Shows one map tile as a minimap hex. SightUpdate sets the sprite, tint and visibility from the
 * tile's type, its Eventend state and whether the hex has been seen. Clicking uses a teleport
 * stone on Pos, and hovering enlarges the hex. On records a real sighting, and FalseView records a
 * preview shown through falseview.
 */
using DarkTonic.MasterAudio;
using GameDataEditor;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MiniHex : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{
    public MiniMap Master;
    public MapTile MyTile;
    public Image MyImage;
    public Vector2 Pos;
    /// <summary>
    /// Once true, every later SightUpdate treats the hex as in sight.
    /// </summary>
    public bool On;
    /// <summary>
    /// Set while the hex is shown only through a falseview call and has not been seen; while it is
    /// set, the normal sprite is not reapplied.
    /// </summary>
    public bool FalseView;
    public Animator TeleportAni;
    public GameObject TeleportImage;
    public GameObject Cursed;

    public void SightUpdate(bool Way, bool falseview = false)
    {
        if (Master != null && MyTile != null)
        {
            if (!FalseView)
            {
                MyImage.sprite = Master.INomal;
            }

            // Hidden walls are shown once viewed; an unviewed wall is shown if unlocked, and
            // otherwise hidden with an early return.
            if (MyTile.Info.Type is  TileTypes.HiddenWall)
            {
                if ((MyTile.Info.Type as TileTypes.HiddenWall).IsView)
                {
                    gameObject.SetActive(true);
                }
                else
                {
                     if ((MyTile.Info.Type as TileTypes.HiddenWall).IsView || !(MyTile.Info.Type as TileTypes.HiddenWall).IsUnlocked)
                     {
                        gameObject.SetActive(false);
                        return;
                     }
                    gameObject.SetActive(true);
                }
            }
            // Marks finished tiles that stay hidden even when in sight.
            var Nope = false;

            if (On)
            {
                Way = true;
            }

            if (Way)
            {
                MyImage.color = new Color(1,1,1, 1);
           
                switch (MyTile.Info.Type.SpriteType)
                {
                    case TileType.TILESPRITE.BATTLE:
                        MyImage.sprite = Master.IBattle;
                        break;

                    case TileType.TILESPRITE.BOSS:
                        MyImage.sprite = Master.IBoss;
                        break;

                    case TileType.TILESPRITE.STORE:
                        MyImage.sprite = Master.IStore;
                        break;

                    case TileType.TILESPRITE.TREASURE:
                        // A finished ItemEvent keeps its current sprite and any other finished
                        // treasure is hidden through Nope, while an unfinished one shows the
                        // treasure icon; the EVENT case below follows the same rule with
                        // TileTypes.Event.
                        if (MyTile.Info.Type.Eventend)
                        {
                            if (MyTile.Info.Type is TileTypes.ItemEvent) { break; }

                            Nope = true;
                        }
                        else
                        {
                            MyImage.sprite = Master.ITreasure;
                        }
                        break;

                    case TileType.TILESPRITE.EVENT:
                        if (MyTile.Info.Type.Eventend)
                        {
                            if (MyTile.Info.Type is TileTypes.Event) { break; }

                            Nope = true;
                        }
                        else
                        {
                            MyImage.sprite = Master.IEvent;
                        }
                        break;

                    case TileType.TILESPRITE.GHOST:
                        MyImage.sprite = Master.IGhost;
                        break;

                    case TileType.TILESPRITE.TELEPORT:
                        MyImage.sprite = Master.ITeleport;
                        break;

                    case TileType.TILESPRITE.LIGHT:
                        // An unfinished light tile is drawn dimmed; a finished one keeps its
                        // sprite and is marked Nope if it is a wall.
                        if (MyTile.Info.Type.Eventend)
                        {
                            if (MyTile.Info.Type.Wall)
                            {
                                Nope = true;
                            }
                        }
                        else
                        {
                            MyImage.sprite = Master.ILight;
                            MyImage.color = new Color(0.5f,0.5f,0.5f, 0.75f);
                        }
                        break;

                    case TileType.TILESPRITE.START:
                        MyImage.sprite = Master.IStart;
                        break;
                    default:
                        if (!FalseView)
                        {
                            MyImage.sprite = Master.INomal;
                        }
                        break;
                }

                // Only a real sighting sets On; a falseview call leaves the hex unmarked, so a
                // later call can grey it again.
                if (!falseview)
                {
                    FalseView = false;
                    On = true;   
                }
          


                // Once the tile is no longer cursed, the curse marker is destroyed rather than
                // hidden, and Cursed is set to null so later calls skip it.
                if (Cursed != null && !MyTile.Info.Cursed)
                {
                    Destroy(Cursed.gameObject);
                    Cursed = null;
                }

                if (Cursed != null && MyTile.Info.Cursed && !Cursed.activeInHierarchy)
                {
                    Cursed.SetActive(true);
                }
            }
            else
            {
                MyImage.color = new Color(0.5f,0.5f,0.5f, 0.75f);
            }

            if (falseview == true && On == false)
            {
                FalseView = true;
                MyImage.color = new Color(0.5f, 0.5f, 0.5f, 0.75f);
            }

            // Visibility is worked out again each call: the hex is hidden, then shown only if it
            // is not Nope and either the tile's hex component is on or falseview is set.
            gameObject.SetActive(false);
            if (!Nope)
            {
                if (MyTile.HexTileComponent.On || falseview)
                {
                    gameObject.SetActive(true);
                }
            }
            // Light tiles are shown whatever the earlier checks decided.
            if (MyTile.Info.Type.SpriteType == TileType.TILESPRITE.LIGHT)
            {
                gameObject.SetActive(true);
            }

        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        UseitemBase useitem;
        // Each click builds a new TeleportStone use-item and aims it at this hex's Pos.
        useitem = new UseItem.TeleportStone();
        useitem.Use(Pos);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Hovering enlarges the hex to 1.2 times its size, and OnPointerExit restores scale 1.
        transform.localScale = new Vector3(1.2f,1.2f,1.2f);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        transform.localScale = new Vector3(1f, 1f, 1f);
    }
}
