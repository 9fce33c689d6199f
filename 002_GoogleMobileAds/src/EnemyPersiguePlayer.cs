/*
 * Drives an enemy by a state in bandera: 0 is free to chase, 1 is closer than visionRadius2, 2 is
 * beyond visionRadius, and muere and muerto set 3 and 4. Update measures the distance to the
 * player, steers the NavMeshAgent and plays a matching animation. Queued banderaCero calls return
 * states 1 and 2 to 0, and muere cancels them so death sticks.
 */
using UnityEngine;
using UnityEngine.Networking;
public class EnemyPersiguePlayer : NetworkBehaviour {


	public Transform player;
	private NavMeshAgent nav;
	public float visionRadius;
	public float visionRadius2;
	public GameObject personajeEnemy;
	public int bandera;
	// Use this for initialization
	void Start () {

		Invoke ("inicia", 2);
		nav = GetComponent<NavMeshAgent>();

	}
	public void inicia(){

		player=GameObject.FindGameObjectWithTag ("Player").transform;

	}
	// Update is called once per frame
	void Update () {

		if (player == null) {
			return;
		}

		float distance = Vector3.Distance (player.transform.position , transform.position);



		// Chases only in the band between the two radii. With visionRadius 10 and visionRadius2 2,
		// a distance of 5 sets the destination, but 1 or 12 does not.
		if (distance < visionRadius && distance > visionRadius2 && bandera == 0 ) {

			nav.SetDestination(player.position);
			nav.Resume ();

			personajeEnemy.GetComponent<Animation> ().Play ("Caminar");
		}
		// States 3 and 4 are excluded so a dying enemy never reverts.
		if (distance < visionRadius2 && bandera != 3 && bandera != 4 ) {

			nav.Stop();


			bandera = 1;
		}

		if(distance > visionRadius  && bandera != 3 && bandera != 4){
			nav.Stop();
			bandera = 2;
		}
		if (bandera == 1) {

			personajeEnemy.GetComponent<Animation> ().Play ("Pega");
			// Invoke is queued every frame while in this state, so banderaCero fires repeatedly
			// after two seconds until muere cancels it.
			Invoke ("banderaCero", 2);

		}
		if (bandera == 2) {

			personajeEnemy.GetComponent<Animation> ().Play ("Parado");
			Invoke ("banderaCero", 2);

		}
		if (bandera == 3) {

			nav.Stop();
			personajeEnemy.GetComponent<Animation> ().Play ("Muere");
			Invoke ("muerto", 1);

		}
		if (bandera == 4) {

			nav.Stop();
			personajeEnemy.GetComponent<Animation> ().Play ("Muerto");


		}
	}
	void OnDrawGizmos(){

		Gizmos.color = Color.yellow;
		Gizmos.DrawWireSphere (transform.position, visionRadius);
		Gizmos.DrawWireSphere (transform.position, visionRadius2);

	}
	public void banderaCero(){
		bandera = 0;
		player = null;
		player=GameObject.FindGameObjectWithTag ("Player").transform;

	}
	public void muere(){
		bandera = 3;
		CancelInvoke ("banderaCero");

	}
	public void muerto(){
		bandera = 4;


	}
}
