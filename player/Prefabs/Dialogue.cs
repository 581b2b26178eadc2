using System.Collections.Generic;
using Dialogical;
using TMPro;
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;

namespace PlayerHost.Prefabs
{
    /// <summary>
    /// Dialogues and what shows around them: the dialogue box's content, dialogue trees built from plain data (Tree,
    /// Say, Ask, Branch, Ref), the voice records, the tutorial pages, the unlock popup, the journal image, and the
    /// collection panel.
    /// </summary>
    public static class Dialogues
    {
        public const string ChoicePath = "Dialogue/ChoiceButton";
        public const string UnlockPath = "UI/UnlockWindow";
        public const string TutorialPath = "UI/TutorialObject";
        public const string JournalImagePath = "UI/JournalImage";
        public const string CharacterCardPath = "UI/CharacterCard";
        public const string StoryHelpPath = "UI/StoryHelp";
        public const string JournalsPath = "UI/Journals";
        public const string TutorialStagePath = "Field/TutorialTriggers";

        public static void Register()
        {
            EngineLoop.RegisterPrefab(ChoicePath, go =>
            {
                go.AddComponent<Animator>();
                GameObject button = Scenes.Child(go, "Button");
                ChoiceButton choice = button.AddComponent<ChoiceButton>();
                choice.text = Scenes.Child(button, "Text").AddComponent<TextMeshProUGUI>();
                choice.MyAni = button.AddComponent<Animator>();
            });
            EngineLoop.RegisterPrefab(UnlockPath, go =>
            {
                UnlockWindow window = go.AddComponent<UnlockWindow>();
                window.Title = Scenes.Child(go, "Title").AddComponent<TextMeshProUGUI>();
                window.Desc = Scenes.Child(go, "Desc").AddComponent<TextMeshProUGUI>();
                window.Icon = Scenes.Child(go, "Icon").AddComponent<Image>();
                GameObject close = Scenes.Child(go, "Button");
                window.ButtonText = Scenes.Child(close, "Text").AddComponent<TextMeshProUGUI>();
                Scenes.OnClick(close, window, nameof(UI.Delete));
            });
            EngineLoop.RegisterPrefab(TutorialPath, go =>
            {
                go.AddComponent<Animator>();
                TutorialObject tutorial = go.AddComponent<TutorialObject>();
                GameObject window = Scenes.Child(go, "Window");
                tutorial.Window = (RectTransform)window.transform;
                Scenes.Child(window, "Text").AddComponent<TextMeshProUGUI>();
                GameObject video = Scenes.Child(window, "Video");
                video.AddComponent<UnityEngine.Video.VideoPlayer>();
                tutorial.MyImage = video.AddComponent<RawImage>();
                tutorial.ButtonObject = Scenes.Child(window, "Next");
                Scenes.OnClick(tutorial.ButtonObject, tutorial, nameof(TutorialObject.Out));
                tutorial.BlockRay = Scenes.Child(go, "BlockRay");
                ClipEvents.Add(go, "Tutorial_Off", (0.25f, tutorial, nameof(UI.Delete)));
            });
            EngineLoop.RegisterPrefab(JournalImagePath, go =>
            {
                go.AddComponent<UI>();
                go.AddComponent<Image>();
            });
            // The journal viewer; with no journal found yet it says so in a dialogue instead.
            EngineLoop.RegisterPrefab(JournalsPath, go =>
            {
                UI_Journals journals = go.AddComponent<UI_Journals>();
                GameObject inven = Scenes.Child(go, "Inven");
                journals.Inven = inven.AddComponent<InventoryManager>();
                journals.Inven.Align = Scenes.Child(inven, "Align");
                // A right click on a record is the viewer's to use.
                journals.Inven.UseScript = journals;
                journals.EmptyJ = Scenes.Child(go, "EmptyJ").AddComponent<Dialogue>();
                journals.EmptyJ.tree = Tree("Journals_Empty", Say("Line0", "*Lucy\nNo journal found yet."));
            });
            EngineLoop.RegisterPrefab(CharacterCardPath, go =>
            {
                CharacterPrefab card = go.AddComponent<CharacterPrefab>();
                Scenes.Child(Scenes.Child(go, "Frame"), "Face");
                card.CharacterName = Scenes.Child(go, "Name").AddComponent<TextMeshProUGUI>();
                card.CharacterRole = Scenes.Child(go, "Role").AddComponent<Image>();
            });
            // The tutorial stage's script object (FieldSystem.TutorialTriggers), placed on the stage map by DemoStart.
            EngineLoop.RegisterPrefab(TutorialStagePath, go =>
            {
                TutorialEventsCode code = go.AddComponent<TutorialEventsCode>();
                go.AddComponent<PlayerStop>().enabled = false;
                // Where the stage's fixed map (HexGenerator.TutorialMap) starts: its road east from hex (15, 18).
                Vector3 start = new Vector3(76f, 53.5f, 0f);
                code.StartPos = Scenes.Child(go, "StartPos").transform;
                code.StartPos.localPosition = start;
                code.NecklessPos = Scenes.Child(go, "NecklessPos").transform;
                code.NecklessAfterPos = Scenes.Child(go, "NecklessAfterPos").transform;
                code.NecklessAfterPos.localPosition = start + new Vector3(8f, 0f, 0f);
                code.StoryHelp = Resources.Load<GameObject>(StoryHelpPath);
                Dialogue memory0 = Scenes.Child(go, "Memory0Dial0").AddComponent<Dialogue>();
                memory0.tree = Tree("Tutorial_Memory0_0", Say("Line0", "*Lucy\nThis place... I have been here before."));
                Dialogue memory1 = Scenes.Child(go, "Memory0Dial1").AddComponent<Dialogue>();
                memory1.tree = Tree("Tutorial_Memory0_1", Say("Line0", "*Lucy\nThe necklace. It was here all along."));
                code.Memory0Dials = new[] { memory0, memory1 };
                // The clock in the grass: on the script object, so its events reach TutorialEventsCode.
                code.TimeShadeAni = Scenes.Child(go, "TimeShade").AddComponent<Animator>();
                Dialogue clock = go.AddComponent<Dialogue>();
                clock.tree = Tree("Tutorial_TimeShade",
                    Branch("Check", ("NotShown", "Leave"), (null, "Clock")),
                    Ask("Clock", "*루시\n풀밭에 시계가 떨어져 있다.",
                        Option("줍는다", "Taken", "GetTimeShade"),
                        Option("자세히 본다", "Clock", null, "NotShown"),
                        Option("그냥 둔다", "Back")),
                    Say("Taken", "*루시\n시계를 주웠다."),
                    Say("Leave", "*루시\n나중에 다시 오자."),
                    Ref("Back", "Leave"));
                // What Lucy uses on the stage: the clock (its talk), the necklace (its memory ends in the light's page),
                // the signpost (the map's page).
                Ark.Interact(code.TimeShadeAni.gameObject, start + new Vector3(4f, 0f, 0f), clock, nameof(Dialogue.Activate));
                Ark.Interact(code.NecklessPos.gameObject, start + new Vector3(8f, 0f, 0f), code, nameof(TutorialEventsCode.NeckClose));
                Scenes.On(code.NecklessPos.GetComponent<EventObject>().TargetEvent, code, nameof(TutorialEventsCode.NeckAfter));
                Ark.Interact(go, "Signpost", start + new Vector3(0f, 2.5f, 0f), code, nameof(TutorialEventsCode.TutoMapM));
            });
            // The help window shown when the tutorial stage's opening ends.
            EngineLoop.RegisterPrefab(StoryHelpPath, go =>
            {
                go.AddComponent<UI>();
                Scenes.Child(go, "Text").AddComponent<TextMeshProUGUI>().text = "WASD: move  E: interact  Tab: party";
            });
        }

