// Stand-in for Unity's physics (PhysX is not here), a plain approximation: the scene-file keys
// that give placeholder objects their colliders (see UnityStandIn.SceneFile), registered when the
// stub assembly loads, before any scene file can be read. Sizes are in the object's local units;
// the object's pos/rot/scale place the shape.
//   plane=<sizeX>,<sizeZ>        MeshFilter + MeshCollider: a flat quad facing up (+y), centred
//   disc=<radius>[,<segments>]   MeshFilter + MeshCollider: a flat disc facing up (cup, target zones)
//   box=<x>,<y>,<z>[,<cx>,<cy>,<cz>]   BoxCollider size (and centre)
//   sphere=<radius>              SphereCollider radius
//   capsule=<radius>,<height>    CapsuleCollider (along y)
//   material=<name>[,<dynamicFriction>,<staticFriction>,<bounciness>]
//                                a new PhysicMaterial as the sharedMaterial of the object's
//                                colliders (also of those the keys above add later on the line);
//                                values left out keep Unity's defaults 0.6, 0.6, 0
#pragma warning disable CA2255
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace UnityStandIn.PhysicsStandIn
{
    internal static class PhysicsSceneKeys
    {
        static readonly ConditionalWeakTable<GameObject, PhysicMaterial> s_Pending = new ConditionalWeakTable<GameObject, PhysicMaterial>();

        [ModuleInitializer]
        internal static void Register()
        {
            SceneFile.Properties["plane"] = (go, v) =>
            {
                float[] f = Numbers(v, 2, 2, "plane");
                AddMesh(go, Plane(f[0], f[1]), "Plane");
            };
            SceneFile.Properties["disc"] = (go, v) =>
            {
                float[] f = Numbers(v, 1, 2, "disc");
                AddMesh(go, Disc(f[0], f.Length > 1 ? Math.Max(3, (int)f[1]) : 32), "Disc");
            };
            SceneFile.Properties["box"] = (go, v) =>
            {
                float[] f = Numbers(v, 3, 6, "box");
                BoxCollider box = Get<BoxCollider>(go);
                box.size = new Vector3(f[0], f[1], f[2]);
                if (f.Length >= 6) box.center = new Vector3(f[3], f[4], f[5]);
            };
            SceneFile.Properties["sphere"] = (go, v) =>
            {
                float[] f = Numbers(v, 1, 1, "sphere");
                Get<SphereCollider>(go).radius = f[0];
            };
            SceneFile.Properties["capsule"] = (go, v) =>
            {
                float[] f = Numbers(v, 2, 2, "capsule");
                CapsuleCollider cap = Get<CapsuleCollider>(go);
                cap.radius = f[0];
                cap.height = f[1];
            };
            SceneFile.Properties["material"] = (go, v) =>
            {
                string[] parts = v.Split(',');
                PhysicMaterial m = new PhysicMaterial(parts[0].Trim());
                float[] f = parts.Length > 1 ? Numbers(string.Join(",", parts, 1, parts.Length - 1), 1, 3, "material") : new float[0];
                if (f.Length > 0) m.dynamicFriction = f[0];
                if (f.Length > 1) m.staticFriction = f[1];
                if (f.Length > 2) m.bounciness = f[2];
                s_Pending.AddOrUpdate(go, m);
                foreach (Collider c in go.GetComponents<Collider>()) c.sharedMaterial = m;
            };
            PhysicsWorld.Hook();
        }

        static float[] Numbers(string value, int min, int max, string key)
        {
            string[] parts = value.Split(',');
            if (parts.Length < min || parts.Length > max)
                throw new InvalidDataException("Key '" + key + "' takes " + min + (max > min ? ".." + max : "") + " numbers: '" + value + "'");
            float[] f = new float[parts.Length];
            for (int i = 0; i < parts.Length; i++) f[i] = float.Parse(parts[i].Trim(), CultureInfo.InvariantCulture);
            return f;
        }

        static T Get<T>(GameObject go) where T : Collider
        {
            T c = go.GetComponent<T>();
            if (c != null) return c;
            c = go.AddComponent<T>();
            if (s_Pending.TryGetValue(go, out PhysicMaterial m)) c.sharedMaterial = m;
            return c;
        }

        static void AddMesh(GameObject go, Mesh mesh, string kind)
        {
            mesh.name = go.name + " " + kind;
            MeshFilter mf = go.GetComponent<MeshFilter>() ?? go.AddComponent<MeshFilter>();
            mf.sharedMesh = mesh;
            Get<MeshCollider>(go).sharedMesh = mesh;
        }

        /// <summary>A quad in the XZ plane, centred, facing +y (clockwise seen from above).</summary>
        static Mesh Plane(float sx, float sz)
        {
            float hx = sx * 0.5f, hz = sz * 0.5f;
            Mesh m = new Mesh();
            m.vertices = new[] { new Vector3(-hx, 0f, -hz), new Vector3(-hx, 0f, hz), new Vector3(hx, 0f, hz), new Vector3(hx, 0f, -hz) };
            m.uv = new[] { new Vector2(0f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f), new Vector2(1f, 0f) };
            m.triangles = new[] { 0, 1, 2, 0, 2, 3 };
            m.RecalculateNormals();
            return m;
        }

        /// <summary>A disc in the XZ plane, centred, facing +y.</summary>
        static Mesh Disc(float radius, int segments)
        {
            Vector3[] v = new Vector3[segments + 1];
            Vector2[] uv = new Vector2[segments + 1];
            v[0] = new Vector3(0f, 0f, 0f);
            uv[0] = new Vector2(0.5f, 0.5f);
            for (int i = 0; i < segments; i++)
            {
                double a = 2 * Math.PI * i / segments;
                float x = (float)Math.Cos(a), z = (float)Math.Sin(a);
                v[i + 1] = new Vector3(radius * x, 0f, radius * z);
                uv[i + 1] = new Vector2(0.5f + 0.5f * x, 0.5f + 0.5f * z);
            }
            List<int> tris = new List<int>();
            for (int i = 0; i < segments; i++)
            {
                int p = i + 1, q = (i + 1) % segments + 1;
                // Angles grow counter-clockwise seen from above, so (centre, q, p) is clockwise: up.
                tris.Add(0); tris.Add(q); tris.Add(p);
            }
            Mesh m = new Mesh();
            m.vertices = v;
            m.uv = uv;
            m.triangles = tris.ToArray();
            m.RecalculateNormals();
            return m;
        }
    }
}
