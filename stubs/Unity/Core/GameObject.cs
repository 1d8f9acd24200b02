// Stand-in for Unity (the engine is not here): GameObject with its components, activity and lookups.
using System;
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_Persistent;
        internal bool m_IsAsset;
        internal long m_Order;
        Transform m_Transform;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            m_IsAsset = Engine.BuildingAsset > 0;
            m_Transform = new Transform();
            AttachComponent(m_Transform);
            Engine.Register(this);
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components) AddComponent(t);
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// This stub accepts any string as a tag; Unity throws when the tag is not defined in the
        /// tag manager.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf { get { return m_ActiveSelf; } }
        public bool isStatic { get; set; }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = m_Transform; t != null; t = t.m_Parent)
                    if (!t.gameObject.m_ActiveSelf) return false;
                return !m_Destroyed;
            }
        }

        public bool CompareTag(string t) { return tag == t; }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            List<Behaviour> before = Engine.ActiveBehavioursUnder(this);
            m_ActiveSelf = value;
            Engine.OnActivityChanged(this, before);
        }

        internal void AttachComponent(Component c)
        {
            c.m_GameObject = this;
            c.name = name;
            m_Components.Add(c);
        }

        internal void ReplaceTransform(Transform t)
        {
            Transform old = m_Transform;
            t.CopyPose(old);
            int i = m_Components.IndexOf(old);
            m_Components[i] = t;
            t.m_GameObject = this;
            t.m_Parent = old.m_Parent;
            if (old.m_Parent != null)
            {
                int k = old.m_Parent.m_Children.IndexOf(old);
                old.m_Parent.m_Children[k] = t;
            }
            foreach (Transform ch in old.m_Children) { ch.m_Parent = t; t.m_Children.Add(ch); }
            old.m_Children.Clear();
            m_Transform = t;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return m_Transform;
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type.IsInstanceOfType(m_Transform)) return m_Transform;
                Transform t = (Transform)Activator.CreateInstance(type);
                ReplaceTransform(t);
                return t;
            }
            Component c = (Component)Activator.CreateInstance(type);
            AttachComponent(c);
            Engine.OnComponentAdded(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
                if (c is T t && !c.m_Destroyed) return t;
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
                if (type.IsInstanceOfType(c) && !c.m_Destroyed) return c;
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in m_Components)
                if (c.GetType().Name == type && !c.m_Destroyed) return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in m_Components)
                if (c is T t && !c.m_Destroyed) list.Add(t);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return default(T);
            T own = GetComponent<T>();
            if (own != null && !(own is Object o && !o)) return own;
            foreach (Transform ch in m_Transform.m_Children)
            {
                T found = ch.gameObject.GetComponentInChildren<T>(includeInactive);
                if (found != null && !(found is Object f && !f)) return found;
            }
            return default(T);
        }

        public void GetComponentsInChildren<T>(List<T> results)
        {
            GetComponentsInChildren(false, results);
        }

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
        {
            results.Clear();
            Collect(this, includeInactive, results, true);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> results = new List<T>();
            Collect(this, includeInactive, results, true);
            return results.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> results, bool root)
        {
            if (!includeInactive && !(root ? go.activeInHierarchy : go.m_ActiveSelf)) return;
            foreach (Component c in go.m_Components)
                if (c is T t && !c.m_Destroyed) results.Add(t);
            foreach (Transform ch in go.m_Transform.m_Children)
                Collect(ch.gameObject, includeInactive, results, false);
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null && !(c is Object o && !o)) return c;
            }
            return default(T);
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.LiveObjects())
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject go in Engine.LiveObjects())
                if (go.tag == tag && go.activeInHierarchy) list.Add(go);
            return list.ToArray();
        }

        public void SendMessage(string methodName, object value = null)
        {
            Engine.SendMessage(this, methodName, value);
        }
    }
}