        // --- the Field scene's parts ---

        /// <summary>The dialogue box, the popups UIManager opens and the tutorial pages, as the Field scene holds them.</summary>
        public static void Field(UIManager ui, TutorialSystem tutorials, FieldSystem field)
        {
            field.TutorialTriggers = Resources.Load<GameObject>(TutorialStagePath);
            // Lucy's skeleton: the tutorial fades its two separator slots (StageSystem.DemoStart).
            Spine.Unity.SkeletonAnimation lucy = field.Player.transform.Find("Lucy").gameObject.AddComponent<Spine.Unity.SkeletonAnimation>();
            lucy.separatorSlotNames = new[] { "separator_front", "separator_back" };
            field.Player.GetComponent<PlayerController>().Spinedata = lucy;
            // Her draw order by height (the tutorial's necklace memory updates it after moving her).
            ObjectSort sort = lucy.gameObject.AddComponent<ObjectSort>();
            sort.Spine = true;
            sort.MR = lucy.gameObject.AddComponent<MeshRenderer>();
            field.Player.GetComponent<PlayerController>().Sortsc = sort;
            Box(ui.TextDialogue);
            ui.UnlockUI = Resources.Load<GameObject>(UnlockPath);
            ui.TutorialUI = Resources.Load<GameObject>(TutorialPath);
            ui.JournalImage = Resources.Load<GameObject>(JournalImagePath);
            Collection(Scenes.Child(ui.MainCanvas.gameObject, "Collections"));
            tutorials.Tutorials = TutorialPages();
        }

