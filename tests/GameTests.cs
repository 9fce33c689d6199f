/*
 * Drives the game's scripts through EngineHost: each test starts from a reset engine, builds a
 * scene with Escena.Construir or by hand, holds keys or presses on-screen controls, advances
 * simulated time with Run or Frame, then checks positions, playing clips, health, scores and
 * console text. All scene state lives in EngineHost's static fields, so the constructor's Reset
 * must come first, and J11 resets again for each scenario it plays. Console output is captured in
 * log, which J12 searches for ad messages. Caminar and Disparar stage walking onto an object and
 * being hit by a bullet, with fixed distances and times the assertions depend on.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Xunit;

// The game's jobs (J8-J16). J8-J12 run in the game scene as the start builds it.
public class GameTests
{
    /// <summary>
    /// Collects everything written to Console after this test's constructor, since SetOut replaces
    /// the process-wide output.
    /// </summary>
    readonly StringWriter log = new StringWriter();

    public GameTests()
    {
        // xUnit builds a new GameTests for each test, so every test starts from a reset engine.
        EngineHost.Reset();
        System.Console.SetOut(log);
    }

    static Animation Modelo(GameObject jugador)
    {
        // Reads the clip state of the player's visible model, reached through
        // Animaciones.personaje; the tests tell running, idle, hit and dying apart by it.
        return jugador.GetComponent<Animaciones>().personaje.GetComponent<Animation>();
    }

    // Walks the player onto the object from two units to its left.
    static void Caminar(GameObject jugador, GameObject destino)
    {
        // At the 5 units per second J8 measures, 0.3 s of RightArrow covers 1.5 units, leaving the
        // player 0.5 units short of the object's centre; the 0.6 s with no key held gives the
        // scripts time to react to the contact.
        jugador.transform.position = destino.transform.position - new Vector3(2, 0, 0);
        EngineHost.Hold(KeyCode.RightArrow);
        EngineHost.Run(0.3f);
        EngineHost.Hold();
        EngineHost.Run(0.6f);
    }

    // A bullet from the player's prefab, fired at the target from two units ahead of it.
    static void Disparar(GameObject objetivo, GameObject tirador)
    {
        // The bullet starts 2 units from the target along z at 14 units per second, so it closes
        // the gap in about 0.14 s, inside the 0.2 s run.
        GameObject bala = (GameObject)Object.Instantiate(tirador.GetComponent<PlayerController>().bulletPrefab, objetivo.transform.position + new Vector3(0, 0, 2), Quaternion.identity);
        bala.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, -14);
        // J10 and J12 pass the target itself as the shooter, so the player is hit by its own
        // bullet.
        bala.GetComponent<Bullet>().objetoPegador(tirador);
        EngineHost.Run(0.2f);
    }

    static int Banderas()
    {
        // The wave tests read this count as the number of flags left standing.
        return Object.FindObjectsOfType<DestroyBanderita>().Length;
    }

    [Fact]
    public void J8_ArrowsAndControlsMoveThePlayerUnlessBlocked()
    {
        GameObject jugador = Escena.Construir("Ana");
        Transform bola = jugador.GetComponent<Animaciones>().bola.transform;
        EngineHost.Hold(KeyCode.RightArrow);
        EngineHost.Run(1f);
        // One second of RightArrow moves 5 units along x, so the walking speed is 5 units per
        // second, and the ball then faces +x.
        Assert.Equal(5f, jugador.transform.position.x, 3);
        Assert.True(Modelo(jugador).IsPlaying("correr"));
        Assert.Equal(1f, bola.forward.x, 3);
        EngineHost.Hold();
        EngineHost.Run(0.4f);
        Assert.True(Modelo(jugador).IsPlaying("parado"));

        GameObject control = GameObject.Find("ControlIzqArr");
        // The diagonal control moves the player by (-5, 0, 5) in one second, 5 units per second on
        // each axis at once, taking x from 5 back to 0; forward x of -0.707 is -1/√2, the diagonal
        // direction.
        EngineHost.Press(control);
        EngineHost.Run(1f);
        EngineHost.Release(control);
        Assert.Equal(0f, jugador.transform.position.x, 3);
        Assert.Equal(5f, jugador.transform.position.z, 3);
        Assert.True(Modelo(jugador).IsPlaying("correr"));
        Assert.Equal(-0.707f, bola.forward.x, 3);

        // While noCamina holds, half a second of DownArrow leaves z at 5; after siCamina, with
        // DownArrow still held, 0.2 s lowers z by 1, again 5 units per second.
        jugador.SendMessage("noCamina");
        EngineHost.Hold(KeyCode.DownArrow);
        EngineHost.Run(0.5f);
        Assert.Equal(5f, jugador.transform.position.z, 3);
        jugador.SendMessage("siCamina");
        EngineHost.Run(0.2f);
        Assert.Equal(4f, jugador.transform.position.z, 3);
    }

    [Fact]
    public void J9_OneShotHitsAndKillsThenThePlayerRevives()
    {
        GameObject jugador = Escena.Construir("Ana");
        GameObject otro = (GameObject)Object.Instantiate(NetworkManager.singleton.playerPrefab, new Vector3(0, 0, 4), Quaternion.identity);
        Health vida = otro.GetComponent<Health>();
        EngineHost.Frame(0.02f);
        EngineHost.Hold(KeyCode.Space);
        EngineHost.Frame(0.02f);
        EngineHost.Hold();
        EngineHost.Run(0.6f);
        // One hit costs 10 here, and the health bar's width equals the health value.
        Assert.Equal(90, vida.currentHealth);
        Assert.Equal(90f, vida.healthBar.sizeDelta.x);
        Assert.True(Modelo(otro).IsPlaying("pegado"));
        Assert.Equal(1, jugador.GetComponent<PlayerController>().asesinatos);

        // With 10 left, the next hit brings health to exactly 0 and counts a death on the player
        // that was hit.
        vida.currentHealth = 10;
        EngineHost.Hold(KeyCode.Space);
        EngineHost.Frame(0.02f);
        EngineHost.Hold();
        EngineHost.Run(0.6f);
        Assert.Equal(0, vida.currentHealth);
        Assert.True(Modelo(otro).IsPlaying("muere"));
        Assert.Equal(1, otro.GetComponent<PlayerController>().muertes);
        // Counting from the frame of the shot, the player is still dead 5.6 s later and back at
        // 100 by 6.6 s, which bounds the revive delay.
        EngineHost.Run(5f);
        Assert.Equal(0, vida.currentHealth);
        EngineHost.Run(1f);
        Assert.Equal(100, vida.currentHealth);
        // Another player's copy is left where it is; its own client moves it.
        Assert.Equal(new Vector3(0, 0, 4).ToString(), otro.transform.position.ToString());

        // After the other player's bullet kills the local player and 7 s pass, the local player
        // must stand at the moved start point Inicio, (3, 0, 3).
        GameObject.Find("Inicio").transform.position = new Vector3(3, 0, 3);
        jugador.GetComponent<Health>().currentHealth = 10;
        EngineHost.Frame(0.02f);
        Disparar(jugador, otro);
        EngineHost.Run(7f);
        // Vector3.ToString prints one decimal, so comparing the strings tolerates float error
        // below 0.05 on each axis.
        Assert.Equal(new Vector3(3, 0, 3).ToString(), jugador.transform.position.ToString());
    }

    [Fact]
    public void J10_FlagsAreCarriedToTheSquareWaveByWave()
    {
        GameObject jugador = Escena.Construir("Ana");
        Animaciones animaciones = jugador.GetComponent<Animaciones>();
        scriptControlBanderas oleadas = Object.FindObjectOfType<scriptControlBanderas>();
        cuadradoScore cuadrado = Object.FindObjectOfType<cuadradoScore>();
        // Two seconds let the first wave start; conocerSeguimiento gives the current wave number.
        EngineHost.Run(2f);
        Assert.Equal(1, oleadas.conocerSeguimiento());
        GameObject bandera = Object.FindObjectOfType<DestroyBanderita>().gameObject;

        Caminar(jugador, bandera);
        // A destroyed object compares equal to null, so this checks that touching the flag removed
        // it; estadoBanderita 1 marks the player as carrying.
        Assert.True(bandera == null);
        Assert.Equal(1, animaciones.estadoBanderita());
        // Delivering at the square adds 1 to valorAzul, sets valor to 5, plays clip a1 on its
        // flags, sets estadoBanderita back to 0 and starts wave 2 with one flag.
        Caminar(jugador, cuadrado.gameObject);
        Assert.Equal(1, GameObject.Find("ManejadorNivel").GetComponent<ManejadorNivelScript>().valorAzul);
        Assert.Equal(5, cuadrado.valor);
        Assert.True(cuadrado.banderillas.GetComponent<Animation>().IsPlaying("a1"));
        Assert.Equal(0, animaciones.estadoBanderita());
        Assert.Equal(2, oleadas.conocerSeguimiento());
        Assert.Equal(1, Banderas());

        Caminar(jugador, Object.FindObjectOfType<DestroyBanderita>().gameObject);
        Assert.Equal(1, animaciones.estadoBanderita());
        // Hit by its own bullet while carrying, the player drops the flag: a new flag stands 1
        // unit back on both x and z from where the player was, at height 0.
        Vector3 donde = jugador.transform.position;
        Disparar(jugador, jugador);
        Assert.Equal(0, animaciones.estadoBanderita());
        Assert.Equal(new Vector3(donde.x - 1, 0, donde.z - 1).ToString(), Object.FindObjectOfType<DestroyBanderita>().transform.position.ToString());
    }

    [Fact]
    public void J11_TheLeadingTeamsPlayerIsShownAsWinner()
    {
        // Each call resets the engine and plays the last wave for team colorcito after giving the
        // other team puntosDelOtro points; team 1 scores into valorAzul against valorRojo, team 2
        // the other way round.
        string Ganador(int colorcito, int puntosDelOtro)
        {
            EngineHost.Reset();
            GameObject jugador = Escena.Construir("Ana");
            GameObject.FindGameObjectWithTag("EstadoPrincipal").GetComponent<EstadoPrincipalScript>().colorcito = colorcito;
            ManejadorNivelScript manejador = GameObject.Find("ManejadorNivel").GetComponent<ManejadorNivelScript>();
            if (colorcito == 1) { manejador.valorRojo = puntosDelOtro; } else { manejador.valorAzul = puntosDelOtro; }
            EngineHost.Run(2f);
            // Setting seguimiento to 15 jumps to the last wave; after its delivery the counter
            // reads 100, no flag remains and no winner was shown before it.
            Object.FindObjectOfType<scriptControlBanderas>().seguimiento = 15;
            Caminar(jugador, Object.FindObjectOfType<DestroyBanderita>().gameObject);
            Assert.True(string.IsNullOrEmpty(GameObject.Find("Ganador").GetComponent<Text>().text));
            Caminar(jugador, Object.FindObjectOfType<cuadradoScore>().gameObject);
            Assert.Equal(100, Object.FindObjectOfType<scriptControlBanderas>().conocerSeguimiento());
            Assert.Equal(0, Banderas());
            Assert.Equal(1, colorcito == 1 ? manejador.valorAzul : manejador.valorRojo);
            return GameObject.Find("Ganador").GetComponent<Text>().text;
        }
        // A 1-0 lead shows the player's name for either team; at 1-1 neither call shows any name,
        // so the concatenation is empty.
        Assert.Equal("Ana", Ganador(1, 0));
        Assert.Equal("Ana", Ganador(2, 0));
        Assert.True(string.IsNullOrEmpty(Ganador(1, 1) + Ganador(2, 1)));
    }

    [Fact]
    public void WavesHaveTheirSizesAndEndAfterTheFifteenth()
    {
        Escena.Construir("Ana");
        EngineHost.Run(2f);
        scriptControlBanderas oleadas = Object.FindObjectOfType<scriptControlBanderas>();
        int[] tamanos = { 1, 1, 1, 4, 8, 3, 18, 21, 1, 1, 2, 3, 1, 4, 1 };
        for (int oleada = 1; oleada <= 15; oleada++)
        {
            Assert.Equal(oleada, oleadas.conocerSeguimiento());
            Assert.Equal(tamanos[oleada - 1], Banderas());
            // Each flag is destroyed and reported with restar, then one 0.02 s frame runs; Destroy
            // takes effect at the end of that frame, and the next wave must already stand at the
            // following check.
            foreach (DestroyBanderita bandera in Object.FindObjectsOfType<DestroyBanderita>())
            {
                Object.Destroy(bandera.gameObject);
                oleadas.restar();
            }
            EngineHost.Frame(0.02f);
        }
        Assert.Equal(100, oleadas.conocerSeguimiento());
        Assert.Equal(0, Banderas());
    }

    [Fact]
    public void J12_AdsShowBannerAndTheNthDeathsInterstitialOnce()
    {
        GameObject jugador = Escena.Construir("Ana");
        EngineHost.Frame(0.02f);
        Assert.Contains("Mobile Ads initialized", log.ToString());
        Assert.Contains("Banner YOUR_BANNER_AD_UNIT_ID (320x50) shown at Top", log.ToString());
        Health vida = jugador.GetComponent<Health>();
        PlayerController controlador = jugador.GetComponent<PlayerController>();
        for (int muerte = 1; muerte <= 2; muerte++)
        {
            // Each pass kills the player with a self-shot from 10 health; publicidad reads 0 right
            // after the death, and 7 s covers the revive that J9 bounds below 6.6 s.
            vida.currentHealth = 10;
            EngineHost.Frame(0.02f);
            Disparar(jugador, jugador);
            Assert.Equal(0, vida.currentHealth);
            Assert.Equal(0, controlador.publicidad());
            EngineHost.Run(7f);
        }
        string texto = log.ToString();
        // Two deaths show each of the first two interstitials exactly once and never a third;
        // Assert.Single on Regex.Matches demands one occurrence in the whole log.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(texto, "Interstitial YOUR_INTERSTITIAL_AD_UNIT_ID_001 shown"));
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(texto, "Interstitial YOUR_INTERSTITIAL_AD_UNIT_ID_002 shown"));
        Assert.DoesNotContain("_003 shown", texto);

        AdModsScript anuncios = Object.FindObjectOfType<AdModsScript>();
        // Calling VideoShow twice shows the rewarded video only once.
        anuncios.VideoShow();
        anuncios.VideoShow();
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(log.ToString(), "Rewarded video .* shown"));
    }

    [Fact]
    public void J13_EnemiesSpawnChaseAttackIdleAndDie()
    {
        // Counting Rigidbody components counts the enemies made from this prefab, as long as no
        // bullet exists yet.
        GameObject enemigo = new GameObject("Enemigo");
        enemigo.AddComponent<Rigidbody>();
        EngineHost.Prefab(enemigo);
        EnemySpawner spawner = new GameObject("Spawner").AddComponent<EnemySpawner>();
        spawner.enemyPrefab = enemigo;
        spawner.numberOfEnemies = 3;
        EnemyControlador controlador = new GameObject("Controlador").AddComponent<EnemyControlador>();
        controlador.enemyPrefab = enemigo;
        controlador.numberOfEnemies = 2;
        controlador.sp = new GameObject("Sp").transform;
        controlador.sp.position = new Vector3(20, 0, 20);
        new GameObject("NetworkManager").AddComponent<NetworkManager>();
        GameObject jugador = new GameObject("Player");
        jugador.tag = "Player";
        // With the player at the origin and vision radii 10 and 2, a bear at z 6 lies between the
        // radii, one at -1 inside 2 and one at -30 beyond 10.
        EnemyPersiguePlayer Oso(float z)
        {
            EnemyPersiguePlayer oso = new GameObject("Oso").AddComponent<EnemyPersiguePlayer>();
            oso.transform.position = new Vector3(0, 0, z);
            oso.gameObject.AddComponent<NavMeshAgent>();
            oso.visionRadius = 10;
            oso.visionRadius2 = 2;
            oso.personajeEnemy = oso.gameObject;
            oso.gameObject.AddComponent<Animation>();
            return oso;
        }
        EnemyPersiguePlayer persigue = Oso(6), pega = Oso(-1), parado = Oso(-30);
        persigue.tag = "Enemigo";
        persigue.gameObject.AddComponent<SphereCollider>();
        Health vida = persigue.gameObject.AddComponent<Health>();
        vida.player = persigue.gameObject;
        vida.healthBar = persigue.gameObject.AddComponent<RectTransform>();
        // NetworkManager.singleton is set in Awake, which AddComponent does not call in this
        // engine, so a frame must run before StartHost is reached through it.
        EngineHost.Frame(0.02f);

        NetworkManager.singleton.StartHost();
        Rigidbody[] enemigos = Object.FindObjectsOfType<Rigidbody>();
        // StartHost brings the spawner's 3 enemies, each within 8 units of the origin on x and z.
        Assert.Equal(3, enemigos.Length);
        foreach (Rigidbody e in enemigos)
        {
            Assert.True(System.Math.Abs(e.transform.position.x) <= 8 && System.Math.Abs(e.transform.position.z) <= 8);
        }
        EngineHost.Run(2.1f);
        // After 2.1 s the controller's 2 enemies have joined, and the fifth one found stands at
        // sp, (20, 0, 20).
        Assert.Equal(5, Object.FindObjectsOfType<Rigidbody>().Length);
        Assert.Equal(new Vector3(20, 0, 20).ToString(), Object.FindObjectsOfType<Rigidbody>()[4].transform.position.ToString());
        Assert.True(persigue.GetComponent<Animation>().IsPlaying("Caminar"));
        Assert.True(persigue.transform.position.z < 6);
        Assert.True(pega.GetComponent<Animation>().IsPlaying("Pega"));
        Assert.True(parado.GetComponent<Animation>().IsPlaying("Parado"));

        GameObject bala = new GameObject("Bala");
        bala.AddComponent<Bullet>();
        bala.AddComponent<SphereCollider>().radius = 0.1f;
        bala.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 14);
        // From z 3.5 at 14 units per second the bullet reaches the bear, which started at 6 and
        // has only moved closer, in under 0.18 s, inside the 0.2 s run.
        bala.transform.position = new Vector3(0, 0, 3.5f);
        EngineHost.Run(0.2f);
        Assert.Equal(0, vida.currentHealth);
        Assert.True(persigue.GetComponent<Animation>().IsPlaying("Muere"));
        EngineHost.Run(1.1f);
        Assert.True(persigue.GetComponent<Animation>().IsPlaying("Muerto"));
        // Killed after attacking for over a second, it stays dead.
        pega.muere();
        EngineHost.Run(3.1f);
        Assert.True(pega.GetComponent<Animation>().IsPlaying("Muerto"));
    }

    [Fact]
    public void J14_DemoPlayerMovesAndFiresAndTheBearTurnsLocally()
    {
        DemoPlayerMovimiento demo = new GameObject("Demo").AddComponent<DemoPlayerMovimiento>();
        demo.bulletMedio = new GameObject("Medio");
        demo.bulletSpawn = new GameObject("Spawn").transform;
        demo.bulletSpawn.parent = demo.transform;
        demo.bulletPrefab = new GameObject("Bala");
        demo.bulletPrefab.AddComponent<Rigidbody>();
        EngineHost.Prefab(demo.bulletPrefab);
        EngineHost.Hold(KeyCode.RightArrow);
        EngineHost.Run(1f);
        Assert.Equal(5f, demo.transform.position.x, 3);
        Assert.Equal(1f, demo.bulletMedio.transform.forward.x, 3);
        EngineHost.Hold(KeyCode.Space);
        EngineHost.Run(1f);
        // A second of held Space leaves a single bullet moving at 14 along z and about 14 units
        // out; precision 0 rounds both sides to whole numbers.
        Rigidbody bala = Object.FindObjectOfType<Rigidbody>();
        Assert.Single(Object.FindObjectsOfType<Rigidbody>());
        Assert.Equal(14f, bala.velocity.z, 3);
        Assert.Equal(14f, bala.transform.position.z, 0);
        EngineHost.Run(1f);
        // The bullet is still there after the second one-second run and gone one 0.02 s frame
        // later.
        Assert.False(bala == null);
        EngineHost.Frame(0.02f);
        Assert.True(bala == null);

        GameObject osito = new GameObject("Osito");
        osito.AddComponent<AnimacionOsito2>();
        osito.AddComponent<Animation>();
        EngineHost.Prefab(osito);
        new GameObject("NetworkManager").AddComponent<NetworkManager>().playerPrefab = osito;
        EngineHost.Hold();
        EngineHost.Frame(0.02f);
        NetworkManager.singleton.StartHost();
        GameObject otro = (GameObject)Object.Instantiate(osito);
        EngineHost.Hold(KeyCode.LeftArrow);
        EngineHost.Frame(0.02f);
        GameObject local = Object.FindObjectsOfType<AnimacionOsito2>()[0].gameObject;
        // With LeftArrow, the local copy plays correr and turns to face -x while otro does not
        // react; after release it goes back to parado.
        Assert.True(local.GetComponent<Animation>().IsPlaying("correr"));
        Assert.Equal(-1f, local.transform.forward.x, 3);
        Assert.False(otro.GetComponent<Animation>().IsPlaying("correr"));
        EngineHost.Hold();
        EngineHost.Frame(0.02f);
        Assert.True(local.GetComponent<Animation>().IsPlaying("parado"));
    }

    [Fact]
    public void J15_AMineDestroysThePlayerAndExplodes()
    {
        GameObject jugador = new GameObject("Player");
        jugador.tag = "Player";
        jugador.AddComponent<SphereCollider>();
        GameObject mina = new GameObject("Mina");
        // The mine is 3 units from the player at the origin, so the first frame leaves both in
        // place.
        mina.transform.position = new Vector3(3, 0, 0);
        mina.AddComponent<SphereCollider>().isTrigger = true;
        GameObject explosion = new GameObject("Explosion");
        EngineHost.Prefab(explosion);
        mina.AddComponent<Explosion>().explosion = explosion.transform;
        AudioSource fuente = mina.AddComponent<AudioSource>();
        AudioClip sonido = mina.AddComponent<AudioExplosion>().soundFile = new AudioClip();
        EngineHost.Frame(0.02f);
        Assert.False(jugador == null);
        // At x 2.1 the player is 0.9 units from the mine; one frame later both are destroyed, an
        // Explosion clone stands at the mine's position and the AudioSource plays soundFile.
        jugador.transform.position = new Vector3(2.1f, 0, 0);
        EngineHost.Frame(0.02f);
        Assert.True(jugador == null && mina == null);
        Assert.Equal(new Vector3(3, 0, 0).ToString(), GameObject.Find("Explosion(Clone)").transform.position.ToString());
        Assert.True(fuente.isPlaying && fuente.clip == sonido);
    }

    [Fact]
    public void J16_BillboardFacesTheMainCamera()
    {
        GameObject camara = new GameObject("Camara");
        camara.tag = "MainCamera";
        camara.AddComponent<Camera>();
        // The billboard's forward points toward the camera: the camera at z -10 gives forward z
        // -1, and at x 10 gives forward x 1.
        camara.transform.position = new Vector3(0, 0, -10);
        BillBoard cartel = new GameObject("Cartel").AddComponent<BillBoard>();
        EngineHost.Frame(0.02f);
        Assert.Equal(-1f, cartel.transform.forward.z, 3);
        camara.transform.position = new Vector3(10, 0, 0);
        EngineHost.Frame(0.02f);
        Assert.Equal(1f, cartel.transform.forward.x, 3);
    }
}
