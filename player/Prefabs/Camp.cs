using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;

namespace PlayerHost.Prefabs
{
    /// <summary>
    /// The camp stage's campfire (Camp, CampFire, the save point, the vending machine, the exit or at the final camp the
    /// run's end) and the windows it opens
    /// (CampUI, the camp item and identify views), with the parts of each that the code reads.
    /// </summary>
    public static class Camp
    {
        public const string CampUI = "Prefebs/Camp/CampUI";
        public const string CampView = "Prefebs/Camp/UI_Camp";
        public const string IdentifyView = "Prefebs/Camp/UI_IdentifyCamp";
        public const string CampSD = "GameobjectDatas/Object_CampSDObject_Gameobject";
        public const string TalkText = "Prefebs/UI/BattleTalkText";

        public static void Register()
        {
            // The four camp stages each have their campfire object (FieldObject_Campfire Object..Object4); the last is the final camp's.
            foreach (string path in new[] { "FieldObject/Campfire_Object", "FieldObject/Campfire_Object2", "FieldObject/Campfire_Object3", "FieldObject/Campfire_Object4" })
                EngineLoop.RegisterPrefab(path, go => Campfire(go, path.EndsWith("4")));

            // A figure by the fire: the character and its light.
            EngineLoop.RegisterPrefab(CampSD, go =>
            {
                Scenes.Child(go, "Char").AddComponent<SpriteRenderer>();
                Scenes.Child(go, "Light").AddComponent<SpriteRenderer>();
            });

            // A speech bubble over a party member (UIManager.BattleTalkTextUI): the camp talk's lines.
            EngineLoop.RegisterPrefab(TalkText, go =>
            {
                go.AddComponent<RectTransform>();
                BattleText text = go.AddComponent<BattleText>();
                // BattleTextOut ends on BattleText_Off, whose end destroys the bubble.
                text.Ani = ClipEvents.End(go, "BattleText_Off", text, nameof(BattleText.SelfDestroy));
                text.Ptext = Scenes.Child(go, "Text").AddComponent<PrintText>();
                text.Ptext.gameObject.AddComponent<TextMeshProUGUI>();
            });

            EngineLoop.RegisterPrefab(CampUI, go =>
            {
                go.AddComponent<RectTransform>();
                global::CampUI ui = go.AddComponent<global::CampUI>();
                // Lucy stands still while it is open.
                go.AddComponent<PlayerStop>();
                ui.VerticalLayout = Scenes.Child(go, "Buttons").AddComponent<VerticalLayoutGroup>();
                ui.Button_AddParty = Button(ui.VerticalLayout.gameObject, "AddParty", "Recruit", ui, "PartyAdd");
                Button(ui.VerticalLayout.gameObject, "Camp", "Use an item", ui, "CampButton");
                ui.Button_Identify = Button(ui.VerticalLayout.gameObject, "Identify", "Identify", ui, "Identify");
                ui.Button_End = Button(ui.VerticalLayout.gameObject, "End", "Rest", ui, "HealButton");
                ui.textColor = Color.white;
                ui.Campview = Resources.Load<GameObject>(CampView);
                ui.CampIdentiftUI = Resources.Load<GameObject>(IdentifyView);
            });

            // The camp item and identify views: the party inventory as slots whose items go to the view (UseScript).
            EngineLoop.RegisterPrefab(CampView, go =>
            {
                UI_Camp view = go.AddComponent<UI_Camp>();
                view.Inven = Inventory(go, view);
            });
            EngineLoop.RegisterPrefab(IdentifyView, go =>
            {
                UI_IdentifyCamp view = go.AddComponent<UI_IdentifyCamp>();
                view.Inven = Inventory(go, view);
            });
        }

