/*
 * Hides all eight planets at start, then a coroutine shows them one at a time, from mercury to
 * neptune, each for two seconds after a six-second lead-in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlanetsSetActive : MonoBehaviour
{

    public GameObject mercury;
    public GameObject venus;
    public GameObject earth;
    public GameObject mars;
    public GameObject jupiter;
    public GameObject saturn;
    public GameObject uranus;
    public GameObject neptune;

    // Start is called before the first frame update
    public void Start()
    {
        mercury.SetActive(false);
        venus.SetActive(false);
        earth.SetActive(false);
        mars.SetActive(false);
        jupiter.SetActive(false);
        saturn.SetActive(false);
        uranus.SetActive(false);
        neptune.SetActive(false);
        // The planets are already hidden when the sequence starts, so only the one being shown is
        // ever visible.
        StartCoroutine(PlanetsAppearWithMusic());
    }

    IEnumerator PlanetsAppearWithMusic()
    {
        // Timeline from Start: mercury appears at 6 s and each next planet 2 s later, so neptune
        // appears at 20 s and all are hidden from 22 s. WaitForSeconds runs on scaled time, so
        // Time.timeScale 0 holds the sequence where it is.
        yield return new WaitForSeconds(6f);
        mercury.SetActive(true);
        yield return new WaitForSeconds(2f);
        mercury.SetActive(false);
        venus.SetActive(true);
        yield return new WaitForSeconds(2f);
        venus.SetActive(false);
        earth.SetActive(true);
        yield return new WaitForSeconds(2f);
        earth.SetActive(false);
        mars.SetActive(true);
        yield return new WaitForSeconds(2f);
        mars.SetActive(false);
        jupiter.SetActive(true);
        yield return new WaitForSeconds(2f);
        jupiter.SetActive(false);
        saturn.SetActive(true);
        yield return new WaitForSeconds(2f);
        saturn.SetActive(false);
        uranus.SetActive(true);
        yield return new WaitForSeconds(2f);
        uranus.SetActive(false);
        neptune.SetActive(true);
        yield return new WaitForSeconds(2f);
        neptune.SetActive(false);

    }

}
