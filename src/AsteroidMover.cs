/*
 * Moves an asteroid at a fixed inspector-set speed: one impulse along its local down axis, a fixed
 * turn each physics step, and removal on hitting a Boundary-tagged collider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AsteroidMover : MonoBehaviour
{

  
    public float asteroidSpeed;
    public float asteroidSpinSpeed;
    public Rigidbody2D rb2D;

    // Start is called before the first frame update
    public void Start()
    {
       
        rb2D = gameObject.GetComponent<Rigidbody2D>();
        // An impulse changes velocity by force over mass, so asteroidSpeed 3 on a body of mass 1
        // gives 3 units per second.
        rb2D.AddForce(-transform.up * asteroidSpeed, ForceMode2D.Impulse);
       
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
