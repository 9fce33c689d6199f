/*
 * pulsado is true while the pointer holds this collider down.
 */
using UnityEngine;

public class ControlAbajoScript : MonoBehaviour {

	public bool pulsado;
	
	public void OnMouseDown()
	{
		pulsado = true;
	}
	
	public void OnMouseUp()
	{
		pulsado = false;
	}
}