        static void Box(DialogueUI box)
        {
            GameObject go = box.gameObject;
            box.ChoiceObject = Resources.Load<GameObject>(ChoicePath);
            GameObject list = Scenes.Child(go, "ChoiceList");
            list.AddComponent<Animator>();
            box.ChoiceLIst = list.transform;
            box.NextIcon = Scenes.Child(go, "NextIcon");
            box.NextIcon.AddComponent<Animator>();
            box.NameBack = Scenes.Child(go, "NameBack");
            box.Name.transform.SetParent(box.NameBack.transform, false);
            box.FaceObject = Scenes.Child(go, "Face");
            box.Face = box.FaceObject.AddComponent<Image>();
            box.Standing1 = Scenes.Child(go, "Standing1").AddComponent<Image>();
            box.Standing2 = Scenes.Child(go, "Standing2").AddComponent<Image>();
            box.BG = Scenes.Child(go, "BG").AddComponent<Image>();
            // Switched on and off with the box's other parts: Lucy stands still while a talk is open.
            GameObject stop = Scenes.Child(go, "PlayerStop");
            stop.AddComponent<PlayerStop>();
            stop.SetActive(false);
        }

        /// <summary>The collection panel with its character cards, its tab's pointer events and the buttons that open and close it.</summary>
        static void Collection(GameObject panel)
        {
            panel.SetActive(false);
            Scenes.OnClick(Scenes.Child(panel.transform.parent.gameObject, "CollectionsButton"), panel, nameof(GameObject.SetActive), true);
            Scenes.OnClick(Scenes.Child(panel, "Close"), panel, nameof(GameObject.SetActive), false);
            Collections tabs = panel.AddComponent<Collections>();
            tabs.SelectPos = (RectTransform)Scenes.Child(panel, "SelectPos").transform;
            GameObject category = Scenes.Child(panel, "Category");
            category.AddComponent<CanvasGroup>();
            tabs.CategoryTransform = new List<RectTransform> { (RectTransform)category.transform };
            tabs.CategorySelectEffect = new List<Image> { Scenes.Child(category, "Effect").AddComponent<Image>() };
            tabs.CategoryText = new List<TextMeshProUGUI> { Scenes.Child(category, "Text").AddComponent<TextMeshProUGUI>() };
            tabs.CategoryText[0].text = "Characters";
            Scenes.Click(category, () => tabs.SelectCategory(0));
            Scenes.Click(category, () => tabs.MouseOverCategory(0), UnityEngine.EventSystems.EventTriggerType.PointerEnter);
            Scenes.Click(category, () => tabs.MouseExitCategory(0), UnityEngine.EventSystems.EventTriggerType.PointerExit);
            CharacterCollection characters = Scenes.Child(panel, "CharacterCollection").AddComponent<CharacterCollection>();
            characters.Align = Scenes.Child(characters.gameObject, "Align");
            characters.CharacterPrefab = Resources.Load<GameObject>(CharacterCardPath);
        }

