/*
 * Moves the player's rocket in physics steps while the manager's left/right flags are set. It
 * keeps the rocket on the y = 0 line between inspector-set x limits, and stops play when it hits
 * an asteroid.
 */
using UnityEngine;

[System.Serializable]
public class BoundaryPlayerOne
{
    public float xMin, xMax;
}
public class SpaceShipMove : MonoBehaviour
{    

    public RocketManager rocketManager;
    public BoundaryPlayerOne boundary;
    public GameObject rocketShip;
    public SpriteRenderer rocketShipRender;

    public AudioSource asteroidSoundSource;
    public AudioClip asteroidSoundClip;
    public float playerSpeed;
    public float sunSpeed;

    public bool playerMovingRight;
    public bool playerMovingLeft;

    // Start is called before the first frame update
    public void Start()
    {
        transform.eulerAngles = new Vector3(0f, 0f, -90f);
        asteroidSoundSource = GetComponent<AudioSource>();
    }

    public void FixedUpdate()
    {
        #region Rocket Move
        if (playerMovingRight == true)
        {

            // Both directions translate along rocketShip's local up axis. When rocketShip turns
            // with this transform, the -90 or 90 z rotation set below is what points that axis
            // right or left.
            rocketShip.transform.Translate(0, playerSpeed, 0);
            transform.eulerAngles = new Vector3(0f, 0f, -90f);                        
            rocketShipRender.flipX = false;
        }

        if (playerMovingLeft == true)
        {
           
            rocketShip.transform.Translate(0, playerSpeed, 0);
            transform.eulerAngles = new Vector3(0f, 0f, 90f);           
            rocketShipRender.flipX = true;

        }
        #endregion

        // Clamp example: with xMin -4 and xMax 4, an x of 4.3 becomes 4. y is forced to 0, and
        // because a Vector2 is assigned, z becomes 0 too.
        transform.position = new Vector2(
                 Mathf.Clamp(transform.position.x, boundary.xMin, boundary.xMax),
                    0.0f
                 );
       
    }

    public void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Asteroid")
        {
            asteroidSoundSource.PlayOneShot(asteroidSoundClip, 1.0f);
            rocketManager.gameOverPanel.SetActive(true);
            // With timeScale at 0, FixedUpdate stops running, which freezes movement until a
            // scene-change handler sets it back to 1.
            Time.timeScale = 0;
        }
    }
}
