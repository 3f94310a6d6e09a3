// Stand-in for the Unity engine, written for this project: camera, sound, sprites, screen, saved
// prefs and UI text. Only the members that the scripts in src/, the example and the tests call.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Camera : Component
    {
        // The first active camera of the scene.
        public static Camera main
        {
            get
            {
                foreach (GameObject obj in SceneManager.GetActiveScene().GetRootGameObjects())
                {
                    Camera camera = obj.GetComponent<Camera>();
                    if (obj.activeSelf && camera != null)
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        // The screen's centre is the camera's position, one unit a pixel.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return new Vector3(position.x + transform.position.x, position.y + transform.position.y, 0f);
        }
    }

    public class AudioClip : Object
    {
        public string name;
    }

    // Plays nothing: prints the clip's name instead.
    public class AudioSource : Component
    {
        public bool mute;
        public float volume = 1f;

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (!mute)
            {
                Console.WriteLine("sound: " + clip.name);
            }
        }
    }

    public class SpriteRenderer : Component
    {
        public bool flipX;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    // Kept for the run.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            return prefs.TryGetValue(key, out object value) && value is int number ? number : 0;
        }

        public static void SetInt(string key, int value)
        {
            prefs[key] = value;
        }

        public static float GetFloat(string key)
        {
            return prefs.TryGetValue(key, out object value) && value is float number ? number : 0f;
        }

        public static void SetFloat(string key, float value)
        {
            prefs[key] = value;
        }

        public static void DeleteAll()
        {
            prefs.Clear();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
