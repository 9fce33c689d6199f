/*
 * Join-game button. A click sets pulsadoJoin, turns on animJoinGame and plays its sound. One
 * second later quito turns the animation off, and pasar sends mode 1 to the object tagged
 * EstadoPantallaPrincipal and then loads SeleccionColor.
 */
using UnityEngine;
using UnityEngine.EventSystems; // Pointer Handlers

public class joinGame001Script : MonoBehaviour {
    public Animator anim;
    public bool pulsadoJoin;
    public int valor;
    public AudioClip joinGame;
    public AudioSource fuenteAudio;
    // Use this for initialization
    void Start () {
        fuenteAudio = GetComponent<AudioSource>();
    }

    public void quito()
    {
        anim.SetBool("animJoinGame", false);
        pasar();
    }
    /// <summary>
    /// Sets the pressed flag only, with no animation, sound or scene change.
    /// </summary>
    public void activado()
    {
        pulsadoJoin = true;
    }
    public void OnMouseDown()
    {

        pulsadoJoin = true;
        anim.SetBool("animJoinGame", true);
        // quito is invoked by name after 1 s, which leaves time for the press feedback before the
        // scene changes.
        Invoke("quito", 1f);
        fuenteAudio.clip = joinGame;
        fuenteAudio.Play();
    
    }
    public void pasar()
    {
        valor = 1; //entra al estado de jugar en red
        GameObject.FindGameObjectWithTag("EstadoPantallaPrincipal").GetComponent<EstadoPantallaPrincipal>().tipo(valor);

        Application.LoadLevel("SeleccionColor");

    }
}
