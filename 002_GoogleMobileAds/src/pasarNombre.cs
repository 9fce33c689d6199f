using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems; // Pointer Handlers
public class pasarNombre : MonoBehaviour {
    public InputField iField;
    public string f;

	// Use this for initialization
	void Start () {
	   
	}
	
	/// <summary>
	/// Pushes the name every physics step, so the shared state always holds the latest typed text.
	/// </summary>
	void FixedUpdate () {
        f = iField.text;
        //aquí se guarda el nombre
        GameObject.FindGameObjectWithTag("EstadoPrincipal").GetComponent<EstadoPrincipalScript>().set_nombre(f);
    }
}
