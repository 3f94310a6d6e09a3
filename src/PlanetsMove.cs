/*
 * Slides this object sideways each physics step while a direction flag is set, and turns and flips
 * the rocket sprite to face that way. Start points the rocket right.
 */
using UnityEngine;

public class PlanetsMove : MonoBehaviour
{

    public GameObject planetsInOrder;
    public GameObject rocketShip;
    public SpriteRenderer rocketShipRender;

    public float planetSpeed;
    public float sunSpeed;

    public bool planetsMovingRight;
    public bool planetsMovingLeft;


    // Start is called before the first frame update
    public void Start()
    {
        planetsMovingRight = false;
        rocketShip.transform.eulerAngles = new Vector3(0f, 0f, -90f);
    }

    public void FixedUpdate()
    {
        if (planetsMovingRight == true)
        {
            transform.Translate(planetSpeed, 0, 0);
            rocketShip.transform.eulerAngles = new Vector3(0f, 0f, -90f);
            rocketShipRender.flipX = false;
        }

        // If both flags are true, the two translations cancel out, and this branch runs last, so
        // the rocket is left facing left.
        if (planetsMovingLeft == true)
        {
            transform.Translate(-planetSpeed, 0, 0);
            rocketShip.transform.eulerAngles = new Vector3(0f, 0f, 90f);          
            rocketShipRender.flipX = true;
        }
    }

  
}
