/*
 * Persists across scene loads and stores a colour code, a character number and a name. The colour
 * is 1 from set_color_Azul and 2 from set_color_Rojo; the others come from their setters.
 */
using UnityEngine;

public class EstadoPrincipalScript : MonoBehaviour {

    public int colorcito;
    public int personaje;
	public string nombre;
	void Awake () {

        DontDestroyOnLoad(gameObject);

    }
	
	void Start () {
	
	}
	void FixedUpdate()
	{

		

	}

    
    public void set_color_Azul()
    {
        colorcito = 1;
    }
    public void set_color_Rojo()
    {
        colorcito = 2;
    }
    public void set_personaje(int x)
    {
        personaje = x;
    }
	public void set_nombre(string f){
		nombre = f;


	}
}
