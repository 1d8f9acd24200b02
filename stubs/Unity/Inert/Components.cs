// Stand-in for Unity's canvas, particles, projector, cloth, animator, camera and terrain
// components (the engine is not here): they store values and do nothing else.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        // There is no layout to rebuild.
        public static void ForceUpdateCanvases() { }
    }

    public class ParticleSystem : Component
    {
        public float time { get; set; }
        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; }

        public void Play() { isPlaying = true; isPaused = false; }

        public void Stop() { isPlaying = false; isPaused = false; time = 0f; }

        // As in Unity: restart, fast-forward by t seconds, then pause.
        public void Simulate(float t) { time = t; isPlaying = false; isPaused = true; }
    }

    public class Projector : Behaviour
    {
        public float orthographicSize { get; set; } = 10f;
    }

    public class Cloth : Component
    {
        public Vector3 externalAcceleration { get; set; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { m_Bools[name] = value; }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;

        // Plain perspective projection of the camera (looking along its +z) onto Screen pixels;
        // z is the distance in front of the camera.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float w = Screen.width, h = Screen.height;
            if (local.z == 0f) return new Vector3(w * 0.5f, h * 0.5f, 0f);
            float f = h * 0.5f / Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Vector3(w * 0.5f + local.x * f / local.z, h * 0.5f + local.y * f / local.z, local.z);
        }
    }

    public enum TerrainRenderFlags { Heightmap = 1, Trees = 2, Details = 4, All = 7 }

    public class TerrainData : Object
    {
    }

    public class Terrain : Behaviour
    {
    }
}
