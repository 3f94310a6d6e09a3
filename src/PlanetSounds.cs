/*
 * Turns each new first touch into a tap on the 2D scene. The point under the tap is hit-tested. An
 * asteroid found there is scored through saveEarthManager and destroyed with a sound, and a planet
 * or the Sun plays its own clip. Asteroids are matched by tag and bodies by exact object name, so
 * a renamed planet object plays nothing.
 */
using UnityEngine;

public class PlanetSounds : MonoBehaviour
{

    public SaveEarthManager saveEarthManager;

    public AudioClip asteroidDestroyedSound;
    public AudioSource planetAudioSource;
    public AudioClip sun;
    public AudioClip mercury;
    public AudioClip venus;
    public AudioClip earth;
    public AudioClip mars;
    public AudioClip jupiter;
    public AudioClip saturn;
    public AudioClip uranus;
    public AudioClip neptune;

    // Start is called before the first frame update
    public void Start()
    {
        planetAudioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    public void Update()
    {
        if (Input.touchCount > 0)
        {
            // Only the Began phase counts, so a finger held down triggers one tap, not one per
            // frame.
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                Vector2 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                // A zero direction makes the raycast a point test: it returns the collider under
                // touchPos, or a hit with a null collider when there is none.
                RaycastHit2D hit = Physics2D.Raycast(touchPos, Vector2.zero);

                if (hit.collider == null)
                {
                    return;
                }

                // Is it a Asteroid?
                if (hit.collider.tag == "Asteroid")
                {
                    planetAudioSource.PlayOneShot(asteroidDestroyedSound, 1.0f);                    
                    // Runs once per tapped asteroid. It raises the destroyed counter and may store
                    // a new highscore.
                    saveEarthManager.DestroyedAsteroid();
                    Destroy(hit.transform.gameObject);
                }

                if (hit.collider.name == "Sun")
                {
                    planetAudioSource.PlayOneShot(sun, 1.0f);
                }
                if (hit.collider.name == "Mercury")
                {
                    planetAudioSource.PlayOneShot(mercury, 1.0f);
                }
                if (hit.collider.name == "Venus")
                {
                    planetAudioSource.PlayOneShot(venus, 1.0f);
                }
                if (hit.collider.name == "Earth")
                {
                    planetAudioSource.PlayOneShot(earth, 1.0f);
                }
                if (hit.collider.name == "Mars")
                {
                    planetAudioSource.PlayOneShot(mars, 1.0f);
                }
                if (hit.collider.name == "Jupiter")
                {
                    planetAudioSource.PlayOneShot(jupiter, 1.0f);
                }
                if (hit.collider.name == "Saturn")
                {
                    planetAudioSource.PlayOneShot(saturn, 1.0f);
                }
                if (hit.collider.name == "Uranus")
                {
                    planetAudioSource.PlayOneShot(uranus, 1.0f);
                }
                if (hit.collider.name == "Neptune")
                {
                    planetAudioSource.PlayOneShot(neptune, 1.0f);
                }
            }
        }

    }
}
