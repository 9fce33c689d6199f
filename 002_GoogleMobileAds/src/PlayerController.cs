/*
 * Drives one networked player from the client that owns it: each frame the local copy reads the
 * arrow keys and the on-screen controls found once in Start, moves on its own x and z axes, and
 * picks a direction animation on Animaciones. A shot takes two steps: Update sets pideDisparo and
 * starts the throw animation, and a later call to autorizadoAtirar turns that request into one
 * CmdFire, which builds the bullet on the server. Collisions pick up or hand in a flag, depending
 * on the state Animaciones.estadoBanderita reports. The rest keeps kill, death and ad counters and
 * finds the winner.
 */
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// The player, beside Animaciones and Health. The local player moves with the arrows or the
/// on-screen controls, shoots with Space or the shoot control, and carries flags to the square.
/// </summary>
public class PlayerController : NetworkBehaviour {
	public GameObject bulletPrefab;
	public Transform bulletSpawn;
	[SyncVar]
	public int nivelcito;
	public int asesinatos;
	public int muertes;
	public int codigoPublicidad;
	public bool camina = true;      // noCamina lo pone a false, siCamina a true
	public bool pideDisparo;        // un disparo pedido espera a autorizadoAtirar
	/// <summary>
	/// The shoot control's state in the previous frame, so holding the control fires once, on its
	/// change from released to pressed.
	/// </summary>
	bool disparoAntes;
	Animaciones animaciones;
	ControlArribaScript controlArriba;
	ControlAbajoScript controlAbajo;
	ControlDerechaScript controlDerecha;
	ControlIzquierdaScript controlIzquierda;
	ControlDerArrScript controlDerArr;
	ControlDerAbjScript controlDerAbj;
	ControlIzqArrScript controlIzqArr;
	ControlIzqAbjScript controlIzqAbj;
	ControlDisparoScript controlDisparo;

	/// <summary>
	/// Controls are looked up once; a missing one stays null and counts as never pressed.
	/// </summary>
	void Start () {
		animaciones = GetComponent<Animaciones> ();
		controlArriba = FindObjectOfType<ControlArribaScript> ();
		controlAbajo = FindObjectOfType<ControlAbajoScript> ();
		controlDerecha = FindObjectOfType<ControlDerechaScript> ();
		controlIzquierda = FindObjectOfType<ControlIzquierdaScript> ();
		controlDerArr = FindObjectOfType<ControlDerArrScript> ();
		controlDerAbj = FindObjectOfType<ControlDerAbjScript> ();
		controlIzqArr = FindObjectOfType<ControlIzqArrScript> ();
		controlIzqAbj = FindObjectOfType<ControlIzqAbjScript> ();
		controlDisparo = FindObjectOfType<ControlDisparoScript> ();
		// el servidor pasa su nivel a los clientes, que no eligieron ninguno
		GameObject estadoServidor = GameObject.FindGameObjectWithTag ("EstadoServidor");
		if (isServer && estadoServidor != null) {
			nivelcito = estadoServidor.GetComponent<EstadoSeleccionNivelScript> ().getNivel ();
		}
	}

	void Update () {
		if (!isLocalPlayer) {
			return;
		}
		// A diagonal control presses two directions: controlDerArr counts as both right and up.
		bool derecha = Input.GetKey (KeyCode.RightArrow) || pulsado (controlDerecha) || pulsado (controlDerArr) || pulsado (controlDerAbj);
		bool izquierda = Input.GetKey (KeyCode.LeftArrow) || pulsado (controlIzquierda) || pulsado (controlIzqArr) || pulsado (controlIzqAbj);
		bool arriba = Input.GetKey (KeyCode.UpArrow) || pulsado (controlArriba) || pulsado (controlDerArr) || pulsado (controlIzqArr);
		bool abajo = Input.GetKey (KeyCode.DownArrow) || pulsado (controlAbajo) || pulsado (controlDerAbj) || pulsado (controlIzqAbj);
		float x = 0;
		float z = 0;
		// At 0.02 s a frame, a held direction moves 5 × 0.02 = 0.1 units, which is 5 units a
		// second. With opposite keys both held the later line wins, so right with left goes left.
		// Translate moves along the player's own axes.
		if (derecha) { x = Time.deltaTime * 5; }
		if (izquierda) { x = Time.deltaTime * -5; }
		if (arriba) { z = Time.deltaTime * 5; }
		if (abajo) { z = Time.deltaTime * -5; }
		// With camina false the player neither moves nor changes its direction animation, but
		// shooting below still works.
		if (camina && (x != 0 || z != 0)) {
			transform.Translate (x, 0, z);
			if (x > 0 && z > 0) { animaciones.derechaArriba (); }
			else if (x > 0 && z < 0) { animaciones.derechaAbajo (); }
			else if (x < 0 && z > 0) { animaciones.izquierdaArriba (); }
			else if (x < 0 && z < 0) { animaciones.izquierdaAbajo (); }
			else if (x > 0) { animaciones.derecha (); }
			else if (x < 0) { animaciones.izquierda (); }
			else if (z > 0) { animaciones.arriba (); }
			else { animaciones.abajo (); }
		}

		// un disparo por pulsacion: Space o el control de disparo al pasar a pulsado
		bool disparo = controlDisparo != null && controlDisparo.pulsadoDisparo;
		// Space counts on its first held frame. The control counts when disparoAntes, which is
		// updated every frame, shows it was released the frame before.
		if (Input.GetKeyDown (KeyCode.Space) || (disparo && !disparoAntes)) {
			pideDisparo = true;
			animaciones.tira ();
		}
		disparoAntes = disparo;
	}

