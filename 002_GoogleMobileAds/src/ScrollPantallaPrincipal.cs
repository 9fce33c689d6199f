using UnityEngine;

public class ScrollPantallaPrincipal : MonoBehaviour {
    public float velocidad;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        
        // Offset grows with elapsed time, so velocidad is texture widths scrolled per second.
        GetComponent<Renderer>().material.mainTextureOffset = new Vector2(Time.time * velocidad, 0);
	    
	}
}
