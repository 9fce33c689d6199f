using UnityEngine;
using UnityEngine.UI;

public class apareceBotonScript : MonoBehaviour {
    public GameObject objeto;
    public Text texto1;

    // Use this for initialization
    void Start () {
        objeto.SetActive(false); 
	}
	
	// Update is called once per frame
	void Update () {
	    // Checked every frame, so the object hides again as soon as the text is cleared.
	    if(texto1.text != string.Empty)
        {
            objeto.SetActive(true);
        }
        else
        {
            objeto.SetActive(false);
        }
	}
}
