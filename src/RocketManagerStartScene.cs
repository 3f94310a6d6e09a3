/*
 * Runs the start menu. It owns the static ad countdown adAfterTries that all three managers share,
 * seeds it, passes left/right thrust to SpaceShipMove, and changes scenes with the same
 * countdown-and-ad logic. A static field outlives scene loads, so the count carries across scenes
 * for the life of the app.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class RocketManagerStartScene : MonoBehaviour
{

    /// <summary>
    /// It starts at 0 so that Awake can tell it has not been seeded yet.
    /// </summary>
    public static int adAfterTries = 0;
    public PlanetsMove planetsMove;
    public SpaceShipMove spaceShipMove;

    public GameObject rocketAnim;
    public bool rocketsOnLeft;
    public bool rocketsOnRight;
    private int numberOfAds = 3;

    // Start is called before the first frame update
    void Awake()
    {
        // Only the first load sees 0 here. Every handler in these managers that brings the count
        // to 0 resets it to numberOfAds at once, so later visits to this scene keep the running
        // count.
        if (adAfterTries == 0)
        {
            adAfterTries = numberOfAds;
        }
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

    }

   


    public void Start()
    {
        rocketAnim.SetActive(false);
        Screen.sleepTimeout = SleepTimeout.NeverSleep; // don't let screen go to sleep!
        print(adAfterTries);
    }


    // Update is called once per frame
    public void Update()
    {

    }

    public void PlayLevelOne()
    {
        SceneManager.LoadScene("Level01");        
    }

    #region RocketPlanetMove    
    /// <summary>
    /// This sets SpaceShipMove's flag to move the ship. rocketsOnRight and rocketsOnLeft are only
    /// stored here, since Update in this class is empty.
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
       

        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        Time.timeScale = 1f;

        // This is the same countdown as in the other managers, but on the field directly: a value
        // of 1 becomes 0, is reset to 3, and triggers an ad request.
        if (adAfterTries > 0)
        {
            adAfterTries -= 1;
            print(adAfterTries);
        }

        if (adAfterTries <= 0)
        {
            adAfterTries = numberOfAds;

            RestartWatchAdLevelComplete();
            print(adAfterTries);
        }


    }

    public void SaveTheEarthScene()
    {
        SceneManager.LoadScene("SaveEarth");
        Time.timeScale = 1f;

        if (adAfterTries > 0)
        {
            adAfterTries -= 1;
            print(adAfterTries);
        }

        if (adAfterTries <= 0)
        {
            adAfterTries = numberOfAds;

            RestartWatchAdLevelComplete();
            print(adAfterTries);
        }


    }

    public void BackToStartScene()
    {      
        SceneManager.LoadScene("StartMenu");
        Time.timeScale = 1f;

        if (adAfterTries > 0)
        {
            adAfterTries -= 1;
            print(adAfterTries);
        }

        if (adAfterTries <= 0)
        {
            adAfterTries = numberOfAds;

            RestartWatchAdLevelComplete();
            print(adAfterTries);
        }

    }
    private void SkipableAdCallbackhandlerRestart(ShowResult result)
    {
        switch (result)
        {

            case ShowResult.Finished:
                // Adding one after any result delays the next ad by one extra call.
                adAfterTries += 1;
               
                print("finished");
                break;

            case ShowResult.Skipped:
                adAfterTries += 1;
                
                print("skipped");
                break;

            case ShowResult.Failed:
                adAfterTries += 1;
               
                print("failed");
                break;
        }
    }

    public void RestartWatchAdLevelComplete()
    {
        ShowOptions skipableAdCallbackOptions = new ShowOptions();
        skipableAdCallbackOptions.resultCallback = SkipableAdCallbackhandlerRestart;

        // An ad is shown only if the video placement is ready; otherwise the request is dropped.
        if (Advertisement.IsReady("video"))
        {
            Advertisement.Show("video", skipableAdCallbackOptions);

        }

    }
    #endregion

}
