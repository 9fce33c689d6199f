/*
 * When a Player-tagged object enters this trigger, destroys it, spawns the explosion prefab here
 * with no rotation, then removes this object.
 */
using UnityEngine;
// Destroy Object When Collided

[System.Serializable]
public class Explosion: MonoBehaviour
{
	public Transform explosion;
	
	public void OnTriggerEnter(Collider hit) {
		if(hit.gameObject.tag == "Player") {
		Destroy(hit.gameObject);
		Transform obj = (Transform)Instantiate(explosion, gameObject.transform.position, Quaternion.identity);
		Destroy(gameObject);
		}
	}
	
	public void Main () {}
}
