using UnityEngine;

public class DesapareceRecNegro : MonoBehaviour {


	public GameObject plano;
	// Use this for initialization
	void Start () {
		// The plane is destroyed three seconds after this component starts.
		Invoke ("desaparecerNegro", 3);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void desaparecerNegro(){
		Destroy (plano);
}
}
