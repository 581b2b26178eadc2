using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Host;

namespace PlayerHost.Prefabs
{
    /// <summary>
    /// The field prefabs: each stage's iso tile set (GDEStageData.Tile_Iso), the hex tile the stage map is built of,
    /// the field objects of gdata.json's FieldObject entries (Object..Object4) with their EventObject and the event
    /// component its TargetEvent calls, and the field interface's next-stage button; only the parts the field code reads.
    /// </summary>
    public static class Field
    {
        public const string HexTilePath = "Field/HexTile";
        public const string MiniHexPath = "Field/MiniHex";
        public const string TeleportEffect = "Field/TeleportEffect";

        // The field object of each FieldObject key: the event component, the method its TargetEvent calls, and the
        // parts of that component the key's object has (its window, its talks: player/Prefabs/Events.cs).
        static readonly Dictionary<string, (Type type, string method, Action<GameObject, Component> parts)> objects = new Dictionary<string, (Type, string, Action<GameObject, Component>)>
        {
            { "O_S_Corpse", (typeof(ShareEvents), nameof(ShareEvents.Skulls_Open), null) },
            { "O_S_Jar", (typeof(ShareEvents), nameof(ShareEvents.Jar_Open), null) },
            { "O_S_F_Jar", (typeof(ShareEvents), nameof(ShareEvents.Jar_Open), null) },
            { "O_S_F_Wagon", (typeof(ShareEvents), nameof(ShareEvents.Wagon_Open), null) },
            { "O_L_Chest", (typeof(ShareEvents), nameof(ShareEvents.Cabin_LReward), null) },
            { "O_S_Chest", (typeof(ShareEvents), nameof(ShareEvents.Chest_Open), null) },
            { "O_S_Golds", (typeof(ShareEvents), nameof(ShareEvents.Golds_Open), null) },
            { "O_L_Cabin", (typeof(ShareEvents), nameof(ShareEvents.Cabin_SReward), null) },
            { "O_L_Tent", (typeof(ShareEvents), nameof(ShareEvents.Cabin_SReward), null) },
            { "O_L_Storehouse", (typeof(ShareEvents), nameof(ShareEvents.Cabin_LReward), null) },
            { "WarpPortal", (typeof(WarpPortal), null, null) },
            { "Objective", (typeof(ShareEvents), nameof(ShareEvents.Objective), null) },
            { "AncientChest", (typeof(StageChest), nameof(StageChest.Open), null) },
            { "F1_Mansion", (typeof(Stage1Events), nameof(Stage1Events.Boss), null) },
            { "O_L_F_FieldStore", (typeof(FieldStore), nameof(FieldStore.OpenStore), Events.Shop) },
            { "O_L_Healing", (typeof(Healing), nameof(Healing.WindowOpen), Events.Window(Events.HealingWindow)) },
            { "O_L_Anvil", (typeof(AnvilObject), nameof(AnvilObject.WindowOpen), Events.Window(Events.AnvilWindow)) },
            { "O_L_Enchant", (typeof(EnchantObject), nameof(EnchantObject.WindowOpen), Events.Window(Events.EnchantWindow)) },
            { "O_L_Combine", (typeof(CombineObject), nameof(CombineObject.WindowOpen), Events.Combine) },
            { "O_L_Greed", (typeof(Greed), nameof(Greed.WindowOpen), Events.Window(Events.GreedWindow)) },
            { "O_L_ArchAngel", (typeof(ArchAngel), nameof(ArchAngel.WindowOpen), Events.Window(Events.ArchAngelWindow)) },
            { "O_L_Book", (typeof(Event_Book), nameof(Event_Book.WindowOpen), Events.Window(Events.BookWindow)) },
            { "O_L_RelicChest", (typeof(RelicChset), nameof(RelicChset.WindowOpen), Events.Window(Events.RelicChestWindow)) },
            { "O_L_TimeVault", (typeof(TimeVault), nameof(TimeVault.WindowOpen), Events.Window(Events.TimeVaultWindow)) },
            { "O_L_Oblivi", (typeof(Oblivi), null, Events.Oblivi) },
            { "O_L_CampEvent", (typeof(CampEvent), null, Events.CampEvent) },
            { "O_L_HopeStatue", (typeof(HopeStatue), nameof(HopeStatue.Active), Events.HopeStatue) },
            { "O_L_Dorchi", (typeof(Dorchi_Quest), nameof(Dorchi_Quest.Active), Events.Dorchi) },
        };

        // Field objects that stay locked until a key opens them (UnlockEvent).
        static readonly HashSet<string> locked = new HashSet<string> { "O_S_Chest" };

