/*
 * Turns one-line text commands into actions on the running scene and returns what they print.
 * Start must run first: it resets the engine host, sets the version and server URLs, registers the
 * scene builders, loads a scene and runs settle frames. Execute splits a line into command, path
 * and rest. Find resolves the path against active objects, and most commands go through Act. Act
 * turns an ArgumentException into the reply and otherwise runs frames for SettleSeconds. Show
 * walks the active hierarchy and prints each object through Seen and Looks, which Find's path
 * syntax can then address.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ZenFulcrum.EmbeddedBrowser;

namespace UnityPlayer
{
    /// <summary>
    /// Does the Unity player's part: settings, scene builders, frame loop, and the typed commands
    /// (show, click, type, choose, key, mouse, send, js, pick, wait, scene, quit). The start program
    /// and the tests both drive the app through this class.
    /// </summary>
    public class Session
    {
        public const string DefaultServer = "http://127.0.0.1:5080";
        public const string AppVersion = "5";

        /// <summary>Frames run after each action, so replies and scene loads settle.</summary>
        private const float SettleSeconds = 0.25f;

        /// <summary>
        /// The steps run in order: reset, settings, scene registration, load. Settle frames then
        /// run, so the first scene's start-up has run before the first command.
        /// </summary>
        public void Start(string server = DefaultServer, string scene = "MainScene")
        {
            EngineHost.Reset();
            Application.version = AppVersion;
            UnityWebRequest_Tool.BaseUrl = server;
            // The object-storage URL is derived from the server, so a server S gives "S/oss".
            UnityWebRequest_Tool.OssUrl = server + "/oss";
            Scenes.RegisterAll();
            EngineHost.LoadScene(scene);
            EngineHost.Run(SettleSeconds);
        }

        /// <summary>Runs one command line and returns what it prints.</summary>
        public string Execute(string line)
        {
            // Only the first two words are split off, and the third part is the raw remainder. For
            // example, "type Form/Name John Smith" gives ["type", "Form/Name", "John Smith"], so
            // typed text keeps its spaces.
            List<string> words = Split(line, 3);
            // A blank or all-space line yields no words and an empty reply.
            if (words.Count == 0) return "";
            string command = words[0];
            string path = words.Count > 1 ? words[1] : null;
            string rest = words.Count > 2 ? words[2] : null;
            switch (command)
            {
                // A bad path makes Find throw ArgumentException, and the message is returned
                // instead of a listing.
                case "show":
                    try
                    {
                        return Show(path);
                    }
                    catch (ArgumentException e)
                    {
                        return e.Message;
                    }
                case "scene": return SceneManager.GetActiveScene().name;
                case "wait":
                    float seconds;
                    // The second word is the duration, parsed with the invariant culture, so "0.5"
                    // always means half a second.
                    if (!float.TryParse(path, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) return "wait SECONDS: a number is needed";
                    EngineHost.Run(seconds);
                    return "";
                // With no third word this is a full click. With one, only Press runs, and Press
                // accepts just "down" or "up".
                case "click": return Act(() => { if (rest == null) Click(Find(path)); else Press(Find(path), rest); });
                // A missing text clears the field.
                case "type": return Act(() => Type(Find(path), rest ?? ""));
                case "choose": return Act(() => Choose(Find(path), rest));
                case "send": return Act(() => Send(Find(path), rest));
                case "js": return Act(() => Js(Find(path), rest));
                case "pick": return Pick(path);
                case "key": return Act(() => Key(path, rest));
                case "mouse":
                    // Here path is x, and the rest holds y and an optional state, so "mouse 100
                    // 200 down" gives xy = ["200", "down"]. A missing y makes xy[0] throw
                    // ArgumentOutOfRangeException, an ArgumentException that Act returns. A
                    // non-numeric value throws FormatException, which Act does not catch.
                    List<string> xy = Split(rest ?? "", 2);
                    return Act(() => Mouse(float.Parse(path, CultureInfo.InvariantCulture),
                        float.Parse(xy[0], CultureInfo.InvariantCulture), xy.Count > 1 ? xy[1] : null));
                case "quit":
                    // No settle frames run after quit.
                    EngineHost.RequestQuit();
                    return "";
                default:
                    return "unknown command: " + command;
            }
        }

        /// <summary>
        /// Frames run only when the action succeeds. A failed action returns its message at once,
        /// with the scene unchanged by any extra frames.
        /// </summary>
        private string Act(Action action)
        {
            try
            {
                action();
            }
            catch (ArgumentException e)
            {
                return e.Message;
            }
            EngineHost.Run(SettleSeconds);
            return "";
        }

        #region commands
        /// <summary>
        /// A button fires onClick and a toggle flips isOn. Pointer down and up are then sent to any
        /// object, so event triggers and OnMouseDown/OnMouseUp also fire on objects that are
        /// neither.
        /// </summary>
        public void Click(GameObject go)
        {
            Button button = Get<Button>(go);
            Toggle toggle = Get<Toggle>(go);
            // The pressed button or toggle becomes the event system's selection, as Unity's Selectable does on pointer down.
            if ((button != null || toggle != null) && EventSystem.current != null) EventSystem.current.SetSelectedGameObject(go);
            if (button != null)
            {
                // The selection is set before this check, so a non-interactable button is still
                // selected but gets no onClick and no pointer events. A disabled Button component
                // counts as not interactable.
                if (!button.interactable || !button.enabled) throw new ArgumentException(go.name + " is not interactable");
                button.onClick.Invoke();
            }
            else if (toggle != null)
            {
                if (!toggle.interactable) throw new ArgumentException(go.name + " is not interactable");
                // Unity's Toggle raises onValueChanged when isOn changes.
                toggle.isOn = !toggle.isOn;
            }
            Press(go, "down");
            Press(go, "up");
        }

        /// <summary>Half a click: "down" presses the object (its pointer-down handlers and event-trigger entries), "up" releases it.</summary>
        public void Press(GameObject go, string state)
        {
            // One event object serves the whole press. It is built from the current event system,
            // which may be null.
            PointerEventData data = new PointerEventData(EventSystem.current);
            if (state == "down")
            {
                // GetComponents with an interface type returns every component that implements it,
                // so all pointer-down handlers on the object run in component order.
                foreach (IPointerDownHandler h in go.GetComponents<IPointerDownHandler>()) h.OnPointerDown(data);
                // OnMouseDown reaches every component with that method. DontRequireReceiver keeps
                // an object without one from raising an error.
                go.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
            }
            else if (state == "up")
            {
                foreach (IPointerUpHandler h in go.GetComponents<IPointerUpHandler>()) h.OnPointerUp(data);
                go.SendMessage("OnMouseUp", null, SendMessageOptions.DontRequireReceiver);
            }
            else throw new ArgumentException("click PATH [down|up]");
        }

        public void Type(GameObject go, string text)
        {
            InputField field = Get<InputField>(go);
            if (field == null) throw new ArgumentException(go.name + " is not an input field");
            // onEndEdit gets field.text read back after the assignment, so handlers see what the
            // field actually holds.
            field.text = text;
            field.onEndEdit.Invoke(field.text);
        }

        /// <summary>Entry N of a dropdown, or a slider's value as a drag would set it.</summary>
        public void Choose(GameObject go, string value)
        {
            Dropdown dropdown = Get<Dropdown>(go);
            Slider slider = Get<Slider>(go);
            float number;
            // The number is parsed before the component type is checked, so a bad number is
            // reported even on a non-dropdown.
            if (!float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number)) throw new ArgumentException("choose PATH VALUE: a number is needed");
            // The cast truncates toward zero: "2.9" selects zero-based entry 2, the third option.
            if (dropdown != null) dropdown.value = (int)number;
            else if (slider != null) slider.value = number;
            else throw new ArgumentException(go.name + " is neither a dropdown nor a slider");
        }

        /// <summary>Calls a public method by name, as a handler wired in the editor would.</summary>
        public void Send(GameObject go, string methodAndArg)
        {
            // The name is split from one optional argument, so "SetLevel 3" gives ["SetLevel",
            // "3"].
            List<string> words = Split(methodAndArg ?? "", 2);
            if (words.Count == 0) throw new ArgumentException("send PATH METHOD [ARG]");
            foreach (Component c in go.GetComponents<Component>())
            {
                // GetMethods lists public methods only. The first component, in component order,
                // with a same-named method taking one parameter (if an argument was given) or none
                // wins.
                var method = c.GetType().GetMethods().FirstOrDefault(m => m.Name == words[0] && m.GetParameters().Length == (words.Count > 1 ? 1 : 0));
                if (method == null) continue;
                // The text is converted to the parameter's type with the invariant culture, so "3"
                // becomes int 3 for an int parameter. A failed conversion is not an
                // ArgumentException, so Act does not turn it into a reply.
                object[] args = words.Count > 1 ? new object[] { Convert.ChangeType(words[1], method.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) } : new object[0];
                method.Invoke(c, args);
                return;
            }
            throw new ArgumentException("no method " + words[0] + " on " + go.name);
        }

        /// <summary>The page's part: calls a function the scripts registered on the browser, with one argument.</summary>
        public void Js(GameObject go, string nameAndArg)
        {
            List<string> words = Split(nameAndArg ?? "", 2);
            Browser browser = Get<Browser>(go);
            // A missing browser, an empty name and a function the browser reports as unregistered
            // all give the same message. A missing argument is passed as "".
            if (browser == null || words.Count == 0 || !browser.CallRegistered(words[0], words.Count > 1 ? words[1] : ""))
                throw new ArgumentException("no page function " + nameAndArg + " registered on " + go.name);
        }

        /// <summary>The file the next open-file dialog answers with (the Comdlg32 stand-in); none: the person cancels it.</summary>
        public string Pick(string file)
        {
            // A relative name is resolved against the current directory before it is stored.
            // Passing no file stores null, so the next dialog answers as cancelled. Pick replies
            // directly, so no settle frames run.
            if (file != null && !File.Exists(file)) return "no file " + file;
            SetChosenFile(file == null ? null : Path.GetFullPath(file));
            return "";
        }

        [DllImport("Comdlg32.dll")]
        private static extern void SetChosenFile(string path);

        /// <summary>Presses and releases a key for one frame; "down" holds it until "up".</summary>
        public void Key(string name, string state = null)
        {
            // The name is matched ignoring case, so "space" gives KeyCode.Space. An unknown name
            // throws ArgumentException, which Act returns.
            KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
            if (state != null && state != "down" && state != "up") throw new ArgumentException("key NAME [down|up]");
            // A null state and "down" both press the key; only "up" releases it.
            Input.SetKey(key, state != "up");
            // A held or released state stays set. Without a state, the key is down for exactly one
            // engine frame and then released.
            if (state != null) return;
            EngineHost.Frame();
            Input.SetKey(key, false);
        }

        public void Mouse(float x, float y, string state)
        {
            // The position is always set. Only "down" or "up" changes button 0, so any other state
            // just moves the pointer.
            Input.SetMousePosition(new Vector3(x, y, 0));
            if (state == "down") Input.SetMouseButton(0, true);
            if (state == "up") Input.SetMouseButton(0, false);
        }
        #endregion

        #region paths and screen
        /// <summary>The active object at PATH ("Root/Child/..."), looked up without making anything.</summary>
        public GameObject Find(string path)
        {
            if (string.IsNullOrEmpty(path)) throw new ArgumentException("a PATH is needed");
            // Outer slashes are trimmed, so "/Root/Child/" and "Root/Child" are the same path.
            string[] steps = path.Trim('/').Split('/');
            // The "#N" suffix is not read on the first step, and among roots with equal names the
            // first one found wins.
            Transform current = Roots().FirstOrDefault(t => t.name == steps[0]);
            for (int i = 1; current != null && i < steps.Length; i++)
            {
                // "NAME#N": the N-th active child of that name, for copies that share one.
                string name = steps[i];
                int hash = name.LastIndexOf('#'), n;
                // "Item#2" gives name "Item" and n = 2. "Item" and "#2" (hash at index 0) keep the
                // whole name with n = 1. "Item#x" keeps the name "Item#x" with n = 1. "Item#0"
                // gives n = 0, and Skip(-1) skips nothing, so the first match is returned.
                if (hash <= 0 || !int.TryParse(name.Substring(hash + 1), out n)) n = 1;
                else name = name.Substring(0, hash);
                // Only active children are counted, so an inactive sibling of the same name does
                // not shift N.
                current = Children(current).Where(t => t.name == name).Skip(n - 1).FirstOrDefault();
            }
            if (current == null) throw new ArgumentException("no active object at " + path);
            return current.gameObject;
        }

        private static IEnumerable<Transform> Roots()
        {
            // Unity's FindObjectsOfType returns only active objects, so an inactive root is
            // invisible to Find and Show.
            return UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null);
        }

        private static IEnumerable<Transform> Children(Transform parent)
        {
            foreach (Transform child in parent)
            {
                // activeSelf is enough here, because the walk only descends from objects that are
                // already active.
                if (child.gameObject.activeSelf) yield return child;
            }
        }

        public string Show(string path = null)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("scene " + SceneManager.GetActiveScene().name);
            // With a path, only that subtree is listed. A bad path throws ArgumentException, which
            // Execute catches.
            IEnumerable<Transform> tops = path == null ? Roots() : new[] { Find(path).transform };
            foreach (Transform t in tops) Describe(t, 0, sb);
            return sb.ToString();
        }

        private static void Describe(Transform t, int depth, StringBuilder sb)
        {
            // Each level of depth indents two spaces.
            sb.Append(' ', depth * 2).Append(t.name);
            foreach (string part in Seen(t.gameObject)) sb.Append(' ').Append(part);
            sb.AppendLine();
            foreach (Transform child in Children(t)) Describe(child, depth + 1, sb);
        }

        /// <summary>What a person sees of one object.</summary>
        private static IEnumerable<string> Seen(GameObject go)
        {
            InputField input = Get<InputField>(go);
            if (input != null)
            {
                // A password shows as one star per character, so its length stays visible.
                string value = input.contentType == InputField.ContentType.Password ? new string('*', input.text.Length) : input.text;
                yield return "[input \"" + value + "\"]";
            }
            Text text = Get<Text>(go);
            // Newlines are escaped so every object stays on a single output line.
            if (text != null && !string.IsNullOrEmpty(text.text)) yield return "\"" + text.text.Replace("\n", "\\n") + "\"";
            Toggle toggle = Get<Toggle>(go);
            if (toggle != null) yield return toggle.isOn ? "[x]" : "[ ]";
            Dropdown dropdown = Get<Dropdown>(go);
            if (dropdown != null)
            {
                // The value is the zero-based index, followed by every option text, for example
                // "[dropdown 1: A | B | C]".
                yield return "[dropdown " + dropdown.value + ": " + string.Join(" | ", dropdown.options.Select(o => o.text)) + "]";
            }
            Slider slider = Get<Slider>(go);
            if (slider != null) yield return "[slider " + Number(slider.value) + "]";
            Image image = Get<Image>(go);
            if (image != null && image.sprite != null)
            {
                // A fill below 1 is appended as a whole percent, so a partly filled bar can be
                // told apart from a full one.
                yield return "<" + image.sprite.name + (image.fillAmount < 1 ? " " + image.fillAmount.ToString("P0", CultureInfo.InvariantCulture) : "") + ">";
            }
            RawImage raw = Get<RawImage>(go);
            if (raw != null && raw.texture != null) yield return "<" + raw.texture.name + ">";
            SpriteRenderer sprite = Get<SpriteRenderer>(go);
            if (sprite != null && sprite.sprite != null) yield return "<" + sprite.sprite.name + ">";
            foreach (string part in Looks(go, text, image, raw, sprite)) yield return part;
            Button button = Get<Button>(go);
            // This uses the same test as Click, so "[button, off]" marks a button that a click
            // would reject.
            if (button != null) yield return button.interactable && button.enabled ? "[button]" : "[button, off]";
            Browser browser = Get<Browser>(go);
            if (browser != null && browser.LastCall != null) yield return "[browser " + browser.LastCall + "]";
        }

        /// <summary>Where the object is, whether it can be seen, and a colour that is not white.</summary>
        private static IEnumerable<string> Looks(GameObject go, Text text, Image image, RawImage raw, SpriteRenderer sprite)
        {
            Transform t = go.transform;
            // World objects (a sprite or a 2D collider) are placed by their screen position under
            // the main camera, rounded to whole pixels.
            if ((sprite != null || Get<Collider2D>(go) != null) && Camera.main != null)
            {
                Vector3 p = Camera.main.WorldToScreenPoint(t.position);
                yield return "@" + Mathf.RoundToInt(p.x) + "," + Mathf.RoundToInt(p.y);
            }
            else if ((image != null || raw != null) && t.parent != null && (Vector2)t.localPosition != Vector2.zero)
            {
                // A UI picture the code places by position: where it is in its panel, in the code's units.
                yield return "@" + Number(t.localPosition.x) + "," + Number(t.localPosition.y) + " in " + t.parent.name;
            }
            // The colour comes from the first of these that is present: sprite, image, raw image,
            // text.
            Color? color = sprite != null ? sprite.color : image != null ? image.color : raw != null ? raw.color : text != null ? text.color : (Color?)null;
            // Only the object's own scale is tested, so a zero-scale picture, such as Zootopia's
            // success picture before it is shown, prints "[hidden]".
            if ((color.HasValue && color.Value.a == 0) || t.localScale.x == 0 || t.localScale.y == 0) yield return "[hidden]";
            else if (color.HasValue && color.Value != Color.white)
            {
                Color32 c = color.Value;
                // Opaque red prints "#FF0000". Red at alpha 0.5 converts to a = 128 and prints
                // "#FF000080"; alpha is appended only below 255.
                yield return "#" + c.r.ToString("X2") + c.g.ToString("X2") + c.b.ToString("X2") + (c.a < 255 ? c.a.ToString("X2") : "");
            }
        }

        private static string Number(float value)
        {
            // Up to two decimals, trailing zeros dropped: 2.0 gives "2" and 1.256 gives "1.26".
            return value.ToString("0.##", CultureInfo.InvariantCulture);
        }
        #endregion

        /// <summary>A component already on the object (GetComponent would add an engine one to a scene object).</summary>
        private static T Get<T>(GameObject go) where T : class
        {
            // The result is null when no such component exists, which is the case every caller
            // tests for. Interface types are allowed because T only has to be a class.
            return go.GetComponents<T>().FirstOrDefault();
        }

        /// <summary>Splits off up to count-1 words (a word may be "quoted"); the last part is the rest of the line.</summary>
        private static List<string> Split(string line, int count)
        {
            // For example, click "Canvas/Ok Button" down gives ["click", "Canvas/Ok Button",
            // "down"] with count 3. An empty line gives an empty list.
            List<string> words = new List<string>();
            string rest = line.Trim();
            while (rest.Length > 0 && words.Count < count - 1)
            {
                int end;
                if (rest[0] == '"')
                {
                    end = rest.IndexOf('"', 1);
                    // An unclosed quote takes the rest of the line as the word.
                    if (end < 0) end = rest.Length;
                    words.Add(rest.Substring(1, end - 1));
                    // This steps past the closing quote. For an unclosed quote it passes the end,
                    // so the check below leaves rest empty.
                    end++;
                }
                else
                {
                    end = rest.IndexOf(' ');
                    if (end < 0) end = rest.Length;
                    words.Add(rest.Substring(0, end));
                }
                rest = end < rest.Length ? rest.Substring(end).TrimStart() : "";
            }
            // Whatever is left is added untouched, including its inner spaces and quotes.
            if (rest.Length > 0) words.Add(rest);
            return words;
        }
    }
}
