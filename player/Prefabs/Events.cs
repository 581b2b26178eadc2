using System;
using System.Collections.Generic;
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
                StoreUIMain store = Ark.Hub(go);
                // Lucy stands still while it is open.
                go.AddComponent<PlayerStop>();
                store.FieldStore = true;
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
            Window<HealingEvent>(HealingWindow, (go, w) =>
            {
                w.ButtonsUI = Buttons(go);
                // The shrine's heal button and its label: HealingEvent greys it out while a paid heal costs more than the gold.
                w.Healbutton = Scenes.OnClick(Scenes.Child(go, "Healbutton"), w, nameof(HealingEvent.Healing));
                w.ButtonText = Scenes.Text(w.Healbutton.gameObject, "Text");
            });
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
            // The windows whose items lie in their Align: the relic chest's shows them only once the chest is opened (Use).
            Action<GameObject, InventoryManager> aligned = (go, w) =>
            {
                Scenes.Set(w, "ButtonsUI", Buttons(go));
                w.Align = Scenes.Child(go, "Align");
                Parts(go, w);
            };
            Window<EnchantEvent>(EnchantWindow, aligned);
            Window<CombineEvent>(CombineWindow, aligned);
            Window<GreedEventWindow>(GreedWindow, aligned);
            Window<RelicChestEvent>(RelicChestWindow, (go, w) => { aligned(go, w); w.Align.SetActive(false); });
            Window<TimeVaultEvent>(TimeVaultWindow, aligned);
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
                Scenes.On(go.AddComponent<UI>().ESCEvent, identify, nameof(StoreIdentifyUI.ESC));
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

        // An event window: a UI (so UIManager stacks it) holding the event's own component; Lucy stands still while it is open.
        static void Window<T>(string path, Action<GameObject, T> build) where T : Component
        {
            EngineLoop.RegisterPrefab(path, go =>
            {
                go.AddComponent<UI>();
                go.AddComponent<PlayerStop>();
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

        /// <summary>The windows UIManager opens for the field's shop and choice buttons, and Huz's easter egg of the Field scene.</summary>
        public static void Place(GameObject root, Component ui)
        {
            UIManager uim = (UIManager)ui;
            uim.SelectButtons = Resources.Load<GameObject>(SelectButtons);
            uim.StoreUI = Resources.Load<GameObject>(Store);
            Scenes.Child(root, "HuzEasterEgg").AddComponent<HuzEasterEgg>();
        }

        // --- the parts of the stage's event objects (player/Prefabs/Field.cs builds the objects) ---

        /// <summary>The object's window, which its WindowOpen opens.</summary>
        public static Action<GameObject, Component> Window(string path)
        {
            return (go, target) => Scenes.Set(target, "WindowOB", Resources.Load<GameObject>(path));
        }

        /// <summary>The shop tile stocks its store when the stage places it.</summary>
        public static void Shop(GameObject go, Component store)
        {
            Scenes.On(go.GetComponent<EventObject>().TargetInit, store, nameof(FieldStore.Init));
        }

        /// <summary>The combine altar rolls its reward and points when the stage places it.</summary>
        public static void Combine(GameObject go, Component altar)
        {
            Window(CombineWindow)(go, altar);
            Scenes.On(go.GetComponent<EventObject>().TargetInit, altar, nameof(CombineObject.Init));
        }

        // A dialogue event: E opens its tree, whose options call the event's methods on this object.
        static void Talk(GameObject go, params Dialogues.Node[] nodes)
        {
            Scenes.On(go.GetComponent<EventObject>().TargetEvent, Dialogues.Talk(go, go.name, nodes), nameof(Dialogue.Activate));
        }

        public static void Oblivi(GameObject go, Component oblivi)
        {
            Talk(go, Dialogues.Ask("Oblivi", "A spring of oblivion. What shall it wash away?",
                Dialogues.Option("Lucy's skills (200 gold)", null, nameof(global::Oblivi.Ovl1), nameof(global::Oblivi.NeedBread)),
                Dialogues.Option("What the first member learnt", null, nameof(global::Oblivi.Ovl2)),
                Dialogues.Option("What the second member learnt", null, nameof(global::Oblivi.Ovl3)),
                Dialogues.Option("What the third member learnt", null, nameof(global::Oblivi.Ovl4), nameof(global::Oblivi.NeedP3)),
                Dialogues.Option("What the fourth member learnt", null, nameof(global::Oblivi.Ovl5), nameof(global::Oblivi.NeedP4)),
                Dialogues.Option("Nothing", null)));
        }

        public static void CampEvent(GameObject go, Component camp)
        {
            Talk(go, Dialogues.Ask("Camp", "An abandoned camp, its fire still warm.",
                    Dialogues.Option("Tend to the first member", "Rested", nameof(global::CampEvent.Heal1)),
                    Dialogues.Option("Tend to the second member", "Rested", nameof(global::CampEvent.Heal2)),
                    Dialogues.Option("Cook 5 bread for everyone", "Rested", nameof(global::CampEvent.PartyHeal), nameof(global::CampEvent.NeedFood)),
                    Dialogues.Option("Sit by the fire", "Rested", nameof(global::CampEvent.APBuff)),
                    Dialogues.Option("Leave", null)),
                Dialogues.Say("Rested", "The fire dies down.", null, nameof(EventObject.Useless)));
        }

        /// <summary>The statue's two talks: with the Ark's second vending upgrade it also takes skill books.</summary>
        public static void HopeStatue(GameObject go, Component statue)
        {
            global::HopeStatue hope = (global::HopeStatue)statue;
            for (int i = 0; i < 2; i++)
            {
                var options = new List<(string, string, string, string)>
                {
                    Dialogues.Option("Learn another skill (400 gold)", null, nameof(global::HopeStatue.SkillChange), nameof(global::HopeStatue.NeedPSkillChange)),
                    Dialogues.Option("Charge the necklace", "Charged", nameof(global::HopeStatue.ChargeLucyNeck), nameof(global::HopeStatue.NeedOne)),
                };
                if (i == 1)
                    options.Add(Dialogues.Option("Two skill books for a rare one", null, nameof(global::HopeStatue.GiveRareSkillBook), nameof(global::HopeStatue.NeedSkillBook)));
                options.Add(Dialogues.Option("Leave", null));
                Dialogue talk = Dialogues.Talk(go, "HopeStatue_" + i, Dialogues.Ask("Statue", "A statue of hope.", options.ToArray()),
                    Dialogues.Say("Charged", "The necklace glows."));
                if (i == 0)
                    hope.Dial_0 = talk;
                else
                    hope.Dial_1 = talk;
            }
        }

        /// <summary>Dorchi's three quests (a bread; three keys for a golden apple; the two capes for the twins), each a talk and its thanks.</summary>
        public static void Dorchi(GameObject go, Component quest)
        {
            Dorchi_Quest dorchi = (Dorchi_Quest)quest;
            dorchi.SkAni = go.AddComponent<Spine.Unity.SkeletonAnimation>();
            string[][] quests =
            {
                new[] { "I'm so hungry... Could you spare a bread?", "Give a bread", nameof(Dorchi_Quest.BreadUse), nameof(Dorchi_Quest.Quest1Need), null, nameof(Dorchi_Quest.EndEnable1) },
                new[] { "Bring me three keys and I'll give you something golden.", "Give three keys", nameof(Dorchi_Quest.KeyUse), nameof(Dorchi_Quest.Quest2Need), nameof(Dorchi_Quest.GetApple), nameof(Dorchi_Quest.EndEnable2) },
                new[] { "The sun cape and the crescent cape... the twins would come for them.", "Give both capes", nameof(Dorchi_Quest.CapeUse), nameof(Dorchi_Quest.Quest3Need), nameof(Dorchi_Quest.UnlockTwins), nameof(Dorchi_Quest.EndEnable3) },
            };
            dorchi.Quest = new QuestDialogue[quests.Length];
            for (int i = 0; i < quests.Length; i++)
            {
                string[] q = quests[i];
                dorchi.Quest[i] = new QuestDialogue
                {
                    Main = Dialogues.Talk(go, "Dorchi_" + i,
                        Dialogues.Ask("Ask", "*Dorchi\n" + q[0], Dialogues.Option(q[1], "Thanks", q[2], q[3]), Dialogues.Option("Not now", null)),
                        Dialogues.Say("Thanks", "*Dorchi\nThank you! Here, take this.", "Done", q[4]),
                        Dialogues.Say("Done", "*Dorchi\nSee you on the road.", null, q[5])),
                    End = Dialogues.Talk(go, "Dorchi_" + i + "_End", "*Dorchi\nThanks again!"),
                };
            }
        }
    }
}
