// Plain stand-in for the Unity engine, which is not rebuilt: a plain 2D physics of boxes, with only
// the members that src/ and the host in example/ call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
        static int count;
        internal readonly int id = ++count;
    }

    /// <summary>A box of size centred on its object.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>An active collider on a layer of the mask that the circle touches, else null.</summary>
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
            Object.FindObjectsOfType<BoxCollider2D>().FirstOrDefault(c => (layerMask & (1 << c.gameObject.layer)) != 0 && Distance(c, point) <= radius);

        static float Distance(BoxCollider2D c, Vector2 p)
        {
            Vector3 centre = c.transform.position;
            float dx = Math.Max(Math.Abs(p.x - centre.x) - c.size.x / 2, 0);
            float dy = Math.Max(Math.Abs(p.y - centre.y) - c.size.y / 2, 0);
            return (float)Math.Sqrt(dx * dx + dy * dy);
        }

        static Vector2 Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position;
            return new Vector2((a.size.x + b.size.x) / 2 - Math.Abs(pa.x - pb.x), (a.size.y + b.size.y) / 2 - Math.Abs(pa.y - pb.y));
        }

        internal static void Forget() => touching.Clear();

        /// <summary>
        /// Moves the bodies, stops them at the boxes that have no body, then tells the scripts of
        /// each pair that starts to overlap with a trigger in it.
        /// </summary>
        internal static void Step(float dt)
        {
            BoxCollider2D[] colliders = Object.FindObjectsOfType<BoxCollider2D>();
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                // The pull here is a fixed 9.81 downward, while Unity takes it from
                // Physics2D.gravity, which can be changed.
                body.velocity.y -= 9.81f * body.gravityScale * dt;
                body.transform.position += new Vector3(body.velocity.x * dt, body.velocity.y * dt);
                BoxCollider2D box = body.GetComponent<BoxCollider2D>();
                if (box == null || box.isTrigger) continue;
                // In this stub a body's box is pushed out only by solid boxes whose object has no
                // Rigidbody2D; in Unity, dynamic bodies also collide with other bodies.
                foreach (BoxCollider2D wall in colliders.Where(c => !c.isTrigger && c.GetComponent<Rigidbody2D>() == null))
                {
                    Vector2 o = Overlap(box, wall);
                    if (o.x <= 0 || o.y <= 0) continue;
                    Vector3 p = body.transform.position, w = wall.transform.position;
                    if (o.x < o.y)
                    {
                        body.transform.position = new Vector3(p.x + (p.x < w.x ? -o.x : o.x), p.y, p.z);
                        body.velocity.x = 0;
                    }
                    else
                    {
                        body.transform.position = new Vector3(p.x, p.y + (p.y < w.y ? -o.y : o.y), p.z);
                        body.velocity.y = 0;
                    }
                }
            }

            var now = new HashSet<(Collider2D, Collider2D)>();
            var entered = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    BoxCollider2D a = colliders[i], b = colliders[j];
                    if (!(a.isTrigger || b.isTrigger) || a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null)
                        continue;
                    Vector2 o = Overlap(a, b);
                    if (o.x <= 0 || o.y <= 0) continue;
                    var pair = a.id < b.id ? (a, b) : ((Collider2D)b, (Collider2D)a);
                    now.Add(pair);
                    if (!touching.Contains(pair)) entered.Add(pair);
                }
            touching = now;
            // Only OnTriggerEnter2D is sent here; Unity also sends OnTriggerStay2D,
            // OnTriggerExit2D and the OnCollision messages.
            foreach (var (a, b) in entered)
            {
                Enter(a, b);
                Enter(b, a);
            }
        }

        static void Enter(Collider2D self, Collider2D other)
        {
            foreach (MonoBehaviour script in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                if (self.gameObject.activeInHierarchy)
                    script.Send("OnTriggerEnter2D", other);
        }
    }
}
