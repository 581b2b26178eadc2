using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.Video;

namespace PlayerHost.Prefabs
{
    /// <summary>
    /// The menu prefabs: the caution popup, the pause window, the game-over (loop) screen with its loop map and the
    /// endless scene, the tooltip, the one-time message and Hope mode's level-down window; only the parts the code reads,
    /// with the clicks of their buttons.
    /// </summary>
    public static class Menus
    {
        public const string Caution = "Menus/PauseCautionWindow";
        public const string Pause = "Menus/PauseWindow";
        public const string GameOver = "Menus/GameOverUI";
        public const string LoopMap = "Menus/LoopMap";
        public const string Endless = "Menus/EndlessScene";
        public const string FirstEnding = "Menus/FirstEnding";
        public const string ClockTower = "Menus/ClockTower";
        public const string Dream = "FieldMaps/Map_Dream1_Map";
        public const string DebugLoad = "Menus/UI_DebugLoadWindow";
        public const string DebugLoadBox = "Menus/DebugLoadBox";
        public const string AllItemView = "Menus/AllItemViewUI";
        public const string AllBuffView = "Menus/AllBuffView";
        public const string ToolTip = "Prefebs/ToolTipWindow";
        public const string UnknownText = "Menus/UnknownText";
        public const string HopeModeLevelDown = "Menus/HopeModeLevelDown";

