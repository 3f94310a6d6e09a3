using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Loads the first scene, then runs the commands typed on standard input, one a line.
/// </summary>
public static class Program
{
    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        SceneManager.LoadScene(0);
        PlayerLoop.RunFrame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    /// <summary>
    /// wait SECONDS, tap X Y (a screen point), call OBJECT.METHOD (a UI button) or show.
    /// </summary>
    public static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        if (command == "wait" && words.Length == 2 && float.TryParse(words[1], out float seconds))
        {
            // Frames run while time is stopped too; then nothing moves.
            for (int frame = 0; frame < Math.Round(seconds / 0.02f); frame++)
            {
                PlayerLoop.RunFrame();
            }
        }
        else if (command == "tap" && words.Length == 3 && float.TryParse(words[1], out float x) && float.TryParse(words[2], out float y))
        {
            Input.Tap(new Vector2(x, y));
            PlayerLoop.RunFrame();
        }
        else if (command == "call" && line.Contains('.'))
        {
            Call(line.Substring(line.IndexOf("call") + 4).Trim());
        }
        else if (command == "show" && words.Length == 1)
        {
            foreach (GameObject obj in SceneManager.GetActiveScene().GetRootGameObjects())
            {
                if (obj.activeSelf)
                {
                    Text text = obj.GetComponent<Text>();
                    Console.WriteLine(obj.name + " " + obj.transform.position.x.ToString("0.00") + " " + obj.transform.position.y.ToString("0.00") + (text != null ? " " + text.text : ""));
                }
            }
        }
        else if (command != "")
        {
            Console.WriteLine("unknown command: " + line.Trim());
        }
    }

    // Calls the method during a frame, as a button does, so that a scene load takes effect.
    static void Call(string target)
    {
        string objectName = target.Substring(0, target.LastIndexOf('.'));
        string methodName = target.Substring(target.LastIndexOf('.') + 1);
        GameObject obj = GameObject.Find(objectName);
        if (obj == null)
        {
            Console.WriteLine("no active object: " + objectName);
            return;
        }
        foreach (MonoBehaviour behaviour in obj.GetComponents<MonoBehaviour>())
        {
            MethodInfo method = behaviour.GetType().GetMethod(methodName, Type.EmptyTypes);
            if (method != null)
            {
                method.Invoke(behaviour, null);
                PlayerLoop.RunFrame();
                return;
            }
        }
        Console.WriteLine("no method " + methodName + " on " + objectName);
    }
}
