using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.SceneManagement;

namespace PlayerHost
{
    /// <summary>
    /// player [--scene NAME] [--save DIR] [--debug] [SCRIPT]: loads NAME (default Main), runs a first
    /// frame, then runs one command a line from SCRIPT or standard input.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string scene = "Main", save = null, script = null;
            bool debug = false;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--scene" && i + 1 < args.Length) scene = args[++i];
                else if (args[i] == "--save" && i + 1 < args.Length) save = args[++i];
                else if (args[i] == "--debug") debug = true;
                else script = args[i];
            }

            try
            {
                Start(scene, save ?? Path.Combine(Directory.GetCurrentDirectory(), "save"), debug);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: start " + scene + ": " + e.GetType().Name + ": " + e.Message);
            }
            TextReader input;
            try
            {
                input = script != null ? new StreamReader(script) : Console.In;
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + script + ": " + e.Message);
                input = TextReader.Null;
            }
            if (!EngineLoop.QuitRequested)
            {
                string line;
                while ((line = input.ReadLine()) != null)
                {
                    if (!Run(line))
                        break;
                }
            }
            // Ending the player closes the game as closing its window would.
            if (!EngineLoop.QuitRequested)
                EngineLoop.Quit();
            Console.Out.Flush();
            return 0;
        }

        /// <summary>Sets the folders, registers the scenes, loads the first scene and runs a first frame.</summary>
        public static void Start(string scene, string saveDir, bool debug)
        {
            Directory.CreateDirectory(saveDir);
            EngineLoop.PersistentDataPath = Path.GetFullPath(saveDir);
            Scenes.Register(debug);
            PrefabBuilders.Register();
            SceneManager.LoadScene(scene);
            EngineLoop.Frame();
            if (!Scenes.Names.Contains(scene))
                Console.WriteLine("error: no scene " + scene);
        }

        /// <summary>Runs one command line; false when the player should end (quit, or the game quit).</summary>
        public static bool Run(string line)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#"))
                return true;
            int sp = line.IndexOf(' ');
            string cmd = sp < 0 ? line : line.Substring(0, sp);
            string rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
            try
            {
                switch (cmd)
                {
                    case "wait":
                        int frames = (int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) / EngineLoop.FrameTime);
                        for (int i = 0; i < frames && !EngineLoop.QuitRequested; i++)
                            EngineLoop.Frame();
                        break;
                    case "key":
                        EngineLoop.PressKey(Key(rest));
                        EngineLoop.Frame();
                        break;
                    case "hold":
                        EngineLoop.HoldKey(Key(rest));
                        break;
                    case "release":
                        EngineLoop.ReleaseKey(Key(rest));
                        break;
                    case "text":
                        EngineLoop.TypeText(rest);
                        EngineLoop.Frame();
                        break;
                    case "call":
                        Call(rest);
                        break;
                    case "show":
                        Show(rest);
                        break;
                    case "click":
                        Click(rest);
                        break;
                    case "rclick":
                        Click(rest, UnityEngine.EventSystems.PointerEventData.InputButton.Right);
                        break;
                    case "drag":
                        Drag(rest);
                        break;
                    case "quit":
                        return false;
                    default:
                        Console.WriteLine("error: unknown command " + cmd);
                        break;
                }
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null)
                    e = e.InnerException;
                Console.WriteLine("error: " + line + ": " + e.GetType().Name + ": " + e.Message);
            }
            return !EngineLoop.QuitRequested;
        }

        static KeyCode Key(string name)
        {
            // A digit is the number key (Alpha0..Alpha9), not the KeyCode of that value.
            if (name.Length == 1 && char.IsDigit(name[0]))
                return KeyCode.Alpha0 + (name[0] - '0');
            if (Enum.TryParse(name, true, out KeyCode k))
                return k;
            throw new ArgumentException("no KeyCode " + name);
        }

        // --- call Type.Method [args] ---

        static void Call(string rest)
        {
            List<string> words = Split(rest);
            if (words.Count == 0 || words[0].LastIndexOf('.') <= 0)
                throw new ArgumentException("call Type.Method [args]");
            string target = words[0];
            int dot = target.LastIndexOf('.');
            string typeName = target.Substring(0, dot), methodName = target.Substring(dot + 1);
            string[] args = words.Skip(1).ToArray();
            Type type = Scenes.FindType(typeName) ?? throw new ArgumentException("no type " + typeName);
            // An On Click entry names a method of the game's own scripts; the licence check (Stove) is not one to call.
            Assembly game = typeof(SaveManager).Assembly;
            if (type.Assembly != game || (type.Namespace ?? "").StartsWith("Stove"))
                throw new ArgumentException(type.FullName + " is not a game type to call");

            MethodInfo method = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .Where(m => m.Name == methodName && !m.IsGenericMethodDefinition && m.DeclaringType.Assembly == game)
                .Where(m => m.GetParameters().Length >= args.Length && m.GetParameters().Skip(args.Length).All(p => p.IsOptional))
                .OrderBy(m => m.GetParameters().Length)
                .FirstOrDefault() ?? throw new ArgumentException("no method " + methodName + " with " + args.Length + " args on " + type.Name);

            object instance = null;
            if (!method.IsStatic)
            {
                if (!typeof(Component).IsAssignableFrom(type))
                    throw new ArgumentException(type.Name + "." + methodName + " is neither static nor on a component");
                instance = Objects(true).SelectMany(go => go.GetComponents(type)).FirstOrDefault()
                    ?? Objects(false).SelectMany(go => go.GetComponents(type)).FirstOrDefault()
                    ?? throw new ArgumentException("no live " + type.Name);
            }
            ParameterInfo[] ps = method.GetParameters();
            object[] values = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
                values[i] = i < args.Length ? Convert(args[i], ps[i].ParameterType) : ps[i].DefaultValue;
            method.Invoke(instance, values);
        }

        static object Convert(string arg, Type t)
        {
            if (t == typeof(string)) return arg;
            if (t == typeof(bool)) return bool.Parse(arg);
            if (t.IsEnum) return Enum.Parse(t, arg, true);
            if (t.IsPrimitive || t == typeof(decimal)) return System.Convert.ChangeType(arg, t, CultureInfo.InvariantCulture);
            // A type built from one string, as the GDE*Data classes are built from their key.
            ConstructorInfo ctor = t.GetConstructor(new[] { typeof(string) });
            if (ctor != null) return ctor.Invoke(new object[] { arg });
            throw new ArgumentException("cannot make a " + t.Name + " from \"" + arg + "\"");
        }

        static List<string> Split(string s)
        {
            var words = new List<string>();
            var sb = new StringBuilder();
            bool quoted = false, any = false;
            foreach (char c in s)
            {
                if (c == '"') { quoted = !quoted; any = true; }
                else if (char.IsWhiteSpace(c) && !quoted)
                {
                    if (any) words.Add(sb.ToString());
                    sb.Clear();
                    any = false;
                }
                else { sb.Append(c); any = true; }
            }
            if (any) words.Add(sb.ToString());
            return words;
        }

        // --- click PATH / rclick PATH (the right button) ---

        /// <summary>
        /// Clicks the active object whose path is PATH or ends with /PATH (PATH[N]: the Nth match), as Unity's input module
        /// does: the press moves the selection (a left press selects an input field), and the click goes to the object's
        /// pointer-click handlers (EventTrigger, Button), or to those of the nearest parent that has one.
        /// </summary>
        static void Click(string path, UnityEngine.EventSystems.PointerEventData.InputButton button = UnityEngine.EventSystems.PointerEventData.InputButton.Left)
        {
            // Or, among buttons made from one prefab (same path), the one that shows PATH as its text.
            GameObject go = Find(path)
                ?? Objects(true).FirstOrDefault(o => o.GetComponents<Component>().OfType<UnityEngine.EventSystems.IPointerClickHandler>().Any()
                    && o.GetComponentsInChildren<Component>().Any(c => (c.GetType().GetProperty("text")?.GetValue(c) as string) == path))
                ?? throw new ArgumentException("no active " + path);
            GameObject select = Handler<UnityEngine.EventSystems.ISelectHandler>(go), target = Handler<UnityEngine.EventSystems.IPointerClickHandler>(go);
            if (select == null && target == null)
                throw new ArgumentException(path + " takes no click");
            var events = UnityEngine.EventSystems.EventSystem.current;
            if (events != null && select != events.currentSelectedGameObject)
                events.SetSelectedGameObject(null);
            if (events != null && button == UnityEngine.EventSystems.PointerEventData.InputButton.Left)
                events.SetSelectedGameObject(select);
            foreach (var handler in target?.GetComponents<UnityEngine.EventSystems.IPointerClickHandler>() ?? new UnityEngine.EventSystems.IPointerClickHandler[0])
                handler.OnPointerClick(new UnityEngine.EventSystems.PointerEventData(null) { button = button });
            EngineLoop.Frame();
        }

        /// <summary>The object that takes the event T for go: go or its nearest parent with a handler of T (ExecuteEvents.GetEventHandler).</summary>
        static GameObject Handler<T>(GameObject go)
        {
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                if (t.gameObject.GetComponents<T>().Length > 0)
                    return t.gameObject;
            }
            return null;
        }

        // --- drag FROM => TO ---

        /// <summary>Drags the active object FROM (a path as click takes it) onto TO: FROM's begin-drag, TO's drop, FROM's end-drag.</summary>
        static void Drag(string rest)
        {
            int arrow = rest.IndexOf(" => ");
            if (arrow < 0)
                throw new ArgumentException("drag FROM => TO");
            GameObject from = ActiveAt(rest.Substring(0, arrow).Trim()), to = ActiveAt(rest.Substring(arrow + 4).Trim());
            var data = new UnityEngine.EventSystems.PointerEventData(null) { button = UnityEngine.EventSystems.PointerEventData.InputButton.Left };
            foreach (var handler in from.GetComponents<Component>().OfType<UnityEngine.EventSystems.IBeginDragHandler>().ToList())
                handler.OnBeginDrag(data);
            foreach (var handler in to.GetComponents<Component>().OfType<UnityEngine.EventSystems.IDropHandler>().ToList())
                handler.OnDrop(data);
            if (from != null)
            {
                foreach (var handler in from.GetComponents<Component>().OfType<UnityEngine.EventSystems.IEndDragHandler>().ToList())
                    handler.OnEndDrag(data);
            }
            EngineLoop.Frame();
        }

        static GameObject ActiveAt(string path)
        {
            return Find(path) ?? throw new ArgumentException("no active " + path);
        }

        static GameObject Find(string path)
        {
            // PATH[N]: the Nth (from 0) of the active objects at PATH, as the slots of one grid.
            int n = 0, open = path.LastIndexOf('[');
            if (path.EndsWith("]") && open > 0 && int.TryParse(path.Substring(open + 1, path.Length - open - 2), out n))
                path = path.Substring(0, open);
            return Objects(true).Where(o => EngineLoop.Path(o) == path || EngineLoop.Path(o).EndsWith("/" + path)).Skip(n).FirstOrDefault();
        }

        // --- show [WORD] ---

        static void Show(string word)
        {
            Type text = Scenes.FindType("UnityEngine.UI.Text");
            Type tmp = Scenes.FindType("TMPro.TMP_Text");
            foreach (GameObject go in Objects(true))
            {
                string path = EngineLoop.Path(go);
                if (word.Length > 0 && !path.Contains(word))
                    continue;
                var texts = new List<string>();
                foreach (Type t in new[] { text, tmp })
                {
                    if (t == null) continue;
                    foreach (Component c in go.GetComponents(t))
                    {
                        string s = t.GetProperty("text")?.GetValue(c) as string;
                        if (!string.IsNullOrEmpty(s))
                            texts.Add(s.Replace("\n", "\\n"));
                    }
                }
                Console.WriteLine(texts.Count == 0 ? path : path + ": " + string.Join(" | ", texts));
            }
        }

        /// <summary>The live objects of the loaded scenes (and those kept across loads), in hierarchy order.</summary>
        static IEnumerable<GameObject> Objects(bool active)
        {
            return EngineLoop.LiveObjects().Where(go => !active || go.activeInHierarchy);
        }
    }
}
