// Stand-in for Unity's physics (not Unity): rigidbodies under gravity and drag, axis-aligned box
// colliders in world space, collision and trigger messages, and raycasts.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool isKinematic { get; set; }
        public float drag { get; set; }
        internal Vector3 force;

        public void AddForce(float x, float y, float z) => force = force + new Vector3(x, y, z);
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);

        /// <summary>
        /// Only position and size count here: localScale and eulerAngles are ignored, unlike Unity,
        /// whose box collider scales and turns with its transform.
        /// </summary>
        internal Vector3 Min => transform.position + size * -0.5f;
        internal Vector3 Max => transform.position + size * 0.5f;
    }

    public class BoxCollider : Collider { }

    public class Collision
    {
        public GameObject gameObject;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        // Every body has a mass of 1; a force acts for one fixed step of 0.02 s.
        const float fixedStep = 0.02f, touching = 0.001f;
        internal static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        static List<Collider> Colliders() => Engine.objects.SelectMany(o => o.components.OfType<Collider>()).ToList();

        static bool Moving(Collider c) => c.rigidbody != null && !c.rigidbody.isKinematic;

        internal static void Step(float dt)
        {
            foreach (var body in Engine.objects.Select(o => o.rigidbody).Where(b => b != null).ToList())
            {
                if (!body.isKinematic)
                {
                    var v = body.velocity + new Vector3(0, -9.81f * dt, 0) + body.force * fixedStep;
                    body.velocity = v * Math.Max(0, 1 - body.drag * dt);
                    body.transform.position = body.transform.position + body.velocity * dt;
                }
                body.force = default;
            }

            var colliders = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            for (var i = 0; i < colliders.Count; i++)
            {
                var a = colliders[i];
                if (a.rigidbody == null) continue;
                for (var j = 0; j < colliders.Count; j++)
                {
                    var b = colliders[j];
                    // A pair of two bodies is met once, from the first of them.
                    if (b.gameObject == a.gameObject || (b.rigidbody != null && j < i)) continue;
                    // The axis with the shortest way out, and that way for a.
                    var axis = -1;
                    float least = float.PositiveInfinity, way = 0, apart = 0;
                    for (var k = 0; k < 3; k++)
                    {
                        apart = Math.Max(apart, Math.Max(a.Min[k], b.Min[k]) - Math.Min(a.Max[k], b.Max[k]));
                        float down = a.Max[k] - b.Min[k], up = b.Max[k] - a.Min[k];
                        if (Math.Min(down, up) < least)
                        {
                            least = Math.Min(down, up);
                            axis = k;
                            way = down < up ? -down : up;
                        }
                    }
                    if (apart > touching) continue;
                    now.Add((a, b));
                    // Collision messages go to any touching pair where one side has a rigidbody,
                    // kinematic ones included, whereas Unity sends them only when a non-kinematic
                    // rigidbody takes part.
                    var solid = !a.isTrigger && !b.isTrigger;
                    if (!contacts.Contains((a, b)))
                    {
                        if (solid)
                        {
                            // Only the Enter messages are sent here; Unity also sends Stay and
                            // Exit messages for collisions and for triggers.
                            Engine.Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
                            Engine.Send(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
                        }
                        else
                        {
                            Engine.Send(a.gameObject, "OnTriggerEnter", b);
                            Engine.Send(b.gameObject, "OnTriggerEnter", a);
                        }
                    }
                    if (solid && least > 0)
                    {
                        if (Moving(a) && !Moving(b)) SetBack(a, axis, way);
                        else if (Moving(b) && !Moving(a)) SetBack(b, axis, -way);
                    }
                }
            }
            contacts.Clear();
            contacts.UnionWith(now);
        }

        /// <summary>Moves the body out of the other along one axis and stops it on that axis.</summary>
        static void SetBack(Collider body, int axis, float way)
        {
            var position = body.transform.position;
            position[axis] += way;
            body.transform.position = position;
            var velocity = body.rigidbody.velocity;
            velocity[axis] = 0;
            body.rigidbody.velocity = velocity;
        }

        /// <summary>The nearest box the ray enters within the distance; triggers count.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
        {
            hit = default;
            foreach (var c in Colliders())
            {
                float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
                for (var k = 0; k < 3; k++)
                {
                    if (ray.direction[k] == 0)
                    {
                        if (ray.origin[k] < c.Min[k] || ray.origin[k] > c.Max[k]) exit = float.NegativeInfinity;
                        continue;
                    }
                    var t1 = (c.Min[k] - ray.origin[k]) / ray.direction[k];
                    var t2 = (c.Max[k] - ray.origin[k]) / ray.direction[k];
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (enter >= 0 && enter <= exit && enter <= distance && (hit.collider == null || enter < hit.distance))
                    hit = new RaycastHit { collider = c, distance = enter };
            }
            return hit.collider != null;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) => Raycast(new Ray(origin, direction), out hit, float.PositiveInfinity);
    }
}
