using UnityEngine;

public class sonidoCountryScript : MonoBehaviour {
    public AudioClip musica;
    public AudioSource fuenteAudio;
	// Use this for initialization
	void Start () {
        fuenteAudio = GetComponent<AudioSource>();
        fuenteAudio.clip = musica;
        // Plays once at scene start. Looping depends on the AudioSource settings.
        fuenteAudio.Play();
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
