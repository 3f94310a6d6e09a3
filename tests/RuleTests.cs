/*
 * Checks the edge rules the feature tests depend on. These are the x limits of ±8 on the rocket's
 * row, taps on empty space or on a hidden planet, and the two highscore paths, where Level01 shows
 * the count and SaveEarth saves it. It also covers freezing at time scale 0 and the stored
 * asteroid speed with its delayed increases.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The rules the jobs rest on: the rocket's limits, taps that miss, the highscore's branches,
/// stopped time and the asteroids' speed.
/// </summary>
public class RuleTests : GameTest
{
    [Fact]
    public void TheRocketStaysWithinTheBoundaryOnItsRow()
    {
        // Three seconds of holding right would carry the rocket past 8 without the limit.
        Play("call Manager.RocketOnRight", "wait 3");
        Transform rocket = GameObject.Find("Rocket").transform;
        Assert.Equal(8f, rocket.position.x);
        Assert.Equal(0f, rocket.position.y);

        // The right button is released first, so only the left input moves the rocket for the next
        // 4 s.
        Play("call Manager.RocketOffRight", "call Manager.RocketOnLeft", "wait 4");
        Assert.Equal(-8f, rocket.position.x);
        Assert.Equal(0f, rocket.position.y);
    }

    [Fact]
    public void ATapOnEmptySpaceOrAHiddenPlanetPlaysNothing()
    {
        // Mercury, at x -6, shows only from 6 s on.
        Play("tap 0 -5", "tap -6 3");
        Assert.DoesNotContain("sound:", output.ToString());
    }

    [Fact]
    public void ACountBelowTheSavedBestLeavesIt()
    {
        // A stored best of 5 is above the single tap's count of 1, so it is left unchanged.
        PlayerPrefs.SetInt("Highscore", 5);
        Play("call Manager.SaveTheEarthScene", "wait 0.1");
        TapAsteroid();
        Assert.Equal("Destroyed: 1", Text("DestroyedText"));
        Assert.Equal("Highscore: 5", Text("HighscoreText"));
        Assert.Equal(5, PlayerPrefs.GetInt("Highscore"));
    }

    [Fact]
    public void LevelOneRaisesTheShownHighscoreWithoutSavingIt()
    {
        // DestroyedAsteroid is called directly twice, with no asteroid tapped.
        Play("call Manager.PlayLevelOne", "wait 0.1", "call Manager.DestroyedAsteroid", "call Manager.DestroyedAsteroid");
        Assert.Equal("Destroyed: 2", Text("DestroyedText"));
        Assert.Equal("Highscore: 2", Text("HighscoreText"));
        // Level01 shows the higher count as its highscore but leaves the stored value at 0.
        Assert.Equal(0, PlayerPrefs.GetInt("Highscore"));
    }

    [Fact]
    public void AfterAGameOverNothingMovesUntilRestart()
    {
        // The right button is pressed after the crash at 3.5 s, once the time scale is 0.
        Play("call Manager.PlayLevelOne", "wait 3.5", "call Manager.RocketOnRight");
        Transform asteroid = GameObject.Find("Asteroid").transform;
        float y = asteroid.position.y;
        Play("wait 1");
        // At scale 0 neither the asteroid nor the rocket moves during a 1 s wait.
        Assert.Equal(y, asteroid.position.y);
        Assert.Equal(0f, GameObject.Find("Rocket").transform.position.x);

        Play("call Manager.Restart", "wait 0.5");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(GameObject.Find("GameOverPanel"));
        // After Restart the time scale is 1 again, and the new asteroid has fallen below y 4
        // within 0.5 s.
        Assert.True(GameObject.Find("Asteroid").transform.position.y < 4f);
    }

    [Fact]
    public void EachAsteroidStartsAtTheSharedSpeedAndRaisesIt()
    {
        // The stored speed starts at 9, which sets the bound for the later asteroid and for the
        // check that the value stays below 10.
        PlayerPrefs.SetFloat("AsteroidSpeed", 9f);
        Play("call Manager.SaveTheEarthScene", "wait 2.1");
        List<GameObject> asteroids = SceneManager.GetActiveScene().GetRootGameObjects().FindAll(obj => obj.name == "Asteroid");
        Assert.Equal(2, asteroids.Count);
        // The first asteroid falls at 2 and is tilted to a negative z angle.
        Assert.Equal(-2f, asteroids[0].GetComponent<Rigidbody2D>().velocity.y);
        Assert.True(asteroids[0].transform.eulerAngles.z < 0f);
        float later = -asteroids[1].GetComponent<Rigidbody2D>().velocity.y;
        Assert.InRange(later, 2.5f, PlayerPrefs.GetFloat("AsteroidSpeed"));
        Assert.True(PlayerPrefs.GetFloat("AsteroidSpeed") < 10f);
    }

    [Fact]
    public void SpeedTheAsteroidUpAddsADelayedStep()
    {
        Play("call Manager.SaveTheEarthScene", "wait 0.1");
        AsteroidGameSpeedUp asteroid = Find<AsteroidGameSpeedUp>("Asteroid");
        // The step is delayed by 1 s, so the gap is measured at 0.9 s, just before the step lands.
        Play("call Asteroid.SpeedTheAsteroidUp", "wait 0.9");
        float gap = asteroid.maxSpeed - asteroid.asteroidSpeed;

        // Each frame closes 0.2% of the gap to maxSpeed; the step after 1 s closes about 12%.
        Play("wait 0.2");
        Assert.True(asteroid.maxSpeed - asteroid.asteroidSpeed < 0.9f * gap);

        // Below maxSpeed, the step starts the next one: about 22% more after another second.
        gap = asteroid.maxSpeed - asteroid.asteroidSpeed;
        Play("wait 1");
        Assert.True(asteroid.maxSpeed - asteroid.asteroidSpeed < 0.75f * gap);
    }
}
