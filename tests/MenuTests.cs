/*
 * Tests for the menu scripts, run against a simulated engine rather than loaded scenes. Each test
 * builds GameObjects by hand and fills their fields the way the scenes would. It then moves time
 * forward with EngineHost.Run and Frame and simulates presses, and checks state objects, audio,
 * Animator flags and the loaded level name. EngineHost and NetworkManager.singleton are static, so
 * the host is reset before every test and tests in the assembly run one at a time. Many checks
 * bracket a delay, asserting once just before it ends and once just after.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The menus' jobs (J1-J7, J17), each through the scripts as the scenes join them.
public class MenuTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so this reset runs before each one and no
    /// objects or elapsed time carry over from the last test.
    /// </summary>
    public MenuTests()
    {
        EngineHost.Reset();
    }

    /// <summary>
    /// Creates a named, tagged GameObject, adds T to it and returns that component. Tests pass a
    /// tag only where an object needs one, such as the state holders.
    /// </summary>
    static T Objeto<T>(string nombre, string tag = "Untagged") where T : Component
    {
        GameObject g = new GameObject(nombre);
        g.tag = tag;
        return g.AddComponent<T>();
    }

    // A button with its Animator, AudioSource and clip, as the scenes give it.
    static dynamic Boton<T>() where T : Component
    {
        // The result is dynamic so tests can read fields that differ from one button script to the
        // next (anim, fuenteAudio, nameAudio, nivelAudio) without a shared type. The object is
        // named after the script type.
        dynamic boton = Objeto<T>(typeof(T).Name);
        // The Animator is assigned to the button's field, but the AudioSource is only added. Later
        // checks read it back through fuenteAudio, so the script has to find it on its own
        // GameObject.
        boton.anim = ((T)boton).gameObject.AddComponent<Animator>();
        ((T)boton).gameObject.AddComponent<AudioSource>();
        return boton;
    }

    [Fact]
    public void J1_TitleScreenPlaysScrollsAndClears()
    {
        musicaPresentacionscript musica = Objeto<musicaPresentacionscript>("Musica");
        musica.gameObject.AddComponent<AudioSource>();
        musica.preseAudio = new AudioClip();
        ScrollPantallaPrincipal fondo = Objeto<ScrollPantallaPrincipal>("Fondo");
        fondo.gameObject.AddComponent<Renderer>();
        fondo.velocidad = 0.5f;
        GameObject plano = new GameObject("Plano");
        Objeto<DesapareceRecNegro>("Negro").plano = plano;
        sonidoCountryScript country = Objeto<sonidoCountryScript>("Country");
        country.gameObject.AddComponent<AudioSource>();
        country.musica = new AudioClip();

        // After 3 s both tracks must be playing their assigned clips. The background's texture
        // offset must equal Time.time times velocidad 0.5, for example 1.5 when Time.time is 3.
        EngineHost.Run(3f);
        Assert.True(musica.fuenteAudio.clip == musica.preseAudio && musica.fuenteAudio.isPlaying);
        Assert.True(country.fuenteAudio.clip == country.musica && country.fuenteAudio.isPlaying);
        Assert.Equal(Time.time * 0.5f, fondo.GetComponent<Renderer>().material.mainTextureOffset.x, 4);
        // The black plane still exists at 3 s and is gone one 0.02 s frame later.
        Assert.False(plano == null);
        EngineHost.Frame(0.02f);
        Assert.True(plano == null);

        // After a level load, the title music object still exists but the scrolling background has
        // been destroyed.
        Application.LoadLevel("Menu");
        EngineHost.Frame(0.02f);
        Assert.False(musica == null);
        Assert.True(fondo == null);
    }

    [Fact]
    public void J2_NameEntryReachesStateAndShowsButton()
    {
        EstadoPrincipalScript estado = Objeto<EstadoPrincipalScript>("Estado", "EstadoPrincipal");
        InputField campo = Objeto<InputField>("Campo");
        campo.gameObject.AddComponent<pasarNombre>().iField = campo;
        pasarName nombre = campo.gameObject.AddComponent<pasarName>();
        nombre.iField = campo;
        apareceBotonScript aparece = Objeto<apareceBotonScript>("Aparece");
        aparece.texto1 = campo.gameObject.AddComponent<Text>();
        dynamic entrar = Boton<entrarNivelScriptCuadrado>();
        entrar.nameAudio = new AudioClip();
        aparece.objeto = ((Component)entrar).gameObject;
        GameObject musica = new GameObject("Musica");
        musica.tag = "musicaPrese";

        // With the field empty, the first frame hides the enter button.
        EngineHost.Frame(0.02f);
        Assert.False(aparece.objeto.activeSelf);
        // Both texts are set because the name scripts read the InputField, while
        // apareceBotonScript reads the Text on the same object.
        campo.text = aparece.texto1.text = "Ana";
        EngineHost.Frame(0.02f);
        Assert.Equal("Ana", estado.nombre);
        Assert.Equal("Ana", nombre.f);
        Assert.True(aparece.objeto.activeSelf);

        // Pressing the button sets the Animator bool "Normal" and plays nameAudio at once.
        EngineHost.Press(aparece.objeto);
        Assert.True(entrar.anim.GetBool("Normal"));
        Assert.True(entrar.fuenteAudio.clip == entrar.nameAudio && entrar.fuenteAudio.isPlaying);
        // The object tagged musicaPrese is still there at 1.9 s and destroyed by 2.0 s.
        EngineHost.Run(1.9f);
        Assert.False(musica == null);
        EngineHost.Run(0.1f);
        Assert.True(musica == null);
        // Clearing the text hides the button again on the next frame.
        aparece.texto1.text = "";
        EngineHost.Frame(0.02f);
        Assert.False(aparece.objeto.activeSelf);
    }

    [Fact]
    public void J3_NewAndJoinGameStoreModeAndLoadLevel()
    {
        EstadoPantallaPrincipal estado = Objeto<EstadoPantallaPrincipal>("Estado", "EstadoPantallaPrincipal");
        dynamic nuevo = Boton<newGame001Script>();
        // One frame runs before the press so the new button is set up first.
        EngineHost.Frame(0.02f);
        EngineHost.Press(((Component)nuevo).gameObject);
        Assert.True(nuevo.anim.GetBool("newgame_Anim"));
        Assert.True(nuevo.fuenteAudio.isPlaying);
        // The mode stays 0 until the full second has passed. Then new game stores 2 and loads
        // SeleccionNivel.
        EngineHost.Run(0.96f);
        Assert.Equal(0, estado.tipoJuego);
        EngineHost.Run(0.04f);
        Assert.Equal(2, estado.tipoJuego);
        Assert.Equal("SeleccionNivel", Application.loadedLevelName);
        // The load destroys the button but keeps the state object alive, and later presses keep
        // writing to it.
        Assert.True(nuevo == null);
        Assert.False(estado == null);

        dynamic unirse = Boton<joinGame001Script>();
        EngineHost.Frame(0.02f);
        EngineHost.Press(((Component)unirse).gameObject);
        // Join game follows the same one-second path but stores 1 and loads SeleccionColor.
        Assert.True(unirse.anim.GetBool("animJoinGame"));
        EngineHost.Run(1f);
        Assert.Equal(1, estado.tipoJuego);
        Assert.Equal("SeleccionColor", Application.loadedLevelName);

        PasarAmenu pasar = Objeto<PasarAmenu>("Pasar");
        pasar.cartelito = new GameObject("Cartel");
        pasar.tiempo = 1;
        // With tiempo 1, the sign stays at y 0 through 1.9 s and is at y 6 by 2.1 s.
        EngineHost.Run(1.9f);
        Assert.Equal(0f, pasar.cartelito.transform.position.y);
        EngineHost.Run(0.2f);
        Assert.Equal(6f, pasar.cartelito.transform.position.y);
        // pasarCrear sets mode 2 at once, but the level only changes on the next frame.
        pasar.pasarCrear("Menu");
        Assert.Equal(2, estado.tipoJuego);
        EngineHost.Frame(0.02f);
        Assert.Equal("Menu", Application.loadedLevelName);
        // A fresh PasarAmenu is needed because the previous one went with the loaded level. pasar
        // stores mode 1 before loading.
        pasar = Objeto<PasarAmenu>("Pasar");
        pasar.pasar("Juego");
        EngineHost.Frame(0.02f);
        Assert.Equal(1, estado.tipoJuego);
        Assert.Equal("Juego", Application.loadedLevelName);
    }

    [Fact]
    public void J4_LevelSelectStoresLevelAndLoadsColourSelect()
    {
        EstadoSeleccionNivelScript estado = Objeto<EstadoSeleccionNivelScript>("Estado", "EstadoServidor");
        // Levels are chosen in rising order 1, 2, 3, so the NotEqual check always compares against
        // an older value. It shows the level is stored only after the one-second delay, together
        // with the load.
        void Elegir(dynamic boton, int nivel)
        {
            boton.nivelAudio = new AudioClip();
            EngineHost.Frame(0.02f);
            EngineHost.Press(((Component)boton).gameObject);
            Assert.True(boton.anim.GetBool("Normal"));
            Assert.True(boton.fuenteAudio.isPlaying);
            Assert.NotEqual(nivel, estado.getNivel());
            EngineHost.Run(1f);
            Assert.Equal(nivel, estado.getNivel());
            Assert.Equal("SeleccionColor", Application.loadedLevelName);
        }
        Elegir(Boton<SeleccionarNivelUnoScript>(), 1);
        Elegir(Boton<SeleccionarNivelDosScript>(), 2);
        Elegir(Boton<SeleccionarNivelTresScript>(), 3);

        // Leaving SeleccionColor first means the final check proves the lower-case buttons load it
        // themselves. They store the level on press, and the load waits a frame.
        Application.LoadLevel("Otra");
        EngineHost.Frame(0.02f);
        EngineHost.Press(Objeto<seleccionarNivelUno>("Uno").gameObject);
        Assert.Equal(1, estado.getNivel());
        EngineHost.Press(Objeto<seleccionarNivelDos>("Dos").gameObject);
        Assert.Equal(2, estado.getNivel());
        EngineHost.Press(Objeto<seleccionarNivelTres>("Tres").gameObject);
        Assert.Equal(3, estado.getNivel());
        EngineHost.Frame(0.02f);
        Assert.Equal("SeleccionColor", Application.loadedLevelName);
    }

    [Fact]
    public void J5_ColourAndCharacterSelect()
    {
        EstadoPrincipalScript estado = Objeto<EstadoPrincipalScript>("Estado", "EstadoPrincipal");
        // The colour is stored at the moment of the press. The black screen turns on at 1 s, and
        // Menu loads one second after that.
        void Elegir(dynamic boton, int colorcito)
        {
            boton.colorAudio = new AudioClip();
            boton.pantallitaBlack = new GameObject("Negro");
            boton.pantallitaBlack.SetActive(false);
            EngineHost.Frame(0.02f);
            EngineHost.Press(((Component)boton).gameObject);
            Assert.Equal(colorcito, estado.colorcito);
            Assert.True(boton.anim.GetBool("Normal"));
            Assert.True(boton.fuenteAudio.isPlaying);
            EngineHost.Run(0.96f);
            Assert.False(boton.pantallitaBlack.activeSelf);
            EngineHost.Run(0.04f);
            Assert.True(boton.pantallitaBlack.activeSelf);
            EngineHost.Run(1f);
            Assert.Equal("Menu", Application.loadedLevelName);
        }
        Elegir(Boton<SeleccionarAzul>(), 1);
        Elegir(Boton<SeleccionarRojo>(), 2);

        // The character button stores 1. The pasarName setters store colour 1 for blue and 2 for
        // red.
        EngineHost.Press(Objeto<SeleccionarPersonajeScript>("Personaje").gameObject);
        Assert.Equal(1, estado.personaje);
        pasarName nombre = Objeto<pasarName>("Nombre");
        nombre.set_color_Azul();
        Assert.Equal(1, nombre.colorcito);
        nombre.set_color_Rojo();
        Assert.Equal(2, nombre.colorcito);
    }

    // The lobby scene: the mode chosen on the title screen, a NetworkManager, a Discovery, a Menu.
    static Menu Lobby(int tipo)
    {
        // tipo picks what the lobby does on creaOune. As J6 shows, 2 hosts, 1 joins as a client
        // and 0 waits for crear or unirse.
        Objeto<EstadoPantallaPrincipal>("Estado", "EstadoPantallaPrincipal").tipo(tipo);
        GameObject jugador = new GameObject("Player");
        jugador.tag = "Player";
        // The player object is registered as a prefab, so hosting spawns a clone of it named
        // "Player(Clone)".
        EngineHost.Prefab(jugador);
        Objeto<NetworkManager>("NetworkManager").playerPrefab = jugador;
        Objeto<Discovery>("Discovery");
        Menu menu = Objeto<Menu>("Menu");
        // One frame lets the lobby components set up before a test calls them.
        EngineHost.Frame(0.02f);
        return menu;
    }

    [Fact]
    public void J6_LobbyHostsOrJoinsTheFirstHostHeard()
    {
        // The enemy spawner is set to one enemy, and the test checks that exactly one Rigidbody
        // exists once hosting starts.
        EnemySpawner spawner = Objeto<EnemySpawner>("Spawner");
        spawner.enemyPrefab = new GameObject("Enemigo");
        spawner.enemyPrefab.AddComponent<Rigidbody>();
        EngineHost.Prefab(spawner.enemyPrefab);
        spawner.numberOfEnemies = 1;
        Lobby(2).creaOune();
        Assert.True(UnityEngine.Object.FindObjectOfType<Discovery>().isServer);
        Assert.True(NetworkServer.active);
        Assert.Equal("Player(Clone)", GameObject.FindGameObjectWithTag("Player").name);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<Rigidbody>());

        EngineHost.Reset();
        // In client mode nothing is connected until some host broadcasts.
        Lobby(1).creaOune();
        Discovery discovery = UnityEngine.Object.FindObjectOfType<Discovery>();
        Assert.True(discovery.isClient);
        EngineHost.Frame(0.02f);
        Assert.False(NetworkManager.singleton.IsClientConnected());
        // A second discovery starts broadcasting. The blanked address is filled with "localhost"
        // and the client connects on the next frame.
        Objeto<NetworkDiscovery>("OtroHost").StartAsServer();
        NetworkManager.singleton.networkAddress = "";
        EngineHost.Frame(0.02f);
        Assert.True(NetworkManager.singleton.IsClientConnected());
        Assert.Equal("localhost", NetworkManager.singleton.networkAddress);
        // Once connected, the client does not rewrite an address it has already taken, even after
        // further frames.
        NetworkManager.singleton.networkAddress = "primero";
        EngineHost.Frame(0.02f);
        Assert.Equal("primero", NetworkManager.singleton.networkAddress);

        EngineHost.Reset();
        // Mode 0 does nothing by itself. unirse switches discovery to client, and crear switches
        // it to server and spawns a player.
        Menu menu = Lobby(0);
        menu.unirse();
        Assert.True(UnityEngine.Object.FindObjectOfType<Discovery>().isClient);
        menu.crear();
        Assert.True(UnityEngine.Object.FindObjectOfType<Discovery>().isServer);
        Assert.NotNull(GameObject.FindGameObjectWithTag("Player"));
    }

    /// <summary>
    /// Sets the level chosen on the state object tagged EstadoServidor and creates the three
    /// layouts, all inactive.
    /// </summary>
    static LevelCorrespondeScript Niveles(int elegido)
    {
        Objeto<EstadoSeleccionNivelScript>("Estado", "EstadoServidor").nivel = elegido;
        LevelCorrespondeScript nivel = Objeto<LevelCorrespondeScript>("Nivel");
        nivel.nivel1 = new GameObject("Nivel1");
        nivel.nivel2 = new GameObject("Nivel2");
        nivel.nivel3 = new GameObject("Nivel3");
        nivel.nivel1.SetActive(false);
        nivel.nivel2.SetActive(false);
        nivel.nivel3.SetActive(false);
        return nivel;
    }

    [Fact]
    public void J7_LevelLayoutFollowsTheChosenLevel()
    {
        LevelCorrespondeScript nivel = Niveles(2);
        Objeto<NetworkManager>("NetworkManager");
        EngineHost.Frame(0.02f);
        // When hosting with level 2, only nivel2 turns on, and only after about one second.
        NetworkManager.singleton.StartHost();
        EngineHost.Run(0.9f);
        Assert.False(nivel.nivel2.activeSelf);
        EngineHost.Run(0.1f);
        Assert.True(nivel.nivel2.activeSelf);
        Assert.False(nivel.nivel1.activeSelf || nivel.nivel3.activeSelf);

        // A client that chose no level: the host's number arrives by RPC, and the players carry it.
        EngineHost.Reset();
        nivel = Niveles(0);
        nivel.nivelcito = 2;
        // nivelcito 2 stands for the number the host sent, which is applied on the first frame.
        // The player's value 3 is applied later.
        Objeto<PlayerController>("Otro").nivelcito = 3;
        EngineHost.Frame(0.02f);
        Assert.True(nivel.nivel2.activeSelf);
        nivel.nivel2.SetActive(false);
        // After a second the players' number wins: nivel3 is on, and nivel2 stays off even though
        // it was chosen first.
        EngineHost.Run(1f);
        Assert.False(nivel.nivel2.activeSelf);
        Assert.True(nivel.nivel3.activeSelf);
    }

    [Fact]
    public void J17_TouchButtonsHoldPulsadoFromPressToRelease()
    {
        Component[] controles =
        {
            Objeto<ControlArribaScript>("A"), Objeto<ControlAbajoScript>("B"), Objeto<ControlDerechaScript>("C"),
            Objeto<ControlIzquierdaScript>("D"), Objeto<ControlDerArrScript>("E"), Objeto<ControlDerAbjScript>("F"),
            Objeto<ControlIzqArrScript>("G"), Objeto<ControlIzqAbjScript>("H"), Objeto<ElementoInteractivo>("I")
        };
        // dynamic lets one pulsado check run on nine script types, each of which must be true
        // while pressed and false after release.
        foreach (dynamic control in controles)
        {
            EngineHost.Press(((Component)control).gameObject);
            Assert.True(control.pulsado);
            EngineHost.Release(((Component)control).gameObject);
            Assert.False(control.pulsado);
        }
        ControlDisparoScript disparo = Objeto<ControlDisparoScript>("Disparo");
        disparo.anim = disparo.gameObject.AddComponent<Animator>();
        EngineHost.Press(disparo.gameObject);
        // The fire button tracks press and release in both pulsadoDisparo and the Animator bool
        // "Normal".
        Assert.True(disparo.pulsadoDisparo && disparo.anim.GetBool("Normal"));
        EngineHost.Release(disparo.gameObject);
        Assert.False(disparo.pulsadoDisparo || disparo.anim.GetBool("Normal"));
    }
}
