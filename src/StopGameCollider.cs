/*
 * Ends the round when an asteroid hits this object: it opens SaveEarthManager's game-over panel
 * and freezes time.
 */
using UnityEngine;

public class StopGameCollider : MonoBehaviour
{
    public SaveEarthManager saveEarthManager;

    public void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Asteroid")
        {
            saveEarthManager.gameOverPanel.SetActive(true);
            Time.timeScale = 0;
        }
    }
}
