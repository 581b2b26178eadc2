/*
 * These are field scrolls. Each class overrides ScrollUse, which returns false when a UI panel
 * takes over and true otherwise. The default ScrollUse flags the item and calls ScrollUseEffect,
 * which marks the key identified, shows the name above the player and plays the scroll sound.
 * Subclasses run that step before or after their own effect. Identify and Enchant skip it and only
 * open their panel with this scroll passed in. Map effects such as fog, purification and the speed
 * buff only apply when the stage system is active and has a map; the default step still runs
 * without them.
 */
using UnityEngine;
using System;
using DarkTonic.MasterAudio;
using GameDataEditor;

namespace Scrolls
{


    public class Scroll_UseDefult : UseitemBase
    {
        public virtual bool ScrollUse()
        {
            (MyItem as Item_Scroll).Debug = true;
            // The name and key come from the item itself, so each scroll shows and records its own
            // entry.
            ScrollUseEffect(MyItem.GetName, MyItem.itemkey);
            return true;
        }
        public static void ScrollUseEffect(string Name, string Key)
        {
            if (PlayData.TSavedata.IdentifyItems.Find((string a) => a == Key) == null)
            {
                PlayData.TSavedata.IdentifyItems.Add(Key);
            }
            // The player's world position is turned into screen pixels, moved so the screen centre
            // is the origin, then raised by 100. For example, on a 1920x1080 screen a player at
            // pixel (960, 540) gives (0, 100).
            Vector2 vector3 = (Vector2)FieldSystem.instance.MainCamera.WorldToScreenPoint(FieldSystem.instance.Player.transform.position);
            vector3.x -= Screen.width / 2;
            vector3.y -= Screen.height / 2;
            vector3.y += 100;
            EffectView.SimpleTextout(vector3, Name, true, 0.6f, false, 1);
            MasterAudio.PlaySound("UseScroll");
        }
    }

    public class Scroll_Uncurse : Scroll_UseDefult
    {
        public override bool ScrollUse()
        {
            base.ScrollUse();

            // Every equipped item in the party gets a fresh EquipCurse, which replaces any curse
            // it had. Hidden walls are then revealed.
            foreach (Character Char in PlayData.TSavedata.Party)
            {
                foreach (ItemBase Item in Char.Equip)
                {
                    if (Item != null) (Item as Item_Equip).Curse = new EquipCurse();
                }
            }
            StageSystem.instance.FindHiddenWall();
            return true;
        }
    }

    public class Scroll_Item : Scroll_UseDefult
    {
        public override bool ScrollUse()
        {
            base.ScrollUse();
            // The default effect runs first, then a small reward is granted.
            InventoryManager.Reward(GDEItemKeys.Reward_R_SmallReward);
            return true;
        }
    }

    public class Scroll_Identify : Scroll_UseDefult
    {
        public override bool ScrollUse()
        {
            // The identify panel opens with this scroll as its item. The default effect is not run
            // here.
            UIManager.InstantiateActive(new GDEGameobjectDatasData(GDEItemKeys.GameobjectDatas_GUI_ItemIdentify).Gameobject).GetComponent<UI_Identify>().UseItem = MyItem;
            return false;
        }
    }

    public class Scroll_Enchant : Scroll_UseDefult
    {
        public override bool ScrollUse()
        {
            UIManager.InstantiateActive(new GDEGameobjectDatasData(GDEItemKeys.GameobjectDatas_GUI_ItemEnchant).Gameobject).GetComponent<UI_Enchant>().UseItem = MyItem;
            return false;
        }
    }

    public class Scroll_Mapping : Scroll_UseDefult
    {
        public override bool ScrollUse()
        {
            // The fog is lifted only when the stage system exists, is active and has a map. The
            // default effect runs in every case.
            if (StageSystem.instance != null && StageSystem.instance.gameObject.activeInHierarchy && StageSystem.instance.Map != null)
            {
                StageSystem.instance.Fogout(false);
            }
            return base.ScrollUse();
        }
    }