        /// <summary>Voice records 0 to 3: UI_Journals plays them through VoiceR on the SaveManager object.</summary>
        public static void Records(GameObject saveManager)
        {
            VoiceR voice = saveManager.AddComponent<VoiceR>();
            voice.DialogueScripts = new List<Dialogue>();
            string[][] records =
            {
                new[] { "*Record 0\nThis is the first record. If you hear this, keep going.", "The Ark still runs. Find the others." },
                new[] { "*Record 1\nThe second record. The tower was not always a ruin." },
                new[] { "*Record 2\nThe third record. Someone keeps the lights on below." },
                new[] { "*Record 3\nThe fourth record. One more, and you will know the way." },
            };
            for (int i = 0; i < records.Length; i++)
            {
                // On VoiceR's own object, so their events (Gl, BG0...) reach it.
                records[i][0] += "|Gl";
                voice.DialogueScripts.Add(Talk(saveManager, "VoiceRecord" + i, records[i]));
            }
            voice.RecordImages = new List<Sprite> { Resources.Load<Sprite>("Journals/Record_4_Image") };
        }

        /// <summary>The one-time tutorial pages, indexed as TutorialSystem.TutorialFlag numbers them.</summary>
        static List<Tutorial> TutorialPages()
        {
            string[] texts =
            {
                "The Ark: walk with WASD.", "Lucy's necklace: press E near things to use them.", "The light: it shrinks as horror grows.",
                "A second chest: chests hold items and gold.", "The demo ends here.", "The map: Tab shows the party, M the map.",
                "Witch: some enemies answer your skills.", "", "", "", "Enough soul: open the party window with Tab to level up.",
                "Character stats: spend the level-up here.", "Character window: pick the new skill.", "The camp: rest, cook or talk.",
                "Party select: pick your adventurers.", "Near death: an ally at 0 HP is near death, not dead.", "", "The camp fire.",
                "Skill upgrade.", "", "The miniboss: it guards the way on.",
            };
            List<Tutorial> pages = new List<Tutorial>();
            for (int i = 0; i < 30; i++)
            {
                Tutorial page = new Tutorial();
                page.name = "Tutorial" + i;
                string text = i < texts.Length && texts[i].Length > 0 ? texts[i] : "Tutorial " + i;
                page.Contents = new List<Tutorial.TutorialContents> { new Tutorial.TutorialContents { Text = text, Text_I2 = new I2.Loc.LocalizedString { mTerm = text } } };
                page.ClickSkip = true;
                page.ClearType = i == 0 ? TUTORIALCLEARTYPE.MOVE : i == 1 ? TUTORIALCLEARTYPE.INTERECT : i == 10 ? TUTORIALCLEARTYPE.OPENSTAT : TUTORIALCLEARTYPE.INTERECT;
                pages.Add(page);
            }
            return pages;
        }

        // --- dialogue trees as plain data ---

        /// <summary>A Dialogue on go whose tree is the lines one after another ("text|Event": the event the line sends as it shows).</summary>
        public static Dialogue Talk(GameObject go, string name, params string[] lines)
        {
            Node[] nodes = new Node[lines.Length];
            for (int i = 0; i < lines.Length; i++)
            {
                string[] parts = lines[i].Split('|');
                nodes[i] = Say("Line" + i, parts[0], i + 1 < lines.Length ? "Line" + (i + 1) : null, parts.Length > 1 ? parts[1] : null);
            }
            return Talk(go, name, nodes);
        }

