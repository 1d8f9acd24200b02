// Stand-in for Unity (the engine is not here): Instantiate copies the object tree; references that
// point inside the copied tree point into the copy. Built-in components keep all their state; the
// game's components get their serialized (public) fields, as Unity copies them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UnityStandIn
{
    internal static class Cloner
    {
        internal static readonly Assembly UnityAssembly = typeof(GameObject).Assembly;

        internal static Object Instantiate(Object original)
        {
            return Copy(original, null, null);
        }

        internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Copy(original, position, rotation);
        }

        static Object Copy(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            // An Object that is neither a GameObject nor a Component, such as a ScriptableObject,
            // comes back as the same instance in this stub; Unity returns a new copy.
            if (src == null) return original;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy;
            Engine.Building++;
            try
            {
                copy = CloneTree(src, null, map);
                copy.name = src.name + "(Clone)";
                copy.transform.position = position ?? src.transform.position;
                copy.transform.rotation = rotation ?? src.transform.rotation;
                foreach (KeyValuePair<object, object> pair in map)
                    if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
            }
            finally { Engine.Building--; }
            Engine.AwakeAll(new[] { copy });
            if (original is GameObject) return copy;
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
        {
            GameObject go = new GameObject(src.name);
            go.tag = src.tag;
            go.layer = src.layer;
            go.m_ActiveSelf = src.m_ActiveSelf;
            map[src] = go;
            if (src.transform.GetType() != typeof(Transform)) go.AddComponent(src.transform.GetType());
            go.transform.CopyPose(src.transform);
            map[src.transform] = go.transform;
            if (parent != null)
            {
                go.transform.m_Parent = parent;
                parent.m_Children.Add(go.transform);
            }
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component cc = (Component)Activator.CreateInstance(c.GetType());
                go.AttachComponent(cc);
                if (c is Behaviour b) ((Behaviour)cc).enabled = b.enabled;
                map[c] = cc;
            }
            foreach (Transform ch in src.transform.m_Children) CloneTree(ch.gameObject, go.transform, map);
            return go;
        }

        internal static bool IsBuiltIn(Type t) { return t.Assembly == UnityAssembly; }

        static readonly HashSet<Type> s_Bases = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform) };

        internal static IEnumerable<FieldInfo> Fields(Type type, bool serializedOnly)
        {
            for (Type t = type; t != null && !s_Bases.Contains(t); t = t.BaseType)
            {
                BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly;
                if (!serializedOnly) flags |= BindingFlags.NonPublic;
                foreach (FieldInfo f in t.GetFields(flags))
                {
                    if (f.IsInitOnly || f.IsNotSerialized) continue;
                    // For the game's components only public fields reach this point, so neither of
                    // two kinds of field is copied to the clone: a private field marked
                    // SerializeField, or a field whose type is the game's own Serializable class
                    // or struct. Unity copies both.
                    if (serializedOnly && !IsSerializable(f.FieldType)) continue;
                    yield return f;
                }
            }
        }

        internal static bool IsSerializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsValueType && IsBuiltIn(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializable(t.GetGenericArguments()[0]);
            return false;
        }

        static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
        {
            bool builtIn = IsBuiltIn(src.GetType());
            foreach (FieldInfo f in Fields(src.GetType(), !builtIn))
                f.SetValue(dst, CopyValue(f.GetValue(src), map));
        }

        static object CopyValue(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out object m) ? m : o;
            if (v is Array a)
            {
                Array na = (Array)a.Clone();
                for (int i = 0; i < na.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map), i);
                return na;
            }
            Type t = v.GetType();
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v) list.Add(CopyValue(e, map));
                return list;
            }
            return v;
        }
    }
}
