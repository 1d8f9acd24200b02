// Stand-in for Unity's physics (PhysX is not here), a plain approximation: the step that moves
// the Rigidbodies, run once a frame from Engine.PhysicsStep.
//
// The model. Each awake, non-kinematic Rigidbody on an active object is a solid sphere: the radius
// of its SphereCollider (times the largest scale), or 0.02135 (a golf ball) when it has none; a
// disabled SphereCollider means no contacts. Other bodies' colliders are ignored; static colliders
// (and those of kinematic bodies) are obstacles: mesh and box triangles, spheres and capsules.
//   - Damping once a frame, as Unity documents it: v *= 1/(1+drag*dt), w *= 1/(1+angularDrag*dt).
//   - The frame is cut in sub-steps (4 at least; at high speed enough that the ball moves at most
//     one radius each). Per sub-step: gravity; contacts within the contact offsets resolved as
//     impulses; the move swept against the triangles (the centre as a ray against each triangle
//     moved out by the radius), so a fast ball cannot pass through the ground; overlaps pushed out.
//   - Contact: an approaching ball faster than Unity's bounce threshold (2 m/s along the normal)
//     bounces with restitution e = average of the two bouncinesses; slower, it stops along the
//     normal. Friction (average of the two frictions) acts on the sliding speed of the contact
//     point, v + w x (-r n), with the impulse that makes it roll (a solid sphere), at most
//     staticFriction * normal impulse, else dynamicFriction * normal impulse. A sliding ball so
//     turns into a rolling one (5/7 of the speed if it had no spin); rolling costs nothing but the
//     damping, so on a slope it rolls down (5/7 g sin(slope)).
//   - Sleep: when the energy per mass, v^2/2 + (r^2/5) w^2, stays below Unity's sleep threshold
//     0.005 for 0.4 s and the speed has not grown by more than 0.01 m/s meanwhile, the body sleeps
//     (velocities zero). So a ball left on a slope steeper than about 0.2 degrees rolls down.
//   - OnCollisionEnter(Collision) goes to the scripts of both objects when a contact begins.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace UnityStandIn.PhysicsStandIn
{
    internal static class PhysicsWorld
    {
        internal const double DefaultRadius = 0.02135;
        internal const double SleepThreshold = 0.005;
        internal const double SleepDelay = 0.4;
        internal const double BounceThreshold = 2.0;
        const int MinSubSteps = 4, MaxSubSteps = 128;

        static readonly List<Collider> s_Colliders = new List<Collider>();
        static readonly List<Rigidbody> s_Bodies = new List<Rigidbody>();
        static readonly Action<float> s_Step = Step;
        static int s_PruneAt = 256;

        internal static void Add(Collider c)
        {
            s_Colliders.Add(c);
            if (s_Colliders.Count > s_PruneAt) Prune();
        }

        internal static void Add(Rigidbody rb)
        {
            s_Bodies.Add(rb);
            Hook();
        }

        static void Prune()
        {
            s_Colliders.RemoveAll(c => c.m_Destroyed);
            s_Bodies.RemoveAll(b => b.m_Destroyed);
            s_PruneAt = Math.Max(256, s_Colliders.Count * 2);
        }

        internal static List<Collider> Colliders() { return s_Colliders; }

        /// <summary>Puts the step on Engine.PhysicsStep unless it is there (Engine.Reset clears it).</summary>
        internal static void Hook()
        {
            Action<float> current = Engine.PhysicsStep;
            if (current != null)
                foreach (Delegate d in current.GetInvocationList())
                    if (d.Equals(s_Step)) return;
            Engine.PhysicsStep += s_Step;
        }

        struct Obstacle
        {
            public Collider collider;
            public Rigidbody body;
            public TriangleSet triangles;
            public D3 min, max;
        }

        struct Contact
        {
            public int obstacle;
            public D3 normal;
            public double gap;
            public bool edge;
        }

        sealed class Body
        {
            public Rigidbody rb;
            public double r, skin;
            public float bounce, staticFriction, dynamicFriction, ownOffset;
            public D3 v, w;
            public HashSet<Collider> touched = new HashSet<Collider>();
        }

        static readonly List<Obstacle> s_All = new List<Obstacle>();
        static readonly List<Obstacle> s_Near = new List<Obstacle>();
        static readonly List<Contact> s_Contacts = new List<Contact>();
        static readonly List<int> s_Tris = new List<int>();

        static void Step(float dt)
        {
            if (dt <= 0f) return;
            Prune();
            s_All.Clear();
            foreach (Collider c in s_Colliders)
            {
                if (!c.Live) continue;
                Rigidbody owner = c.AttachedBody;
                if (owner != null && !owner.isKinematic) { s_All.Add(new Obstacle { collider = c, body = owner }); continue; }
                Obstacle o = new Obstacle { collider = c, body = owner, triangles = c.Triangles() };
                if (o.triangles != null && o.triangles.Count == 0) continue;
                c.Bounds(out o.min, out o.max);
                s_All.Add(o);
            }
            foreach (Rigidbody rb in s_Bodies.ToArray())
            {
                if (!Runs(rb)) continue;
                try { Simulate(rb, dt); }
                catch (Exception e) { Engine.Report(e); }
            }
        }

        static bool Runs(Rigidbody rb)
        {
            GameObject go = rb.m_GameObject;
            return !rb.m_Destroyed && !ReferenceEquals(go, null) && !go.m_IsAsset && go.activeInHierarchy && !rb.isKinematic && !rb.m_Sleeping;
        }

        static void Simulate(Rigidbody rb, float dt)
        {
            Transform tr = rb.transform;
            SphereCollider sc = rb.gameObject.GetComponent<SphereCollider>();
            bool collide = sc == null || sc.Live;
            PhysicMaterial mat = sc == null ? null : sc.sharedMaterial;
            Body b = new Body
            {
                rb = rb,
                r = sc == null ? DefaultRadius : Math.Max(sc.WorldRadius, 1e-4),
                bounce = mat == null ? 0f : mat.bounciness,
                staticFriction = mat == null ? 0.6f : mat.staticFriction,
                dynamicFriction = mat == null ? 0.6f : mat.dynamicFriction,
                ownOffset = sc == null ? 0.01f : sc.contactOffset,
                v = new D3(rb.velocity),
                w = new D3(rb.angularVelocity),
            };
            D3 start = sc == null ? new D3(tr.position) : sc.WorldCenter;
            D3 c = start;
            Vector3 velocityBefore = rb.velocity;

            b.v = b.v / (1.0 + rb.drag * dt);
            b.w = b.w / (1.0 + rb.angularDrag * dt);
            D3 g = rb.useGravity ? new D3(Physics.gravity) : D3.Zero;

            double reach = (b.v.Length + g.Length * dt) * dt;
            int n = (int)Math.Clamp(Math.Ceiling(reach / b.r), MinSubSteps, MaxSubSteps);
            double h = dt / (double)n;

            s_Near.Clear();
            if (collide)
            {
                double margin = reach + b.r + 0.05;
                D3 lo = start - new D3(margin, margin, margin), hi = start + new D3(margin, margin, margin);
                foreach (Obstacle o in s_All)
                {
                    if (o.body == rb || (o.body != null && !o.body.isKinematic)) continue;
                    if (o.max.x < lo.x || o.max.y < lo.y || o.max.z < lo.z || o.min.x > hi.x || o.min.y > hi.y || o.min.z > hi.z) continue;
                    s_Near.Add(o);
                }
                double maxOffset = 0;
                foreach (Obstacle o in s_Near) maxOffset = Math.Max(maxOffset, o.collider.contactOffset);
                b.skin = Math.Max(1e-4, b.ownOffset + maxOffset);
            }

            for (int i = 0; i < n; i++)
            {
                b.v = b.v + g * h;
                if (s_Near.Count == 0) { c = c + b.v * h; continue; }
                FindContacts(b, c, b.skin);
                foreach (Contact k in s_Contacts) Resolve(b, k, h);
                c = Sweep(b, c, h);
                for (int pass = 0; pass < 2; pass++)
                {
                    FindContacts(b, c, 0);
                    if (s_Contacts.Count == 0) break;
                    foreach (Contact k in s_Contacts)
                        if (k.gap < 0) c = c + k.normal * (-k.gap);
                }
                b.w = new D3(rb.ClampSpin(b.w.ToVector3()));
            }

            tr.position = tr.position + (c - start).ToVector3();
            double spin = b.w.Length;
            if (spin > 1e-9)
            {
                double half = spin * dt * 0.5;
                D3 axis = b.w / spin * Math.Sin(half);
                Quaternion dq = new Quaternion((float)axis.x, (float)axis.y, (float)axis.z, (float)Math.Cos(half));
                tr.rotation = dq * tr.rotation;
            }
            rb.SetState(b.v.ToVector3(), b.w.ToVector3());

            // Sleep: energy below the threshold for SleepDelay, without speeding up by more than
            // 0.01 m/s over that time (a ball on a slope keeps rolling).
            double energy = 0.5 * b.v.SqrLength + 0.2 * b.r * b.r * b.w.SqrLength;
            float speed = (float)b.v.Length;
            if (energy < SleepThreshold)
            {
                if (rb.m_SleepTimer <= 0f) rb.m_SleepSpeed = speed;
                rb.m_SleepTimer += dt;
                if (rb.m_SleepTimer >= SleepDelay - 1e-6)
                {
                    if (speed <= rb.m_SleepSpeed + 0.01f) rb.Sleep();
                    else rb.m_SleepTimer = 0f;
                }
            }
            else rb.m_SleepTimer = 0f;

            HashSet<Collider> before = rb.m_Touching;
            rb.m_Touching = b.touched;
            foreach (Collider other in b.touched)
            {
                if (before != null && before.Contains(other)) continue;
                Rigidbody otherBody = other.AttachedBody;
                Send(rb.gameObject, new Collision(other, otherBody, velocityBefore));
                if (!ReferenceEquals(other.gameObject, rb.gameObject))
                    Send(other.gameObject, new Collision(sc, rb, -velocityBefore));
            }
        }

        /// <summary>Contacts of the sphere at c with the near obstacles, closer than the skin.</summary>
        static void FindContacts(Body b, D3 c, double skin)
        {
            s_Contacts.Clear();
            double reach = b.r + skin;
            D3 lo = c - new D3(reach, reach, reach), hi = c + new D3(reach, reach, reach);
            for (int oi = 0; oi < s_Near.Count; oi++)
            {
                Obstacle o = s_Near[oi];
                if (o.max.x < lo.x || o.max.y < lo.y || o.max.z < lo.z || o.min.x > hi.x || o.min.y > hi.y || o.min.z > hi.z) continue;
                if (o.triangles == null)
                {
                    if (o.collider.ClosestSurface(c, out D3 _, out D3 nrm, out double dist) && dist - b.r <= skin)
                        s_Contacts.Add(new Contact { obstacle = oi, normal = nrm, gap = dist - b.r });
                    continue;
                }
                TriangleSet set = o.triangles;
                set.Gather(lo, hi, s_Tris);
                int first = s_Contacts.Count;
                double nearestFace = double.PositiveInfinity;
                foreach (int t in s_Tris)
                {
                    D3 a = set.A(t), face = set.Normal(t);
                    double height = D3.Dot(c - a, face);
                    if (height <= 0) continue;                  // behind the triangle: one-sided
                    D3 q = Geo.ClosestOnTriangle(c, a, set.B(t), set.C(t));
                    D3 delta = c - q;
                    double d = delta.Length;
                    if (d > reach) continue;
                    // Inside the face (q is c's projection) or on an edge or corner.
                    bool inside = (q - (c - face * height)).SqrLength < 1e-14;
                    if (inside) nearestFace = Math.Min(nearestFace, d - b.r);
                    s_Contacts.Add(new Contact { obstacle = oi, normal = inside || d <= 1e-9 ? face : delta / d, gap = d - b.r, edge = !inside });
                }
                // An edge or corner of a mesh is no contact of its own when a face of the same mesh
                // is at least as close (the inner edges of a flat or smooth surface).
                if (!double.IsInfinity(nearestFace))
                    for (int k = s_Contacts.Count - 1; k >= first; k--)
                        if (s_Contacts[k].edge && s_Contacts[k].gap >= nearestFace - 1e-12) s_Contacts.RemoveAt(k);
            }
        }

        static void Materials(Body b, Collider other, out double e, out double fs, out double fd)
        {
            PhysicMaterial m = other.sharedMaterial;
            float ob = m == null ? 0f : m.bounciness;
            float os = m == null ? 0.6f : m.staticFriction;
            float od = m == null ? 0.6f : m.dynamicFriction;
            e = Math.Clamp((b.bounce + ob) * 0.5, 0.0, 1.0);
            fs = Math.Max(0.0, (b.staticFriction + os) * 0.5);
            fd = Math.Max(0.0, (b.dynamicFriction + od) * 0.5);
        }

        /// <summary>A contact within the skin: stop (or bounce) the approach that would reach it in this sub-step.</summary>
        static void Resolve(Body b, Contact k, double h)
        {
            double vn = D3.Dot(b.v, k.normal);
            double gap = Math.Max(k.gap, 0.0);
            if (vn * h >= -gap) return;
            Collider other = s_Near[k.obstacle].collider;
            Materials(b, other, out double e, out double fs, out double fd);
            double vnNew = -vn > BounceThreshold && e > 0 ? -e * vn : -gap / h;
            Impulse(b, k.normal, vnNew - vn, fs, fd);
            b.touched.Add(other);
        }

        static void Impulse(Body b, D3 n, double jn, double fs, double fd)
        {
            if (jn <= 0) return;
            b.v = b.v + n * jn;
            // Friction on the contact point's sliding velocity.
            D3 u = b.v + D3.Cross(b.w, n * -b.r);
            D3 ut = u - n * D3.Dot(u, n);
            double slide = ut.Length;
            if (slide < 1e-12) return;
            D3 p = ut / 3.5;                        // the impulse that makes a solid sphere roll
            if (p.Length > fs * jn) p = ut / slide * (fd * jn);
            b.v = b.v - p;
            b.w = b.w + D3.Cross(n, p) * (2.5 / b.r);
        }

        /// <summary>Moves the centre by v*h, stopping at the first triangle met (moved out by the radius).</summary>
        static D3 Sweep(Body b, D3 c, double h)
        {
            double left = 1.0;
            for (int iter = 0; iter < 4 && left > 1e-9; iter++)
            {
                D3 disp = b.v * (h * left);
                if (disp.SqrLength < 1e-24) break;
                D3 end = c + disp;
                D3 pad = new D3(b.r, b.r, b.r);
                D3 lo = D3.Min(c, end) - pad, hi = D3.Max(c, end) + pad;
                double bestT = double.PositiveInfinity;
                D3 bestN = D3.Zero;
                int bestO = -1;
                for (int oi = 0; oi < s_Near.Count; oi++)
                {
                    Obstacle o = s_Near[oi];
                    if (o.triangles == null) continue;
                    if (o.max.x < lo.x || o.max.y < lo.y || o.max.z < lo.z || o.min.x > hi.x || o.min.y > hi.y || o.min.z > hi.z) continue;
                    TriangleSet set = o.triangles;
                    set.Gather(lo, hi, s_Tris);
                    foreach (int t in s_Tris)
                    {
                        D3 face = set.Normal(t);
                        if (D3.Dot(disp, face) >= 0) continue;
                        D3 origin = c - face * b.r;
                        if (!Geo.RayTriangle(origin, disp, set.A(t), set.B(t), set.C(t), out double tt)) continue;
                        if (tt < -1e-9 || tt > 1.0 || tt >= bestT) continue;
                        bestT = tt;
                        bestN = face;
                        bestO = oi;
                    }
                }
                if (bestO < 0) { c = end; break; }
                double f = Math.Max(0.0, bestT);
                c = c + disp * f + bestN * 1e-7;
                double vn = D3.Dot(b.v, bestN);
                if (vn < 0)
                {
                    Collider other = s_Near[bestO].collider;
                    Materials(b, other, out double e, out double fs, out double fd);
                    double vnNew = -vn > BounceThreshold && e > 0 ? -e * vn : 0.0;
                    Impulse(b, bestN, vnNew - vn, fs, fd);
                    b.touched.Add(other);
                }
                left *= 1.0 - f;
            }
            return c;
        }

        static readonly Dictionary<Type, MethodInfo> s_Handlers = new Dictionary<Type, MethodInfo>();

        /// <summary>OnCollisionEnter on every script of the object (Unity sends it to disabled ones too).</summary>
        static void Send(GameObject go, Collision collision)
        {
            if (ReferenceEquals(go, null) || go.m_Destroyed) return;
            foreach (Component comp in go.m_Components.ToArray())
            {
                if (!(comp is MonoBehaviour) || comp.m_Destroyed) continue;
                MethodInfo m = Handler(comp.GetType());
                if (m == null) continue;
                try { m.Invoke(comp, m.GetParameters().Length == 0 ? null : new object[] { collision }); }
                catch (Exception e) { Engine.Report(e); }
            }
        }

        static MethodInfo Handler(Type type)
        {
            if (s_Handlers.TryGetValue(type, out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != "OnCollisionEnter") continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 0 || (ps.Length == 1 && ps[0].ParameterType.IsAssignableFrom(typeof(Collision)))) { found = m; break; }
                }
                if (found != null) break;
            }
            s_Handlers[type] = found;
            return found;
        }
    }
}
