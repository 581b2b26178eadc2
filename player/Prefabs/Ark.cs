/*
 * Builds the Ark's prefabs by registering a builder for each of its Resources paths with
 * EngineLoop.RegisterPrefab; PrefabBuilders.Register finds this class's public static Register by
 * reflection and calls it. Each builder receives the new GameObject and adds the game's components
 * to it and to its named children, then wires fields, click hooks and ClipEvents timers. Prefabs
 * that refer to one another are fetched with Resources.Load inside the builder lambdas, so each
 * load happens when that builder runs, not during Register. Map lays out the hall around x 0 and
 * Lucy's room around x 100, linked by MapChange doors. It builds them through the Room, Change and
 * Interact helpers; Hub, Change and Interact are internal, so other builders can use them too.
 */
using System;
using System.Collections.Generic;
using Dialogical;
using TMPro;
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;

namespace PlayerHost.Prefabs
{
    /// <summary>
    /// The Ark: the map of FieldMaps_Map_Ark (the hub between runs, with Lucy's room) and the dialogue
    /// trees its people and objects hold.
    /// </summary>
    public static class Ark
    {
        /// <summary>
        /// The Resources paths the builders below are registered under; the other constants are
        /// also the paths other builders pass to Resources.Load to wire one prefab into another.
        /// </summary>
        public const string MapPath = "FieldMaps/Map_Ark_Map";
        public const string LabStart = "Prefebs/Ark/LabStartUI";
        public const string Lab = "Prefebs/Ark/ArkUpgrade";
        public const string LabStore = "Prefebs/Ark/LabStoreUI";
        public const string HopemodeInfo = "Prefebs/Ark/HopemodeinfoUI";
        public const string UpgradeButton = "Prefebs/Ark/ArkUpgradeButton";
        public const string UpgradeLine = "Prefebs/Ark/ArkUpgradeLine";
        public const string Code = "Prefebs/Ark/UI_Code";
        public const string ModeSelect = "Prefebs/Ark/UI_ModeSelect";
        public const string PartySelect = "Prefebs/Ark/StartPartySelect";
        public const string CharSelect = "Prefebs/Ark/CharacterButton";
        public const string Memory = "Prefebs/Ark/Memory1";

