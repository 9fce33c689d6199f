/*
 * Survives scene loads and, each physics step, asks every PlayerController for its winner name. It
 * keeps the last non-empty name found, and ganadorFinal returns it even after the controllers are
 * gone.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;


public class scriptFinal : MonoBehaviour {
    public string nombreGanador;
    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }
    // Use this for initialization
    void Start ()
    {
    }
	
	void FixedUpdate () {
        PlayerController[] elBot;
        elBot = GameObject.FindObjectsOfType<PlayerController>();
        foreach (PlayerController enemigo in elBot)
        {
            // An empty answer leaves the stored name unchanged. If several controllers report a
            // winner, the last one in FindObjectsOfType's order is kept.
            if(enemigo.conocerGanador() != string.Empty)
            {
                nombreGanador = enemigo.conocerGanador();
            }
        }
    }
    public string ganadorFinal()
    {
        return nombreGanador;
    }
}
