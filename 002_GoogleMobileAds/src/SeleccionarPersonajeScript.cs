/*
 * Pressing the pointer on this UI element logs a message and sets character 1 in the object tagged
 * EstadoPrincipal. Releasing it does nothing; the handler is left empty to complete the interface
 * pair.
 */
using UnityEngine;
using UnityEngine.EventSystems; // Pointer Handlers

public class SeleccionarPersonajeScript : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{

    public void OnPointerDown(PointerEventData eventData)
    {
        Debug.Log("Eligioooo!");
        GameObject.FindGameObjectWithTag("EstadoPrincipal").GetComponent<EstadoPrincipalScript>().set_personaje(1);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
    }
}
