/*
 * Keeps an object alive across scene loads that holds the game type number set through tipo.
 */
using UnityEngine;

public class EstadoPantallaPrincipal : MonoBehaviour {

    public int tipoJuego;

	// Use this for initialization
	void Awake () {

        DontDestroyOnLoad(gameObject);

    }
	
	void Start () {
	
	}
	void FixedUpdate()
	{

		

	}
    public void tipo(int x)
    {
        tipoJuego = x;
    }
}
