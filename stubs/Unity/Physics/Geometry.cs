// Stand-in for Unity's physics (PhysX is not here), a plain approximation: the geometry the
// queries and the ball simulation share. Double-precision vectors, world-space triangle sets with
// an XZ grid for long meshes, one-sided ray/triangle tests (Physics.queriesHitBackfaces = false:
// a triangle is hit only from the side its normal Cross(b-a, c-a) points to, Unity's clockwise
// front face), closest points on triangles, segments and spheres.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandIn.PhysicsStandIn
{
    /// <summary>
    /// Queries here run in double precision, while Unity's PhysX queries use single-precision
    /// floats, so distances and hit points can differ slightly from Unity's.
    /// </summary>
    internal struct D3
    {
        public double x, y, z;

        public D3(double x, double y, double z) { this.x = x; this.y = y; this.z = z; }
        public D3(Vector3 v) { x = v.x; y = v.y; z = v.z; }

        public static readonly D3 Zero = new D3(0, 0, 0);

        public Vector3 ToVector3() { return new Vector3((float)x, (float)y, (float)z); }

        public static D3 operator +(D3 a, D3 b) { return new D3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static D3 operator -(D3 a, D3 b) { return new D3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static D3 operator -(D3 a) { return new D3(-a.x, -a.y, -a.z); }
        public static D3 operator *(D3 a, double d) { return new D3(a.x * d, a.y * d, a.z * d); }
        public static D3 operator *(double d, D3 a) { return new D3(a.x * d, a.y * d, a.z * d); }
        public static D3 operator /(D3 a, double d) { return new D3(a.x / d, a.y / d, a.z / d); }

        public static double Dot(D3 a, D3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
        public static D3 Cross(D3 a, D3 b) { return new D3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
        public static D3 Min(D3 a, D3 b) { return new D3(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Min(a.z, b.z)); }
        public static D3 Max(D3 a, D3 b) { return new D3(Math.Max(a.x, b.x), Math.Max(a.y, b.y), Math.Max(a.z, b.z)); }

        public double SqrLength { get { return x * x + y * y + z * z; } }
        public double Length { get { return Math.Sqrt(x * x + y * y + z * z); } }

        public D3 Normalized
        {
            get
            {
                double l = Length;
                return l > 1e-12 ? this / l : Zero;
            }
        }
    }

    /// <summary>What a shape query found: distance along the ray, point, normal, triangle.</summary>
    internal struct ShapeHit
    {
        public double t;
        public D3 point, normal;
        public int triangle;
    }

    /// <summary>The local poses of a transform and its parents when a cached shape was built:
    /// comparing them is cheaper than computing the world pose.</summary>
    internal sealed class PoseKey
    {
        struct Link
        {
            public Transform transform;
            public Vector3 position, scale;
            public Quaternion rotation;
        }

        Link[] m_Chain = new Link[0];

        public bool Same(Transform t)
        {
            Link[] chain = m_Chain;
            int i = 0;
            for (; t != null; t = t.m_Parent, i++)
            {
                if (i >= chain.Length || !ReferenceEquals(chain[i].transform, t)) return false;
                Vector3 p = t.localPosition, s = t.localScale;
                Quaternion r = t.localRotation;
                ref Link l = ref chain[i];
                if (l.position.x != p.x || l.position.y != p.y || l.position.z != p.z) return false;
                if (l.scale.x != s.x || l.scale.y != s.y || l.scale.z != s.z) return false;
                if (l.rotation.x != r.x || l.rotation.y != r.y || l.rotation.z != r.z || l.rotation.w != r.w) return false;
            }
            return i == chain.Length;
        }

        public void Store(Transform t)
        {
            List<Link> list = new List<Link>();
            for (; t != null; t = t.m_Parent)
                list.Add(new Link { transform = t, position = t.localPosition, scale = t.localScale, rotation = t.localRotation });
            m_Chain = list.ToArray();
        }
    }

    internal static class Geo
    {
        /// <summary>Slab test: the part [t0, t1] of the ray inside the box, clipped to [0, maxT].</summary>
        public static bool RayBox(D3 o, D3 d, D3 min, D3 max, double maxT, out double t0, out double t1)
        {
            t0 = 0; t1 = maxT;
            return Slab(o.x, d.x, min.x, max.x, ref t0, ref t1) && Slab(o.y, d.y, min.y, max.y, ref t0, ref t1) && Slab(o.z, d.z, min.z, max.z, ref t0, ref t1);
        }

        static bool Slab(double o, double d, double lo, double hi, ref double t0, ref double t1)
        {
            if (Math.Abs(d) < 1e-15) return o >= lo && o <= hi;
            double a = (lo - o) / d, b = (hi - o) / d;
            if (a > b) { double s = a; a = b; b = s; }
            if (a > t0) t0 = a;
            if (b < t1) t1 = b;
            return t0 <= t1;
        }

        /// <summary>Möller–Trumbore, front faces only. d need not be unit length; t is in units of d.</summary>
        public static bool RayTriangle(D3 o, D3 d, D3 a, D3 b, D3 c, out double t)
        {
            t = 0;
            D3 e1 = b - a, e2 = c - a;
            D3 pv = D3.Cross(d, e2);
            double det = D3.Dot(e1, pv);
            // det = -Dot(d, Cross(e1, e2)): positive when the ray meets the front face.
            if (det <= 1e-300) return false;
            double inv = 1.0 / det;
            D3 tv = o - a;
            double u = D3.Dot(tv, pv) * inv;
            const double eps = 1e-9;
            if (u < -eps || u > 1 + eps) return false;
            D3 qv = D3.Cross(tv, e1);
            double v = D3.Dot(d, qv) * inv;
            if (v < -eps || u + v > 1 + eps) return false;
            t = D3.Dot(e2, qv) * inv;
            return true;
        }

        /// <summary>Closest point of triangle abc to p (Ericson, Real-Time Collision Detection 5.1.5).</summary>
        public static D3 ClosestOnTriangle(D3 p, D3 a, D3 b, D3 c)
        {
            D3 ab = b - a, ac = c - a, ap = p - a;
            double d1 = D3.Dot(ab, ap), d2 = D3.Dot(ac, ap);
            if (d1 <= 0 && d2 <= 0) return a;
            D3 bp = p - b;
            double d3 = D3.Dot(ab, bp), d4 = D3.Dot(ac, bp);
            if (d3 >= 0 && d4 <= d3) return b;
            double vc = d1 * d4 - d3 * d2;
            if (vc <= 0 && d1 >= 0 && d3 <= 0) return a + ab * (d1 / (d1 - d3));
            D3 cp = p - c;
            double d5 = D3.Dot(ab, cp), d6 = D3.Dot(ac, cp);
            if (d6 >= 0 && d5 <= d6) return c;
            double vb = d5 * d2 - d1 * d6;
            if (vb <= 0 && d2 >= 0 && d6 <= 0) return a + ac * (d2 / (d2 - d6));
            double va = d3 * d6 - d5 * d4;
            if (va <= 0 && (d4 - d3) >= 0 && (d5 - d6) >= 0) return b + (c - b) * ((d4 - d3) / ((d4 - d3) + (d5 - d6)));
            double denom = 1.0 / (va + vb + vc);
            return a + ab * (vb * denom) + ac * (vc * denom);
        }

        public static D3 ClosestOnSegment(D3 p, D3 a, D3 b)
        {
            D3 ab = b - a;
            double len2 = ab.SqrLength;
            if (len2 < 1e-18) return a;
            double t = Math.Clamp(D3.Dot(p - a, ab) / len2, 0.0, 1.0);
            return a + ab * t;
        }

        /// <summary>First entry of the ray into a sphere; none when the ray starts inside (as Unity).</summary>
        public static bool RaySphere(D3 o, D3 d, D3 centre, double r, double maxT, out double t)
        {
            t = 0;
            D3 m = o - centre;
            double c = m.SqrLength - r * r;
            if (c <= 0) return false;
            double b = D3.Dot(m, d);
            if (b > 0) return false;
            double disc = b * b - c;
            if (disc < 0) return false;
            t = -b - Math.Sqrt(disc);
            return t >= 0 && t <= maxT;
        }

        /// <summary>First entry of the ray (d unit) into the capsule with segment pa-pb and radius r.</summary>
        public static bool RayCapsule(D3 o, D3 d, D3 pa, D3 pb, double r, double maxT, out double t)
        {
            t = 0;
            if ((o - ClosestOnSegment(o, pa, pb)).SqrLength <= r * r) return false;
            double best = double.PositiveInfinity;
            D3 ba = pb - pa;
            double baba = D3.Dot(ba, ba);
            if (baba > 1e-18)
            {
                D3 oa = o - pa;
                double bard = D3.Dot(ba, d), baoa = D3.Dot(ba, oa), rdoa = D3.Dot(d, oa), oaoa = D3.Dot(oa, oa);
                double a = baba - bard * bard;
                double b = baba * rdoa - baoa * bard;
                double c = baba * oaoa - baoa * baoa - r * r * baba;
                double h = b * b - a * c;
                if (a > 1e-12 && h >= 0)
                {
                    double tc = (-b - Math.Sqrt(h)) / a;
                    double y = baoa + tc * bard;
                    if (tc >= 0 && y > 0 && y < baba) best = tc;
                }
            }
            if (RaySphere(o, d, pa, r, double.PositiveInfinity, out double ts) && ts < best) best = ts;
            if (RaySphere(o, d, pb, r, double.PositiveInfinity, out ts) && ts < best) best = ts;
            if (double.IsInfinity(best) || best > maxT) return false;
            t = best;
            return true;
        }
    }

    /// <summary>A collider's triangles in world space, with bounds and (for larger sets) an XZ grid.</summary>
    internal sealed class TriangleSet
    {
        public readonly int Count;
        readonly D3[] m_A, m_B, m_C, m_N;
        public readonly D3 Min, Max;

        // Grid over X and Z: cell lists in one array (CSR).
        readonly bool m_HasGrid;
        readonly int m_Nx, m_Nz;
        readonly double m_X0, m_Z0, m_CellX, m_CellZ;
        readonly int[] m_CellStart, m_CellItems;
        readonly int[] m_Stamp;
        int m_Query;

        const int GridFrom = 24;

        /// <summary>Builds from local vertices and triangle indices, placed by the transform.</summary>
        public TriangleSet(Vector3[] local, int[] tris, Transform pose)
        {
            Vector3 s = pose.lossyScale;
            bool flip = s.x * s.y * s.z < 0;
            D3[] world = new D3[local.Length];
            for (int i = 0; i < local.Length; i++) world[i] = new D3(pose.TransformPoint(local[i]));
            int n = tris.Length / 3;
            m_A = new D3[n]; m_B = new D3[n]; m_C = new D3[n]; m_N = new D3[n];
            D3 min = new D3(double.MaxValue, double.MaxValue, double.MaxValue), max = -min;
            int k = 0;
            for (int i = 0; i < n; i++)
            {
                int ia = tris[3 * i], ib = tris[3 * i + 1], ic = tris[3 * i + 2];
                if (ia < 0 || ib < 0 || ic < 0 || ia >= world.Length || ib >= world.Length || ic >= world.Length) continue;
                D3 a = world[ia], b = world[ib], c = world[ic];
                if (flip) { D3 tmp = b; b = c; c = tmp; }
                D3 nrm = D3.Cross(b - a, c - a);
                double len = nrm.Length;
                if (len < 1e-14) continue;
                m_A[k] = a; m_B[k] = b; m_C[k] = c; m_N[k] = nrm / len;
                min = D3.Min(min, D3.Min(a, D3.Min(b, c)));
                max = D3.Max(max, D3.Max(a, D3.Max(b, c)));
                k++;
            }
            Count = k;
            if (k == 0) { Min = D3.Zero; Max = D3.Zero; return; }
            Min = min - new D3(1e-6, 1e-6, 1e-6);
            Max = max + new D3(1e-6, 1e-6, 1e-6);
            m_Stamp = new int[k];
            if (k < GridFrom) return;

            double sx = Math.Max(Max.x - Min.x, 1e-6), sz = Math.Max(Max.z - Min.z, 1e-6);
            double cells = Math.Max(1.0, k / 2.0);
            double nx = Math.Sqrt(cells * sx / sz), nz = cells / Math.Max(nx, 1e-9);
            m_Nx = (int)Math.Clamp(Math.Round(nx), 1, 1024);
            m_Nz = (int)Math.Clamp(Math.Round(nz), 1, 1024);
            m_X0 = Min.x; m_Z0 = Min.z;
            m_CellX = sx / m_Nx; m_CellZ = sz / m_Nz;
            int[] count = new int[m_Nx * m_Nz + 1];
            for (int pass = 0; pass < 2; pass++)
            {
                if (pass == 1)
                {
                    int sum = 0;
                    for (int c = 0; c < count.Length; c++) { int v = count[c]; count[c] = sum; sum += v; }
                    m_CellStart = (int[])count.Clone();
                    m_CellItems = new int[sum];
                }
                for (int i = 0; i < k; i++)
                {
                    CellRange(Math.Min(m_A[i].x, Math.Min(m_B[i].x, m_C[i].x)), Math.Max(m_A[i].x, Math.Max(m_B[i].x, m_C[i].x)),
                        Math.Min(m_A[i].z, Math.Min(m_B[i].z, m_C[i].z)), Math.Max(m_A[i].z, Math.Max(m_B[i].z, m_C[i].z)),
                        out int x0, out int x1, out int z0, out int z1);
                    for (int z = z0; z <= z1; z++)
                        for (int x = x0; x <= x1; x++)
                        {
                            int cell = z * m_Nx + x;
                            if (pass == 0) count[cell]++;
                            else m_CellItems[count[cell]++] = i;
                        }
                }
            }
            m_HasGrid = true;
        }

        void CellRange(double xmin, double xmax, double zmin, double zmax, out int x0, out int x1, out int z0, out int z1)
        {
            x0 = CellX(xmin); x1 = CellX(xmax); z0 = CellZ(zmin); z1 = CellZ(zmax);
        }

        int CellX(double x) { return (int)Math.Clamp(Math.Floor((x - m_X0) / m_CellX), 0, m_Nx - 1); }
        int CellZ(double z) { return (int)Math.Clamp(Math.Floor((z - m_Z0) / m_CellZ), 0, m_Nz - 1); }

        public D3 Normal(int i) { return m_N[i]; }
        public D3 A(int i) { return m_A[i]; }
        public D3 B(int i) { return m_B[i]; }
        public D3 C(int i) { return m_C[i]; }

        int NextQuery()
        {
            if (++m_Query == int.MaxValue)
            {
                Array.Clear(m_Stamp, 0, m_Stamp.Length);
                m_Query = 1;
            }
            return m_Query;
        }

        bool TestTriangle(int i, D3 o, D3 d, ref ShapeHit best)
        {
            if (!Geo.RayTriangle(o, d, m_A[i], m_B[i], m_C[i], out double t)) return false;
            if (t < 0 || t > best.t) return false;
            best.t = t;
            best.triangle = i;
            return true;
        }

        /// <summary>Closest front-face hit of the ray (d unit) within best.t; updates best.</summary>
        public bool Raycast(D3 o, D3 d, ref ShapeHit best)
        {
            if (Count == 0) return false;
            if (!Geo.RayBox(o, d, Min, Max, best.t, out double t0, out double t1)) return false;
            bool found = false;
            if (!m_HasGrid)
            {
                for (int i = 0; i < Count; i++) found |= TestTriangle(i, o, d, ref best);
            }
            else
            {
                int q = NextQuery();
                D3 p = o + d * t0;
                int ix = CellX(p.x), iz = CellZ(p.z);
                int stepX = d.x > 0 ? 1 : -1, stepZ = d.z > 0 ? 1 : -1;
                double tMaxX = double.PositiveInfinity, tMaxZ = double.PositiveInfinity, dX = double.PositiveInfinity, dZ = double.PositiveInfinity;
                if (Math.Abs(d.x) > 1e-12)
                {
                    double edge = m_X0 + (d.x > 0 ? ix + 1 : ix) * m_CellX;
                    tMaxX = (edge - o.x) / d.x;
                    dX = m_CellX / Math.Abs(d.x);
                }
                if (Math.Abs(d.z) > 1e-12)
                {
                    double edge = m_Z0 + (d.z > 0 ? iz + 1 : iz) * m_CellZ;
                    tMaxZ = (edge - o.z) / d.z;
                    dZ = m_CellZ / Math.Abs(d.z);
                }
                while (true)
                {
                    int cell = iz * m_Nx + ix;
                    for (int j = m_CellStart[cell], end = m_CellStart[cell + 1]; j < end; j++)
                    {
                        int i = m_CellItems[j];
                        if (m_Stamp[i] == q) continue;
                        m_Stamp[i] = q;
                        found |= TestTriangle(i, o, d, ref best);
                    }
                    double exit = Math.Min(Math.Min(tMaxX, tMaxZ), t1);
                    if (found && best.t <= exit) break;
                    if (exit >= t1) break;
                    if (tMaxX < tMaxZ) { ix += stepX; tMaxX += dX; if (ix < 0 || ix >= m_Nx) break; }
                    else { iz += stepZ; tMaxZ += dZ; if (iz < 0 || iz >= m_Nz) break; }
                }
            }
            if (found)
            {
                best.point = o + d * best.t;
                best.normal = m_N[best.triangle];
            }
            return found;
        }

        /// <summary>Triangles whose bounds meet the box [min, max].</summary>
        public void Gather(D3 min, D3 max, List<int> into)
        {
            into.Clear();
            if (Count == 0) return;
            if (max.x < Min.x || max.y < Min.y || max.z < Min.z || min.x > Max.x || min.y > Max.y || min.z > Max.z) return;
            if (!m_HasGrid)
            {
                for (int i = 0; i < Count; i++) if (Overlaps(i, min, max)) into.Add(i);
                return;
            }
            int q = NextQuery();
            CellRange(min.x, max.x, min.z, max.z, out int x0, out int x1, out int z0, out int z1);
            for (int z = z0; z <= z1; z++)
                for (int x = x0; x <= x1; x++)
                {
                    int cell = z * m_Nx + x;
                    for (int j = m_CellStart[cell], end = m_CellStart[cell + 1]; j < end; j++)
                    {
                        int i = m_CellItems[j];
                        if (m_Stamp[i] == q) continue;
                        m_Stamp[i] = q;
                        if (Overlaps(i, min, max)) into.Add(i);
                    }
                }
        }

        bool Overlaps(int i, D3 min, D3 max)
        {
            D3 a = m_A[i], b = m_B[i], c = m_C[i];
            if (Math.Max(a.x, Math.Max(b.x, c.x)) < min.x || Math.Min(a.x, Math.Min(b.x, c.x)) > max.x) return false;
            if (Math.Max(a.y, Math.Max(b.y, c.y)) < min.y || Math.Min(a.y, Math.Min(b.y, c.y)) > max.y) return false;
            if (Math.Max(a.z, Math.Max(b.z, c.z)) < min.z || Math.Min(a.z, Math.Min(b.z, c.z)) > max.z) return false;
            return true;
        }
    }
}
