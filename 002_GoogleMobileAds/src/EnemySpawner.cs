/*
 * When the server starts, instantiates numberOfEnemies copies of enemyPrefab at random x and z in
 * [-8, 8] with a random whole-degree yaw from 0 to 179. Each copy is spawned to clients.
 */
using UnityEngine;
using UnityEngine.Networking;

public class EnemySpawner : NetworkBehaviour {
	public GameObject enemyPrefab;
	public int numberOfEnemies;

		public override void OnStartServer ()
		{
		
			for (int i=0; i<numberOfEnemies; i++) {
				Vector3 spawn= new Vector3(Random.Range (-8f, 8f), 0, Random.Range (-8f, 8f));
				Quaternion spawnRo=Quaternion.Euler(0,Random.Range (0, 180),0);
			GameObject enemy = (GameObject)Instantiate (enemyPrefab, spawn, spawnRo);
				NetworkServer.Spawn (enemy);

			}


		}
	}