        /// <summary>A Dialogue on go whose tree holds the nodes.</summary>
        public static Dialogue Talk(GameObject go, string name, params Node[] nodes)
        {
            Dialogue dialogue = go.AddComponent<Dialogue>();
            dialogue.tree = Tree(name, nodes);
            return dialogue;
        }

        /// <summary>One node of a tree: a line (Say), a line with choices (Ask), a conditioned branch (Branch) or a jump (Ref).</summary>
        public sealed class Node
        {
            internal string Title;
            internal InstantiableNode Made;
            internal List<(string text, string target, string postEvent, string preCondition)> Options = new List<(string, string, string, string)>();
            internal List<(string condition, string target)> Branches;
            internal string RefTarget;
        }

        /// <summary>A choice of an Ask node: its text, the node it leads to (null ends), the method it calls, a precondition.</summary>
        public static (string text, string target, string postEvent, string preCondition) Option(string text, string target, string postEvent = null, string preCondition = null)
        {
            return (text, target, postEvent, preCondition);
        }

        /// <summary>A line of text ("*Name\n" first names the speaker); Space/E goes on to next (null ends). evt is the node's event.</summary>
        public static Node Say(string title, string text, string next = null, string evt = null)
        {
            Node node = Ask(title, text, Option(string.Empty, next));
            ((DialogueNode)node.Made).localEvent = evt ?? string.Empty;
            return node;
        }

        public static Node Ask(string title, string text, params (string text, string target, string postEvent, string preCondition)[] options)
        {
            DialogueNode made = new DialogueNode();
            made.Text = new List<string> { text };
            made.Audio = new List<AudioClip> { null };
            made.AudioDelay = new List<float> { 0f };
            Node node = new Node { Title = title, Made = made };
            node.Options.AddRange(options);
            return node;
        }

        /// <summary>The first condition met ("method p1 p2" on the Dialogue's object) leads on; an empty one is the fallback.</summary>
        public static Node Branch(string title, params (string condition, string target)[] branches)
        {
            return new Node { Title = title, Made = new DialogueChoiceNode(), Branches = new List<(string, string)>(branches) };
        }

        public static Node Ref(string title, string target)
        {
            return new Node { Title = title, Made = new DialogueReferenceNode(), RefTarget = target };
        }

        /// <summary>The tree: a start node leading to the first node given.</summary>
        public static DialogueTree Tree(string name, params Node[] nodes)
        {
            DialogueTree tree = new DialogueTree();
            tree.name = name;
            tree.languageKeys = new List<int> { 0 };
            Dictionary<string, InstantiableNode> byTitle = new Dictionary<string, InstantiableNode>();
            foreach (Node node in nodes)
            {
                node.Made.title = node.Title;
                node.Made.name = node.Title;
                byTitle[node.Title] = node.Made;
            }
            InstantiableNode Find(string title) => title == null ? null : byTitle[title];

            DialogueStartNode start = new DialogueStartNode();
            start.title = "Start";
            DialogueBaseOption first = new DialogueBaseOption();
            first.target = nodes.Length > 0 ? nodes[0].Made : null;
            start.options.Add(first);
            tree.nodes.Add(start);
            foreach (Node node in nodes)
            {
                if (node.Made is DialogueNode line)
                {
                    foreach (var o in node.Options)
                    {
                        DialogueNodeOption option = new DialogueNodeOption();
                        option.Text = new List<string> { o.text };
                        option.target = Find(o.target);
                        option.postEvent = o.postEvent ?? string.Empty;
                        option.preCondition = o.preCondition ?? string.Empty;
                        line.options.Add(option);
                    }
                }
                else if (node.Made is DialogueChoiceNode choice)
                {
                    foreach (var b in node.Branches)
                    {
                        DialogueChoiceOption option = new DialogueChoiceOption();
                        option.condition = b.condition ?? string.Empty;
                        option.target = Find(b.target);
                        choice.options.Add(option);
                    }
                }
                else if (node.Made is DialogueReferenceNode reference)
                {
                    reference.target = Find(node.RefTarget);
                }
                tree.nodes.Add(node.Made);
            }
            return tree;
        }
    }
}
