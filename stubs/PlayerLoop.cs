// Stand-in for the Unity engine, written for this project: the player loop, time, input and
// scenes. Only the members that the scripts in src/, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    // The host's side: it runs the game one frame at a time.
    public static class PlayerLoop
    {
        internal class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public double resumeAt;
        }

        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<GameObject> destroyed = new List<GameObject>();

        // One frame of 0.02 s game time, scaled by Time.timeScale; FixedUpdate and physics are
        // skipped while time is stopped.
        public static void RunFrame()
        {
            Time.deltaTime = 0.02f * Time.timeScale;
            // Rounded, so that a wait of whole frames ends on time.
            Time.now = Math.Round(Time.now + 0.02 * Time.timeScale, 6);
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (!behaviour.started && Live(behaviour.gameObject))
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            if (Time.timeScale > 0f)
            {
                SendAll("FixedUpdate");
                Physics2D.Step();
            }
            SendAll("Update");
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.resumeAt <= Time.now)
                {
                    Resume(coroutine);
                }
            }
            SendAll("LateUpdate");
            Input.tapped = false;
            foreach (GameObject obj in destroyed)
            {
                obj.destroyed = true;
                SceneManager.GetActiveScene().GetRootGameObjects().Remove(obj);
            }
            destroyed.Clear();
            SceneManager.LoadPending();
        }

        // Each yield is a WaitForSeconds; a routine stops once its object is gone or inactive.
        internal static void Resume(Coroutine coroutine)
        {
            coroutines.Remove(coroutine);
            if (Live(coroutine.owner.gameObject) && coroutine.routine.MoveNext())
            {
                coroutine.resumeAt = Time.now + ((WaitForSeconds)coroutine.routine.Current).seconds;
                coroutines.Add(coroutine);
            }
        }

        internal static void Awake(GameObject obj)
        {
            foreach (MonoBehaviour behaviour in obj.GetComponents<MonoBehaviour>())
            {
                Send(behaviour, "Awake");
            }
        }

        // Messages are found by name, private ones too, as Unity does.
        internal static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        internal static bool Live(GameObject obj)
        {
            return obj.activeSelf && !obj.destroyed;
        }

        static void SendAll(string message)
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.started && Live(behaviour.gameObject))
                {
                    Send(behaviour, message);
                }
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject obj in SceneManager.GetActiveScene().GetRootGameObjects().ToArray())
            {
                behaviours.AddRange(obj.GetComponents<MonoBehaviour>());
            }
            return behaviours;
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
        internal static double now;

        public static float time => (float)now;
    }

    public enum TouchPhase
    {
        Began
    }

    public struct Touch
    {
        public TouchPhase phase;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool tapped;

        public static int touchCount => tapped ? 1 : 0;

        public static Touch GetTouch(int index)
        {
            return new Touch { phase = TouchPhase.Began };
        }

        // The host's side: a tap on this screen point during the next frame.
        public static void Tap(Vector2 point)
        {
            mousePosition = point;
            tapped = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public class Scene
    {
        public string name;
        public int buildIndex;
        internal List<GameObject> objects = new List<GameObject>();

        // The stand-in has no hierarchy: every object is a root.
        public List<GameObject> GetRootGameObjects()
        {
            return objects;
        }
    }

    public static class SceneManager
    {
        static List<string> names = new List<string>();
        static List<Action> builds = new List<Action>();
        static Scene active = new Scene { buildIndex = -1 };
        static int pending = -1;

        // The host's side, in place of the build settings: the scenes in build order, each with
        // the method that builds it.
        public static void AddScene(string name, Action build)
        {
            names.Add(name);
            builds.Add(build);
        }

        public static Scene GetActiveScene()
        {
            return active;
        }

        // Both loads take effect at the end of the frame.
        public static void LoadScene(int buildIndex)
        {
            pending = buildIndex;
        }

        public static void LoadScene(string name)
        {
            if (names.Contains(name))
            {
                pending = names.IndexOf(name);
            }
            else
            {
                Console.Error.WriteLine("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
            }
        }

        // The old scene's objects go; static fields and Time.timeScale stay.
        internal static void LoadPending()
        {
            if (pending < 0)
            {
                return;
            }
            active = new Scene { name = names[pending], buildIndex = pending };
            pending = -1;
            PlayerLoop.coroutines.Clear();
            Physics2D.touching.Clear();
            builds[active.buildIndex]();
            foreach (GameObject obj in active.objects.ToArray())
            {
                PlayerLoop.Awake(obj);
            }
            Console.WriteLine("scene: " + active.name);
        }
    }
}