        /// <summary>
        /// Only stores builders against paths, so the order of these calls does not matter even
        /// where one builder loads another's path.
        /// </summary>
        public static void Register()
        {
            EngineLoop.RegisterPrefab(MapPath, Map);
            // The lab's start window is a plain shop hub whose LabUI is the upgrade tree prefab
            // registered under Lab below.
            EngineLoop.RegisterPrefab(LabStart, go => Hub(go).LabUI = Resources.Load<GameObject>(Lab));
            // The lab's shop during a run: the field shop's buy window on the lab's stock (PlayData.StoreItems).
            EngineLoop.RegisterPrefab(LabStore, go =>
            {
                // Hub adds the StoreUIMain, the menu, the animator and the close timer; this
                // builder adds only what sets the lab's shop apart.
                StoreUIMain store = Hub(go);
                store.FieldStore = true;
                store.BuyUI = Resources.Load<GameObject>(Events.BuyUI);
                store.IdentifyUI = Resources.Load<GameObject>(Events.IdentifyUI);
            });
            // The note shown at the Ark's door while a Hope mode run is kept: the door resumes it.
            EngineLoop.RegisterPrefab(HopemodeInfo, go => go.AddComponent<UI>());
            // The upgrade tree: buttons and lines are loaded as prefabs and, with UpgradeList as
            // their parent field, are laid out by ArkUpgrade itself.
            EngineLoop.RegisterPrefab(Lab, go =>
            {
                ArkUpgrade lab = go.AddComponent<ArkUpgrade>();
                lab.UpgradeList = Scenes.Child(go, "UpgradeList").transform;
                lab.UpgradeButton = Resources.Load<GameObject>(UpgradeButton);
                lab.Line = Resources.Load<GameObject>(UpgradeLine);
            });
            EngineLoop.RegisterPrefab(UpgradeButton, go =>
            {
                // The Button and the unlock Animator sit on the root, while the name, price and
                // icon live on children.
                ArkUpgradeButton button = go.AddComponent<ArkUpgradeButton>();
                button.NameText = Scenes.Child(go, "Name").AddComponent<TextMeshProUGUI>();
                button.PriceText = Scenes.Child(go, "Price").AddComponent<TextMeshProUGUI>();
                button.button = go.AddComponent<Button>();
                button.Icon = Scenes.Child(go, "Icon").AddComponent<Image>();
                button.UnlockAni = go.AddComponent<Animator>();
                // Skilldata and item are left null at build time.
                button.Skilldata = null;
                button.item = null;
            });
            // A line has no script of its own, only a text on its Text child.
            EngineLoop.RegisterPrefab(UpgradeLine, go => Scenes.Child(go, "Text").AddComponent<TextMeshProUGUI>());
            EngineLoop.RegisterPrefab(Code, go =>
            {
                // ConfirmButton is kept as a Transform, so its click hook is attached to that
                // Transform's GameObject and calls Check on this UI_Code.
                UI_Code code = go.AddComponent<UI_Code>();
                code.TextInput = Scenes.Child(go, "TextInput").AddComponent<TMP_InputField>();
                code.ConfirmButton = Scenes.Child(go, "Confirm").transform;
                Scenes.OnClick(code.ConfirmButton.gameObject, code, nameof(UI_Code.Check));
            });
            EngineLoop.RegisterPrefab(ModeSelect, go =>
            {
                // The main animator on the root plays the exit clip whose ClipEvents timer opens
                // the party select, while each mode choice has its own child animator that also
                // takes that mode's click.
                UI_ModeSelect mode = go.AddComponent<UI_ModeSelect>();
                mode.MainAni = go.AddComponent<Animator>();
                mode.HopeAni = Scenes.Child(go, "Hope").AddComponent<Animator>();
                mode.NomalAni = Scenes.Child(go, "Nomal").AddComponent<Animator>();
                Scenes.OnClick(mode.HopeAni.gameObject, mode, nameof(UI_ModeSelect.HopeSelect));
                Scenes.OnClick(mode.NomalAni.gameObject, mode, nameof(UI_ModeSelect.NomalSelect));
                // The end of the exit clip opens the party select.
                ClipEvents.Add(go, "ModeSelectExit", (0.5f, mode, nameof(UI_ModeSelect.PartySelect)));
            });
            EngineLoop.RegisterPrefab(CharSelect, go =>
            {
                // Face is left null while FaceTrans points at its place.
                CharacterButton button = go.AddComponent<CharacterButton>();
                button.FaceTrans = Scenes.Child(go, "Face").transform;
                button.Face = null;
                button.SelectObject = Scenes.Child(go, "Select");
                button.LockObject = Scenes.Child(go, "LockObject");
                button.LevelupObject = Scenes.Child(go, "Levelup");
                // The level-up mark, the lock picture and the clear aura all start hidden; only
                // their GameObjects are switched off, and their components are still added and
                // kept.
                button.LevelupObject.SetActive(false);
                button.Role = Scenes.Child(go, "Role").AddComponent<Image>();
                GameObject locked = Scenes.Child(go, "Lock");
                locked.SetActive(false);
                button.LockImage = locked.AddComponent<Image>();
                GameObject aura = Scenes.Child(go, "ClearAura");
                aura.SetActive(false);
                button.ClearAura = aura.AddComponent<Image>();
                button.MainFrame = go.AddComponent<Image>();
            });
            EngineLoop.RegisterPrefab(PartySelect, PartySelectWindow);
            // Story_7's memory: an image that closes at the end of its clip.
            EngineLoop.RegisterPrefab(Memory, go =>
            {
                // With an empty State and no Bool, ClipEvents.Update never resets, so Delete fires
                // once 2 seconds of play have built up, unless an Animator on the object stands at
                // speed 0.
                go.AddComponent<Image>();
                ClipEvents.Add(go, "", (2f, go.AddComponent<UI>(), nameof(UI.Delete)));
            });
        }

