/*
 * Removes this object when a Player-tagged object whose Animaciones.estadoBanderita returns 0
 * collides with it.
 */
using UnityEngine;

public class DestroyBanderita : MonoBehaviour {

	void OnCollisionEnter( Collision collision ) {
		if(collision.gameObject.tag == "Player" && collision.gameObject.GetComponent<Animaciones>().estadoBanderita()==0 ){

			Destroy (this.gameObject);
		}

	}
}
