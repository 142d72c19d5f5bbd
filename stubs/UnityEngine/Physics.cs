// Stand-in for Unity's engine (UnityEngine), not Unity itself: the 3D raycasts and the 2D point
// raycasts and trigger contacts that the game's scripts call. Shapes are tested in x and y.
using System;
using System.Collections.Generic;
using Host;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool enabled = true;

        internal abstract bool Covers(float x, float y);
    }

    public sealed class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal override bool Covers(float x, float y)
        {
            Vector3 centre = transform.position;
            return Vector3.Distance(new Vector3(x, y, 0), new Vector3(centre.x, centre.y, 0)) <= radius;
        }
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        internal override bool Covers(float x, float y)
        {
            Vector3 centre = transform.position;
            return Math.Abs(x - centre.x) <= size.x / 2 && Math.Abs(y - centre.y) <= size.y / 2;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>The nearest enabled collider of an active object that the ray passes through.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity)
        {
            hitInfo = new RaycastHit();
            float nearest = 0;
            foreach (Collider candidate in Engine.Active<Collider>())
            {
                // The ray's direction is ignored: this stub casts along +z, tests only x and y,
                // and measures to the collider's centre, unlike Unity, which casts along the
                // direction against full 3D shapes.
                float distance = candidate.transform.position.z - ray.origin.z;
                if (!candidate.enabled || distance < 0 || distance > maxDistance) continue;
                if (!candidate.Covers(ray.origin.x, ray.origin.y)) continue;
                if (hitInfo.collider == null || distance < nearest)
                {
                    hitInfo.collider = candidate;
                    nearest = distance;
                }
            }
            return hitInfo.collider != null;
        }
    }

    public abstract class Collider2D : Component
    {
        internal abstract float Reach { get; }
    }

    public sealed class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override float Reach { get { return radius; } }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;

        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
        {
            if (ignore) ignoredLayers.Add(Layers(layer1, layer2));
            else ignoredLayers.Remove(Layers(layer1, layer2));
        }

        /// <summary>With a zero direction: the first collider, in creation order, holding the point.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            // The direction is ignored even when nonzero, unlike Unity, which casts along it.
            foreach (Collider2D candidate in Engine.Active<Collider2D>())
                if (Vector3.Distance(origin, (Vector2)candidate.transform.position) <= candidate.Reach)
                    return new RaycastHit2D { collider = candidate };
            return new RaycastHit2D();
        }

        static (int, int) Layers(int a, int b) { return (Math.Min(a, b), Math.Max(a, b)); }

        /// <summary>Sends OnTriggerEnter2D to both objects of each pair that starts to overlap.</summary>
        internal static void SendTriggers()
        {
            List<Collider2D> all = new List<Collider2D>(Engine.Active<Collider2D>());
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            List<(Collider2D, Collider2D)> entered = new List<(Collider2D, Collider2D)>();
            // Any two overlapping circles count, with no trigger flag or Rigidbody2D needed as in
            // Unity; only Enter is sent, never Stay or Exit.
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    if (ignoredLayers.Contains(Layers(a.gameObject.layer, b.gameObject.layer))) continue;
                    Vector2 pa = a.transform.position, pb = b.transform.position;
                    if (Vector3.Distance(pa, pb) >= a.Reach + b.Reach) continue;
                    now.Add((a, b));
                    if (!touching.Contains((a, b))) entered.Add((a, b));
                }
            touching = now;
            foreach ((Collider2D a, Collider2D b) in entered)
            {
                if (!a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) continue;
                Engine.SendToAll(a.gameObject, "OnTriggerEnter2D", b);
                Engine.SendToAll(b.gameObject, "OnTriggerEnter2D", a);
            }
        }

        internal static void Reset(bool keepLayers)
        {
            touching.Clear();
            if (!keepLayers) ignoredLayers.Clear();
        }
    }
}