        /// <summary>
        /// A shop hub (StoreUIMain) with its menu's place, animator and NPC image. Its close clip played with "Back" on (its
        /// Leave) ends the window; the Main_Close of a window it opens does not.
        /// </summary>
        internal static StoreUIMain Hub(GameObject go)
        {
            // Every hub needs these three children: MainMenuButtons, BackNPC and the root's own
            // Animator, which ClipEvents reads.
            StoreUIMain store = go.AddComponent<StoreUIMain>();
            store.MainMenuButtons = Scenes.Child(go, "MainMenuButtons").transform;
            store.MainAni = go.AddComponent<Animator>();
            store.BackNPCImage = Scenes.Child(go, "BackNPC").AddComponent<Image>();
            // ClipEvents.Update resets its clock on every frame where the state is not Main_Close
            // or the Back bool is off. With Back on, SelfDestroy fires after 0.5 s in that state,
            // and leaving the state before then starts the count again from 0.
            ClipEvents.Add(go, "Main_Close", (0.5f, store, nameof(StoreUIMain.SelfDestroy))).Bool = "Back";
            return store;
        }

        /// <summary>The Ark's windows that UIManager opens, as the Field scene holds them.</summary>
        public static void Field(UIManager ui)
        {
            // These three UIManager fields hold the prefabs registered above, not instances.
            ui.CodeUI = Resources.Load<GameObject>(Code);
            ui.ModeSelectUI = Resources.Load<GameObject>(ModeSelect);
            ui.PartyAddUI = Resources.Load<GameObject>(PartySelect);
            // The TimeMoney counter, shown in the Ark between runs.
            ui.TimeMoney = Scenes.Child(ui.MainCanvas.gameObject, "TimeMoney");
            // The counter's text is a legacy UI Text on the Text child of TimeMoney, a child of
            // the main canvas.
            ui.TimeMoneyText = Scenes.Child(ui.TimeMoney, "Text").AddComponent<Text>();
        }

        static void PartySelectWindow(GameObject go)
        {
            // CharSelect is the button prefab the window instances per character into Align.
            StartPartySelect select = go.AddComponent<StartPartySelect>();
            select.CharSelect = Resources.Load<GameObject>(CharSelect);
            select.Align = Scenes.Child(go, "Align").transform;
            GameObject info = Scenes.Child(go, "Info");
            select.Name = Scenes.Child(info, "Name").AddComponent<TextMeshProUGUI>();
            select.Role = Scenes.Child(info, "Role").AddComponent<Image>();
            select.ClearText = Scenes.Child(info, "ClearText").AddComponent<TextMeshProUGUI>();
            select.Desc = Scenes.Child(info, "Desc").AddComponent<TextMeshProUGUI>();
            select.PassiveName = Scenes.Child(info, "PassiveName").AddComponent<TextMeshProUGUI>();
            select.PassiveImage = Scenes.Child(info, "PassiveImage").AddComponent<Image>();
            select.InfoAni = info.AddComponent<Animator>();
            // The value Scenes.OnClick returns is kept as InputButton; the click calls Select.
            select.InputButton = Scenes.OnClick(Scenes.Child(info, "InputButton"), select, nameof(StartPartySelect.Select));
            select.Illust = Scenes.Child(info, "Illust").transform;
            select.IllustView = Scenes.Child(info, "IllustView").transform;
            select.StartButton = Scenes.Child(go, "StartButton");
            GameObject saved = Scenes.Child(go, "SavedItem");
            saved.SetActive(false);
            // The kept items are shown by an InventoryManager on the hidden SavedItem child, with
            // Align as its layout child.
            select.SavedItem = saved.AddComponent<InventoryManager>();
            select.SavedItem.Align = Scenes.Child(saved, "Align");
            GameObject party = Scenes.Child(go, "Selected");
            // The party has three slots, found as children Slot0, Slot1 and Slot2 of Selected,
            // each with Face, a Lock that starts hidden, and Out.
            select.Selected = new SelectedAlly[3];
            for (int i = 0; i < select.Selected.Length; i++)
            {
                GameObject slot = Scenes.Child(party, "Slot" + i);
                SelectedAlly ally = slot.AddComponent<SelectedAlly>();
                ally.FaceImage = Scenes.Child(slot, "Face");
                ally.Lock = Scenes.Child(slot, "Lock");
                ally.Lock.SetActive(false);
                ally.Out = Scenes.Child(slot, "Out");
                select.Selected[i] = ally;
            }
            select.Apll = Scenes.Child(go, "Apply").transform;
            // Apply is hooked with an extra false argument, unlike the other click hooks here.
            Scenes.OnClick(select.Apll.gameObject, select, nameof(StartPartySelect.Apply), false);
            select.SelectDifficulty = Scenes.Child(go, "SelectDifficulty");
            select.CasualButton = Scenes.Child(select.SelectDifficulty, "Casual").AddComponent<Image>();
            select.OriginButton = Scenes.Child(select.SelectDifficulty, "Origin").AddComponent<Image>();
            select.OriginNButton = Scenes.Child(select.SelectDifficulty, "OriginN").AddComponent<Image>();
            // Only the Origin and OriginN images get click hooks here; Casual gets an Image but no
            // hook.
            Scenes.OnClick(select.OriginButton.gameObject, select, nameof(StartPartySelect.SelectOrigin));
            Scenes.OnClick(select.OriginNButton.gameObject, select, nameof(StartPartySelect.SelectOriginN));
            select.CasualObject = Scenes.Child(select.SelectDifficulty, "CasualInfo");
            select.ExpertObject = Scenes.Child(select.SelectDifficulty, "ExpertInfo");
            select.IllustViewAni = Scenes.Child(go, "IllustViewAni").AddComponent<Animator>();
            // The mode shown (Hope or Normal); a click goes back to the mode select.
            select.ModeSelectObject = Scenes.Child(go, "ModeSelect");
            Scenes.OnClick(select.ModeSelectObject, select, nameof(StartPartySelect.ModeChange));
            select.HopeModeView = Scenes.Child(select.ModeSelectObject, "HopeMode");
            select.NomalModeView = Scenes.Child(select.ModeSelectObject, "NomalMode");
            // The first party of all is told by Lucy as it is applied.
            Dialogues.Talk(go, "PartySelectFirst", "Lucy: 같이 가자.");
        }

