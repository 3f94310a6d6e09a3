/*
 * Runs the asteroid-defence scene. On start it resets the "AsteroidSpeed" preference that spawning
 * asteroids read to 2, zeroes the destroyed count, loads the highscore, and shows instructions for
 * two seconds. PlanetSounds calls DestroyedAsteroid for each tapped asteroid, and StopGameCollider
 * opens gameOverPanel. Restart, SaveTheEarthScene and BackToStartScene share the static ad
 * countdown in RocketManagerStartScene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class SaveEarthManager : MonoBehaviour
{
    
    public AudioSource rocketSoundSource;
    public AudioClip rocketSoundClip;
   
    public int asteroidsDestroyed;
    public int highscore;
    public Text asteroidsDestroyedText;
    public Text highScoreText;

    public GameObject instructions;

    public GameObject gameOverPanel;

    private int numberOfAds = 3;

    // Start is called before the first frame update
    void Awake()
    {
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

    }

    public void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
      
        rocketSoundSource = GetComponent<AudioSource>();
        rocketSoundSource.mute = true;
        rocketSoundSource.volume = 0;
        instructions.SetActive(true);
        gameOverPanel.SetActive(false);

        highscore = PlayerPrefs.GetInt("Highscore");

        // Resetting here makes each run of this scene, including a restart, begin at speed 2
        // rather than at the raised value the last run left behind.
        PlayerPrefs.SetFloat("AsteroidSpeed", 2f);

        // The count is zeroed explicitly because the field is public and may hold a value set in
        // the inspector.
        asteroidsDestroyed = 0;

        asteroidsDestroyedText.text = "Destroyed: " + asteroidsDestroyed.ToString();
        highScoreText.text = "Highscore: " + highscore.ToString();

        StartCoroutine(InstructionsDissapear());

    }

    // Update is called once per frame
    public void Update()
    {

    }

    public void DestroyedAsteroid()
    {

        asteroidsDestroyed++;
        asteroidsDestroyedText.text = "Destroyed: " + asteroidsDestroyed.ToString();
        highScoreText.text = "Highscore: " + highscore.ToString();

        // Trace with a stored highscore of 5: after the fifth asteroid, 5 >= 5 stores 5 again, and
        // after the sixth, 6 is stored. Within a run, the stored value only grows.
        if (asteroidsDestroyed >= highscore)
        {
            highscore = asteroidsDestroyed;
            // It is written on each new best, so the score is kept even if the scene is left
            // without passing through a button handler.
            PlayerPrefs.SetInt("Highscore",highscore);
            asteroidsDestroyedText.text = "Destroyed: " + asteroidsDestroyed.ToString();
            highScoreText.text = "Highscore: " + highscore.ToString();
        }

    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so a game over during these two seconds freezes time and
    /// leaves the instructions on screen.
    /// </summary>
    IEnumerator InstructionsDissapear()
    {
        instructions.SetActive(true);
        yield return new WaitForSeconds(2f);

        instructions.SetActive(false);
    }


    public void PlaySaveTheEarth()
    {
        SceneManager.LoadScene("SaveEarth");
    }
    public void PlayLevelOne()
    {
        SceneManager.LoadScene("Level01");
    }

    #region RocketPlanetMove    

    #endregion

    #region BackButton
  
    public void Restart()
    {
       

        // timeScale is restored after the load request because StopGameCollider freezes time at
        // game over, and that value carries into the reloaded scene.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        Time.timeScale = 1f;

        if (RocketManagerStartScene.adAfterTries > 0)
        {
            RocketManagerStartScene.adAfterTries -= 1;
            print(RocketManagerStartScene.adAfterTries);
        }

        // When the shared countdown reaches 0, it is reset to numberOfAds before the ad request,
        // and the ad callback then adds one whatever the outcome.
        if (RocketManagerStartScene.adAfterTries <= 0)
        {
            RocketManagerStartScene.adAfterTries = numberOfAds;

            RestartWatchAdLevelComplete();
            print(RocketManagerStartScene.adAfterTries);
        }


    }

    public void SaveTheEarthScene()
    {
        SceneManager.LoadScene("SaveEarth");
        Time.timeScale = 1f;

        if (RocketManagerStartScene.adAfterTries > 0)
        {
            RocketManagerStartScene.adAfterTries -= 1;
            print(RocketManagerStartScene.adAfterTries);
        }

        if (RocketManagerStartScene.adAfterTries <= 0)
        {
            RocketManagerStartScene.adAfterTries = numberOfAds;

            RestartWatchAdLevelComplete();
            print(RocketManagerStartScene.adAfterTries);
        }


    }

    public void BackToStartScene()
    {      
        SceneManager.LoadScene("StartMenu");
        Time.timeScale = 1f;

        if (RocketManagerStartScene.adAfterTries > 0)
        {
            RocketManagerStartScene.adAfterTries -= 1;
            print(RocketManagerStartScene.adAfterTries);
        }

        if (RocketManagerStartScene.adAfterTries <= 0)
        {
            RocketManagerStartScene.adAfterTries = numberOfAds;

            RestartWatchAdLevelComplete();
            print(RocketManagerStartScene.adAfterTries);
        }

    }
    private void SkipableAdCallbackhandlerRestart(ShowResult result)
    {
        switch (result)
        {

            case ShowResult.Finished:
                RocketManagerStartScene.adAfterTries += 1;
                print("finished");
                break;

            case ShowResult.Skipped:
                RocketManagerStartScene.adAfterTries += 1;
                print("skipped");
                break;

            case ShowResult.Failed:
                RocketManagerStartScene.adAfterTries += 1;
                print("failed");
                break;
        }
    }

    public void RestartWatchAdLevelComplete()
    {
        ShowOptions skipableAdCallbackOptions = new ShowOptions();
        skipableAdCallbackOptions.resultCallback = SkipableAdCallbackhandlerRestart;

        if (Advertisement.IsReady("video"))
        {
            Advertisement.Show("video", skipableAdCallbackOptions);

        }

    }
    #endregion

}
