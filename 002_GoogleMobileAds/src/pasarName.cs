/*
 * Holder that survives scene loads and copies iField's text into f each physics step. The color
 * setters store 1 for blue and 2 for red in colorcito.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems; // Pointer Handlers

public class pasarName : MonoBehaviour {
    public InputField iField;
    public string f;
    public int colorcito;
    public int nivel;
    void Awake()
     {
        DontDestroyOnLoad(this.gameObject);   
    }

    void FixedUpdate()
    {
        f = iField.text;
    }
    public void set_color_Azul()
    {
        colorcito = 1; //color azul
    }
    public void set_color_Rojo()
    {
        colorcito = 2;  //color rojo
    }
}