        public static void Register()
        {
            EngineLoop.RegisterPrefab(Caution, go =>
            {
                PauseCautionWindow caution = go.AddComponent<PauseCautionWindow>();
                caution.Desc = Scenes.Text(go, "Desc");
                Scenes.OnClick(Scenes.Child(go, "Apply"), caution, "Apply");
                Scenes.OnClick(Scenes.Child(go, "Cancel"), caution, "Cancel");
            });

            EngineLoop.RegisterPrefab(Pause, go =>
            {
                PauseWindow pause = go.AddComponent<PauseWindow>();
                pause.Cautionwindow = Resources.Load<GameObject>(Caution);
                pause.Buttons = new List<OptionButton>();
                string[] names = { "Continue", "Restart", "CharSelect", "Option", "Quit" };
                string[] clicks = { "Continue", "Restart", "CharSelect", "OpenGameOption", "QuitGame" };
                for (int i = 0; i < names.Length; i++)
                {
                    GameObject button = Scenes.Child(go, names[i]);
                    pause.Buttons.Add(Option(button, names[i]));
                    Scenes.OnClick(button, pause, clicks[i]);
                }
            });

            EngineLoop.RegisterPrefab(GameOver, go =>
            {
                LoopScript loop = go.AddComponent<LoopScript>();
                // It waits in the inventory layer, where ArkCode.LucyRoomStart looks for it after Field reloads.
                loop.OnInven = true;
                loop.DisableBack = true;
                loop.IgnorPause = true;
                // A prefab holds no scene object: the Ark hands itself over when Lucy's room starts.
                loop.MainArkCode = null;
                loop.TimeAni = go.AddComponent<Animator>();
                loop.NumText = Scenes.Text(go, "NumText");
                loop.GameoverMessage = Scenes.Text(go, "GameoverMessage");
                loop.GameoverMainText = Scenes.Text(go, "GameoverMainText");
                loop.loopnum = Scenes.Text(go, "LoopNum");
                loop.loopnumplus = Scenes.Text(go, "LoopNumPlus");
                loop.NowUseText = Scenes.Text(go, "NowUseText");
                GameObject clear = Scenes.Child(go, "Clear");
                clear.SetActive(false);
                loop.ClearAni = clear.AddComponent<Animator>();
                loop.ClearTime = Scenes.Text(clear, "ClearTime");
                loop.ClearCanvas = go.AddComponent<CanvasGroup>();
                loop.LoopMapObject = Resources.Load<GameObject>(LoopMap);
                loop.Endlessob = Resources.Load<GameObject>(Endless);
                // The loop screen's clips (the game-over clip it opens with, LoopNomal, ClearLoopNone) type the farewell 2 s in.
                ClipEvents.Add(go, "", (2f, loop, nameof(LoopScript.Timerstart)));
                go.AddComponent<LoopScreenEnd>().Loop = loop;
            });

            EngineLoop.RegisterPrefab(LoopMap, go =>
            {
                GameObject map = Scenes.Child(go, "LoopMap");
                global::LoopMap loopMap = map.AddComponent<global::LoopMap>();
                loopMap.Objects = Scenes.Child(map, "Objects").transform;
                GameObject time = Scenes.Child(go, "TimeObject");
                Scenes.Child(time, "Clock").AddComponent<Animator>();
                time.SetActive(false);
                loopMap.TimeObject = time;
            });

            // The first dream (FieldMaps_Map_Dream1), where LoopScript.BedStart takes Lucy: a room of its own, its move there,
            // and its cutscene, whose last event wakes her in the Ark (EndScene).
            EngineLoop.RegisterPrefab(Dream, go =>
            {
                go.tag = "FieldMap";
                StageMapChange map = go.AddComponent<StageMapChange>();
                map.MapName = "Dream1";
                map.VisualStage = true;
                GameObject start = Scenes.Child(go, "StartPos");
                start.transform.position = new Vector3(0f, -200f, 0f);
                Ark.Change(go, start.transform, false);
                Dream1Triggers dream = go.AddComponent<Dream1Triggers>();
                ClipEvents.Add(go, "", (1f, dream, nameof(Dream1Triggers.BodyFallSound)), (2f, dream, nameof(Dream1Triggers.ShakeCam)),
                    (3f, dream, nameof(Dream1Triggers.Hanging)), (6f, dream, nameof(Dream1Triggers.EndScene)));
            });

            EngineLoop.RegisterPrefab(Endless, go =>
            {
                EndlessScene endless = go.AddComponent<EndlessScene>();
                endless.TPro = Scenes.Text(go, "Text");
                endless.FirstClearRestartScene = go.AddComponent<VideoPlayer>();
                endless.render = Scenes.Child(go, "Render").AddComponent<UnityEngine.UI.RawImage>();
                GameObject last = Scenes.Child(go, "LastScene");
                last.SetActive(false);
                endless.LastScene = last;
            });

            // Hope mode's level-down window (UIManager.HopemodeLevelDownUI): its button lowers HopeModeLevel.
            EngineLoop.RegisterPrefab(HopeModeLevelDown, go =>
            {
                go.AddComponent<UI>();
                Scenes.OnClick(Scenes.Child(go, "LevelDown"), go.AddComponent<global::HopeModeLevelDown>(), nameof(global::HopeModeLevelDown.LevelDown));
            });

            // A tooltip: the text its callers write, and the fitter that sizes the window to it.
            EngineLoop.RegisterPrefab(ToolTip, go =>
            {
                go.AddComponent<ToolTipWindow>().Description = Scenes.Text(go, "Description");
                go.AddComponent<UnityEngine.UI.ContentSizeFitter>();
            });

            // The one-time message of the first Esc with one living member: typed into its text, then the pause opens.
            EngineLoop.RegisterPrefab(UnknownText, go =>
            {
                global::UnknownText unknown = go.AddComponent<global::UnknownText>();
                unknown.Content = Scenes.Child(go, "Content").transform;
                unknown.NowUseText = Scenes.Text(unknown.Content.gameObject, "Text");
            });

            // The endings: placed with Misc.UIInst (PositionSave names the parent).
            EngineLoop.RegisterPrefab(FirstEnding, go =>
            {
                Place(go, "MainUICanvas");
                FirstEndingCode ending = go.AddComponent<FirstEndingCode>();
                ending.MainText = Scenes.Text(go, "MainText");
                ending.Fade = go.AddComponent<Animator>();
                ending.MaxText = "[t0.5]The clock stops.\n[long0.05]Time[lend] runs on.";
            });

            EngineLoop.RegisterPrefab(ClockTower, go =>
            {
                Place(go, "FieldMap");
                ClockTowerMap tower = go.AddComponent<ClockTowerMap>();
                tower.ClockAni = Scenes.Child(go, "Clock").AddComponent<Animator>();
                tower.MainClockTower = go.AddComponent<Animator>();
                tower.BlackHoleAni = Scenes.Child(go, "BlackHole").AddComponent<Animator>();
                tower.MaxTimeFloat = 3f;
                tower.HandParticle = new List<ParticleSystem>();
                for (int i = 0; i < 2; i++)
                    tower.HandParticle.Add(Scenes.Child(go, "Hand" + i).AddComponent<ParticleSystem>());
                // Before the first ending the loop it starts is that ending's text.
                tower.LoopObject = Resources.Load<GameObject>(FirstEnding);
                // Its first clip starts it: E turns the clock once the tower and the camera have played their start.
                ClipEvents.Add(go, "", (0f, tower, nameof(ClockTowerMap.ClockTowerStart)));
            });

            RegisterDebug();
            RegisterViews();
        }

