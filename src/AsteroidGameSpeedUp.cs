/*
 * Pushes an asteroid along its local down axis once at start, turns it every physics step, and
 * removes it when it touches a Boundary-tagged collider. Its push strength comes from the shared
 * "AsteroidSpeed" preference. Update eases that value toward maxSpeed every frame and writes it
 * back, so each asteroid spawned later starts with a harder push. SaveEarthManager.Start resets
 * that key to 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AsteroidGameSpeedUp : MonoBehaviour
{

    public float whenToSpeedUp;
    public float byHowMuchToSpeedUp;
    public float maxSpeed;

    public float asteroidSpeed;
    public float asteroidSpinSpeed;
    public Rigidbody2D rb2D;

    // Start is called before the first frame update
    public void Start()
    {

        asteroidSpeed = PlayerPrefs.GetFloat("AsteroidSpeed");

        rb2D = gameObject.GetComponent<Rigidbody2D>();
        rb2D.AddForce(-transform.up * asteroidSpeed, ForceMode2D.Impulse);
    }

    // Update is called once per frame
    public void Update()
    {
        // Lerp clamps t to 0..1, so the speed approaches maxSpeed without passing it. For example,
        // speed 2, maxSpeed 10, byHowMuchToSpeedUp 0.5 and a 0.02 s frame give t = 0.01, and 2 + 8
        // × 0.01 = 2.08.
        asteroidSpeed = Mathf.Lerp(asteroidSpeed, maxSpeed, Time.deltaTime * byHowMuchToSpeedUp);
        PlayerPrefs.SetFloat("AsteroidSpeed", asteroidSpeed);
        print(asteroidSpeed);
    }

    IEnumerator AsteroidsSpeedUp()
    {
        yield return new WaitForSeconds(whenToSpeedUp);
        asteroidSpeed = Mathf.Lerp(asteroidSpeed, maxSpeed, Time.time * byHowMuchToSpeedUp);
        print(asteroidSpeed);
        if (asteroidSpeed < maxSpeed)
        {
            SpeedTheAsteroidUp();
        }
       

    }

    /// <summary>
    /// Starts the delayed step; it repeats until asteroidSpeed reaches maxSpeed.
    /// </summary>
    public void SpeedTheAsteroidUp()
    {
        print("startIenum");
        StartCoroutine(AsteroidsSpeedUp());
    }

    IEnumerator InstructionsDissapear()
    {
        yield return new WaitForSeconds(0.1f);
        Destroy(gameObject);
    }

    void FixedUpdate()
    {
        transform.Rotate(Vector3.back * asteroidSpinSpeed);
    }

    public void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Boundary")
        {
            Destroy(gameObject);
        }
    }
}
