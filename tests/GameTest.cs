using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Resets the static state the tests touch and starts the game as the example does; the tests
/// then play it with the example's commands.
/// </summary>
public abstract class GameTest
{
    // What the game plays, loads and shows: sound:, scene: and ad: lines.
    protected StringWriter output = new StringWriter();

    static GameTest()
    {
        Scenes.Register();
    }

    protected GameTest()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        PlayerPrefs.DeleteAll();
        RocketManagerStartScene.adAfterTries = 0;
        Time.timeScale = 1f;
        // A new game's clock: the scripts read Time.time.
        Time.now = 0;
        Console.SetOut(output);
        SceneManager.LoadScene(0);
        PlayerLoop.RunFrame();
    }

    protected static void Play(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Command(command);
        }
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static T Find<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static string Text(string name)
    {
        return Find<UnityEngine.UI.Text>(name).text;
    }

    // Taps the first asteroid where it is.
    protected static void TapAsteroid()
    {
        Vector3 position = GameObject.Find("Asteroid").transform.position;
        Play("tap " + position.x + " " + position.y);
    }
}