        public static void Register()
        {
            EngineLoop.RegisterPrefab(HexTilePath, HexTile);
            EngineLoop.RegisterPrefab(MiniHexPath, MiniHex);
            // The teleport light (a warp, the return to the Ark): a root with its light.
            EngineLoop.RegisterPrefab(TeleportEffect, go => Scenes.Child(go, "Light").AddComponent<DLight>());
            foreach ((string _, string path) in PrefabBuilders.DataPaths("Stage", "Tile_Iso"))
                EngineLoop.RegisterPrefab(path, TileSet);
            string[] objectFields = { "Object", "Object2", "Object3", "Object4" };
            foreach ((string key, string path) in PrefabBuilders.DataPaths("FieldObject", objectFields))
            {
                if (key == GameDataEditor.GDEItemKeys.FieldObject_MonsterGuard)
                    EngineLoop.RegisterPrefab(path, MonsterGuard);
                else if (key == GameDataEditor.GDEItemKeys.FieldObject_O_L_ChainObject)
                    EngineLoop.RegisterPrefab(path, Chain);
                if (objects.TryGetValue(key, out var handler))
                {
                    bool isLocked = locked.Contains(key), large = key.StartsWith("O_L_");
                    EngineLoop.RegisterPrefab(path, go => FieldObject(go, handler.type, handler.method, isLocked, large, handler.parts));
                }
            }
        }

        /// <summary>Sets the prefabs the Field scene's StageSystem holds.</summary>
        public static void Stage(StageSystem stage)
        {
            stage.HexTilePrefab = Resources.Load<GameObject>(HexTilePath);
            stage.TeleportEffect = Resources.Load<GameObject>(TeleportEffect);
            // The stage's name, shown as a stage starts.
            GameObject title = Scenes.Child(stage.gameObject, "StageTitle");
            stage.MainStageTitleText = title.AddComponent<TMPro.TextMeshProUGUI>();
            stage.MainStageTitleAni = title.AddComponent<Animator>();
        }

        /// <summary>The "Move next stage" button of the field's interface, shown once the stage is clear (and off in battles).</summary>
        public static void NextStage(GameObject canvas, FieldSystem field, StageSystem stage)
        {
            GameObject back = Scenes.Child(canvas, "ReturnArk");
            field.ReturnArkButtonObject = back;
            field.OffOnBattle = new List<GameObject> { back };
            field.BackButtonAni = back.AddComponent<Animator>();
            back.AddComponent<BackButtonAnimation>();
            GameObject button = Scenes.Child(back, "Button");
            Scenes.OnClick(button, field, nameof(FieldSystem.ReturnArkButton));
            stage.ArkReturnText = Scenes.Text(button, "Text");
            button.SetActive(false);
        }

        static Sprite Blank()
        {
            return Sprite.Create(new Texture2D(100, 50), new Rect(0f, 0f, 100f, 50f), new Vector2(0.5f, 0.5f), 100f);
        }

        static List<Sprite> Blanks(int count)
        {
            List<Sprite> list = new List<Sprite>();
            for (int i = 0; i < count; i++)
                list.Add(Blank());
            return list;
        }

        // ReturnSprite takes twelve edge sprites; the other lists are drawn from at random.
        static void TileSet(GameObject go)
        {
            StageIsoTile set = go.AddComponent<StageIsoTile>();
            set.Flower = Blank();
            set.ScrollFront = Blank();
            set.Base = Blanks(2);
            set.BaseToBlock = Blanks(12);
            set.Block = Blanks(2);
            set.TileDeco = Blanks(2);
            set.BlockObject = Blanks(2);
            set.BlockObject_Low = Blanks(2);
            set.PassObject = Blanks(2);
            set.TopBlock = Blanks(2);
            set.TileOption = Blanks(2);
            set.BlockOption = Blanks(2);
            set.BlockNonRand = Blanks(2);
            set.WeekSkew = Blanks(2);
            set.StrongSkew = Blanks(2);
            set.GhostDeco = Blanks(2);
            // The haze over a monster's tile; a won fight turns its emission off.
            set.GhostParticle = Scenes.Child(go, "GhostParticle");
            set.GhostParticle.AddComponent<ParticleSystem>();
        }

        // A hex of the stage map: hex columns lie 5 apart and rows 3 apart (StageSystem.InstantiateIsometric), so a
        // 5 x 3 trigger area covers the hex; the player's feet entering it set her map position.
        static void HexTile(GameObject go)
        {
            HexTile hex = go.AddComponent<HexTile>();
            hex.Ani = go.AddComponent<Animator>();
            hex.duration = 0.3f;
            GameObject enter = Scenes.Child(go, "Enter");
            BoxCollider2D area = enter.AddComponent<BoxCollider2D>();
            area.size = new Vector2(5f, 3f);
            area.isTrigger = true;
            hex.PosEnter = area;
            hex.enter = enter.AddComponent<PosEnter>();
        }