        /// <summary>The debug save loader (the "load" cheat): a box per save under Debug/, with its party and stage.</summary>
        public static void RegisterDebug()
        {
            EngineLoop.RegisterPrefab(DebugLoad, go =>
            {
                UI_DebugLoadWindow window = go.AddComponent<UI_DebugLoadWindow>();
                window.DebugLoadBoxs = Resources.Load<GameObject>(DebugLoadBox);
                window.LoadBoxPos = Scenes.Child(go, "LoadBoxPos").transform;
            });

            EngineLoop.RegisterPrefab(DebugLoadBox, go =>
            {
                global::DebugLoadBox box = go.AddComponent<global::DebugLoadBox>();
                box.Partys = new List<TextMeshProUGUI>();
                for (int i = 0; i < 4; i++)
                    box.Partys.Add(Scenes.Text(go, "Party" + i));
                box.Mapname = Scenes.Text(go, "Mapname");
                Scenes.OnClick(Scenes.Child(go, "Load"), box, "Load");
                Scenes.OnClick(Scenes.Child(go, "Delete"), box, "Delete");
            });
        }

        /// <summary>DebugScript's views: every item, every buff.</summary>
        static void RegisterViews()
        {
            EngineLoop.RegisterPrefab(AllItemView, go =>
            {
                go.AddComponent<UI>();
                go.AddComponent<InventoryManager>().Align = Scenes.Child(go, "Align");
            });

            EngineLoop.RegisterPrefab(AllBuffView, go =>
            {
                go.AddComponent<UI>();
                go.AddComponent<global::AllBuffView>().Align = Scenes.Child(go, "Align").transform;
            });
        }

        /// <summary>
        /// The developers' DebugScript with its buttons (ItemCheck, BuffCheck, DebugSkillCheck) and the dialogue F11 plays,
        /// on the interface canvas.
        /// </summary>
        public static void DebugTools(GameObject canvas)
        {
            GameObject go = Scenes.Child(canvas, "DebugScript");
            DebugScript debug = go.AddComponent<DebugScript>();
            debug.Debug = Scenes.Child(go, "DebugDialogue").AddComponent<Dialogue>();
            debug.Debug.tree = Dialogues.Tree("Debug", Dialogues.Say("Line0", "*Lucy\nDebug."));
            foreach (string button in new[] { "ItemCheck", "BuffCheck", "DebugSkillCheck" })
                Scenes.OnClick(Scenes.Child(go, button), debug, button);
        }

