/*
 * pulsado is true while this collider is pressed under the pointer.
 */
using UnityEngine;

public class ControlDerechaScript : MonoBehaviour {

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
