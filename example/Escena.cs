/*
 * Builds the game scene in code and starts a match through the menu's method. Objects that scripts
 * look up by tag or name get those tags and names. The flag and the player, with its bullet, are
 * marked as prefabs, so they are kept out of the scene and copied when used. After one frame runs
 * every Awake and Start, Menu.creaOune is called, and the spawned player is found by tag, given to
 * the ad script and returned.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

/// <summary>
/// Builds the game scene's objects in code, as the menus leave them and as the editor would have
/// wired them, and starts it as the menu's button does. Only what the game scene needs.
/// </summary>
public static class Escena
{
    static GameObject Objeto(string nombre, float x, float y, float z, GameObject padre = null)
    {
        GameObject g = new GameObject(nombre);
        g.transform.position = new Vector3(x, y, z);
        if (padre != null)
        {
            g.transform.parent = padre.transform;
        }
        return g;
    }

    static GameObject Bandera()
    {
        GameObject bandera = Objeto("Bandera", 0, 0, 0);
        bandera.AddComponent<DestroyBanderita>();
        // Marked as a prefab so this flag never sits in the scene itself; scriptControlBanderas
        // and Animaciones hold it in their fields.
        bandera.AddComponent<SphereCollider>();
        EngineHost.Prefab(bandera);
        return bandera;
    }

    static GameObject Jugador(GameObject bandera)
    {
        GameObject bala = Objeto("Bala", 0, 0, 0);
        bala.AddComponent<Bullet>();
        bala.AddComponent<Rigidbody>();
        bala.AddComponent<SphereCollider>().radius = 0.1f;
        EngineHost.Prefab(bala);

        GameObject jugador = Objeto("Player", 0, 0, 0);
        jugador.tag = "Player";
        GameObject modelo = Objeto("Modelo", 0, 0, 0, jugador);
        modelo.AddComponent<Animation>();
        GameObject bola = Objeto("Bola", 0, 0, 0, jugador);
        // BulletSpawn is 1 unit from the player's origin. That is more than the 0.5 capsule radius
        // plus the 0.1 bullet radius, so a new bullet does not start out touching its shooter.
        GameObject salida = Objeto("BulletSpawn", 0, 0, 1, bola);
        GameObject a1 = Objeto("a1", 0, 0, 0, jugador);
        GameObject barra = Objeto("BarraVida", 0, 2, 0, jugador);
        barra.AddComponent<RectTransform>().sizeDelta = new Vector2(100, 10);
        jugador.AddComponent<AudioSource>();
        jugador.AddComponent<CapsuleCollider>();
        PlayerController controlador = jugador.AddComponent<PlayerController>();
        controlador.bulletPrefab = bala;
        controlador.bulletSpawn = salida.transform;
        Health vida = jugador.AddComponent<Health>();
        vida.player = jugador;
        vida.healthBar = barra.GetComponent<RectTransform>();
        Animaciones animaciones = jugador.AddComponent<Animaciones>();
        animaciones.personaje = modelo;
        animaciones.player = jugador;
        animaciones.bola = bola;
        animaciones.a1 = a1;
        animaciones.banderaObjeto = bandera;
        animaciones.CorrerAudio = new AudioClip { name = "correr" };
        animaciones.disparaAudio = new AudioClip { name = "dispara" };
        animaciones.depositaAudio = new AudioClip { name = "deposita" };
        // Prefab marks the children too. When the player is copied, fields that point into this
        // hierarchy, such as bulletSpawn or personaje, move to the copy's own objects.
        // bulletPrefab and banderaObjeto lie outside it, so they keep naming the shared prefabs.
        EngineHost.Prefab(jugador);
        return jugador;
    }

    /// <summary>
    /// Returns the local player that NetworkManager spawned.
    /// </summary>
    public static GameObject Construir(string nombre)
    {
        GameObject estadoPrincipal = Objeto("EstadoPrincipal", 0, 0, 0);
        // PlayerController finds EstadoPrincipal and EstadoServidor by these tags.
        estadoPrincipal.tag = "EstadoPrincipal";
        EstadoPrincipalScript principal = estadoPrincipal.AddComponent<EstadoPrincipalScript>();
        principal.set_nombre(nombre);
        principal.set_color_Azul();
        GameObject estadoServidor = Objeto("EstadoServidor", 0, 0, 0);
        estadoServidor.tag = "EstadoServidor";
        estadoServidor.AddComponent<EstadoSeleccionNivelScript>().setNivel1();
        GameObject estadoPantalla = Objeto("EstadoPantallaPrincipal", 0, 0, 0);
        estadoPantalla.tag = "EstadoPantallaPrincipal";
        estadoPantalla.AddComponent<EstadoPantallaPrincipal>().tipo(2);

        GameObject bandera = Bandera();
        Objeto("NetworkManager", 0, 0, 0).AddComponent<NetworkManager>().playerPrefab = Jugador(bandera);
        Objeto("Inicio", 0, 0, 0).AddComponent<NetworkStartPosition>();
        Objeto("Discovery", 0, 0, 0).AddComponent<Discovery>();
        Objeto("Menu", 0, 0, 0).AddComponent<Menu>();

        LevelCorrespondeScript nivel = Objeto("Nivel", 0, 0, 0).AddComponent<LevelCorrespondeScript>();
        nivel.nivel1 = Objeto("Nivel1", 0, 0, 0);
        nivel.nivel2 = Objeto("Nivel2", 0, 0, 0);
        nivel.nivel3 = Objeto("Nivel3", 0, 0, 0);
        // All three level containers start inactive, so nothing under them gets callbacks until
        // one is activated.
        nivel.nivel1.SetActive(false);
        nivel.nivel2.SetActive(false);
        nivel.nivel3.SetActive(false);
        Objeto("ControlBanderas", 0, 0, 0).AddComponent<scriptControlBanderas>().banderaPrefab = bandera;
        // Fifty flag positions in 5 rows of 10, 4 units apart: i = 0 is at (-18, 0, 8), i = 9 at
        // (18, 0, 8) and i = 49 at (18, 0, 24).
        for (int i = 0; i < 50; i++)
        {
            Objeto("BanderaPosicion" + i, (i % 10) * 4 - 18, 0, (i / 10) * 4 + 8);
        }
        GameObject cuadrado = Objeto("Cuadrado", 0, 0, -8);
        cuadrado.AddComponent<SphereCollider>();
        cuadrado.AddComponent<cuadradoScore>().banderillas = Objeto("Banderillas", 0, 1, -8, cuadrado);
        cuadrado.GetComponent<cuadradoScore>().banderillas.AddComponent<Animation>();
        Objeto("ManejadorNivel", 0, 0, 0).AddComponent<ManejadorNivelScript>();
        Objeto("FinalObjeto", 0, 0, 0).AddComponent<scriptFinal>();
        GameObject ganador = Objeto("Ganador", 0, 0, 0);
        ganador.AddComponent<mostrarGanadorScript>().textito = ganador.AddComponent<Text>();
        // Tagged MainCamera so Camera.main finds it.
        Objeto("Camara", 0, 10, -10).AddComponent<Camera>().tag = "MainCamera";
        // One object per control type, so each FindObjectOfType in PlayerController.Start finds
        // one.
        Objeto("ControlArriba", 0, 0, 0).AddComponent<ControlArribaScript>();
        Objeto("ControlAbajo", 0, 0, 0).AddComponent<ControlAbajoScript>();
        Objeto("ControlDerecha", 0, 0, 0).AddComponent<ControlDerechaScript>();
        Objeto("ControlIzquierda", 0, 0, 0).AddComponent<ControlIzquierdaScript>();
        Objeto("ControlDerArr", 0, 0, 0).AddComponent<ControlDerArrScript>();
        Objeto("ControlDerAbj", 0, 0, 0).AddComponent<ControlDerAbjScript>();
        Objeto("ControlIzqArr", 0, 0, 0).AddComponent<ControlIzqArrScript>();
        Objeto("ControlIzqAbj", 0, 0, 0).AddComponent<ControlIzqAbjScript>();
        GameObject disparo = Objeto("ControlDisparo", 0, 0, 0);
        disparo.AddComponent<ControlDisparoScript>().anim = disparo.AddComponent<Animator>();

        // One frame gives every script added above its Awake and Start before the menu's method
        // runs.
        EngineHost.Frame(0.02f);
        GameObject.Find("Menu").GetComponent<Menu>().creaOune();
        // Prefabs are left out of lookups, so this is the copy NetworkManager made, not the
        // prefab.
        GameObject jugadorLocal = GameObject.FindGameObjectWithTag("Player");
        // The ad script comes last, once the local player exists for its jugador field.
        Objeto("Publicidad", 0, 0, 0).AddComponent<AdModsScript>().jugador = jugadorLocal;
        return jugadorLocal;
    }
}