        static void Campfire(GameObject go, bool final)
        {
            // Using the campfire (E by it) starts the camp.
            global::Camp camp = go.AddComponent<global::Camp>();
            Interact(go, 0f, camp, nameof(global::Camp.CampEnable));

            camp.PartyPos = new List<Transform>();
            camp.LucyPos = new List<Transform>();
            for (int i = 0; i < 4; i++)
                camp.PartyPos.Add(Scenes.Child(go, "PartyPos" + i).transform);
            for (int i = 0; i < 2; i++)
                camp.LucyPos.Add(Scenes.Child(go, "LucyPos" + i).transform);
            camp.CameraPos = Scenes.Child(go, "CameraPos").transform;
            camp.CampAni = go.AddComponent<Animator>();
            camp.ObjectLight_Main = Inactive(go, "ObjectLight_Main");
            camp.Light1 = Inactive(go, "Light1").AddComponent<DLight>();
            camp.Light2 = Inactive(go, "Light2").AddComponent<DLight>();
            camp.EnableObjects = new List<GameObject> { Inactive(go, "CampObjects") };
            camp.CampEffect = Scenes.Child(go, "CampEffect").AddComponent<StageMapChange>();
            camp.CampUIObject = Resources.Load<GameObject>(CampUI);

            GameObject vending = Scenes.Child(go, "Vending");
            vending.AddComponent<Vending>();
            camp.Vending = vending;

            // Along the camp's road, the way in: the save point; the way on: Huz's donation box, then the exit to the next stage,
            // or at the final camp (after the last stage's boss) the run's end as a clear.
            GameObject save = Scenes.Child(go, "SaveObject");
            SaveObject saveObject = save.AddComponent<SaveObject>();
            saveObject.MyEventObj = Interact(save, -8f, saveObject, nameof(SaveObject.Savedial));
            saveObject.Stop = save.AddComponent<PlayerStop>();
            saveObject.Stop.enabled = false;
            saveObject.Save = Dialogues.Talk(save, "Save", Dialogues.Ask("Save", "Save the run and quit to the title?",
                Dialogues.Option("Save and quit", null, nameof(SaveObject.SaveAndQuit)), Dialogues.Option("Not now", null)));
            camp.SaveObject = save;

            camp.HuzUnlock = Scenes.Child(go, "HuzUnlock");
            HuzUnlockBox box = camp.HuzUnlock.AddComponent<HuzUnlockBox>();
            Interact(camp.HuzUnlock, 6f, box, nameof(HuzUnlockBox.Active));
            box.Box = camp.HuzUnlock.GetComponent<BoxCollider2D>();
            box.HuzUnlockDial = Dialogues.Talk(camp.HuzUnlock, "HuzUnlock",
                Dialogues.Ask("Box", "*Huz\nA donation box: \"7000 gold brings the Queen back.\"",
                    Dialogues.Option("Put in 500 gold", "Thanks", nameof(HuzUnlockBox.Gold), nameof(HuzUnlockBox.NeedGold)), Dialogues.Option("Leave", null)),
                Dialogues.Say("Thanks", "The coins clink into the box."));

            if (final)
            {
                GameObject end = Scenes.Child(go, "EarlyEnd");
                Interact(end, 12f, end.AddComponent<global::EarlyEnd>(), nameof(global::EarlyEnd.Clear));
            }
            else
                Interact(Scenes.Child(go, "Exit"), 12f, camp, nameof(global::Camp.NextMap));
        }

        // A camp object x along the road from the fire, used with E: its event calls target's method.
        static EventObject Interact(GameObject go, float x, Component target, string method)
        {
            go.transform.localPosition = new Vector3(x, 0f, 0f);
            EventObject ev = Field.Usable(go, new Vector2(3f, 2f));
            Scenes.On(ev.TargetEvent, target, method);
            return ev;
        }

        static GameObject Inactive(GameObject parent, string name)
        {
            GameObject go = Scenes.Child(parent, name);
            go.SetActive(false);
            return go;
        }

        // The click goes to the copy's window (a field reference, so Instantiate points it at the copy).
        static ChoiceButton Button(GameObject parent, string name, string label, Component target, string method)
        {
            GameObject go = Scenes.Child(parent, name);
            ChoiceButton button = go.AddComponent<ChoiceButton>();
            button.text = go.AddComponent<TextMeshProUGUI>();
            button.text.text = label;
            button.MyAni = go.AddComponent<Animator>();
            Scenes.OnClick(go, target, method);
            return button;
        }

        static InventoryManager Inventory(GameObject go, MonoBehaviour use)
        {
            GameObject inven = Scenes.Child(go, "Inven");
            InventoryManager manager = inven.AddComponent<InventoryManager>();
            manager.Align = Scenes.Child(inven, "Align");
            manager.UseScript = use;
            return manager;
        }
    }
}