	bool pulsado (ControlArribaScript c) { return c != null && c.pulsado; }
	bool pulsado (ControlAbajoScript c) { return c != null && c.pulsado; }
	bool pulsado (ControlDerechaScript c) { return c != null && c.pulsado; }
	bool pulsado (ControlIzquierdaScript c) { return c != null && c.pulsado; }
	bool pulsado (ControlDerArrScript c) { return c != null && c.pulsado; }
	bool pulsado (ControlDerAbjScript c) { return c != null && c.pulsado; }
	bool pulsado (ControlIzqArrScript c) { return c != null && c.pulsado; }
	bool pulsado (ControlIzqAbjScript c) { return c != null && c.pulsado; }

	public void noCamina () { camina = false; }
	public void siCamina () { camina = true; }

	// Animaciones lo manda en cada paso de la ventana de disparo; solo el primero dispara
	public void autorizadoAtirar () {
		if (pideDisparo) {
			pideDisparo = false;
			CmdFire ();
		}
	}

	[Command]
	void CmdFire () {
		// As a Command this runs on the server. The bullet flies 14 units a second along
		// bulletSpawn's forward axis, gets this player's object through objetoPegador, is spawned
		// to clients, and is destroyed after 2 s, so it reaches at most 14 × 2 = 28 units.
		GameObject bullet = (GameObject)Instantiate (bulletPrefab, bulletSpawn.position, bulletSpawn.rotation);
		bullet.GetComponent<Rigidbody> ().velocity = bullet.transform.forward * 14;
		bullet.GetComponent<Bullet> ().objetoPegador (gameObject);
		NetworkServer.Spawn (bullet);
		Destroy (bullet, 2.0f);
	}

	void OnCollisionEnter (Collision collision) {
		if (!isLocalPlayer) {
			return;
		}
		if (collision.gameObject.GetComponent<DestroyBanderita> () != null && animaciones.estadoBanderita () == 0) {
			animaciones.agarraBandera ();
		}
		cuadradoScore cuadrado = collision.gameObject.GetComponent<cuadradoScore> ();
		if (cuadrado != null && animaciones.estadoBanderita () == 1) {
			animaciones.depositaBanderaEnCuadrado ();
			// The square is coloured on this client and also told through its command; only a
			// host, which is the server too, calls restar.
			cuadrado.seLaPuso (colorEquipo ());
			cuadrado.Cmd_seLaPusoCommand ();
			if (isServer) {
				FindObjectOfType<scriptControlBanderas> ().restar ();
			}
		}
	}

	Color colorEquipo () {
		int colorcito = GameObject.FindGameObjectWithTag ("EstadoPrincipal").GetComponent<EstadoPrincipalScript> ().colorcito;
		if (colorcito == 1) { return Color.blue; }
		if (colorcito == 2) { return Color.red; }
		// Any colorcito other than 1 or 2 gives new Color(), with all four channels 0.
		return new Color ();
	}

	public void AddKill () { asesinatos = asesinatos + 1; }

	public void AddDeath (int x) { muertes = muertes + x; }

	// la muerte numero N pide a AdModsScript el intersticial N
	public void FuncionRevivir () { codigoPublicidad = muertes; }

	public int publicidad () { return codigoPublicidad; }

	public void AnularPublicidad () { codigoPublicidad = 0; }

	// vacio hasta que acaban las oleadas; luego el nombre si su equipo tiene mas puntos
	public string conocerGanador () {
		scriptControlBanderas banderas = FindObjectOfType<scriptControlBanderas> ();
		// There is no winner until scriptControlBanderas exists and its count reaches 100.
		if (banderas == null || banderas.conocerSeguimiento () < 100) {
			return string.Empty;
		}
		ManejadorNivelScript manejador = GameObject.Find ("ManejadorNivel").GetComponent<ManejadorNivelScript> ();
		EstadoPrincipalScript estado = GameObject.FindGameObjectWithTag ("EstadoPrincipal").GetComponent<EstadoPrincipalScript> ();
		// Only a strict lead wins: with azul 3 and rojo 3, both teams get an empty string.
		if (estado.colorcito == 1 && manejador.valorAzul > manejador.valorRojo) {
			return estado.nombre;
		}
		if (estado.colorcito == 2 && manejador.valorRojo > manejador.valorAzul) {
			return estado.nombre;
		}
		return string.Empty;
	}
}
