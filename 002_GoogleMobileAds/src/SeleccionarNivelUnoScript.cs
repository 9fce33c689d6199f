/*
 * A click starts the "Normal" animation and plays nivelAudio. One second later entrar stores level
 * 1 in the object tagged EstadoServidor and loads SeleccionColor, so the sound and animation get
 * time to run.
 */
using UnityEngine;

public class SeleccionarNivelUnoScript : MonoBehaviour {
    public Animator anim;
    public bool pulsado;
    public AudioClip nivelAudio;
    public AudioSource fuenteAudio;
    // Use this for initialization
    void Start () {
        fuenteAudio = GetComponent<AudioSource>();
    }
	
	public void OnMouseDown () {
        pulsado = true;
        anim.SetBool("Normal", true);
        fuenteAudio.clip = nivelAudio;
        fuenteAudio.Play();
        // "entrar" is found by name, so it must match the method below.
        Invoke("entrar", 1f);
	}
    public void entrar()
    {
        GameObject.FindGameObjectWithTag("EstadoServidor").GetComponent<EstadoSeleccionNivelScript>().setNivel1();
        Application.LoadLevel("SeleccionColor");
    }
}
