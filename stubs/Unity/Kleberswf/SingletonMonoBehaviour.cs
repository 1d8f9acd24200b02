// Stand-in for the third-party singleton base (com.kleberswf.lib.core), written from its callers:
// Instance finds the live component or creates a GameObject holding it; Touch() forces creation.
using UnityEngine;

namespace com.kleberswf.lib.core
{
    public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
    {
        static T s_Instance;
        static bool s_WasDestroyed;

        /// <summary>When true, a new instance may be created after the old one was destroyed.</summary>
        protected bool AllowRecreateInstance { get { return s_AllowRecreate; } set { s_AllowRecreate = value; } }
        static bool s_AllowRecreate;

        public static T Instance
        {
            get
            {
                if (s_Instance) return s_Instance;
                s_Instance = FindObjectOfType<T>();
                if (s_Instance) return s_Instance;
                if (s_WasDestroyed && !s_AllowRecreate) return null;
                new GameObject(typeof(T).Name).AddComponent<T>();
                return s_Instance;
            }
        }

        public void Touch() { }

        /// <summary>Whether the instance survives scene loads.</summary>
        protected virtual bool IsPersistent() { return true; }

        protected virtual void Awake()
        {
            if (s_Instance && s_Instance != this)
            {
                Destroy(gameObject);
                return;
            }
            s_Instance = this as T;
            s_WasDestroyed = false;
            if (IsPersistent()) DontDestroyOnLoad(gameObject);
        }

        protected virtual void OnDestroy()
        {
            if (s_Instance == this)
            {
                s_Instance = null;
                s_WasDestroyed = true;
            }
        }
    }
}
