/*
 * Picks a level number and spawns the matching level prefab, then keeps sending that number
 * through the server to the clients. Each instance resolves the number once, one second after
 * Start; remote clients build their level once when the RPC arrives.
 */
using UnityEngine.Networking;
using UnityEngine;

public class LevelCorrespondeScript : NetworkBehaviour {


	public int nivelcito;
	public GameObject nivel1;
	public GameObject nivel2;
	public GameObject nivel3;
	public int soloUnaVez;
	public int nivelPos;


	// Use this for initialization
	void Start () {
		// funcionNivel runs only once, one second after Start, not every frame.
		Invoke ("funcionNivel", 1f);
	}
	
	// Update is called once per frame
	void Update () {
		// Sends the number every frame; the server relays it to clients, which act on it only
		// once.
		CmdfuncionNivel (nivelcito);
	}

	public void funcionNivel() {
		nivelcito = GameObject.FindGameObjectWithTag("EstadoServidor").GetComponent<EstadoSeleccionNivelScript> ().getNivel ();
		if (nivelcito == 0) {
			// A stored 0 means no level was chosen, so the players are checked; if several hold
			// 1–3 the last one found wins, and if none do, nothing spawns.
			System.Object[] todosPlayer = FindObjectsOfType (typeof(PlayerController));

			foreach (PlayerController player in todosPlayer) {
				if (player.nivelcito == 1) {
					nivelcito = 1;
				}
				if (player.nivelcito == 2) {
					nivelcito = 2;
				}
				if (player.nivelcito == 3) {
					nivelcito = 3;
				}
			}
		}
		cambiarNivel ();
	}

	public void cambiarNivel() {
		nivelcito = getNivelcito ();

		// Values outside 1–3 spawn nothing.
		if (nivelcito == 1) {
			Fnivel01 ();
		}
		if (nivelcito == 2) {
			Fnivel02 ();
		}
		if (nivelcito == 3) {
			Fnivel03 ();
		}
	}

	public void Fnivel01 () {
		// Spawns a copy and also activates the referenced object itself.
		Instantiate (nivel1);
		nivel1.SetActive (true);
	}

	public void Fnivel02 () {
		Instantiate (nivel2);
		nivel2.SetActive (true);
	}

	public void Fnivel03 () {
		Instantiate (nivel3);
		nivel3.SetActive (true);
	}

	public int getNivelcito() {
		return nivelcito;
	}

	[Command]
	public void CmdfuncionNivel(int n) {
		nivelcito = n;
		if (nivelcito == n) {
			RpcfuncionNivel (n);
		}
	}

	[ClientRpc]
	void RpcfuncionNivel (int n) {
		// The host already built its level in funcionNivel.
		if (isServer) {
			return;
		}
		// soloUnaVez keeps the every-frame RPC from spawning the level again.
		if (soloUnaVez == 0) {
			nivelcito = n;
			cambiarNivel ();
			soloUnaVez = 1;
		}
	}
}
