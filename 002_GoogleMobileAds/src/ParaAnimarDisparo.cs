using UnityEngine;

/// <summary>
/// Only holds references set in the editor.
/// </summary>
public class ParaAnimarDisparo : MonoBehaviour {

	public GameObject player;
	public GameObject bloque1;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}
}
