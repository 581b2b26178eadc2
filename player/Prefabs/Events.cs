using System;
using TMPro;
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;

namespace PlayerHost.Prefabs
{
    /// <summary>
    /// The field's trading and event objects (shop, anvil, enchant and combine altars, shrines, NPC quests) and the
    /// windows they open, with the parts of each that the code reads.
    /// </summary>
    public static class Events
    {
        public const string SelectButtons = "Prefebs/UI/SelectButtons";
        public const string Store = "Prefebs/Store/StoreUI";
        public const string StoreItem = "Prefebs/Store/StoreItemObject";
        public const string BuyUI = "Prefebs/Store/BuyUI";
        public const string IdentifyUI = "Prefebs/Store/IdentifyUI";
        public const string HealingWindow = "Prefebs/Event/Healing";
        public const string AnvilWindow = "Prefebs/Event/Anvil";
        public const string EnchantWindow = "Prefebs/Event/Enchant";
        public const string CombineWindow = "Prefebs/Event/Combine";
        public const string GreedWindow = "Prefebs/Event/Greed";
        public const string RelicChestWindow = "Prefebs/Event/RelicChest";
        public const string TimeVaultWindow = "Prefebs/Event/TimeVault";
        public const string ArchAngelWindow = "Prefebs/Event/ArchAngel";
        public const string BookWindow = "Prefebs/Event/Event_Book";