    public class Scroll_Dark : Scroll_UseDefult
    {
        public override bool ScrollUse()
        {
            if (StageSystem.instance != null && StageSystem.instance.gameObject.activeInHierarchy && StageSystem.instance.Map != null)
            {
                StageSystem.instance.FogOn();
            }
            return base.ScrollUse();
        }
    }

    public class Scroll_Purification : Scroll_Uncurse
    {
        public override bool ScrollUse()
        {
            // Because this class extends Scroll_Uncurse, party curses are cleared and hidden walls
            // found before the map is purified.
            base.ScrollUse();
            if (StageSystem.instance != null && StageSystem.instance.gameObject.activeInHierarchy && StageSystem.instance.Map != null)
            {
                StageSystem.instance.Purfication();
            }
            return true;
        }
    }

    public class Scroll_Teleport : Scroll_UseDefult
    {
        public override bool ScrollUse()
        {
            base.ScrollUse();
            // In the Stage3_Camp stage the scroll is spent without teleporting.
            if (StageSystem.instance != null && StageSystem.instance.StageData.Key == "Stage3_Camp")
            {
                return true;
            }

            if (FieldSystem.instance.NowMap.MapName == "stage")
            {
                UseItem.TeleportStone teleportStone = new UseItem.TeleportStone();
                // On a 15-in-100 roll, the player jumps to the first hidden wall in the event tile
                // list, with Random set on the stone. If there is no hidden wall, the rolls below
                // follow.
                if (Misc.RandomPer(100, 15))
                {
                    for (int i = 0; i < StageSystem.instance.Map.EventTileList.Count; i++)
                    {
                        if (StageSystem.instance.Map.EventTileList[i].Info.Type is TileTypes.HiddenWall)
                        {
                            teleportStone.Random = true;
                            teleportStone.Use(StageSystem.instance.Map.EventTileList[i].Pos);
                            return true;
                        }
                    }
                }
                // Up to 25 random event tiles are tried. The first one that is not a boss,
                // mini-boss, monster or hidden wall is used.
                for (int i = 0; i < 25; i++)
                {
                    MapTile mapTile = StageSystem.instance.Map.EventTileList.Random();
                    if (!(mapTile.Info.Type is TileTypes.Boss) && !(mapTile.Info.Type is TileTypes.MiniBoss) && !(mapTile.Info.Type is TileTypes.Monster) && !(mapTile.Info.Type is TileTypes.HiddenWall))
                    {
                        teleportStone.Use(mapTile.Pos);
                        return true;
                    }
                }
                // Else up to 150 random road tiles are tried, keeping 2 tiles clear of the map
                // edge. If every try fails the scroll is still spent.
                for (int i = 0; i < 150; i++)
                {
                    // Coordinates are drawn as floats between 2 and size minus 2, then truncated.
                    // For a width of 20, the column lands between 2 and 18.
                    MapTile mapTile = StageSystem.instance.Map.MapObject[((int)UnityEngine.Random.Range(2f, (float)StageSystem.instance.Map.Size.x - 2f)), ((int)UnityEngine.Random.Range(2f, (float)StageSystem.instance.Map.Size.y - 2f))];
                    if ((mapTile.Info.Type is TileTypes.Road || mapTile.Info.Type is TileTypes.DebugRoad))
                    {
                        teleportStone.Use(mapTile.Pos);
                        break;
                    }
                }
            }
            return true;
        }
    }

    public class Scroll_Quick : Scroll_UseDefult
    {
        public override bool ScrollUse()
        {
            if (StageSystem.instance != null && StageSystem.instance.gameObject.activeInHierarchy && StageSystem.instance.Map != null)
            {
                // Quick adds a field buff that sets speed to 1. The buff is added only with an
                // active stage map, but the default effect runs either way.
                PlayData.FieldBuffAdd(new Scroll_Quick_Buff());
            }
            return base.ScrollUse();
        }
    }

    public class Scroll_Quick_Buff : Buff
    {
        public override void Init()
        {
            PlusStat.spd = 1;
            base.Init();
        }
    }
}