        static void Map(GameObject go)
        {
            // ArkCode is the hub every part of the map below is wired into.
            ArkCode ark = go.AddComponent<ArkCode>();

            // The hall: NPCs, lab, vending machine, mirror and the doors to a run.
            GameObject main = Room(go, "MainArk", "Ark");
            // The hall's door spot at the origin is the arrival point for the room's two doors and
            // for the return and stage-start moves.
            ark.MainArk = main;
            GameObject hallDoorPos = Scenes.Child(main, "LucyRoomDoorPos");
            hallDoorPos.transform.position = new Vector3(0f, 0f, 0f);
            ark.NPCs = Scenes.Child(main, "NPCs");
            // Each NPC is an EventObject whose use calls ArkCode; its talks are built on the NPC,
            // or for Miya's second talk on her Talk2 child.
            GameObject miya = Interact(ark.NPCs, "Miya", new Vector3(0f, -3f, 0f), ark, nameof(ArkCode.TalkMiya));
            ark.MiyaTalk1 = Dialogues.Talk(miya, "MiyaTalk1", "Miya: 어서 와, 루시.");
            ark.MiyaTalk2 = Dialogues.Talk(Scenes.Child(miya, "Talk2"), "MiyaTalk2", "Miya: 또 왔네.");
            GameObject azar = Interact(ark.NPCs, "Azar", new Vector3(0f, -6f, 0f), ark, nameof(ArkCode.TalkAzar));
            ark.AzarTalks = new List<Dialogue> { Dialogues.Talk(azar, "AzarTalk", "Azar: ...") };
            // Five unlockable main NPCs (MainNPC0 to MainNPC4) and three quest NPCs (QuestNPC0 to
            // QuestNPC2) are collected by name into ArkCode's lists.
            for (int i = 0; i < 5; i++)
                ark.UnlockMainNPCList.Add(Scenes.Child(ark.NPCs, "MainNPC" + i));
            for (int i = 0; i < 3; i++)
                ark.UnlockQuestNPCList.Add(Scenes.Child(ark.NPCs, "QuestNPC" + i));
            ark.Rerin = Scenes.Child(main, "Rerin");
            // Loaded when Map runs, so these resolve through the builders registered above.
            ark.LabStartUI = Resources.Load<GameObject>(LabStart);
            ark.LabStoreUI = Resources.Load<GameObject>(LabStore);
            ark.HopemodeinfoUI = Resources.Load<GameObject>(HopemodeInfo);
            // The lab point calls ArkCode.Store.
            Interact(main, "Lab", new Vector3(-3f, 0f, 0f), ark, nameof(ArkCode.Store));
            // The mirror: Lucy's clothes, the cat costume once it is bought.
            GameObject mirror = Scenes.Child(main, "Mirror");
            mirror.AddComponent<Mirror>();
            // Using the mirror activates its own Dialogue, whose options name events by string.
            Interact(mirror, new Vector3(-6f, 0f, 0f), Dialogues.Talk(mirror, "Mirror", Dialogues.Ask("Ask", "Lucy: 무엇을 입을까?",
                Dialogues.Option("평상복", null, "ChangeNomal"),
                Dialogues.Option("고양이 옷", null, "ChangeCat", "NeedCat"),
                Dialogues.Option("그만두기", null))), nameof(Dialogue.Activate));
            GameObject vending = Scenes.Child(main, "Vending");
            ark.Vending = vending;
            // The machine gets a back reference to ArkCode, and its dialogue is built on the same
            // object.
            Vending machine = vending.AddComponent<Vending>();
            machine.arkcode = ark;
            Interact(vending, new Vector3(-9f, 0f, 0f), Dialogues.Talk(vending, "Vending", Dialogues.Ask("Ask", "Vending: 무엇을 할까?",
                Dialogues.Option("고양이 옷 (200)", null, "BuyCatCustome", "NeedTimeMoney"),
                Dialogues.Option("코드 입력", null, "arkcodeinput"),
                Dialogues.Option("그만두기", null))), nameof(Dialogue.Activate));
            // The kept Hope mode run's sign: using it offers to end that run (its talks are on the machine, whose events they call).
            ark.HopemodeObject = Interact(main, "HopemodeObject", new Vector3(6f, -3f, 0f), machine, nameof(Vending.HopeModeObject));
            // These two talks live on the vending object but are stored on the machine, so
            // HopeModeObject can play them.
            machine.HopemodeExitDial = Dialogues.Talk(vending, "HopemodeExit", Dialogues.Ask("Ask", "Lucy: 희망 모드를 끝낼까?",
                Dialogues.Option("끝낸다", null, nameof(Vending.HopemodeExit)),
                Dialogues.Option("그만두기", null)));
            machine.HopemodeExitDial_End = Dialogues.Talk(vending, "HopemodeExit_End", "Lucy: 희망 모드는 끝났다.");
            ark.Try1Arkobject = Scenes.Child(main, "Try1Ark");
            ark.Story_7 = Story7(main, ark);
            ark.ReturnArkCol = Scenes.Child(main, "ReturnArkCol");
            // Both start doors sit at x 12 and call GoArk; ArkCode keeps each one in its own
            // field.
            ark.GameStartDoor_Start = Interact(main, "GameStartDoor_Start", new Vector3(12f, 0f, 0f), ark, nameof(ArkCode.GoArk));
            ark.GameStartDoor = Interact(main, "GameStartDoor", new Vector3(12f, 0f, 0f), ark, nameof(ArkCode.GoArk));
            // The door to the first stage, used once the party is chosen.
            GameObject stageDoor = Scenes.Child(main, "StageDoor");
            // The stage door's use calls Trigger on a Door added to the door itself.
            Interact(stageDoor, new Vector3(15f, 0f, 0f), stageDoor.AddComponent<Door>(), nameof(Door.Trigger));
            GameObject hallToRoom = Scenes.Child(main, "DoorToLucyRoom");
            // Walking into this door at (0, 5) moves Lucy to the room's door spot at x 103 (hooked
            // at 367).
            hallToRoom.transform.position = new Vector3(0f, 5f, 0f);

            // Lucy's room: where each start wakes up.
            GameObject room = Room(go, "LucyRoom", "LucyRoom");
            ark.LucyRoom = room;
            // The room sits 100 units to the right of the hall, so both maps can exist at once
            // without overlapping.
            room.transform.position = new Vector3(100f, 0f, 0f);
            GameObject startPos = Scenes.Child(room, "LucyRoomStartPos");
            startPos.transform.position = new Vector3(100f, 0f, 0f);
            ark.LucyRoomStartPos = startPos.transform;
            ark.LucyRoomIn = Scenes.Child(room, "LucyRoomIn");
            ark.LucyRoomEventIn = Scenes.Child(room, "LucyRoomEventIn");
            // The prologue talk hangs on LucyRoomEventIn.
            ark.PrologueLucyRoom = Dialogues.Talk(ark.LucyRoomEventIn, "PrologueLucyRoom", "Lucy: ...여기는 내 방.");
            LucyRoom lucyRoom = room.AddComponent<LucyRoom>();
            GameObject roomDoorPos = Scenes.Child(room, "DoorPos");
            roomDoorPos.transform.position = new Vector3(103f, 0f, 0f);
            lucyRoom.StartDoor = Scenes.Child(room, "StartDoor");
            lucyRoom.NomalDoor = Scenes.Child(room, "NomalDoor");
            // Both room doors sit at x 106 and lead back to the hall's door spot at the origin;
            // both are walk-in changes.
            foreach (GameObject door in new[] { lucyRoom.StartDoor, lucyRoom.NomalDoor })
            {
                door.transform.position = new Vector3(106f, 0f, 0f);
                Change(door, hallDoorPos.transform, true);
            }
            Change(hallToRoom, roomDoorPos.transform, true);

            // The desk with the records found so far: it opens the journal viewer (its prefab's UI_Journals.Instanti).
            Interact(room, "Journals", new Vector3(100f, -3f, 0f), Resources.Load<GameObject>(Dialogues.JournalsPath).GetComponent<UI_Journals>(), nameof(UI_Journals.Instanti));

            GameObject lamp = Scenes.Child(room, "RoomSwitch");
            // The lamp takes E through its EventObject, flips the DLight on the Lamp child with
            // its own animator, and reaches the room's StageMapChange, which Room added.
            RoomSwitch roomSwitch = lamp.AddComponent<RoomSwitch>();
            Interact(lamp, new Vector3(98f, 3f, 0f), roomSwitch, nameof(RoomSwitch.Use));
            roomSwitch.LightAni = lamp.AddComponent<Animator>();
            roomSwitch.Lamp = Scenes.Child(room, "Lamp").AddComponent<DLight>();
            roomSwitch.Map = room.GetComponent<StageMapChange>();

            GameObject cut = Scenes.Child(room, "LucyRoomStartAni");
            // The wake-up cutscene starts disabled with no camera, player or last positions and no
            // dialogue.
            CutSceneMain cutScene = cut.AddComponent<CutSceneMain>();
            cutScene.MainAni = cut.AddComponent<Animator>();
            cutScene.CameraPos = null;
            cutScene.PlayerPos = null;
            cutScene.LastPos = null;
            cutScene.MyDial = null;
            cutScene.enabled = false;
            ark.LucyRoomStartAni = cutScene;

            // The moves the code makes itself.
            ark.MapChangeLucyRoom = Change(Scenes.Child(main, "MapChangeLucyRoom"), startPos.transform, false);
            // These have no collider (walk false), so they only move Lucy when ArkCode uses them:
            // into the room's start spot, or back to the hall's door spot.
            ark.ReturnArkChange = Change(Scenes.Child(main, "ReturnArkChange"), hallDoorPos.transform, false);
            ark.StageStartMap = Change(Scenes.Child(main, "StageStartMap"), hallDoorPos.transform, false);

            // The prologue of the first start: its last line blurs the screen and ends it.
            GameObject story = Scenes.Child(go, "Story_Zero");
            // Story_Zero's dialogue sits on its own object; its second line carries the |Blurstart
            // suffix.
            ark.story_0 = story.AddComponent<Story_Zero>();
            ark.story_0.mydial = Dialogues.Talk(story, "Story_Zero", "???: 루시, 일어나.", "???: 시간이 얼마 남지 않았어.|Blurstart");
            // The demo notice is a one-line talk on its own DemoNotice child.
            ark.DemoNotice = Dialogues.Talk(Scenes.Child(go, "DemoNotice"), "DemoNotice", "...");
        }