        public static void Register()
        {
            EngineLoop.RegisterPrefab(SelectButtons, go =>
            {
                go.AddComponent<Animator>();
                go.AddComponent<RectTransform>();
                SelectButtons buttons = go.AddComponent<SelectButtons>();
                ClipEvents.End(go, "SelectButtonOff", buttons, "SelfDestroy");
                GameObject button = Scenes.Child(null, "Button");
                SelectButton_Btn btn = button.AddComponent<SelectButton_Btn>();
                btn.mybtn = button.AddComponent<Button>();
                btn.Text = Scenes.Child(button, "Text").AddComponent<TextMeshProUGUI>();
                buttons.ButtonPrefab = button;
            });
            EngineLoop.RegisterPrefab(StoreItem, go =>
            {
                StoreItemButton item = go.AddComponent<StoreItemButton>();
                GameObject look = Scenes.Child(go, "Look");
                item.Icon = Scenes.Child(look, "Icon").AddComponent<Image>();
                item.Name = Scenes.Child(look, "Name").AddComponent<TextMeshProUGUI>();
                item.Price = Scenes.Child(look, "Price").AddComponent<TextMeshProUGUI>();
                item.Num = Scenes.Child(look, "Num").AddComponent<Text>();
                item.MyButton = go.AddComponent<Button>();
            });
            EngineLoop.RegisterPrefab(Store, go =>
            {
                StoreUIMain store = go.AddComponent<StoreUIMain>();
                store.FieldStore = true;
                store.MainMenuButtons = Scenes.Child(go, "MainMenuButtons").transform;
                store.MainAni = go.AddComponent<Animator>();
                store.BuyUI = Resources.Load<GameObject>(BuyUI);
                store.IdentifyUI = Resources.Load<GameObject>(IdentifyUI);
                // Selling: an item dropped here from the party inventory.
                GameObject sell = Scenes.Child(go, "Sell");
                StoreSellUI sellUI = sell.AddComponent<StoreSellUI>();
                sellUI.ItemSellGold = Scenes.Child(sell, "ItemSellGold");
                sellUI.SellText = Scenes.Child(sell, "SellText").AddComponent<Text>();
            });
            EngineLoop.RegisterPrefab(BuyUI, go =>
            {
                BuyWindow buy = go.AddComponent<BuyWindow>();
                buy.ItemList = Scenes.Child(go, "ItemList");
                buy.CashDesk = Scenes.Child(go, "CashDesk");
                buy.StoreItem = Resources.Load<GameObject>(StoreItem);
                buy.CashdeskPrice = Scenes.Child(Scenes.Child(go, "Cash"), "CashdeskPrice").AddComponent<TextMeshProUGUI>();
                buy.BuyButton = Scenes.Child(go, "BuyButton");
                buy.BuyBtn = buy.BuyButton.AddComponent<Button>();
                Scenes.OnClick(buy.BuyButton, buy, nameof(BuyWindow.BuyButtonClick));
            });
            Window<HealingEvent>(HealingWindow, (go, w) => w.ButtonsUI = Buttons(go));
            Window<AnvilEvent>(AnvilWindow, (go, w) =>
            {
                w.ButtonsUI = Buttons(go);
                w.Align = Scenes.Child(go, "Align");
                w.Align.AddComponent<RectTransform>();
                // The party inventory shown beside the anvil (it shares the party's item list).
                GameObject inven = Scenes.Child(go, "Inven");
                w.Inven = inven.AddComponent<InventoryManager>();
                w.Inven.Align = Scenes.Child(inven, "Align");
                Parts(go, w);
                // Which work the anvil does: combine two equips or convert one (the tabs).
                GameObject type = Scenes.Child(go, "SelectAnvilType");
                SelectAnvilType select = type.AddComponent<SelectAnvilType>();
                select.AnvilEvent = w;
                Parts(type, select);
                select.Align = w.Align.GetComponent<RectTransform>();
                Scenes.OnClick(Scenes.Child(type, "CombineTab"), select, nameof(SelectAnvilType.ChangeToCombine));
                Scenes.OnClick(Scenes.Child(type, "ConvertTab"), select, nameof(SelectAnvilType.ChangeToConvert));
            });
            Window<EnchantEvent>(EnchantWindow, (go, w) => { w.ButtonsUI = Buttons(go); w.Align = Scenes.Child(go, "Align"); Parts(go, w); });
            Window<CombineEvent>(CombineWindow, (go, w) => { w.ButtonsUI = Buttons(go); w.Align = Scenes.Child(go, "Align"); Parts(go, w); });
            Window<GreedEventWindow>(GreedWindow, (go, w) => { w.ButtonsUI = Buttons(go); w.Align = Scenes.Child(go, "Align"); Parts(go, w); });
            Window<RelicChestEvent>(RelicChestWindow, (go, w) => { w.ButtonsUI = Buttons(go); w.Align = Scenes.Child(go, "Align"); Parts(go, w); });
            Window<TimeVaultEvent>(TimeVaultWindow, (go, w) => { w.ButtonsUI = Buttons(go); w.Align = Scenes.Child(go, "Align"); Parts(go, w); });
            Window<ArchAngelEvent>(ArchAngelWindow, (go, w) => { w.ButtonsUI = Buttons(go); Parts(go, w); });
            Window<Event_BookEvent>(BookWindow, (go, w) => w.ButtonsUI = Buttons(go));
            EngineLoop.RegisterPrefab(IdentifyUI, go =>
            {
                StoreIdentifyUI identify = go.AddComponent<StoreIdentifyUI>();
                identify.Align = Scenes.Child(go, "Align");
                identify.Gold = Scenes.Child(go, "Gold").AddComponent<TextMeshProUGUI>();
                GameObject buttons = Scenes.Child(go, "Buttons");
                identify.ButtonsUI = buttons.AddComponent<SelectButtons>();
                identify.ButtonsUI.NonUICheck = true;
                identify.ButtonsUI.ButtonPrefab = Resources.Load<GameObject>(SelectButtons).GetComponent<SelectButtons>().ButtonPrefab;
                go.AddComponent<UI>().ESCEvent.AddListener(identify.ESC);
            });
        }

        // The window's plain parts (buttons, labels, images, panels) the code reads: a child per unset field, named after it.
        static void Parts(GameObject window, Component target)
        {
            foreach (System.Reflection.FieldInfo f in target.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly))
            {
                // Set already: a part of this window (the rest are the engine's blank stand-ins).
                object v = f.GetValue(target);
                if ((v as GameObject)?.transform.IsChildOf(window.transform) == true || (v as Component)?.transform.IsChildOf(window.transform) == true)
                    continue;
                if (f.FieldType == typeof(GameObject))
                    f.SetValue(target, Scenes.Child(window, f.Name));
                else if (f.FieldType == typeof(Button) || f.FieldType == typeof(TextMeshProUGUI) || f.FieldType == typeof(Image) || f.FieldType == typeof(Text) || f.FieldType == typeof(RectTransform))
                    f.SetValue(target, Scenes.Child(window, f.Name).AddComponent(f.FieldType));
            }
        }

        // An event window: a UI (so UIManager stacks it) holding the event's own component.
        static void Window<T>(string path, Action<GameObject, T> build) where T : Component
        {
            EngineLoop.RegisterPrefab(path, go =>
            {
                go.AddComponent<UI>();
                build(go, go.AddComponent<T>());
            });
        }

