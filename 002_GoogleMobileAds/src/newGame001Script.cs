/*
 * New-game button. A click sets pulsadoNew, turns on newgame_Anim and plays its sound. One second
 * later quito turns the animation off, and pasarCrear sends mode 2 to the object tagged
 * EstadoPantallaPrincipal and then loads SeleccionNivel.
 */
using UnityEngine;

public class newGame001Script : MonoBehaviour {
    public Animator anim;
    public bool pulsadoNew;
    public int valor;
    public AudioClip newGame;
    public AudioSource fuenteAudio;
    // Use this for initialization
    void Start () {
        fuenteAudio = GetComponent<AudioSource>();
    }
    public void quito()
    {
        anim.SetBool("newgame_Anim", false);
        pasarCrear();
    }
    /// <summary>
    /// Sets the pressed flag only, with no animation, sound or scene change.
    /// </summary>
    public void activado()
    {
        pulsadoNew = true;
    }
    public void OnMouseDown()
    {
        pulsadoNew = true;
        anim.SetBool("newgame_Anim", true);
        fuenteAudio.clip = newGame;
        fuenteAudio.Play();
        // quito is invoked by name, so renaming it stops the scene change.
        Invoke("quito",1f);
    }
    public void pasarCrear()
    {
        valor = 2; //entra al estado de servidor
        GameObject.FindGameObjectWithTag("EstadoPantallaPrincipal").GetComponent<EstadoPantallaPrincipal>().tipo(valor);
        Application.LoadLevel("SeleccionNivel");
    }
}
