// Stand-in for Unity (the engine is not here): the one plain text format that describes a scene,
// a prefab or an asset bundle, and the loader that builds it.
//
//   # comment
//   include <file>                        (another file of the same folder, without extension;
//                                          its objects stand where the line stands, so an indented
//                                          include puts them under the object above it)
//   <name> | <Component>, <Component> | key=value key="value with spaces"
//     <child> | ...                        (two more spaces of indent per level)
//   text <name>                           (a TextAsset of a bundle: every line after this one, as
//                                          it stands, to the end of the file, is its text)
//
// Keys: tag, layer (a name or a number), active=0, pos=x,y,z, rot=x,y,z (Euler degrees),
// scale=x,y,z, <Component>.<field>=<value> for a public field or property (a Unity object field
// takes the name of an object of the same file, an asset field a blank placeholder of that name; an
// array or list field takes items separated by commas, such as Dropdown.options=Auto,Manual), and
// the keys other parts register in Properties (colliders, for example).
// When the objects are built, each public Unity-object field that is still empty is filled as
// Unity's loader would: a GameObject or built-in widget field with a new child object named after
// the field (or a descendant of that name), a field of one of the game's component classes with that
// component from the same file, else a new child object holding it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UnityStandIn
{
    public static class SceneFile
    {
        /// <summary>Extra keys: key → (object, value).</summary>
        public static readonly Dictionary<string, Action<GameObject, string>> Properties = new Dictionary<string, Action<GameObject, string>>();

        static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

        public static Type FindType(string name)
        {
            if (s_Types.TryGetValue(name, out Type found)) return found;
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
                foreach (Type t in types)
                {
                    if (t == null || !typeof(Component).IsAssignableFrom(t)) continue;
                    if (t.FullName == name || t.Name == name) { found = t; break; }
                }
                if (found != null) break;
            }
            if (found == null) throw new InvalidDataException("Unknown component type '" + name + "'");
            s_Types[name] = found;
            return found;
        }

        /// <summary>Builds a file's objects: live scene objects, or asset templates (prefab, bundle).</summary>
        public static List<GameObject> Load(string path, bool asset)
        {
            return Build(File.ReadAllText(path), Path.GetDirectoryName(path), asset);
        }

        public static List<GameObject> Build(string text, string folder, bool asset)
        {
            List<GameObject> roots = new List<GameObject>();
            List<GameObject> all = new List<GameObject>();
            List<(GameObject go, string key, string value)> fields = new List<(GameObject, string, string)>();
            if (asset) Engine.BuildingAsset++;
            Engine.Building++;
            try
            {
                Parse(text, folder, roots, all, fields);
                foreach (var f in fields) SetField(f.go, f.key, f.value, all);
                FillFields(all);
            }
            finally
            {
                Engine.Building--;
                if (asset) Engine.BuildingAsset--;
            }
            if (!asset) Engine.AwakeAll(roots);
            return roots;
        }

        static void Parse(string text, string folder, List<GameObject> roots, List<GameObject> all, List<(GameObject, string, string)> fields,
            List<(int indent, GameObject go)> stack = null, int baseIndent = 0)
        {
            stack = stack ?? new List<(int, GameObject)>();
            foreach (string raw in text.Replace("\r", "").Split('\n'))
            {
                string line = raw.TrimEnd();
                string trimmed = line.TrimStart();
                if (trimmed.Length == 0 || trimmed.StartsWith("#")) continue;
                if (trimmed.StartsWith("text ")) break;
                if (trimmed.StartsWith("include "))
                {
                    string inc = Path.Combine(folder ?? ".", trimmed.Substring(8).Trim() + ".txt");
                    Parse(File.ReadAllText(inc), folder, roots, all, fields, stack, baseIndent + line.Length - trimmed.Length);
                    continue;
                }
                int indent = baseIndent + line.Length - trimmed.Length;
                string[] parts = trimmed.Split('|');
                GameObject go = new GameObject(parts[0].Trim());
                all.Add(go);
                while (stack.Count > 0 && stack[stack.Count - 1].indent >= indent) stack.RemoveAt(stack.Count - 1);
                if (stack.Count > 0)
                {
                    Transform p = stack[stack.Count - 1].go.transform;
                    go.transform.m_Parent = p;
                    p.m_Children.Add(go.transform);
                }
                else roots.Add(go);
                stack.Add((indent, go));
                if (parts.Length > 1)
                    foreach (string comp in parts[1].Split(','))
                        if (comp.Trim().Length > 0) go.AddComponent(FindType(comp.Trim()));
                if (parts.Length > 2)
                    foreach (KeyValuePair<string, string> kv in Pairs(string.Join("|", parts, 2, parts.Length - 2)))
                        Apply(go, kv.Key, kv.Value, fields);
            }
        }

        /// <summary>The text of the file's TextAsset of that name (any case), or null.</summary>
        public static string Text(string path, string name)
        {
            string all = File.ReadAllText(path).Replace("\r", "");
            int start = 0;
            while (start < all.Length)
            {
                int end = all.IndexOf('\n', start);
                if (end < 0) end = all.Length;
                if (string.Equals(all.Substring(start, end - start).Trim(), "text " + name, StringComparison.OrdinalIgnoreCase))
                    return end < all.Length ? all.Substring(end + 1) : string.Empty;
                start = end + 1;
            }
            return null;
        }

        static IEnumerable<KeyValuePair<string, string>> Pairs(string s)
        {
            int i = 0;
            while (i < s.Length)
            {
                while (i < s.Length && s[i] == ' ') i++;
                if (i >= s.Length) break;
                int eq = s.IndexOf('=', i);
                if (eq < 0) throw new InvalidDataException("Expected key=value in '" + s + "'");
                string key = s.Substring(i, eq - i).Trim();
                string value;
                i = eq + 1;
                if (i < s.Length && s[i] == '"')
                {
                    int end = s.IndexOf('"', i + 1);
                    value = s.Substring(i + 1, end - i - 1);
                    i = end + 1;
                }
                else
                {
                    int end = s.IndexOf(' ', i);
                    if (end < 0) end = s.Length;
                    value = s.Substring(i, end - i);
                    i = end;
                }
                yield return new KeyValuePair<string, string>(key, value);
            }
        }

        static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        static Vector3 V(string s)
        {
            string[] p = s.Split(',');
            return new Vector3(F(p[0]), F(p[1]), p.Length > 2 ? F(p[2]) : 0f);
        }

        static void Apply(GameObject go, string key, string value, List<(GameObject, string, string)> fields)
        {
            switch (key)
            {
                case "tag": go.tag = value; return;
                case "layer":
                    go.layer = int.TryParse(value, out int n) ? n : LayerMask.NameToLayer(value);
                    return;
                case "active": go.m_ActiveSelf = value != "0" && value != "false"; return;
                case "pos": go.transform.localPosition = V(value); return;
                case "rot": go.transform.localEulerAngles = V(value); return;
                case "scale": go.transform.localScale = V(value); return;
            }
            if (Properties.TryGetValue(key, out Action<GameObject, string> handler)) { handler(go, value); return; }
            if (key.Contains(".")) { fields.Add((go, key, value)); return; }
            throw new InvalidDataException("Unknown key '" + key + "' on '" + go.name + "'");
        }

        static GameObject FindIn(List<GameObject> all, string name)
        {
            foreach (GameObject g in all) if (g.name == name) return g;
            return null;
        }

        static void SetField(GameObject go, string key, string value, List<GameObject> all)
        {
            int dot = key.LastIndexOf('.');
            string compName = key.Substring(0, dot), fieldName = key.Substring(dot + 1);
            Component comp = go.GetComponent(FindType(compName));
            if (comp == null) throw new InvalidDataException("No " + compName + " on '" + go.name + "'");
            MemberInfo member = (MemberInfo)comp.GetType().GetField(fieldName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?? comp.GetType().GetProperty(fieldName, BindingFlags.Instance | BindingFlags.Public);
            if (member == null) throw new InvalidDataException("No field " + key + " on '" + go.name + "'");
            Type type = member is FieldInfo fi ? fi.FieldType : ((PropertyInfo)member).PropertyType;
            object v = Convert(value, type, all);
            if (member is FieldInfo f) f.SetValue(comp, v); else ((PropertyInfo)member).SetValue(comp, v);
        }

        static object Convert(string value, Type type, List<GameObject> all)
        {
            if (type == typeof(string)) return value;
            if (type.IsEnum) return Enum.Parse(type, value);
            if (type == typeof(Vector3)) return V(value);
            if (type == typeof(GameObject)) return FindIn(all, value);
            if (typeof(Component).IsAssignableFrom(type)) return FindIn(all, value)?.GetComponent(type);
            if (type == typeof(Material)) return new Material((Shader)null) { name = value };
            if (type.IsArray)
            {
                string[] items = value.Length == 0 ? new string[0] : value.Split(',');
                Array a = Array.CreateInstance(type.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++) a.SetValue(Convert(items[i].Trim(), type.GetElementType(), all), i);
                return a;
            }
            // A list (Dropdown.options) is made from the array of its items.
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                return Activator.CreateInstance(type, Convert(value, type.GetGenericArguments()[0].MakeArrayType(), all));
            // An asset (a sprite, a texture): the art is not here, so a blank placeholder of that name.
            if (typeof(Object).IsAssignableFrom(type) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
            {
                Object asset = (Object)Activator.CreateInstance(type);
                asset.name = value;
                return asset;
            }
            // A class made from its text (Dropdown.OptionData).
            if (!type.IsPrimitive && type.GetConstructor(new[] { typeof(string) }) != null) return Activator.CreateInstance(type, value);
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        static readonly Dictionary<Type, Type> s_Concrete = new Dictionary<Type, Type>();

        /// <summary>Fills each still empty public Unity-object field of the game's components.</summary>
        static void FillFields(List<GameObject> all)
        {
            Queue<MonoBehaviour> queue = new Queue<MonoBehaviour>();
            foreach (GameObject go in all)
                foreach (Component c in go.m_Components)
                    if (c is MonoBehaviour mb && !Cloner.IsBuiltIn(c.GetType())) queue.Enqueue(mb);
            while (queue.Count > 0)
            {
                MonoBehaviour mb = queue.Dequeue();
                foreach (FieldInfo f in Cloner.Fields(mb.GetType(), true))
                {
                    Type t = f.FieldType;
                    object current = f.GetValue(mb);
                    if (current != null) continue;
                    if (t.IsArray) { f.SetValue(mb, Array.CreateInstance(t.GetElementType(), 0)); continue; }
                    if (t.IsGenericType) { f.SetValue(mb, Activator.CreateInstance(t)); continue; }
                    if (!typeof(Object).IsAssignableFrom(t)) continue;
                    f.SetValue(mb, Resolve(mb, f.Name, t, all, queue));
                }
            }
        }

        static GameObject Descendant(GameObject holder, string name)
        {
            foreach (Transform ch in holder.transform.m_Children)
            {
                if (ch.name == name) return ch.gameObject;
                GameObject deeper = Descendant(ch.gameObject, name);
                if (deeper != null) return deeper;
            }
            return null;
        }

        static GameObject Child(GameObject holder, string name, List<GameObject> all)
        {
            GameObject go = Descendant(holder, name);
            if (go != null) return go;
            go = new GameObject(name);
            go.transform.m_Parent = holder.transform;
            holder.transform.m_Children.Add(go.transform);
            all.Add(go);
            return go;
        }

        static Object Resolve(MonoBehaviour holder, string field, Type t, List<GameObject> all, Queue<MonoBehaviour> queue)
        {
            if (t == typeof(GameObject)) return Child(holder.gameObject, field, all);
            if (typeof(Component).IsAssignableFrom(t))
            {
                if (!Cloner.IsBuiltIn(t))
                {
                    foreach (GameObject g in all)
                    {
                        Component found = g.GetComponent(t);
                        if (found != null) return found;
                    }
                    if (t.IsAbstract) return null;
                    Component made = Child(holder.gameObject, field, all).AddComponent(t);
                    if (made is MonoBehaviour mb) queue.Enqueue(mb);
                    return made;
                }
                GameObject go = Child(holder.gameObject, field, all);
                Component c = go.GetComponent(t);
                if (c != null) return c;
                Type concrete = Concrete(t);
                return concrete == null ? null : go.AddComponent(concrete);
            }
            if (t.IsAbstract || t.GetConstructor(Type.EmptyTypes) == null) return null;
            Object asset = (Object)Activator.CreateInstance(t);
            asset.name = field;
            return asset;
        }

        static Type Concrete(Type t)
        {
            if (!t.IsAbstract) return t;
            if (s_Concrete.TryGetValue(t, out Type c)) return c;
            foreach (Type k in Cloner.UnityAssembly.GetTypes())
                if (!k.IsAbstract && t.IsAssignableFrom(k) && k.GetConstructor(Type.EmptyTypes) != null) { c = k; break; }
            s_Concrete[t] = c;
            return c;
        }
    }
}
