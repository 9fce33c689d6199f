/*
 * Tracks whether a pointer is held down on this UI element, in the public pulsado field. Pressing
 * sets it and releasing clears it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ElementoInteractivo : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

    public bool pulsado;

    public void OnPointerDown(PointerEventData eventData)
    {
        pulsado = true;
    }

    void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
    {
        pulsado = false;
    }
}
