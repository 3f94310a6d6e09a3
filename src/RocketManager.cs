/*
 * Runs a rocket play scene. Its public handlers set left/right thrust on SpaceShipMove, Update
 * keeps the rocket sound and animation in step with that thrust, and it counts destroyed asteroids
 * against a stored highscore. Restart, SaveTheEarthScene and BackToStartScene share one countdown,
 * the static RocketManagerStartScene.adAfterTries, with the other two managers, and they request a
 * video ad when it runs out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class RocketManager : MonoBehaviour
{

    public PlanetsMove planetsMove;
    public SpaceShipMove spaceShipMove;

    public GameObject rocketAnim;
    public AudioSource rocketSoundSource;
    public AudioClip rocketSoundClip;
    public bool rocketsOnLeft;
    public bool rocketsOnRight;

    public int asteroidsDestroyed;
    public int highscore;
    public Text asteroidsDestroyedText;
    public Text highScoreText;

    public GameObject instructions;

    public GameObject gameOverPanel;
    /// <summary>
    /// This is the value the shared countdown is reset to when it runs out; each manager keeps its
    /// own copy of the same number.
    /// </summary>
    private int numberOfAds = 3;


    // Start is called before the first frame update
    void Awake()
    {
        // Initializing in Awake starts the ads service before Start and before any handler asks
        // for an ad.
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
     
    }
    public void Start()
    {
        print(RocketManagerStartScene.adAfterTries);

        rocketAnim.SetActive(false);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
      
        rocketSoundSource = GetComponent<AudioSource>();
        rocketSoundSource.mute = true;
        rocketSoundSource.volume = 0;
        instructions.SetActive(true);
        gameOverPanel.SetActive(false);

        // GetInt returns 0 when no highscore has been stored yet.
        highscore = PlayerPrefs.GetInt("Highscore");

        asteroidsDestroyedText.text = "Destroyed: " + asteroidsDestroyed.ToString();
        highScoreText.text = "Highscore: " + highscore.ToString();

        StartCoroutine(InstructionsDissapear());

    }

    // Update is called once per frame
    public void Update()
    {
        #region Rocket Sound
        // These are re-applied every frame from both flags. Releasing one side while the other is
        // still held therefore turns the animation back on, even though RocketOffRight or
        // RocketOffLeft just switched it off.
        if (rocketsOnLeft == false && rocketsOnRight == false)
        {
            rocketSoundSource.mute = true;
            rocketSoundSource.volume = 0f;
            rocketAnim.SetActive(false);
        }

        if (rocketsOnLeft == true || rocketsOnRight == true)
        {
            rocketSoundSource.mute = false;
            rocketSoundSource.volume = 1f;
            rocketAnim.SetActive(true);
        }
        #endregion
    }

    public void DestroyedAsteroid()
    {

        asteroidsDestroyed++;
        asteroidsDestroyedText.text = "Destroyed: " + asteroidsDestroyed.ToString();
        highScoreText.text = "Highscore: " + highscore.ToString();

        // Because of >=, a tie with the highscore also takes this branch. This class keeps the new
        // best only in the field and does not write PlayerPrefs.
        if (asteroidsDestroyed >= highscore)
        {
            highscore = asteroidsDestroyed;
            asteroidsDestroyedText.text = "Destroyed: " + asteroidsDestroyed.ToString();
            highScoreText.text = "Highscore: " + highscore.ToString();
        }

    }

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
    /// <summary>
    /// Each On method starts thrust to one side by setting SpaceShipMove's flag, and each Off
    /// method clears it. The local flag feeds Update.
    /// </summary>
    public void RocketOnRight()
    {
        rocketAnim.SetActive(true);
        spaceShipMove.playerMovingRight = true;
        rocketsOnRight = true;
    }

    public void RocketOffRight()
    {
        rocketAnim.SetActive(false);
        spaceShipMove.playerMovingRight = false;
        rocketsOnRight = false;
    }

    public void RocketOnLeft()
    {
        rocketAnim.SetActive(true);
        spaceShipMove.playerMovingLeft = true;
        rocketsOnLeft = true;
    }

    public void RocketOffLeft()
    {
        rocketAnim.SetActive(false);
        spaceShipMove.playerMovingLeft = false;
        rocketsOnLeft = false;
    }
    #endregion

    #region BackButton
  
    public void Restart()
    {
       

        // LoadScene takes effect at the end of the frame, so the rest of this method still runs.
        // timeScale is reset because game-over collisions set it to 0, and that value carries into
        // the loaded scene.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        Time.timeScale = 1f;

        // Countdown trace with numberOfAds 3: the count goes 3 to 2, then 2 to 1, then 1 to 0. At
        // 0 it is reset to 3 and an ad is requested, so every third call to these handlers asks
        // for one.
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
                // Every result adds one, so the count becomes 4 after an ad, and the next ad comes
                // after four calls.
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

        // When no video is ready, nothing is shown and no callback runs, so the countdown stays at
        // the reset value.
        if (Advertisement.IsReady("video"))
        {
            Advertisement.Show("video", skipableAdCallbackOptions);

        }

    }
    #endregion

}
