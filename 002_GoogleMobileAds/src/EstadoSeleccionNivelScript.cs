/*
 * Persists across scene loads and holds the selected level. setNivel1 to setNivel3 set it to 1, 2
 * or 3, and getNivel reads it back.
 */
using UnityEngine;

public class EstadoSeleccionNivelScript : MonoBehaviour {

    public int nivel;
	// Use this for initialization
	void Awake () {

        DontDestroyOnLoad(gameObject);

    }
	
	void Start () {
	
	}
	void FixedUpdate()
	{

		

	}

    public void setNivel1()
    {
        nivel = 1;

    }

    public void setNivel2()
    {
        nivel = 2;

    }
    public void setNivel3()
    {
        nivel = 3;

    }

    public int getNivel()
    {
        return nivel;
    }
}
