// Stand-in for Unity (the engine is not here): the player loop. Keeps the live objects, calls the
// MonoBehaviour messages by reflection (public or not; never Reset), runs coroutines, destroys at
// the end of the frame and loads scenes through the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UnityStandIn
{
    public static class Engine
    {
        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<Object> s_DestroyQueue = new List<Object>();
        static readonly List<(MonoBehaviour target, string method, float at)> s_Invokes = new List<(MonoBehaviour, string, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly HashSet<string> s_MissingScenes = new HashSet<string>();
        static long s_Order;
        static string s_PendingScene;

        /// <summary>Length of one frame in seconds; Time.deltaTime and the fixed step.</summary>
        public static float Step = 0.02f;
        /// <summary>While above zero, new GameObjects are asset templates (prefabs, bundles): not live.</summary>
        public static int BuildingAsset;
        /// <summary>While above zero, Awake waits until the scene, prefab or copy is complete.</summary>
        internal static int Building;
        /// <summary>Set by the host: true when it can build the named scene.</summary>
        public static Func<string, bool> HasScene = n => false;
        /// <summary>Set by the host: builds the named scene's objects.</summary>
        public static Action<string> BuildScene = n => { };
        /// <summary>Called once a frame after FixedUpdate, for the physics stand-in.</summary>
        public static Action<float> PhysicsStep;
        /// <summary>Exceptions thrown by game code, which Unity would log and survive.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();
        public static string CurrentScene { get; private set; } = string.Empty;
        /// <summary>The folder holding Resources/ and the patch files.</summary>
        public static string AssetsRoot = "assets";

        internal static void Register(GameObject go)
        {
            go.m_Order = s_Order++;
            if (!go.m_IsAsset) s_Objects.Add(go);
        }

        internal static List<GameObject> LiveObjects()
        {
            List<GameObject> list = new List<GameObject>(s_Objects.Count);
            foreach (GameObject go in s_Objects) if (!go.m_Destroyed) list.Add(go);
            return list;
        }

        /// <summary>Everything live, for the host's screen dump.</summary>
        public static IReadOnlyList<GameObject> Objects { get { return LiveObjects(); } }

        /// <summary>Clears every object and the clock (tests).</summary>
        public static void Reset()
        {
            foreach (GameObject go in LiveObjects()) Kill(go, false);
            s_Objects.Clear();
            s_DestroyQueue.Clear();
            s_Invokes.Clear();
            s_MissingScenes.Clear();
            s_PendingScene = null;
            CurrentScene = string.Empty;
            Exceptions.Clear();
            PhysicsStep = null;
            Time.Reset();
            Platform.Reset();
            Phone.Reset();
            Billing.Reset();
            SignIn.Reset();
        }

        internal static void Report(Exception e)
        {
            if (e is TargetInvocationException tie && tie.InnerException != null) e = tie.InnerException;
            Exceptions.Add(e);
            Console.WriteLine("Exception: " + e);
        }

        static MethodInfo FindMethod(Type type, string name)
        {
            if (s_Methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length == 0) { found = m; break; }
                }
                if (found != null) break;
            }
            s_Methods[(type, name)] = found;
            return found;
        }

        internal static object Call(Component c, string message)
        {
            MethodInfo m = FindMethod(c.GetType(), message);
            if (m == null) return null;
            try
            {
                object r = m.Invoke(c, null);
                if (r is IEnumerator routine && c is MonoBehaviour mb) mb.StartCoroutine(routine);
                return r;
            }
            catch (Exception e) { Report(e); return null; }
        }

        /// <summary>Calls a method with one argument on every component that has it (UnitySendMessage).</summary>
        public static void SendMessage(GameObject go, string method, object value)
        {
            // A GameObject with no matching method gets no error here, while Unity's SendMessage,
            // which requires a receiver by default, logs one.
            foreach (Component c in go.m_Components.ToArray())
            {
                foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    ParameterInfo[] ps = m.GetParameters();
                    if (m.Name != method || ps.Length > 1) continue;
                    try { m.Invoke(c, ps.Length == 0 ? null : new[] { value }); }
                    catch (Exception e) { Report(e); }
                    break;
                }
            }
        }

        internal static void Invoke(MonoBehaviour target, string method, float delay)
        {
            s_Invokes.Add((target, method, Time.time + delay));
        }

        static void Awake(Behaviour b)
        {
            if (b.m_Awoken || b.m_Destroyed) return;
            b.m_Awoken = true;
            // This stub never sends OnEnable or OnDisable, whether here, on SetActive, on enabled
            // or on destroy; Unity sends OnEnable after Awake and OnDisable before OnDestroy.
            if (b is MonoBehaviour) Call(b, "Awake");
        }

        internal static void OnComponentAdded(Component c)
        {
            if (Building == 0 && c is Behaviour b && !c.gameObject.m_IsAsset && c.gameObject.activeInHierarchy) Awake(b);
        }

        /// <summary>Runs Awake on every not yet awoken behaviour of active objects under the roots.</summary>
        internal static void AwakeAll(IEnumerable<GameObject> roots)
        {
            foreach (GameObject root in roots)
            {
                if (root.m_IsAsset) continue;
                List<Behaviour> list = new List<Behaviour>();
                root.GetComponentsInChildren(false, list);
                foreach (Behaviour b in list) Awake(b);
            }
        }

        internal static List<Behaviour> ActiveBehavioursUnder(GameObject go)
        {
            List<Behaviour> list = new List<Behaviour>();
            go.GetComponentsInChildren(false, list);
            return list;
        }

        internal static void OnActivityChanged(GameObject go, List<Behaviour> before)
        {
            if (go.m_IsAsset) return;
            List<Behaviour> after = ActiveBehavioursUnder(go);
            HashSet<Behaviour> now = new HashSet<Behaviour>(after);
            foreach (Behaviour b in before)
                if (!now.Contains(b) && b is MonoBehaviour mb) mb.StopAllCoroutines();
            if (Building == 0) foreach (Behaviour b in after) Awake(b);
        }

        internal static void QueueDestroy(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.m_Destroyed || obj.m_DestroyQueued) return;
            obj.m_DestroyQueued = true;
            s_DestroyQueue.Add(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.m_Destroyed) return;
            if (obj is GameObject go) Kill(go, true);
            else if (obj is Component c) KillComponent(c, true);
            else obj.m_Destroyed = true;
        }

        static void KillComponent(Component c, bool notify)
        {
            if (c.m_Destroyed) return;
            if (c is Transform) { Kill(c.gameObject, notify); return; }
            if (notify && c is Behaviour b && b.m_Awoken) Call(c, "OnDestroy");
            c.m_Destroyed = true;
            if (c is MonoBehaviour mb) mb.StopAllCoroutines();
            c.gameObject.m_Components.Remove(c);
        }

        static void Kill(GameObject go, bool notify)
        {
            if (go.m_Destroyed) return;
            foreach (Transform ch in go.transform.m_Children.ToArray()) Kill(ch.gameObject, notify);
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c is Transform) continue;
                KillComponent(c, notify);
            }
            Transform t = go.transform;
            if (t.m_Parent != null) t.m_Parent.m_Children.Remove(t);
            t.m_Destroyed = true;
            go.m_Destroyed = true;
            s_Objects.Remove(go);
        }

        internal static void StepCoroutine(Coroutine co)
        {
            while (!co.m_Done)
            {
                if (co.m_Stack.Count == 0) { co.m_Done = true; return; }
                IEnumerator top = co.m_Stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Report(e); co.m_Done = true; return; }
                if (!more)
                {
                    co.m_Stack.Pop();
                    continue;
                }
                object y = top.Current;
                // A yielded WaitForEndOfFrame falls through to the plain return, so the coroutine
                // resumes in the next frame's coroutine pass after Update; Unity resumes it at the
                // end of the current frame.
                if (y is WaitForSeconds w) co.m_WaitUntil = Time.time + w.m_Seconds;
                else if (y is IEnumerator nested) { co.m_Stack.Push(nested); continue; }
                else if (y is AsyncOperation || y is Coroutine) co.m_WaitOn = y;
                return;
            }
        }

        static bool Waiting(Coroutine co)
        {
            if (co.m_WaitUntil > Time.time) return true;
            if (co.m_WaitOn is AsyncOperation op && !op.isDone) return true;
            if (co.m_WaitOn is Coroutine other && !other.m_Done) return true;
            co.m_WaitOn = null;
            return false;
        }

        static bool Runs(Behaviour b)
        {
            return !b.m_Destroyed && b.m_Awoken && b.enabled && b.gameObject.activeInHierarchy;
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in LiveObjects())
                foreach (Component c in go.m_Components)
                    if (c is MonoBehaviour mb) list.Add(mb);
            return list;
        }

        /// <summary>Runs one frame: Start, FixedUpdate, physics, Update, coroutines, LateUpdate, then
        /// the end of the frame (destroys, scene load).</summary>
        public static void Frame()
        {
            Time.Advance(Step);
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (!Runs(mb) || mb.m_Started) continue;
                mb.m_Started = true;
                Call(mb, "Start");
            }
            Time.s_InFixedUpdate = true;
            // FixedUpdate runs exactly once per frame, with the same step as the frame; Unity runs
            // it zero or more times per frame on its own fixed timestep.
            foreach (MonoBehaviour mb in Behaviours()) if (Runs(mb) && mb.m_Started) Call(mb, "FixedUpdate");
            Time.s_InFixedUpdate = false;
            if (PhysicsStep != null)
            {
                try { PhysicsStep(Step); } catch (Exception e) { Report(e); }
            }
            foreach (MonoBehaviour mb in Behaviours()) if (Runs(mb) && mb.m_Started) Call(mb, "Update");
            foreach (var inv in s_Invokes.ToArray())
            {
                if (inv.at > Time.time) continue;
                s_Invokes.Remove(inv);
                if (inv.target) Call(inv.target, inv.method);
            }
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (mb.m_Coroutines.Count == 0) continue;
                foreach (Coroutine co in mb.m_Coroutines.ToArray())
                {
                    if (!co.m_Done && !mb.m_Destroyed && mb.gameObject.activeInHierarchy && !Waiting(co)) StepCoroutine(co);
                }
                mb.m_Coroutines.RemoveAll(c => c.m_Done);
            }
            foreach (MonoBehaviour mb in Behaviours()) if (Runs(mb) && mb.m_Started) Call(mb, "LateUpdate");
            EndOfFrame();
        }

        /// <summary>Runs frames for the given number of seconds.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / Step - 1e-4);
            for (int i = 0; i < frames; i++) Frame();
        }

        static void EndOfFrame()
        {
            Platform.EndInputFrame();
            while (s_DestroyQueue.Count > 0)
            {
                Object[] queue = s_DestroyQueue.ToArray();
                s_DestroyQueue.Clear();
                foreach (Object o in queue) DestroyNow(o);
            }
            if (s_PendingScene != null)
            {
                string scene = s_PendingScene;
                s_PendingScene = null;
                LoadNow(scene);
            }
        }

        internal static void RequestScene(string name)
        {
            if (!HasScene(name))
            {
                if (s_MissingScenes.Add(name))
                    Console.WriteLine("Scene '" + name + "' is not in the build yet; it cannot be loaded.");
                return;
            }
            s_PendingScene = name;
        }

        /// <summary>Destroys every object not kept by DontDestroyOnLoad and builds the named scene.</summary>
        public static void LoadNow(string name)
        {
            foreach (GameObject go in LiveObjects())
                if (go.transform.m_Parent == null && !go.m_Persistent) Kill(go, true);
            // Every pending Invoke is dropped here, including those on DontDestroyOnLoad objects
            // that survive the load; in Unity an Invoke on a surviving behaviour still fires.
            s_Invokes.Clear();
            CurrentScene = name;
            Console.WriteLine("Scene: " + name);
            BuildScene(name);
        }
    }
}
