/*
 * UI pointer handler. Pressing stores level 1 in the object tagged EstadoServidor and loads
 * SeleccionColor at once, with no delay. Releasing clears pulsadoUNO.
 */
using UnityEngine;
using UnityEngine.EventSystems; // Pointer Handlers
    public class seleccionarNivelUno : MonoBehaviour,IPointerDownHandler, IPointerUpHandler {
    public bool pulsadoUNO;

    public void OnPointerDown(PointerEventData eventData)
    {

        pulsadoUNO = true;
        GameObject.FindGameObjectWithTag("EstadoServidor").GetComponent<EstadoSeleccionNivelScript>().setNivel1();
        Application.LoadLevel("SeleccionColor");
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        pulsadoUNO = false;
    }
}