        // The window's own button list, filled by the event's Init (it is no window of its own).
        static SelectButtons Buttons(GameObject window)
        {
            GameObject go = Scenes.Child(window, "Buttons");
            SelectButtons buttons = go.AddComponent<SelectButtons>();
            buttons.NonUICheck = true;
            buttons.ClickNoCancel = true;
            buttons.ButtonPrefab = Resources.Load<GameObject>(SelectButtons).GetComponent<SelectButtons>().ButtonPrefab;
            go.AddComponent<Animator>();
            return buttons;
        }

        /// <summary>The event objects of the field, children of root (the stage would place them on their tiles).</summary>
        public static void Place(GameObject root, Component ui)
        {
            UIManager uim = (UIManager)ui;
            uim.SelectButtons = Resources.Load<GameObject>(SelectButtons);
            uim.StoreUI = Resources.Load<GameObject>(Store);
            Scenes.Child(root, "FieldStore").AddComponent<FieldStore>();
            Scenes.Child(root, "HuzUnlockBox").AddComponent<HuzUnlockBox>();
            // Each event object opens its window and is handed to it (the window returns the map and uses the chain through it).
            GameObject Obj(string name, out EventObject ev) { GameObject go = Scenes.Child(root, name); ev = go.AddComponent<EventObject>(); return go; }
            EventObject e;
            Obj("Healing", out e).AddComponent<Healing>().MyEventObj = e;
            e.GetComponent<Healing>().WindowOB = Resources.Load<GameObject>(HealingWindow);
            Obj("Anvil", out e).AddComponent<AnvilObject>().MyEventObj = e;
            e.GetComponent<AnvilObject>().WindowOB = Resources.Load<GameObject>(AnvilWindow);
            Obj("Enchant", out e).AddComponent<EnchantObject>().MyEventObj = e;
            e.GetComponent<EnchantObject>().WindowOB = Resources.Load<GameObject>(EnchantWindow);
            Obj("Combine", out e).AddComponent<CombineObject>().MyEventObj = e;
            e.GetComponent<CombineObject>().WindowOB = Resources.Load<GameObject>(CombineWindow);
            Obj("Greed", out e).AddComponent<Greed>().MyEventObj = e;
            e.GetComponent<Greed>().WindowOB = Resources.Load<GameObject>(GreedWindow);
            Obj("RelicChest", out e).AddComponent<RelicChset>().MyEventObj = e;
            e.GetComponent<RelicChset>().WindowOB = Resources.Load<GameObject>(RelicChestWindow);
            Obj("TimeVault", out e).AddComponent<TimeVault>().MyEventObj = e;
            e.GetComponent<TimeVault>().WindowOB = Resources.Load<GameObject>(TimeVaultWindow);
            Obj("ArchAngel", out e).AddComponent<ArchAngel>().MyEventObj = e;
            e.GetComponent<ArchAngel>().WindowOB = Resources.Load<GameObject>(ArchAngelWindow);
            Obj("Event_Book", out e).AddComponent<Event_Book>().MyEventObj = e;
            e.GetComponent<Event_Book>().WindowOB = Resources.Load<GameObject>(BookWindow);
            // The dialogue events (their options call these objects' methods). The stage places them as the run starts: their
            // Start reads the party, the try and the stage.
            GameObject stage = Scenes.Child(root, "Stage");
            stage.SetActive(false);
            root.AddComponent<StageObjects>().Stage = stage;
            Scenes.Child(stage, "HopeStatue").AddComponent<HopeStatue>();
            Obj("Oblivi", out e).AddComponent<Oblivi>().MyEventObj = e;
            e.transform.SetParent(stage.transform, false);
            Obj("CampEvent", out e).AddComponent<CampEvent>().MyEventObj = e;
            e.transform.SetParent(stage.transform, false);
            GameObject dorchi = Scenes.Child(stage, "Dorchi");
            dorchi.AddComponent<Dorchi_Quest>().SkAni = dorchi.AddComponent<Spine.Unity.SkeletonAnimation>();
            Scenes.Child(root, "HuzEasterEgg").AddComponent<HuzEasterEgg>();
        }
    }

    /// <summary>Shows the stage's event objects once a run has started.</summary>
    public class StageObjects : MonoBehaviour
    {
        public GameObject Stage;

        void Update()
        {
            if (PlayData.GameStarted && !Stage.activeSelf)
                Stage.SetActive(true);
        }
    }
}
