/*
 * Handles a click on the red choice. It stores red in the object tagged EstadoPrincipal and plays
 * the press animation and sound. One second later a black screen appears, and after two seconds
 * the Menu scene loads.
 */
using UnityEngine;

public class SeleccionarRojo : MonoBehaviour {
    public bool pulsadoRojo;
    public AudioClip colorAudio;
    public AudioSource fuenteAudio;
    public Animator anim;

    public GameObject pantallitaBlack;
	// Use this for initialization
	void Start () {
        fuenteAudio = GetComponent<AudioSource>();
    }
	
	public void OnMouseDown()
    {
        pulsadoRojo = true;

        GameObject.FindGameObjectWithTag("EstadoPrincipal").GetComponent<EstadoPrincipalScript>().set_color_Rojo();
        Animar();
        // Invoke finds these methods by their name strings, so renaming pantallaLoading or
        // cambioNivel quietly drops these steps. The 1 s cover always shows before the 2 s scene
        // change.
        Invoke("pantallaLoading", 1f);
        Invoke("cambioNivel", 2f);
    }
    public void Animar()
    {
        anim.SetBool("Normal", true);
        fuenteAudio.clip = colorAudio;
        fuenteAudio.Play();
    }
    public void pantallaLoading()
    {
        pantallitaBlack.SetActive(true);
    }
    public void cambioNivel()
    {
        Application.LoadLevel("Menu");
    }
}
