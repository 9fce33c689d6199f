/*
 * Starts local-network play from the main menu's saved choice: type 1 starts discovery as a
 * client, type 2 advertises as a server and starts a host.
 */
using UnityEngine.Networking;
using UnityEngine;

public class Menu : MonoBehaviour {

	private Discovery myDiscovery;
	private int tipo;

	public void Awake()
	{
		// Found once here; every method below assumes it exists.
		myDiscovery = FindObjectOfType<Discovery>();
	}


	public void creaOune () {
		tipo = GameObject.FindGameObjectWithTag ("EstadoPantallaPrincipal").GetComponent<EstadoPantallaPrincipal> ().tipoJuego;
		if (tipo == 1) {
			myDiscovery.StartAsClient ();
		}
		if (tipo == 2) {
			myDiscovery.StartAsServer ();
			NetworkManager.singleton.StartHost ();
		}
	}


	public void crear()
	{
		myDiscovery.StartAsServer();
		NetworkManager.singleton.StartHost();
	}

	public void unirse()
	{
		myDiscovery.StartAsClient();
	}

}
