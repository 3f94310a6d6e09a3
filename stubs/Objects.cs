// Stand-in for the Unity engine, written for this project: objects, components and behaviours.
// Only the members that the scripts in src/, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        // The object goes at the end of the frame, and its coroutines stop.
        public static void Destroy(GameObject obj)
        {
            PlayerLoop.destroyed.Add(obj);
        }

        // A copy of the object and its components in the active scene; its behaviours get Awake
        // now and Start before their first update.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.SetActive(original.activeSelf);
            copy.transform.position = position;
            copy.transform.eulerAngles = rotation.eulerAngles;
            foreach (Component component in original.components)
            {
                if (component is Transform)
                {
                    continue;
                }
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            PlayerLoop.Awake(copy);
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf { get; private set; } = true;
        internal List<Component> components = new List<Component>();
        internal bool destroyed;

        // Made in the scene that is active or being built.
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            SceneManager.GetActiveScene().GetRootGameObjects().Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>() where T : Component
        {
            T[] found = GetComponents<T>();
            return found.Length > 0 ? found[0] : null;
        }

        public T[] GetComponents<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (Component component in components)
            {
                if (component is T match)
                {
                    found.Add(match);
                }
            }
            return found.ToArray();
        }

        // For the host, which builds the scenes as Unity loads them.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        // The active object of that name in the active scene, or null.
        public static GameObject Find(string name)
        {
            foreach (GameObject obj in SceneManager.GetActiveScene().GetRootGameObjects())
            {
                if (obj.activeSelf && obj.name == name)
                {
                    return obj;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;
        public string name => gameObject.name;
        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        // Degrees; in 2D only z turns the object.
        public Vector3 eulerAngles;

        public Vector3 up
        {
            get
            {
                float angle = eulerAngles.z * MathF.PI / 180f;
                return new Vector3(-MathF.Sin(angle), MathF.Cos(angle), 0f);
            }
        }

        // Moves along the object's own axes, turned by its z angle.
        public void Translate(float x, float y, float z)
        {
            float angle = eulerAngles.z * MathF.PI / 180f;
            float cos = MathF.Cos(angle);
            float sin = MathF.Sin(angle);
            position += new Vector3(x * cos - y * sin, x * sin + y * cos, z);
        }

        public void Rotate(Vector3 eulers)
        {
            eulerAngles += eulers;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // Runs the routine up to its first yield now, then on each time its wait is over.
        public void StartCoroutine(IEnumerator routine)
        {
            PlayerLoop.Resume(new PlayerLoop.Coroutine { owner = this, routine = routine });
        }

        // The player's log.
        public static void print(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