        /// <summary>
        /// The first return to the Ark in the story part (FieldSystem._ReturnArkStory1 switches it on): its clip's event
        /// shows a memory (Clock), then Story_8's talk, whose events show the clock tower (ClockScene) and, if Lucy turns
        /// back, end the scene in her room (SceneEnd).
        /// </summary>
        static GameObject Story7(GameObject main, ArkCode ark)
        {
            // Switched off at build time. Update does not run on an inactive object, so the 1 s
            // Clock timer at 427 only starts counting once the object is switched on.
            GameObject go = Scenes.Child(main, "Story_7");
            go.SetActive(false);
            Story_7 story = go.AddComponent<Story_7>();
            story.MainArk = ark;
            story.Memory1 = Resources.Load<GameObject>(Memory);
            // Memory is this class's own Memory prefab, and ClockT comes from the path Menus
            // names.
            story.ClockT = Resources.Load<GameObject>(Menus.ClockTower);
            GameObject eight = Scenes.Child(go, "Story_8");
            // The Story_8 cutscene lives on a child but has no positions set.
            story.Story_8 = eight.AddComponent<CutSceneMain>();
            story.Story_8.MainAni = eight.AddComponent<Animator>();
            story.Story_8.CameraPos = null;
            story.Story_8.PlayerPos = null;
            story.Story_8.LastPos = null;
            // On Story_7's object, so the talk's events reach it.
            story.Story_8.MyDial = Dialogues.Talk(go, "Story_8",
                Dialogues.Say("Line0", "Lucy: ...이건 누구의 기억이지?", "Line1"),
                Dialogues.Say("Line1", "Lucy: 시계 소리... 저 탑에서 들려.", "Ask", nameof(Story_7.ClockScene)),
                Dialogues.Ask("Ask", "Lucy: 시계를 멈추면 되돌릴 수 있을까?",
                    Dialogues.Option("시계를 멈춘다", null),
                    Dialogues.Option("방으로 돌아간다", null, nameof(Story_7.SceneEnd))));
            // With an empty State the timer never resets, and fired stays at its end after Clock.
            // Switching the object off and on again does not replay the event, because played and
            // fired persist on the component.
            ClipEvents.Add(go, "", (1f, story, nameof(Story_7.Clock)));
            return go;
        }

