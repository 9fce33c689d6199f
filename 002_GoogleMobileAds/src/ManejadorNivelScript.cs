using UnityEngine;

/// <summary>
/// Counts points for the red and blue teams.
/// </summary>
public class ManejadorNivelScript : MonoBehaviour {

	public int valorRojo;
	public int valorAzul;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

	public void puntitoBlue() {

		valorAzul = valorAzul + 1;

	}

	public void puntitoRed() {
		
		valorRojo = valorRojo + 1;

	}
		
}
