// Stand-in for the Unity engine's 2D physics: plain box colliders and bodies on fixed steps, with
// only what the game, the example and the tests call. A body that meets a solid collider stops
// there. There are no joints between bodies: a body under another body is carried by it and hands
// its forces on to it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    public enum RigidbodyConstraints2D
    {
        None = 0,
        FreezePositionX = 1,
        FreezePositionY = 2,
        FreezeRotation = 4,
        FreezeAll = 7
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f;
        public float gravityScale = 1f;
        public RigidbodyConstraints2D constraints;
        internal Vector2 _force;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            // In Unity each Rigidbody2D takes its own force; in this stub the force goes to the
            // outermost carrying body.
            Rigidbody2D body = Physics2D.BodyOf(transform);
            if (mode == ForceMode2D.Impulse)
            {
                body.velocity += force * (1f / body.mass);
            }
            else
            {
                body._force += force;
            }
        }
    }

    // A box of the given size about its object's position.
    public class Collider2D : Behaviour
    {
        /// <summary>
        /// In Unity, Collider2D is an abstract base and the size belongs to BoxCollider2D; in this
        /// stub the collider is itself a box with a size.
        /// </summary>
        public Vector2 size = new Vector2(1f, 1f);
        public bool isTrigger;

        internal float Low(int axis)
        {
            return axis == 0 ? transform.position.x - size.x / 2f : transform.position.y - size.y / 2f;
        }

        internal float High(int axis)
        {
            return axis == 0 ? transform.position.x + size.x / 2f : transform.position.y + size.y / 2f;
        }
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public struct JointMotor2D
    {
        public float motorSpeed;
    }

    // Turns its object while the motor is on; a positive speed turns clockwise.
    public class HingeJoint2D : Component
    {
        public bool useMotor;
        public JointMotor2D motor;
    }

    public static class Physics2D
    {
        /// <summary>
        /// This stub's gravity is a fixed float, whereas Unity's Physics2D.gravity is a settable
        /// Vector2.
        /// </summary>
        public const float gravity = -9.81f;
        internal static HashSet<(Collider2D, Collider2D)> _touching = new HashSet<(Collider2D, Collider2D)>();

        // The outermost body that carries the object.
        internal static Rigidbody2D BodyOf(Transform transform)
        {
            Rigidbody2D body = null;
            for (Transform t = transform; t != null; t = t.parent)
            {
                body = t.GetComponent<Rigidbody2D>() ?? body;
            }
            return body;
        }

        internal static void Simulate()
        {
            float step = Engine.fixedStep;
            List<GameObject> active = Engine.Active();
            List<Collider2D> colliders = active.SelectMany(o => o._components.OfType<Collider2D>()).ToList();
            foreach (HingeJoint2D hinge in active.Select(o => o.GetComponent<HingeJoint2D>()).Where(h => h != null && h.useMotor))
            {
                hinge.transform.rotation = Quaternion.Euler(0f, 0f, hinge.transform.rotation.eulerAngles.z - hinge.motor.motorSpeed * step);
            }
            foreach (Rigidbody2D body in active.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null && BodyOf(b.transform) == b))
            {
                Vector2 velocity = body.velocity + (body._force * (1f / body.mass) + new Vector2(0f, gravity * body.gravityScale)) * step;
                body._force = Vector2.zero;
                // Only the position freezes take effect: no body ever turns in this stub, whereas
                // Unity rotates bodies unless FreezeRotation is set.
                if ((body.constraints & RigidbodyConstraints2D.FreezePositionX) != 0)
                {
                    velocity.x = 0f;
                }
                if ((body.constraints & RigidbodyConstraints2D.FreezePositionY) != 0)
                {
                    velocity.y = 0f;
                }
                body.velocity = velocity;
                List<Collider2D> own = colliders.Where(c => !c.isTrigger && BodyOf(c.transform) == body).ToList();
                List<Collider2D> others = colliders.Where(c => !c.isTrigger && BodyOf(c.transform) != body).ToList();
                Move(body, own, others, 0, body.velocity.x * step);
                Move(body, own, others, 1, body.velocity.y * step);
            }
            HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i];
                    Collider2D b = colliders[j];
                    if (BodyOf(a.transform) == BodyOf(b.transform))
                    {
                        continue;
                    }
                    float gap = a.isTrigger || b.isTrigger ? 0f : 0.01f;
                    // Solid colliders that touch are in contact.
                    bool overlap = a.Low(0) < b.High(0) + gap && b.Low(0) < a.High(0) + gap && a.Low(1) < b.High(1) + gap && b.Low(1) < a.High(1) + gap;
                    if (overlap)
                    {
                        touching.Add((a, b));
                    }
                }
            }
            foreach ((Collider2D a, Collider2D b) in touching)
            {
                bool isNew = !_touching.Contains((a, b));
                if (a.isTrigger || b.isTrigger)
                {
                    Tell(a, b, isNew ? "OnTriggerEnter2D" : "OnTriggerStay2D");
                }
                else if (isNew)
                {
                    // This stub reports only the start of a solid contact; Unity also sends
                    // OnCollisionStay2D and OnCollisionExit2D.
                    a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                    b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                }
            }
            foreach ((Collider2D a, Collider2D b) in _touching.Where(p => !touching.Contains(p) && (p.Item1.isTrigger || p.Item2.isTrigger)))
            {
                Tell(a, b, "OnTriggerExit2D");
            }
            _touching = touching;
        }

        static void Tell(Collider2D a, Collider2D b, string message)
        {
            a.gameObject.SendMessage(message, b);
            b.gameObject.SendMessage(message, a);
        }

        // Moves the body along one axis as far as the solid colliders in its way let it.
        static void Move(Rigidbody2D body, List<Collider2D> own, List<Collider2D> others, int axis, float distance)
        {
            const float slop = 0.001f;
            int across = 1 - axis;
            bool hit = false;
            foreach (Collider2D a in own)
            {
                foreach (Collider2D b in others.Where(o => a.Low(across) < o.High(across) && o.Low(across) < a.High(across)))
                {
                    if (distance > 0f && a.High(axis) <= b.Low(axis) + slop && a.High(axis) + distance > b.Low(axis))
                    {
                        distance = b.Low(axis) - a.High(axis);
                    }
                    else if (distance < 0f && a.Low(axis) >= b.High(axis) - slop && a.Low(axis) + distance < b.High(axis))
                    {
                        distance = b.High(axis) - a.Low(axis);
                    }
                    else
                    {
                        continue;
                    }
                    hit = true;
                }
            }
            body.transform.position += axis == 0 ? new Vector3(distance, 0f) : new Vector3(0f, distance);
            if (hit)
            {
                // Any hit stops the body dead on both axes, with none of the bounce or friction
                // that Unity's solver applies.
                body.velocity = Vector2.zero;
            }
        }
    }
}
