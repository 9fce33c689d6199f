/*
 * pulsadoDisparo and the Animator's Normal bool are both true while this collider is pressed, and
 * both turn false on release.
 */
using UnityEngine;

public class ControlDisparoScript : MonoBehaviour {
    public Animator anim;
	public bool pulsadoDisparo;
	public int valor;
	
	public void OnMouseDown()
	{
		pulsadoDisparo = true;
        anim.SetBool("Normal", true);

	}
	
	public void OnMouseUp()
	{
		pulsadoDisparo = false;
       anim.SetBool("Normal", false);
	}
}
