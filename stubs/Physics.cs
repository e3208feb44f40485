// Stand-in for the engine's (Unity's) physics, contacts and rays only: colliders have world bounds
// from their transform's position and scale, overlapping pairs send the trigger and collision
// messages, and rays find the nearest collider. Nothing moves or falls here.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        internal bool Live => !destroyed && enabled && gameObject.activeInHierarchy;
        internal abstract (Vector3 min, Vector3 max) Bounds();

        // Distance along the ray to the first hit; a ray that starts inside finds nothing.
        internal virtual bool Hit(Vector3 origin, Vector3 dir, out float distance, out int triangle)
        {
            triangle = -1;
            var (min, max) = Bounds();
            float near = 0, far = float.PositiveInfinity;
            distance = 0;
            if (Inside(origin, min, max)) return false;
            for (int axis = 0; axis < 3; axis++)
            {
                float o = Get(origin, axis), d = Get(dir, axis), lo = Get(min, axis), hi = Get(max, axis);
                if (Math.Abs(d) < 1e-9f)
                {
                    if (o < lo || o > hi) return false;
                    continue;
                }
                float t1 = (lo - o) / d, t2 = (hi - o) / d;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
                if (near > far) return false;
            }
            distance = near;
            return true;
        }

        internal static float Get(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;
        static bool Inside(Vector3 p, Vector3 min, Vector3 max) =>
            p.x > min.x && p.x < max.x && p.y > min.y && p.y < max.y && p.z > min.z && p.z < max.z;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        /// <summary>
        /// The box stays aligned to the world axes here: rotation moves only the center, and the
        /// size is not turned with the transform as in Unity, so a rotated box gets a different
        /// extent.
        /// </summary>
        internal override (Vector3, Vector3) Bounds()
        {
            Vector3 c = transform.position + transform.rotation * Vector3.Scale(transform.lossyScale, center);
            Vector3 s = Vector3.Scale(size, transform.lossyScale);
            Vector3 half = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2;
            return (c - half, c + half);
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;

        internal Vector3 WorldCenter => transform.position + transform.rotation * Vector3.Scale(transform.lossyScale, center);

        internal float WorldRadius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            }
        }

        internal override (Vector3, Vector3) Bounds()
        {
            Vector3 r = Vector3.one * WorldRadius;
            return (WorldCenter - r, WorldCenter + r);
        }

        internal override bool Hit(Vector3 origin, Vector3 dir, out float distance, out int triangle)
        {
            triangle = -1;
            distance = 0;
            Vector3 to = origin - WorldCenter;
            float r = WorldRadius, b = Vector3.Dot(to, dir), c = to.sqrMagnitude - r * r;
            if (c <= 0) return false;
            float disc = b * b - c;
            if (disc < 0 || b > 0) return false;
            distance = -b - MathF.Sqrt(disc);
            return true;
        }
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }

        IEnumerable<Vector3> WorldVertices => sharedMesh.vertices.Select(v => transform.localToWorldMatrix.MultiplyPoint(v));

        internal override (Vector3, Vector3) Bounds()
        {
            if (sharedMesh == null || sharedMesh.vertices.Length == 0) return (transform.position, transform.position);
            var points = WorldVertices.ToList();
            return (new Vector3(points.Min(p => p.x), points.Min(p => p.y), points.Min(p => p.z)),
                new Vector3(points.Max(p => p.x), points.Max(p => p.y), points.Max(p => p.z)));
        }

        // The nearest triangle of the mesh, counted over its sub-meshes in order.
        internal override bool Hit(Vector3 origin, Vector3 dir, out float distance, out int triangle)
        {
            distance = float.PositiveInfinity;
            triangle = -1;
            if (sharedMesh == null) return false;
            var v = WorldVertices.ToArray();
            var indices = Enumerable.Range(0, sharedMesh.subMeshCount).SelectMany(sharedMesh.GetTriangles).ToArray();
            for (int i = 0; i + 2 < indices.Length; i += 3)
            {
                Vector3 a = v[indices[i]], e1 = v[indices[i + 1]] - a, e2 = v[indices[i + 2]] - a;
                Vector3 p = Vector3.Cross(dir, e2);
                float det = Vector3.Dot(e1, p);
                // Triangles are hit from either side here. By default, Unity hits only their front
                // faces unless Physics.queriesHitBackfaces is set.
                if (Math.Abs(det) < 1e-9f) continue;
                Vector3 s = origin - a;
                float u = Vector3.Dot(s, p) / det;
                Vector3 q = Vector3.Cross(s, e1);
                float w = Vector3.Dot(dir, q) / det, t = Vector3.Dot(e2, q) / det;
                if (u < 0 || w < 0 || u + w > 1 || t < 0 || t >= distance) continue;
                distance = t;
                triangle = i / 3;
            }
            return triangle >= 0;
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
        public Collider collider { get; internal set; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Collider collider { get; internal set; }
        public int triangleIndex { get; internal set; }
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
        internal static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity)
        {
            hitInfo = default;
            Vector3 dir = direction.normalized;
            bool any = false;
            foreach (var c in Engine.Alive<Collider>().Where(c => c.Live))
                if (c.Hit(origin, dir, out float d, out int triangle) && d <= maxDistance && (!any || d < hitInfo.distance))
                {
                    any = true;
                    hitInfo = new RaycastHit { point = origin + dir * d, distance = d, collider = c, triangleIndex = triangle };
                }
            return any;
        }

        static bool Overlap(Collider a, Collider b)
        {
            if (a is SphereCollider sa && b is SphereCollider sb)
                return Vector3.Distance(sa.WorldCenter, sb.WorldCenter) <= sa.WorldRadius + sb.WorldRadius;
            if (b is SphereCollider) (a, b) = (b, a);
            var (min, max) = b.Bounds();
            if (a is SphereCollider s)
            {
                Vector3 c = s.WorldCenter;
                Vector3 nearest = new Vector3(Math.Clamp(c.x, min.x, max.x), Math.Clamp(c.y, min.y, max.y), Math.Clamp(c.z, min.z, max.z));
                return Vector3.Distance(c, nearest) <= s.WorldRadius;
            }
            var (amin, amax) = a.Bounds();
            return amin.x <= max.x && amax.x >= min.x && amin.y <= max.y && amax.y >= min.y && amin.z <= max.z && amax.z >= min.z;
        }

        // Enter, Stay and Exit for every overlapping pair; a collider that is disabled, inactive or
        // destroyed just ends its contacts.
        internal static void Step()
        {
            var live = Engine.Alive<Collider>().Where(c => c.Live).ToList();
            var now = new List<(Collider, Collider)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                    if (live[i].gameObject != live[j].gameObject && Overlap(live[i], live[j]))
                        now.Add((live[i], live[j]));
            var before = new HashSet<(Collider, Collider)>(contacts);
            contacts.Clear();
            contacts.UnionWith(now);
            var ended = before.Where(p => !contacts.Contains(p) && p.Item1.Live && p.Item2.Live).ToList();
            foreach (var pair in now)
                if (pair.Item1.Live && pair.Item2.Live) Notify(pair, before.Contains(pair) ? "Stay" : "Enter");
            foreach (var pair in ended) Notify(pair, "Exit");
        }

        static void Notify((Collider a, Collider b) pair, string kind)
        {
            bool trigger = pair.a.isTrigger || pair.b.isTrigger;
            Tell(pair.a, pair.b, trigger, kind);
            if (!pair.b.destroyed && !pair.b.gameObject.destroyed) Tell(pair.b, pair.a, trigger, kind);
        }

        static void Tell(Collider self, Collider other, bool trigger, string kind)
        {
            if (trigger) Engine.Broadcast(self.gameObject, "OnTrigger" + kind, other);
            else Engine.Broadcast(self.gameObject, "OnCollision" + kind, new Collision { gameObject = other.gameObject, collider = other });
        }
    }

    public class Mesh : Object
    {
        readonly List<int[]> sub_meshes = new List<int[]> { new int[0] };

        public Vector3[] vertices { get; set; } = new Vector3[0];
        public int subMeshCount => sub_meshes.Count;

        public void SetTriangles(int[] triangles, int submesh)
        {
            while (sub_meshes.Count <= submesh) sub_meshes.Add(new int[0]);
            sub_meshes[submesh] = (int[])triangles.Clone();
        }

        public int[] GetTriangles(int submesh) => (int[])sub_meshes[submesh].Clone();
    }
}
