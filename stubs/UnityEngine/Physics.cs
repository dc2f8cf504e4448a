// Stand-in for Unity's engine: physics (sphere colliders, rigidbodies, raycasts, collision-enter contacts).
// The host drives it: EngineHost runs Physics.Step once a frame after FixedUpdate. No gravity; a push
// moves a rigidbody and damping stops it.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RigidbodyConstraints
    {
        FreezeRotation = 112
    }

    public class Rigidbody : Component
    {
        public float mass = 1f;
        public Vector3 velocity;
        public RigidbodyConstraints constraints;

        // Unity's default force mode: the force acts for one physics step.
        public void AddForce(Vector3 force)
        {
            velocity += force * Time.fixedDeltaTime / mass;
        }

        public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));
    }

    public class Collider : Component
    {
        public bool enabled = true;

        // This object's Rigidbody, else the nearest parent's.
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody body = t.gameObject.GetComponent<Rigidbody>();
                    if (body != null)
                        return body;
                }
                return null;
            }
        }

        internal virtual bool Hit(Ray ray, out float distance, out Vector3 normal)
        {
            distance = 0f;
            normal = Vector3.zero;
            return false;
        }
    }

    // Center is an offset from the object's world position; rotation and scale are ignored.
    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        internal Vector3 worldCenter => transform.position + center;

        internal override bool Hit(Ray ray, out float distance, out Vector3 normal)
        {
            distance = 0f;
            normal = Vector3.zero;
            Vector3 fromCenter = ray.origin - worldCenter;
            float b = Vector3.Dot(fromCenter, ray.direction);
            float c = fromCenter.sqrMagnitude - radius * radius;
            float disc = b * b - c;
            // As in Unity, a ray that starts inside the collider does not hit it.
            if (c <= 0f || disc < 0f)
                return false;
            distance = -b - Mathf.Sqrt(disc);
            if (distance < 0f)
                return false;
            normal = (ray.GetPoint(distance) - worldCenter).normalized;
            return true;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Vector3 normal;
        public float distance;
        public Collider collider;

        public Rigidbody rigidbody => collider == null ? null : collider.attachedRigidbody;

        // The rigidbody's transform when the collider has one, else the collider's.
        public Transform transform
        {
            get
            {
                Rigidbody body = rigidbody;
                return body != null ? body.transform : collider == null ? null : collider.transform;
            }
        }
    }

    public class Collision
    {
        internal Collision(Collider other) => collider = other;

        public Collider collider { get; private set; }
    }

    public static class Physics
    {
        static HashSet<long> touching = new HashSet<long>();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, float.PositiveInfinity);

        // Nearest hit among the enabled colliders of active objects.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            bool found = false;
            foreach (Collider c in ActiveColliders())
            {
                if (c.Hit(ray, out float distance, out Vector3 normal) && distance <= maxDistance && (!found || distance < hitInfo.distance))
                {
                    hitInfo = new RaycastHit { point = ray.GetPoint(distance), normal = normal, distance = distance, collider = c };
                    found = true;
                }
            }
            return found;
        }

        static List<Collider> ActiveColliders() => ActiveComponents<Collider>().FindAll(c => c.enabled);

        // The components of that type on the live, active objects.
        static List<T> ActiveComponents<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (GameObject go in EngineHost.ActiveObjects())
                foreach (Component c in go.components)
                    if (c is T t)
                        found.Add(t);
            return found;
        }

        internal static void Reset() => touching = new HashSet<long>();

        // Moves pushed rigidbodies, then sends OnCollisionEnter once to both sides of each pair of
        // spheres that starts to overlap (at least one side with a rigidbody, not the same body).
        internal static void Step(float dt)
        {
            foreach (Rigidbody body in ActiveComponents<Rigidbody>())
                if (body.velocity.sqrMagnitude > 0f)
                    Move(body, dt);

            List<SphereCollider> spheres = new List<SphereCollider>();
            foreach (Collider c in ActiveColliders())
                if (c is SphereCollider s)
                    spheres.Add(s);

            HashSet<long> now = new HashSet<long>();
            List<SphereCollider> entering = new List<SphereCollider>();
            for (int i = 0; i < spheres.Count; i++)
            {
                SphereCollider a = spheres[i];
                Rigidbody bodyA = a.attachedRigidbody;
                for (int j = i + 1; j < spheres.Count; j++)
                {
                    SphereCollider b = spheres[j];
                    Rigidbody bodyB = b.attachedRigidbody;
                    if ((object)bodyA == null && (object)bodyB == null)
                        continue;
                    GameObject groupA = (object)bodyA != null ? bodyA.gameObject : a.gameObject;
                    GameObject groupB = (object)bodyB != null ? bodyB.gameObject : b.gameObject;
                    if (ReferenceEquals(groupA, groupB) || Vector3.Distance(a.worldCenter, b.worldCenter) > a.radius + b.radius)
                        continue;
                    int low = System.Math.Min(a.GetInstanceID(), b.GetInstanceID());
                    int high = System.Math.Max(a.GetInstanceID(), b.GetInstanceID());
                    long key = ((long)low << 32) | (uint)high;
                    now.Add(key);
                    if (!touching.Contains(key))
                    {
                        entering.Add(a);
                        entering.Add(b);
                    }
                }
            }
            touching = now;

            for (int i = 0; i < entering.Count; i += 2)
            {
                SendCollisionEnter(entering[i], entering[i + 1]);
                SendCollisionEnter(entering[i + 1], entering[i]);
            }
        }

        static void Move(Rigidbody body, float dt)
        {
            Vector3 v = body.velocity;
            body.transform.position += v * dt;
            v *= 0.9f;
            body.velocity = v.sqrMagnitude < 0.0025f ? Vector3.zero : v;
        }

        // To every MonoBehaviour on the collider's object and on its rigidbody's object.
        static void SendCollisionEnter(Collider self, Collider other)
        {
            if (self.destroyed || other.destroyed)
                return;
            Collision collision = new Collision(other);
            GameObject first = self.gameObject;
            Rigidbody body = self.attachedRigidbody;
            GameObject second = (object)body != null && !ReferenceEquals(body.gameObject, first) ? body.gameObject : null;
            foreach (GameObject target in new[] { first, second })
            {
                if ((object)target == null)
                    continue;
                foreach (Component c in target.components.ToArray())
                    if (c is MonoBehaviour m && !m.destroyed)
                        EngineHost.Call(m, "OnCollisionEnter", collision);
            }
        }
    }
}