        // A hex of the minimap: its image, and the warp mark and curse mark, hidden until the map shows them.
        static void MiniHex(GameObject go)
        {
            MiniHex hex = go.AddComponent<MiniHex>();
            hex.MyImage = go.AddComponent<UnityEngine.UI.Image>();
            hex.TeleportImage = Scenes.Child(go, "Teleport");
            hex.TeleportAni = hex.TeleportImage.AddComponent<Animator>();
            hex.TeleportImage.SetActive(false);
            hex.Cursed = Scenes.Child(go, "Cursed");
            hex.Cursed.SetActive(false);
        }

        // A field object: tagged EventObject with a trigger area the player stands in (a large object's tile is solid, so
        // its area reaches over the tiles around it), its picture, and the event component whose method the
        // EventObject's TargetEvent calls.
        static void FieldObject(GameObject go, Type type, string method, bool isLocked, bool large, Action<GameObject, Component> parts)
        {
            EventObject ev = Usable(go, large ? new Vector2(7f, 5f) : new Vector2(3f, 2f));
            GameObject main = ev.MainObject;
            Animator ani = go.AddComponent<Animator>();
            Component target = go.AddComponent(type);
            if (type.GetField("MyEventObj") != null)
                Scenes.Set(target, "MyEventObj", ev);
            // A portal has no event of its own: the map (M) warps from it.
            if (method != null)
                Scenes.On(ev.TargetEvent, target, method);
            parts?.Invoke(go, target);
            if (isLocked)
            {
                // E on a locked object tries its lock first (PlayerController); once a key has opened it, E runs its event.
                ev.Lock = true;
                ev.unlockEvent = go.AddComponent<UnlockEvent>();
                ev.unlockEvent.MyEventObject = ev;
                ev.unlockEvent.Ani = ani;
            }
            if (target is WarpPortal portal)
            {
                portal.Mainimage = main.GetComponent<SpriteRenderer>();
                portal.Open = Blank();
                portal.Light = Scenes.Child(go, "Light").AddComponent<DLight>();
            }
            if (target is StageChest chest)
            {
                // Without a key the chest only says so (StageChest.Open plays the object's dialogue).
                go.AddComponent<Dialogue>().tree = Dialogues.Tree("AncientChest", Dialogues.Say("Locked", "It is locked. A key would open it."));
                // The chest rolls its tier when the map places it.
                chest.MapObject = ev;
                Scenes.On(ev.TargetInit, chest, nameof(StageChest.init));
            }
        }

        /// <summary>An object Lucy uses with E while she stands in its trigger area: tagged EventObject, with its picture.</summary>
        internal static EventObject Usable(GameObject go, Vector2 size)
        {
            go.tag = "EventObject";
            BoxCollider2D area = go.AddComponent<BoxCollider2D>();
            area.size = size;
            area.isTrigger = true;
            EventObject ev = go.AddComponent<EventObject>();
            ev.MainObject = Scenes.Child(go, "Main");
            ev.MainObject.AddComponent<SpriteRenderer>().sprite = Blank();
            return ev;
        }

        // The guard a field object gets when it holds a monster (EventObject.MonsterInit): E asks whether to fight it
        // or pay it a soul stone to leave (offered only with a soul stone in hand).
        static void MonsterGuard(GameObject go)
        {
            MonsterGuardEvent guard = go.AddComponent<MonsterGuardEvent>();
            guard.Ani = go.AddComponent<Animator>();
            guard.Act = go.AddComponent<Dialogue>();
            guard.Act.tree = Dialogues.Tree("MonsterGuard",
                Dialogues.Ask("Guard", "A monster guards it.",
                    Dialogues.Option("Fight it", null, nameof(MonsterGuardEvent.AttackMonster)),
                    Dialogues.Option("Give it a soul stone", "Paid", nameof(MonsterGuardEvent.SoulStoneUse), nameof(MonsterGuardEvent.NeedSoulStone))),
                Dialogues.Say("Paid", "The monster takes the soul stone and leaves.", null, nameof(MonsterGuardEvent.MonsterEnd)));
        }

        // The chain between two large events (StageSystem links them through ChainObject.Init as the map is placed).
        static void Chain(GameObject go)
        {
            go.AddComponent<ChainObject>();
            Scenes.Child(go, "Main").AddComponent<SpriteRenderer>().sprite = Blank();
        }

    }

    /// <summary>The animator of the next-stage button: its "On" state (StageSystem sets it while the stage is clear) shows the button.</summary>
    public class BackButtonAnimation : MonoBehaviour
    {
        void LateUpdate()
        {
            bool on = GetComponent<Animator>().GetBool("On");
            if (transform.GetChild(0).gameObject.activeSelf != on)
                transform.GetChild(0).gameObject.SetActive(on);
        }
    }
}
