// Stand-in for the Unity engine: plain physics (gravity, AddForce, box contacts) and raycasts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints { None = 0, FreezePositionZ = 8 }

    public enum PrimitiveType { Cube }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public float angularDrag = 0.05f;
        public RigidbodyConstraints constraints;
        internal Vector3 force;

        public void AddForce(Vector3 f)
        {
            force += f;
            Player.Log("AddForce " + f + " on " + gameObject.name);
        }
    }

    public class Collider : Component
    {
        public PhysicMaterial material;
    }

    public class PhysicMaterial : Object
    {
    }

    public class Collision
    {
        public GameObject gameObject;
        public Vector3 relativeVelocity;
    }

    public struct Ray
    {
        public Vector3 origin;
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public static class Physics
    {
        static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<(GameObject, GameObject)> contacts = new HashSet<(GameObject, GameObject)>();

        static bool Contains(GameObject g, float x, float y)
        {
            Vector3 p = g.transform.position, half = g.transform.localScale / 2;
            return Math.Abs(x - p.x) <= half.x && Math.Abs(y - p.y) <= half.y;
        }

        static List<GameObject> Colliders()
        {
            return Player.objects.Where(g => g.activeInHierarchy && g.collider).ToList();
        }

        /// <summary>
        /// Only the ray's origin is used: it hits a collider box under that x and y, nearest in z,
        /// whereas Unity casts along the ray's direction.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
        {
            var found = Colliders()
                .Where(g => Contains(g, ray.origin.x, ray.origin.y) && Math.Abs(g.transform.position.z - ray.origin.z) <= distance)
                .OrderBy(g => Math.Abs(g.transform.position.z - ray.origin.z)).FirstOrDefault();
            hit = new RaycastHit { transform = found != null ? found.transform : null };
            return found != null;
        }

        internal static void Clear() { contacts.Clear(); }

        /// <summary>
        /// Bodies only gain gravity and forces and move; overlapping boxes get OnCollisionEnter but
        /// pass through each other, unlike Unity, which pushes them apart.
        /// </summary>
        internal static void Step()
        {
            float dt = Time.deltaTime;
            foreach (var g in Player.objects.Where(o => o.activeInHierarchy && o.rigidbody).ToList())
            {
                var body = g.rigidbody;
                body.velocity += (gravity + body.force / body.mass) * dt;
                body.force = new Vector3();
                if ((body.constraints & RigidbodyConstraints.FreezePositionZ) != 0) body.velocity.z = 0;
                g.transform.position += body.velocity * dt;
            }
            var all = Colliders();
            var now = new HashSet<(GameObject, GameObject)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    GameObject a = all[i], b = all[j];
                    if (!a.rigidbody && !b.rigidbody) continue;
                    Vector3 pa = a.transform.position, pb = b.transform.position;
                    Vector3 sa = a.transform.localScale / 2, sb = b.transform.localScale / 2;
                    if (Math.Abs(pa.x - pb.x) > sa.x + sb.x || Math.Abs(pa.y - pb.y) > sa.y + sb.y) continue;
                    now.Add((a, b));
                    if (contacts.Contains((a, b))) continue;
                    Vector3 relative = Velocity(a) - Velocity(b);
                    Player.SendMessage(a, "OnCollisionEnter", new Collision { gameObject = b, relativeVelocity = relative });
                    Player.SendMessage(b, "OnCollisionEnter", new Collision { gameObject = a, relativeVelocity = new Vector3() - relative });
                }
            contacts = now;
        }

        static Vector3 Velocity(GameObject g) { return g.rigidbody ? g.rigidbody.velocity : new Vector3(); }
    }
}
