/*
 * UI pointer handler. Pressing stores level 2 in the object tagged EstadoServidor and loads
 * SeleccionColor at once, with no delay. Releasing clears pulsadoDOS.
 */
using UnityEngine;
using UnityEngine.EventSystems; // Pointer Handlers

public class seleccionarNivelDos : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public bool pulsadoDOS;
    public void OnPointerDown(PointerEventData eventData)
    {

        pulsadoDOS = true;
        GameObject.FindGameObjectWithTag("EstadoServidor").GetComponent<EstadoSeleccionNivelScript>().setNivel2();
        Application.LoadLevel("SeleccionColor");
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        pulsadoDOS = false;
    }
}