        /// <summary>
        /// The title's menu on its canvas: the menu shows once a key is pressed (the animator's "Start"), the credits while
        /// "Cradit" is set; each button's On Click calls MainSceneScript. Gives the canvas animator (MainSceneScript.UI).
        /// </summary>
        public static Animator Title(GameObject canvas, MainSceneScript title)
        {
            TitleAnimation animation = canvas.AddComponent<TitleAnimation>();
            animation.UI = canvas.AddComponent<Animator>();
            animation.PressAnyKey = Scenes.Text(canvas, "PressAnyKey").gameObject;
            animation.PressAnyKey.GetComponent<TextMeshProUGUI>().text = I2.Loc.ScriptLocalization.UI_Main.PressAnyKey;
            animation.Menu = Scenes.Child(canvas, "Menu");
            animation.Credits = Scenes.Child(canvas, "Credits");
            Scenes.Text(animation.Credits, "Text").text = "Credits";
            string[] names = { "Start", "Option", "Language", "Credit", "Quit" };
            string[] clicks = { "GameStart", "Option", "LanguageButton", "CraditOpen", "QuitGame" };
            for (int i = 0; i < names.Length; i++)
                Scenes.OnClick(Scenes.Child(animation.Menu, names[i]), title, clicks[i]);
            title.StartGameText = Scenes.Text(animation.Menu.transform.Find("Start").gameObject, "StartGameText");
            title.StartGameText.text = I2.Loc.ScriptLocalization.UI_Main.Start;
            Scenes.OnClick(Scenes.Child(animation.Credits, "Back"), title, "CraditBack");
            animation.Menu.SetActive(false);
            animation.Credits.SetActive(false);
            return animation.UI;
        }

        /// <summary>
        /// An OptionButton (the pause's and the option menu's) on go: its animator, whose "inter" (interactable) starts on,
        /// and its label in Content, which OptionButton copies into Mask.
        /// </summary>
        internal static OptionButton Option(GameObject go, string label)
        {
            OptionButton option = go.AddComponent<OptionButton>();
            option.ButtonAni = go.AddComponent<Animator>();
            UnityEditor.Animations.AnimatorController interactable = new UnityEditor.Animations.AnimatorController();
            interactable.AddParameter(new AnimatorControllerParameter { name = "inter", type = AnimatorControllerParameterType.Bool, defaultBool = true });
            option.ButtonAni.runtimeAnimatorController = interactable;
            option.Content = Scenes.Child(go, "Content").transform;
            option.Mask = Scenes.Child(go, "Mask").transform;
            Scenes.Text(option.Content.gameObject, "Text").text = label;
            go.AddComponent<OptionButtonAnimation>();
            return option;
        }

        internal static void Place(GameObject go, string parent)
        {
            PositionSave place = go.AddComponent<PositionSave>();
            place.ParentName = parent;
            place.Scale = Vector3.one;
        }

    }

    /// <summary>The title canvas's animator states: the key prompt, then the menu ("Start"), the credits ("Cradit").</summary>
    public class TitleAnimation : MonoBehaviour
    {
        public Animator UI;
        public GameObject PressAnyKey, Menu, Credits;

        void LateUpdate()
        {
            PressAnyKey.SetActive(!UI.GetBool("Start"));
            Menu.SetActive(UI.GetBool("Start") && !UI.GetBool("Cradit"));
            Credits.SetActive(UI.GetBool("Cradit"));
        }
    }

    /// <summary>
    /// The loop screen's end (its animator's transition on the loop map's "End", which the animator stand-in does not
    /// play): the player wakes (BedStart) and the screen closes.
    /// </summary>
    public class LoopScreenEnd : MonoBehaviour
    {
        public LoopScript Loop;
        bool woke;

        void Update()
        {
            if (!woke && Loop.TimeAni.GetBool("End"))
            {
                woke = true;
                Loop.BedStart();
                Loop.Delete();
            }
        }
    }

    /// <summary>The animator of an OptionButton: its "inter" state makes the button clickable or not.</summary>
    public class OptionButtonAnimation : MonoBehaviour
    {
        void LateUpdate()
        {
            UnityEngine.UI.Button button = GetComponent<UnityEngine.UI.Button>();
            if (button != null)
                button.interactable = GetComponent<Animator>().GetBool("inter");
        }
    }
}
