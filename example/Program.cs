/*
 * Runs the built scene from standard input. Each line's words are KeyCode names with an optional
 * trailing frame count, and those keys stay held for that many frames of 0.02 s before one status
 * line is printed. For example, "RightArrow UpArrow 50" holds both keys for one second, moving a
 * player that walks 5 units a second by 5 along each of its own axes.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for the game scene: each line of standard input names the keys held
/// (KeyCode names) and optionally how many frames of 0.02 s to hold them; then one status line
/// stands in for the screen. The end of input ends the game.
/// </summary>
public static class Program
{
    static readonly string[] clips = { "parado", "paradoBandera", "correr", "correrBandera", "tirar", "pegado", "muere", "agarra" };

    public static void Main(string[] args)
    {
        GameObject jugador = Escena.Construir(args.Length > 0 ? args[0] : "Jugador");
        string linea;
        while ((linea = Console.ReadLine()) != null)
        {
            string[] palabras = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            int frames;
            // With no trailing number the keys are held for one frame. An empty line holds nothing
            // for one frame, and a lone number holds nothing for that many frames.
            if (palabras.Length == 0 || !int.TryParse(palabras[palabras.Length - 1], out frames))
            {
                frames = 1;
            }
            else
            {
                palabras = palabras.Take(palabras.Length - 1).ToArray();
            }
            // Names are matched ignoring case; one unknown word rejects the whole line, so the
            // held keys and the clock stay as they were.
            string desconocida = palabras.FirstOrDefault(p => !Enum.TryParse<KeyCode>(p, true, out _));
            if (desconocida != null)
            {
                Console.WriteLine("tecla desconocida: " + desconocida);
                continue;
            }
            EngineHost.Hold(palabras.Select(p => Enum.Parse<KeyCode>(p, true)).ToArray());
            for (int i = 0; i < frames; i++)
            {
                EngineHost.Frame(0.02f);
            }
            Console.WriteLine(Estado(jugador));
        }
    }

    /// <summary>
    /// clips lists the Animation clip names checked, in order; when none is playing, the animation
    /// field is empty.
    /// </summary>
    static string Estado(GameObject jugador)
    {
        Animation animacion = jugador.GetComponent<Animaciones>().personaje.GetComponent<Animation>();
        ManejadorNivelScript manejador = GameObject.Find("ManejadorNivel").GetComponent<ManejadorNivelScript>();
        string banderas = string.Join(" ", UnityEngine.Object.FindObjectsOfType<DestroyBanderita>().Select(b => b.transform.position.ToString()));
        return "posicion " + jugador.transform.position
            + " | animacion " + clips.FirstOrDefault(c => animacion.IsPlaying(c))
            + " | bandera " + (jugador.GetComponent<Animaciones>().estadoBanderita() == 1 ? "si" : "no")
            + " | vida " + jugador.GetComponent<Health>().currentHealth
            + " | azul " + manejador.valorAzul + " rojo " + manejador.valorRojo
            + " | oleada " + UnityEngine.Object.FindObjectOfType<scriptControlBanderas>().conocerSeguimiento()
            + " | banderas " + banderas
            + " | ganador " + GameObject.Find("Ganador").GetComponent<Text>().text;
    }
}
