using UnityEngine;
using UnityEngine.UI;

public class mostrarGanadorScript : MonoBehaviour {
    public Text textito;
    public GameObject final;

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        // Re-read every frame, because scriptFinal fills in the winner name over time.
        textito.text = GameObject.Find("FinalObjeto").GetComponent<scriptFinal>().ganadorFinal();
        final = GameObject.Find("FinalObjeto");
        
	}
}
