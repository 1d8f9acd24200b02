// The short example that does Unity's part: builds each scene from its plain object list
// (host/scenes/<name>.txt), runs frames at a fixed step and takes input lines.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;

namespace GameHost
{
    public static class Runner
    {
        public static string ScenesFolder { get; private set; }

        /// <summary>The repository root: the nearest folder up from here holding Game.sln.</summary>
        public static string FindRoot()
        {
            foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
                    if (File.Exists(Path.Combine(d.FullName, "Game.sln"))) return d.FullName;
            throw new DirectoryNotFoundException("Game.sln not found above " + Directory.GetCurrentDirectory());
        }

        /// <summary>Points the engine stand-in at the scene lists and the assets folder.</summary>
        public static void Boot(string root = null)
        {
            root = root ?? FindRoot();
            ScenesFolder = Path.Combine(root, "host", "scenes");
            Assembly.Load("Game");
            Engine.Reset();
            Engine.AssetsRoot = Path.Combine(root, "assets");
            Engine.HasScene = name => File.Exists(Path.Combine(ScenesFolder, name + ".txt"));
            Engine.BuildScene = name => SceneFile.Load(Path.Combine(ScenesFolder, name + ".txt"), false);
        }

        /// <summary>Starts at the first scene.</summary>
        public static void Start(string scene = "intro")
        {
            Engine.LoadNow(scene);
        }

        static List<string> Split(string line)
        {
            List<string> parts = new List<string>();
            int i = 0;
            while (i < line.Length)
            {
                if (line[i] == ' ') { i++; continue; }
                if (line[i] == '"')
                {
                    int end = line.IndexOf('"', i + 1);
                    if (end < 0) end = line.Length;
                    parts.Add(line.Substring(i + 1, end - i - 1));
                    i = end + 1;
                }
                else
                {
                    int end = line.IndexOf(' ', i);
                    if (end < 0) end = line.Length;
                    parts.Add(line.Substring(i, end - i));
                    i = end;
                }
            }
            return parts;
        }

        /// <summary>Runs one input line; returns false on quit.</summary>
        public static bool Execute(string line, TextWriter output)
        {
            List<string> p = Split(line.Trim());
            if (p.Count == 0) return true;
            switch (p[0])
            {
                case "quit":
                    return false;
                case "wait":
                    Wait(p.Count > 1 ? float.Parse(p[1], CultureInfo.InvariantCulture) : Engine.Step);
                    return true;
                case "show":
                    output.Write(Show());
                    return true;
                case "call":
                    if (p.Count < 3) { output.WriteLine("usage: call <object> <method> [arg]"); return true; }
                    Call(p[1], p[2], p.Count > 3 ? string.Join(" ", p.GetRange(3, p.Count - 3)) : null, output);
                    return true;
                case "type":
                    if (p.Count < 3) { output.WriteLine("usage: type <object> <field> <text>"); return true; }
                    Type(p[1], p[2], p.Count > 3 ? string.Join(" ", p.GetRange(3, p.Count - 3)) : string.Empty, output);
                    return true;
                case "touch":
                    Tap();
                    return true;
                case "phone":
                    if (p.Count < 3) { output.WriteLine("usage: phone wechat|sensor on|off, phone battery <percent>"); return true; }
                    SetPhone(p[1], p[2], output);
                    return true;
                default:
                    output.WriteLine("unknown command: " + p[0]);
                    return true;
            }
        }

        /// <summary>Runs frames for the given seconds, giving the network thread a moment between them.</summary>
        public static void Wait(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / Engine.Step - 1e-4);
            for (int i = 0; i < frames; i++)
            {
                Engine.Frame();
                System.Threading.Thread.Sleep(1);
            }
        }

        /// <summary>One tap: the touch begins with mouse button 0 down in one frame, and ends with it up in the next.</summary>
        public static void Tap()
        {
            Platform.Touches.Add(new Touch { phase = TouchPhase.Began });
            Platform.SetMouseButton(0, true);
            Wait(Engine.Step);
            Platform.Touches[Platform.Touches.Count - 1] = new Touch { phase = TouchPhase.Ended };
            Platform.SetMouseButton(0, false);
            Wait(Engine.Step);
        }

