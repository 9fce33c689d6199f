/*
 * On the server, waits two seconds and then instantiates numberOfEnemies copies of enemyPrefab at
 * sp's position with no rotation. Each copy is spawned on the network so clients receive it.
 */
using UnityEngine;
using UnityEngine.Networking;

public class EnemyControlador : NetworkBehaviour {
	public GameObject enemyPrefab;
	public int numberOfEnemies;
	public Transform sp;

	public override void OnStartServer ()
	{

		Invoke ("instanciar", 2);


	}
	public void instanciar(){
	for (int i=0; i<numberOfEnemies; i++) {
			Vector3 spawn= new Vector3(Random.Range (-8f, 8f), 0, Random.Range (-8f, 8f));
			Quaternion spawnRo=Quaternion.Euler(0,0,0);
			GameObject enemy = (GameObject)Instantiate (enemyPrefab,sp.transform.position, spawnRo);
			NetworkServer.Spawn (enemy);

		}


	}
}
