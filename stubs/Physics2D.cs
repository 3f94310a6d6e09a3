// Stand-in for the Unity engine, written for this project: 2D physics with axis-aligned boxes,
// no gravity and no bounce. Only the members that the scripts in src/ and the example call.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum ForceMode2D
    {
        Impulse
    }

    // Mass 1: an impulse adds to the velocity, and the body moves by it each physics step.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity = new Vector2(velocity.x + force.x, velocity.y + force.y);
        }
    }

    public class Collider2D : Component
    {
    }

    // Centred on its object and never turned with it.
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;

        public Transform transform => collider.transform;
    }

    public static class Physics2D
    {
        internal static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        // The stand-in casts with a zero direction only: the collider under the point, if any.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            foreach (BoxCollider2D box in Boxes())
            {
                if (Overlap(box, origin, Vector2.zero))
                {
                    return new RaycastHit2D { collider = box };
                }
            }
            return new RaycastHit2D();
        }

        // Moves the bodies, then tells both objects of each pair that began to overlap, where at
        // least one of the two has a Rigidbody2D.
        internal static void Step()
        {
            List<BoxCollider2D> boxes = Boxes();
            foreach (BoxCollider2D box in boxes)
            {
                Rigidbody2D body = box.GetComponent<Rigidbody2D>();
                if (body != null)
                {
                    box.transform.position += new Vector3(body.velocity.x, body.velocity.y, 0f) * Time.deltaTime;
                }
            }
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i];
                    BoxCollider2D b = boxes[j];
                    if (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null)
                    {
                        continue;
                    }
                    if (!Overlap(a, b.transform.position, b.size))
                    {
                        touching.Remove((a, b));
                    }
                    else if (touching.Add((a, b)))
                    {
                        Tell(a.gameObject, b.gameObject);
                        Tell(b.gameObject, a.gameObject);
                    }
                }
            }
        }

        static void Tell(GameObject obj, GameObject other)
        {
            foreach (MonoBehaviour behaviour in obj.GetComponents<MonoBehaviour>())
            {
                PlayerLoop.Send(behaviour, "OnCollisionEnter2D", new Collision2D { gameObject = other });
            }
        }

        static bool Overlap(BoxCollider2D box, Vector3 centre, Vector2 size)
        {
            Vector3 position = box.transform.position;
            return Math.Abs(position.x - centre.x) * 2f < box.size.x + size.x
                && Math.Abs(position.y - centre.y) * 2f < box.size.y + size.y;
        }

        static List<BoxCollider2D> Boxes()
        {
            List<BoxCollider2D> boxes = new List<BoxCollider2D>();
            foreach (GameObject obj in SceneManager.GetActiveScene().GetRootGameObjects())
            {
                if (PlayerLoop.Live(obj))
                {
                    boxes.AddRange(obj.GetComponents<BoxCollider2D>());
                }
            }
            return boxes;
        }
    }
}
