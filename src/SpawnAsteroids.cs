/*
 * Repeatedly spawns the hazard at a random x between the left and right bounds at height
 * yCoordinateUp, waiting spawnWaitTime between spawns.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnAsteroids : MonoBehaviour
{
	public GameObject hazard;
	public float xCoordinateLeft, xCoordinateRight, yCoordinateUp;
	public float spawnWaitTime;

	void Start ()
	{        
		StartCoroutine(SpawnWaves());
	}
	/// <summary>
	/// Each call starts a separate spawn chain, so chains already running keep going alongside it.
	/// </summary>
	public void LaunchSpawnWave(){
		StartCoroutine(SpawnWaves());
	}

	IEnumerator SpawnWaves ()
	{
			Vector3 spawnPosition = new Vector3 (Random.Range (xCoordinateLeft, xCoordinateRight), yCoordinateUp, 0);
			Quaternion spawnRotation = Quaternion.identity;
			Instantiate (hazard, spawnPosition, spawnRotation);
			yield return new WaitForSeconds (spawnWaitTime);
			// Each coroutine ends after starting the next one, which keeps the cycle going.
			LaunchSpawnWave ();

	}

}