        /// <summary>The phone stand-in's knobs that the game reads: WeChat installed, the swing
        /// sensor in range (out of range also drops a linked sensor), the sensor's battery.</summary>
        static void SetPhone(string knob, string value, TextWriter output)
        {
            switch (knob)
            {
                case "wechat":
                    Phone.WeChatInstalled = value == "on";
                    break;
                case "sensor":
                    Phone.SensorPresent = value == "on";
                    if (!Phone.SensorPresent && Phone.SensorConnected) Phone.LoseSensor();
                    break;
                case "battery":
                    if (!int.TryParse(value, out int percent)) { output.WriteLine("battery takes a percent"); return; }
                    Phone.SensorBatteryLevel = percent;
                    break;
                default:
                    output.WriteLine("unknown phone knob: " + knob);
                    return;
            }
            output.WriteLine("phone " + knob + " " + value);
        }

        /// <summary>What a button bound in the scene, or a plugin's UnitySendMessage, would do.</summary>
        public static void Call(string objectName, string method, string arg, TextWriter output)
        {
            GameObject go = GameObject.Find(objectName);
            // A button bound in the scene reaches its target while it is hidden too (a popup it opens).
            if (go == null) foreach (GameObject g in Engine.Objects) if (g.name == objectName) { go = g; break; }
            if (go == null) { output.WriteLine("no object '" + objectName + "'"); return; }
            foreach (Component c in go.GetComponents<Component>())
            {
                // Non-public too: UnitySendMessage reaches a plugin's private callbacks.
                foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    ParameterInfo[] ps = m.GetParameters();
                    if (m.Name != method || ps.Length != (arg == null ? 0 : 1)) continue;
                    object[] args = arg == null ? null : new[] { ConvertArg(arg, ps[0].ParameterType) };
                    try { m.Invoke(c, args); }
                    catch (TargetInvocationException e) { output.WriteLine("Exception: " + e.InnerException); }
                    return;
                }
            }
            output.WriteLine("no method " + method + " on '" + objectName + "'");
        }

        static object ConvertArg(string arg, Type type)
        {
            if (type == typeof(string)) return arg;
            if (type.IsEnum) return Enum.Parse(type, arg);
            return Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
        }

        /// <summary>Types into the InputField held in that field of a component of the object, or
        /// into the InputField of the object's child of that name, or picks the option of that text
        /// in the child's Dropdown (widgets the code finds by name).</summary>
        public static void Type(string objectName, string field, string text, TextWriter output)
        {
            GameObject go = GameObject.Find(objectName);
            if (go == null) { output.WriteLine("no active object '" + objectName + "'"); return; }
            foreach (Component c in go.GetComponents<Component>())
            {
                FieldInfo f = c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (f == null || !(f.GetValue(c) is InputField input)) continue;
                input.text = text;
                return;
            }
            Transform child = go.transform.Find(field);
            InputField box = child == null ? null : child.GetComponent<InputField>();
            Dropdown list = child == null ? null : child.GetComponent<Dropdown>();
            if (box != null) { box.text = text; return; }
            int option = list == null ? -1 : list.options.FindIndex(o => o.text == text);
            if (option >= 0) { list.value = option; return; }
            output.WriteLine("no InputField or Dropdown option " + field + " on '" + objectName + "'");
        }

        /// <summary>The screen: the active objects as a tree, with what their widgets show.</summary>
        public static string Show()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("[" + Engine.CurrentScene + "]");
            foreach (GameObject go in Engine.Objects)
                if (go.transform.parent == null && go.activeSelf) Dump(go, 0, sb);
            return sb.ToString();
        }

        static void Dump(GameObject go, int depth, StringBuilder sb)
        {
            sb.Append(' ', depth * 2).Append(go.name);
            string shown = Shown(go);
            if (shown != null) sb.Append(": ").Append(shown.Replace("\n", "\\n"));
            sb.AppendLine();
            foreach (Transform ch in go.transform)
                if (ch.gameObject.activeSelf) Dump(ch.gameObject, depth + 1, sb);
        }

        /// <summary>What the object's widget shows: an enabled Text's text, an InputField's text in
        /// brackets, a Toggle's on/off, a Slider's value, a Dropdown's chosen option; else null.</summary>
        static string Shown(GameObject go)
        {
            Text text = go.GetComponent<Text>();
            if (text != null && text.enabled && !string.IsNullOrEmpty(text.text)) return text.text;
            InputField input = go.GetComponent<InputField>();
            if (input != null) return "[" + input.text + "]";
            Toggle toggle = go.GetComponent<Toggle>();
            if (toggle != null) return toggle.isOn ? "on" : "off";
            Slider slider = go.GetComponent<Slider>();
            if (slider != null) return slider.value.ToString(CultureInfo.InvariantCulture);
            Dropdown list = go.GetComponent<Dropdown>();
            if (list != null && list.value >= 0 && list.value < list.options.Count) return list.options[list.value].text;
            return null;
        }
    }
}
