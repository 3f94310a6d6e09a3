/*
 * Plays the game through its scenes and checks, for each feature, what the scenes show, where the
 * rocket and camera go, which sounds, scenes and ads reach the output, and what is kept in
 * PlayerPrefs. Each test starts on StartMenu with a zero clock, as the base class's constructor
 * leaves it, and drives time only with wait commands. So every threshold below is a sum of those
 * waits.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// One test for each job in the jobs list, played through the example's scenes and commands.
/// </summary>
public class JobTests : GameTest
{
    [Fact]
    public void StartMenuLoadsFirstAndShowsThePlanetsInTurn()
    {
        string[] names = { "Mercury", "Venus", "Earth", "Mars", "Jupiter", "Saturn", "Uranus", "Neptune" };
        GameObject[] planets = names.Select(GameObject.Find).ToArray();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal("StartMenu", Scene);
        // The constructor set the counter to 0, so loading StartMenu itself is expected to set it
        // to 3.
        Assert.Equal(3, RocketManagerStartScene.adAfterTries);

        // No planet shows before 6 s of game time: 5.9 s is just short of it.
        Play("wait 5.9");
        Assert.Equal(-90f, GameObject.Find("Rocket").transform.eulerAngles.z);
        Assert.Null(GameObject.Find("RocketAnim"));
        Assert.DoesNotContain(planets, planet => planet.activeSelf);
        for (int i = 0; i < names.Length; i++)
        {
            // The first planet shows by 6.1 s (5.9 plus 0.2), and the next one replaces it every 2
            // s. Neptune, the eighth, shows by 20.1 s.
            Play(i == 0 ? "wait 0.2" : "wait 2");
            Assert.Equal(names[i], Assert.Single(planets, planet => planet.activeSelf).name);
        }
        // At 22.1 s, 2 s after Neptune, the sequence has ended and no planet is left active.
        Play("wait 2");
        Assert.DoesNotContain(planets, planet => planet.activeSelf);
    }

    [Fact]
    public void TheManagerFliesTheRocketAndItsSoundFollowsTheButtons()
    {
        Play("call Manager.PlayLevelOne", "wait 0.1", "call Manager.RocketOnLeft", "wait 0.5");
        Transform rocket = GameObject.Find("Rocket").transform;
        AudioSource sound = Find<AudioSource>("Manager");
        // The first step still goes right: the rocket turns after it moves.
        Assert.InRange(rocket.position.x, -2.5f, -2.3f);
        // Facing left means a z angle of 90 and a flipped sprite. Moving right shows -90 and no
        // flip, as checked after the start menu wait.
        Assert.Equal(90f, rocket.eulerAngles.z);
        Assert.True(rocket.GetComponent<SpriteRenderer>().flipX);
        Assert.NotNull(GameObject.Find("RocketAnim"));
        Assert.False(sound.mute);

        // Releasing the left button removes the flame object and mutes the Manager's AudioSource
        // again.
        Play("call Manager.RocketOffLeft", "wait 0.1");
        Assert.Null(GameObject.Find("RocketAnim"));
        Assert.True(sound.mute);
    }

    [Fact]
    public void TheCameraFollowsTheRocketSoATapMovesWithIt()
    {
        // One second of holding right puts the rocket near x 5, and the camera shares its x
        // exactly.
        Play("call Manager.RocketOnRight", "wait 1", "call Manager.RocketOffRight");
        float rocketX = GameObject.Find("Rocket").transform.position.x;
        Assert.InRange(rocketX, 4f, 6f);
        Assert.Equal(rocketX, GameObject.Find("Main Camera").transform.position.x);

        // The Sun stands at x -8: left of the camera by 8 plus the rocket's flight.
        Play("tap -13 3");
        Assert.Contains("sound: sun", output.ToString());
    }

    [Fact]
    public void TappingAPlanetPlaysItsClip()
    {
        // The 6.1 s wait lets Mercury show. The Sun at x -8 is tappable at any time.
        Play("wait 6.1", "tap -8 3", "tap -6 3");
        // Carriage returns are stripped so the two lines match whatever newline Console writes.
        Assert.Contains("sound: sun\nsound: mercury\n", output.ToString().Replace("\r", ""));
    }

    [Fact]
    public void AnAsteroidOnTheRocketEndsLevelOne()
    {
        // The saved best, set before Level01 loads, is what its HUD shows at the start.
        PlayerPrefs.SetInt("Highscore", 7);
        Play("call Manager.PlayLevelOne", "wait 0.1");
        GameObject instructions = GameObject.Find("Instructions");
        Assert.Equal("Destroyed: 0", Text("DestroyedText"));
        Assert.Equal("Highscore: 7", Text("HighscoreText"));
        Assert.True(instructions.activeSelf);

        // At 2.6 s of Level01 the instructions are gone and only one root asteroid is left.
        Play("wait 2.5");
        Assert.False(instructions.activeSelf);
        // The side asteroid has fallen onto the Boundary.
        Assert.Single(SceneManager.GetActiveScene().GetRootGameObjects(), obj => obj.name == "Asteroid");
        Assert.DoesNotContain("sound: crash", output.ToString());

        // By 3.6 s the remaining asteroid hits the rocket: the crash sound plays, the panel shows
        // and time stops.
        Play("wait 1");
        Assert.Contains("sound: crash", output.ToString());
        Assert.NotNull(GameObject.Find("GameOverPanel"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void TappedAsteroidsCountAndOneOnTheEarthEndsTheGame()
    {
        Play("call Manager.SaveTheEarthScene", "wait 0.1");
        Assert.Equal("SaveEarth", Scene);
        // The spawned asteroid's x is expected within -4 to 4, inside the tap's reach.
        Assert.InRange(GameObject.Find("Asteroid").transform.position.x, -4f, 4f);

        TapAsteroid();
        Assert.Contains("sound: asteroid", output.ToString());
        Assert.Null(GameObject.Find("Asteroid"));
        Assert.Equal("Destroyed: 1", Text("DestroyedText"));
        // In SaveEarth a tap both counts and saves the new best, unlike Level01.
        Assert.Equal(1, PlayerPrefs.GetInt("Highscore"));

        Play("wait 1.8");
        Assert.Null(GameObject.Find("GameOverPanel"));
        // The asteroid reaches the Earth between 1.9 s and 7.9 s after the scene loads.
        Play("wait 6");
        Assert.NotNull(GameObject.Find("GameOverPanel"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void TheButtonsChangeScene()
    {
        // 3.5 s is past Level01's crash at about 3.6 s counted from StartMenu, so time is stopped
        // here.
        Play("call Manager.PlayLevelOne", "wait 3.5");
        Assert.Equal("Level01", Scene);
        Assert.Equal(0f, Time.timeScale);

        // Loading another scene sets the time scale back to 1.
        Play("call Manager.SaveTheEarthScene");
        Assert.Equal("SaveEarth", Scene);
        Assert.Equal(1f, Time.timeScale);

        // PlaySaveTheEarth loads the same scene as SaveTheEarthScene.
        Play("call Manager.PlayLevelOne", "call Manager.PlaySaveTheEarth");
        Assert.Equal("SaveEarth", Scene);

        Play("call Manager.BackToStartScene");
        Assert.Equal("StartMenu", Scene);
    }

    [Fact]
    public void AnAdComesEveryThirdChangeAcrossTheManagers()
    {
        // Three scene changes bring the shared counter to 1 without showing an ad.
        Play("call Manager.Restart", "call Manager.PlayLevelOne", "call Manager.SaveTheEarthScene");
        Assert.Equal(1, RocketManagerStartScene.adAfterTries);
        Assert.DoesNotContain("ad:", output.ToString());

        // The fourth change shows a video ad and leaves the counter at 4.
        Play("call Manager.BackToStartScene");
        Assert.Contains("ad: video", output.ToString());
        Assert.Equal(4, RocketManagerStartScene.adAfterTries);
    }

    [Fact]
    public void TheBestSavedInSaveEarthShowsAgain()
    {
        Play("call Manager.SaveTheEarthScene", "wait 0.1");
        TapAsteroid();
        // Restart keeps the best saved by the tap but resets the destroyed count.
        Play("call Manager.Restart", "wait 0.1");
        Assert.Equal("Destroyed: 0", Text("DestroyedText"));
        Assert.Equal("Highscore: 1", Text("HighscoreText"));

        // The best saved in SaveEarth is also what Level01 shows.
        Play("call Manager.BackToStartScene", "call Manager.PlayLevelOne", "wait 0.1");
        Assert.Equal("Highscore: 1", Text("HighscoreText"));
    }

    [Fact]
    public void ThePlanetsMoveWhileAFlagIsSet()
    {
        Play("call Manager.PlayLevelOne");
        // The flag is set by the test directly, with no button pressed.
        Find<PlanetsMove>("Planets").planetsMovingLeft = true;
        Play("wait 1");
        // One second of movement shifts the Planets by about 2.5 to the left.
        Assert.InRange(GameObject.Find("Planets").transform.position.x, -2.6f, -2.4f);
        // Moving the planets left turns the rocket to face left, as the left button does.
        Assert.Equal(90f, GameObject.Find("Rocket").transform.eulerAngles.z);
        Assert.True(Find<SpriteRenderer>("Rocket").flipX);
    }
}
