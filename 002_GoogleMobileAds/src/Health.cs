using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class Health : NetworkBehaviour {
	public const int maxHealth = 100;
	[SyncVar (hook = "onchangeHealth")]
	public int currentHealth = maxHealth;
	public GameObject player;
	public int vive;
	public int h1 = maxHealth;
	public float tiempo;
	public RectTransform healthBar;
	public bool destroyDeath;
	public float variablin;
	NetworkStartPosition[] spawnPoints;


	// Use this for initialization
	void Start () {
		if (isLocalPlayer) {
			// Only the local player fills this and moves itself in RpcRespawn; other clients
			// leave their copy to it.
			spawnPoints = FindObjectsOfType<NetworkStartPosition>();
		}
	}

	public void revive (){
		if (currentHealth <= 0) {
			currentHealth = maxHealth;			
				// called on the server, will be invoked on the clients
			RpcRespawn();
		}
	}

	public void TakeDamage(int amount) {
		if (!isServer)
			return;
		if (currentHealth <= amount)
			player.SendMessage ("muere");
		currentHealth -= amount;
	}
		
	public void update(){		
		if (h1 < 1) {
			player.SendMessage ("muere");
		}
	}

	void onchangeHealth(int h){
		h1 = h;
		// Bar width equals health: 100 gives width 100, 40 gives 40.
		healthBar.sizeDelta = new Vector2(h, healthBar.sizeDelta.y);
		// Values 2 to 11 match neither branch, so such a hit resizes the bar without reactions or
		// flag removal.
		if(h>11){				
			player.SendMessage ("lePegan");
			CmdEjecutaSacarBandera ();
			CmdEjecutaSacarBandera2 ();
		}
		if (h <= 1) {			
			player.SendMessage ("loMatan");
			player.SendMessage ("muere");
			player.SendMessage ("AddDeath", 1);
			player.SendMessage ("FuncionRevivir");
		}
	}
	[Command]
	void CmdNoPuedeGolpear(){
		player.SendMessage ("noPuedeGolpear");
		RpcNoPuedeGolpear ();
	}
	[ClientRpc]
	void RpcNoPuedeGolpear(){
		player.SendMessage ("noPuedeGolpear");
	}
	[Command]
	void CmdEjecutaSacarBandera(){		
		player.SendMessage ("sacarBandera");
	}
	[Command]
	void CmdEjecutaSacarBandera2(){
		player.SendMessage ("sinBanderita");
		RpcEjecutaSacarBandera2 ();
	}
	[ClientRpc]
	void RpcEjecutaSacarBandera2(){
		player.SendMessage ("sinBanderita");
	}
	[ClientRpc]
	void RpcMuere(){
		player.SendMessage ("loMatan");
		player.SendMessage ("muere");
	}
	[ClientRpc]
	void RpcRespawn()
	{
		if (!isLocalPlayer)
			return;
		Vector3 spawnPoint = Vector3.zero;

		// Set a random start position if the spawnPoints array contains
		// something
		if (spawnPoints != null && spawnPoints.Length > 0)
		{
			// The int overload excludes the upper bound, so the index stays within 0 to Length -
			// 1.
			spawnPoint = 
				spawnPoints[Random.Range(0, spawnPoints.Length)].transform
				.position;
		}
		// Set the player’s position to the chosen spawn point
		transform.position = spawnPoint;
	}
}
