/*
 * A click plays the "Normal" animation and nameAudio. It also schedules destruction, two seconds
 * later, of the background music object found by the musicaPrese tag in Start.
 */
using UnityEngine;
using UnityEngine.UI;
public class entrarNivelScriptCuadrado : MonoBehaviour {
    public Animator anim;
    public bool pulsado;
    public AudioClip nameAudio;
    public AudioSource fuenteAudio;
    public GameObject musicaPrese;
    void Start () {
        fuenteAudio = GetComponent<AudioSource>();
        musicaPrese = GameObject.FindGameObjectWithTag("musicaPrese");
    }
	public void OnMouseDown () {
        pulsado = true;
        anim.SetBool("Normal", true);
        fuenteAudio.clip = nameAudio;
        fuenteAudio.Play();
        Destroy(musicaPrese, 2f);
    }
}
