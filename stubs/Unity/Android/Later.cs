// Not a Unity type: the delivery of answers that the stand-ins of the phone, the store and the
// sign-in services give later, as the real ones do (the engine, the phone and the services are not
// here). Answers run on a later frame of the engine's frame loop, from the Update of one small
// component on a persistent object named "[stand-in services]"; UnitySendMessage answers go to the
// named object as Unity delivers them: on the main thread, on a later frame.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UnityStandIn
{
    internal static class Later
    {
        static LaterRunner s_Runner;
        static long s_Seq;

        /// <summary>Runs the action on the first frame at least <paramref name="seconds"/> after now
        /// (never in the current frame). Engine.Reset drops what is still waiting.</summary>
        public static void After(float seconds, Action action)
        {
            if (action == null) return;
            LaterRunner runner = Runner();
            runner.m_Queue.Add(new LaterRunner.Item { At = Time.time + Math.Max(0f, seconds), Seq = s_Seq++, Action = action });
        }

        /// <summary>UnitySendMessage(objectName, method, arg) as the phone side calls it: on a later
        /// frame, to the active object of that name. When no active object has that name, the first
        /// active object holding a component of the named class is used (the plugins are singletons
        /// whose object may be named differently in a scene).</summary>
        public static void SendMessage(float seconds, string objectName, string componentClass, string method, string arg)
        {
            After(seconds, () => SendMessageNow(objectName, componentClass, method, arg));
        }

        internal static void SendMessageNow(string objectName, string componentClass, string method, string arg)
        {
            GameObject go = GameObject.Find(objectName);
            if (go == null && componentClass != null)
            {
                foreach (GameObject o in Engine.Objects)
                {
                    if (!o.activeInHierarchy) continue;
                    foreach (Component c in o.GetComponents<Component>())
                    {
                        if (c != null && c.GetType().Name == componentClass) { go = o; break; }
                    }
                    if (go != null) break;
                }
            }
            if (go == null)
            {
                Console.WriteLine("UnitySendMessage: no active object '" + objectName + "' for " + method + "(" + arg + ")");
                return;
            }
            Engine.SendMessage(go, method, arg);
        }

        static LaterRunner Runner()
        {
            if (s_Runner) return s_Runner;
            // The runner must be a live object even when asked for while a scene or prefab is built.
            int building = Engine.Building, asset = Engine.BuildingAsset;
            Engine.Building = 0;
            Engine.BuildingAsset = 0;
            try
            {
                GameObject go = new GameObject("[stand-in services]");
                Object.DontDestroyOnLoad(go);
                s_Runner = go.AddComponent<LaterRunner>();
            }
            finally
            {
                Engine.Building = building;
                Engine.BuildingAsset = asset;
            }
            return s_Runner;
        }
    }

    internal sealed class LaterRunner : MonoBehaviour
    {
        internal struct Item
        {
            public float At;
            public long Seq;
            public Action Action;
        }

        internal readonly List<Item> m_Queue = new List<Item>();

        void Update()
        {
            float now = Time.time + 1e-4f;
            List<Item> due = null;
            for (int i = 0; i < m_Queue.Count; i++)
            {
                if (m_Queue[i].At > now) continue;
                (due ??= new List<Item>()).Add(m_Queue[i]);
                m_Queue.RemoveAt(i--);
            }
            if (due == null) return;
            due.Sort((a, b) => a.At != b.At ? a.At.CompareTo(b.At) : a.Seq.CompareTo(b.Seq));
            foreach (Item item in due)
            {
                try { item.Action(); }
                catch (Exception e) { Engine.Report(e); }
            }
        }
    }
}