        // A room of the Ark: a field map the code switches on and off by its tag.
        static GameObject Room(GameObject parent, string name, string mapName)
        {
            // The FieldMap tag is set on the named child itself, and the map name is the one
            // passed in, which can differ from the child's name (MainArk holds "Ark").
            GameObject room = Scenes.Child(parent, name);
            room.tag = "FieldMap";
            StageMapChange map = room.AddComponent<StageMapChange>();
            map.MapName = mapName;
            map.VisualStage = true;
            return room;
        }

        internal static MapChange Change(GameObject go, Transform target, bool walk)
        {
            // SetParentMap is left null, and TargetPos is the spot Lucy lands on.
            MapChange change = go.AddComponent<MapChange>();
            change.TargetPos = target;
            change.CollMove = walk;
            change.SetParentMap = null;
            // A walk-in change gets a trigger BoxCollider2D so touching it moves Lucy; a change
            // without one only acts when code calls it, as with the three at 390 to 392.
            if (walk)
            {
                BoxCollider2D box = go.AddComponent<BoxCollider2D>();
                box.isTrigger = true;
            }
            return change;
        }

        // An object Lucy uses with E (or a right click) when she stands on it: its event calls target's method.
        internal static GameObject Interact(GameObject parent, string name, Vector3 pos, Component target, string method)
        {
            // This overload looks the child up by name, sets it up and returns it, so callers can
            // keep the object in ArkCode.
            GameObject go = Scenes.Child(parent, name);
            Interact(go, pos, target, method);
            return go;
        }

        internal static void Interact(GameObject go, Vector3 pos, Component target, string method)
        {
            // Sets the tag, places the object at the given world position and gives it a trigger
            // box. The EventObject points MainObject at the object itself, leaves both sprite
            // fields null, and routes its TargetEvent to the named method on target.
            go.tag = "EventObject";
            go.transform.position = pos;
            BoxCollider2D box = go.AddComponent<BoxCollider2D>();
            box.isTrigger = true;
            EventObject eo = go.AddComponent<EventObject>();
            eo.MainObject = go;
            eo.SpriteEvent = null;
            eo.SpriteBlur = null;
            Scenes.On(eo.TargetEvent, target, method);
        }
    }
}
