/*
 * Saves the menu choice (1 join, 2 create) on the tagged state object before loading a scene.
 */
using UnityEngine.UI;
using UnityEngine;

public class PasarAmenu : MonoBehaviour {

	public InputField iField;

	public GameObject cartelito;

	public float tiempo;

	public int valor;

	public void Update() {
		// The timer runs only once tiempo is set to at least 1; at 3 it moves the sign up 6 units
		// and resets to 0, which stops it.
		if (tiempo >= 1) {
			tiempo = tiempo + Time.deltaTime;
			if (tiempo >= 3) {
				tiempo = 0;
				cartelito.transform.Translate(0, 6, 0);
			}
		}
	}

	public void pasar(string SceneName)
	{
		valor = 1;
		GameObject.FindGameObjectWithTag ("EstadoPantallaPrincipal").GetComponent<EstadoPantallaPrincipal> ().tipo(valor);
		Application.LoadLevel(SceneName);
	}

	public void pasarCrear(string SceneName)
	{
		valor = 2;
		GameObject.FindGameObjectWithTag ("EstadoPantallaPrincipal").GetComponent<EstadoPantallaPrincipal> ().tipo(valor);
		Application.LoadLevel(SceneName);
	}

}
