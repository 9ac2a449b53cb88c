// Stand-in for the game engine's physics, plain and small: gravity, axis-aligned box colliders,
// push-out from solid boxes without a Rigidbody, and the collision and trigger messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Impulse }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;

        public void AddForce(Vector3 force, ForceMode mode) =>
            velocity += force * ((mode == ForceMode.Impulse ? 1 : Time.fixedDeltaTime) / mass);
    }

    /// <summary>A box of the given size centred on its object's position.</summary>
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
        public bool isTrigger;
    }

    public class Collision
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    static class Physics
    {
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        /// <summary>One fixed step: gravity and velocity, push-out, then messages against the step before.</summary>
        internal static void Step()
        {
            var live = Engine.objects.Where(o => o.activeInHierarchy).ToArray();
            var boxes = live.SelectMany(o => o.components.OfType<Collider>()).ToArray();
            foreach (var body in live.Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null))
            {
                body.velocity.y -= 9.81f * Time.fixedDeltaTime;
                body.transform.position += body.velocity * Time.fixedDeltaTime;
            }
            foreach (var a in boxes.Where(c => !c.isTrigger && Body(c) != null))
                foreach (var b in boxes.Where(c => !c.isTrigger && Body(c) == null))
                {
                    var gap = Overlap(a, b);
                    if (gap.Min() <= 0) continue;
                    int axis = Array.IndexOf(gap, gap.Min());
                    var p = a.transform.position;
                    p[axis] += p[axis] >= b.transform.position[axis] ? gap[axis] : -gap[axis];
                    a.transform.position = p;
                    Body(a).velocity[axis] = 0;
                }
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < boxes.Length; i++)
                for (int j = i + 1; j < boxes.Length; j++)
                    if (boxes[i].gameObject != boxes[j].gameObject && (Body(boxes[i]) != null || Body(boxes[j]) != null)
                        && Overlap(boxes[i], boxes[j]).Min() >= -0.001f)
                        now.Add((boxes[i], boxes[j]));
            foreach (var (a, b) in now)
                if (!Trigger(a, b)) SendBoth(a, b, contacts.Contains((a, b)) ? "OnCollisionStay" : "OnCollisionEnter");
                else if (!contacts.Contains((a, b))) SendBoth(a, b, "OnTriggerEnter");
            foreach (var (a, b) in contacts.Where(c => !now.Contains(c)))
                SendBoth(a, b, Trigger(a, b) ? "OnTriggerExit" : "OnCollisionExit");
            contacts = now;
        }

        static bool Trigger(Collider a, Collider b) => a.isTrigger || b.isTrigger;

        /// <summary>Tells each side of a pair about the other: its collider for a trigger, else a Collision.</summary>
        static void SendBoth(Collider a, Collider b, string message)
        {
            Send(a, message, Trigger(a, b) ? b : new Collision { gameObject = b.gameObject });
            Send(b, message, Trigger(a, b) ? a : new Collision { gameObject = a.gameObject });
        }

        internal static void Clear() => contacts.Clear();

        static Rigidbody Body(Collider c) => c.GetComponent<Rigidbody>();

        /// <summary>How far the boxes overlap on each axis; negative where they are apart.</summary>
        static float[] Overlap(Collider a, Collider b)
        {
            var d = a.transform.position - b.transform.position;
            var reach = (a.size + b.size) * 0.5f;
            return new[] { reach.x - Math.Abs(d.x), reach.y - Math.Abs(d.y), reach.z - Math.Abs(d.z) };
        }

        static void Send(Collider to, string message, object argument)
        {
            foreach (var script in to.gameObject.components.OfType<MonoBehaviour>().ToArray())
                Engine.Call(script, message, argument);
        }
    }
}
