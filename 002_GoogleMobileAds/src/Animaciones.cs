using UnityEngine.Networking;
using UnityEngine;

/// <summary>
/// One timer, tiempo, picks the state: below 10 normal play, 11 to 12 hit, 20 to 30 dead, 31 to 35
/// grabbing, 41 to 45 depositing. Each state resets tiempo to 0 when it ends.
/// </summary>
public class Animaciones : MonoBehaviour
{
   public GameObject personaje;
	public GameObject player;  //referencel al player que sera pasada a traves de camara
	public Vector3 posicion;   //  la usaaremos para obtener la posicion y luego invocara a objeto bandera en esa pos
	public float x1;           //la usaremos para obtener la posicion 
	public float y1;           //la usaremos para obtener la posicion  "
	public float z1;           //la usaremos para obtener la posicion   "
	public GameObject bola;    // para rotar
	public GameObject banderaObjeto;   // para colocar banderita
	public GameObject cajita1; // preparo para instanciar 3 cajitas en ejes x,y y z
	public GameObject cajita2; // preparo para instanciar 3 cajitas en ejes x,y y z
	public GameObject cajita3; // preparo para instanciar 3 cajitas en ejes x,y y z
	/// <summary>
	/// 0 means no flag, 1 means carrying it. This picks the plain or flag variant of the run and
	/// idle clips.
	/// </summary>
	public int banderita;      //el objeto se agarra la banderita, la primera vez no la tiene y luego la puede ir repartiendo por el escenario y si vuelve a agarrarla ya la tendra
	public GameObject a1;      // uso temporal
	public float tiempo;       //uso para temporalizar animaciones y tempo de carrera etc
	/// <summary>
	/// Set to 1 by tira and back to 0 by notira or when the shot window ends.
	/// </summary>
	public int aa;             // uso para saber si puedo caminar
	public AudioClip CorrerAudio;   // clip de audio para correr
	public AudioSource fuenteAudio; // fuete de audio para correr
	public AudioClip disparaAudio;   // clip de audio para disparar
	public AudioClip depositaAudio;   // clip de audio para cuando se deposita bandera
	
	// Use this for initialization
	public void Start ()
	{
		fuenteAudio=GetComponent<AudioSource>();   // obtenemos fuente de audio 
		posicion = transform.position;     //obtenemos posicion
		x1=posicion.x;					   //obtenemos posicion
		y1=posicion.y;  				   //obtenemos posicion
		z1=posicion.z;					   // obtenemos posicion

	}

	public void tira(){aa=1;}
	public void notira(){aa=0;}

	
	// Update is called once per frame
	public void FixedUpdate ()
	{
		// tiempo must only be set to values inside a state range. Values in the gaps, such as 15,
		// match no branch and freeze the character.
		if (tiempo<10f){  //si le paran de un tiro detiene todo movimiento y animacion
			if (aa==0 || tiempo==0){
				posicion = transform.position;
				if (banderita==0){
				}
				if (banderita==1){
				}
			}
			// The normal-play counter stops a little past 3, so it never drifts into the hit
			// range.
			if (tiempo < 3f){tiempo=tiempo+Time.deltaTime;} //el tiempo que corre en segundos 
		
		   // After 0.3 s with no arrow held and no shot, the idle clip plays and tiempo resets.
		   // This repeats every 0.3 s while nothing is pressed.
		   if (!Input.GetKey(KeyCode.RightArrow) && !Input.GetKey(KeyCode.LeftArrow) && !Input.GetKey(KeyCode.UpArrow) && !Input.GetKey(KeyCode.DownArrow)&& tiempo>0.3 && aa==0)
		{ // si no toco tecla comprueba que banderita tiene, pone la animacion parado y para el sonido
			if(banderita==0){
				
				personaje.GetComponent<Animation>().Play("parado");
				
				}
			if(banderita==1){
			
				personaje.GetComponent<Animation>().Play("paradoBandera");
				}
		tiempo=0f;sonidoCorrerParar(); //pongo a cero el contador de tiempo
		}
			 // While tiempo is under 0.5, every fixed step sends autorizadoAtirar and noCamina
			 // again; the shot clip starts only when it is not already playing.
			 if (aa==1){     //disparo personaje
		if (tiempo<0.5){   //ese es el tiempo de disparo
		     player.SendMessage("autorizadoAtirar");   //le envio el mensaje de cuando "puede disparar"
		     if (fuenteAudio.clip!=disparaAudio || !fuenteAudio.isPlaying){
		     fuenteAudio.clip=disparaAudio;       //pone clip de disparo
			 fuenteAudio.Play();}                 // lo activa
			 player.SendMessage("noCamina");     // para que no se mueva mientras tiene que disparar
			 aa=1;								// para que no se mueva mientras tiene disparar
			
				personaje.GetComponent<Animation>().Play("tirar");
		       aa=1;
			   aa=1;}
			 

		       else { tiempo=0f;aa=0;
				   // After the shot window, walking is allowed again 2 s later.
				   Invoke("invocoCaminar",2);}  // vuelve a caminar al terminar disparo
		       
			}
		}

	// Hit: movement is blocked from 11 to 11.4, about 0.4 s, then allowed again.
	if (tiempo>=11f && tiempo<12f) // si le pegan lo dejamos parado durante unos segundos 
	{
	tiempo+=Time.deltaTime;
				personaje.GetComponent<Animation>().Play("pegado");
		player.SendMessage("noCamina");   // le mandamos a player que no se puede mover (para el movimiento)(a pesar de que pida correr)
		if (tiempo > 11.4){player.SendMessage("siCamina");tiempo=0f;}       // cuando estamos en el tiempo deseado se le permite caminar
	 }
	 
	 // Death: 'muere' plays until 21.5 and control stays locked until tiempo passes 27, about 6 s
	 // after loMatan sets 21. Then idle, walking and revive follow.
	 if (tiempo>=20f && tiempo < 30f){                                  // por si lo matan durante unos segundos
	 tiempo+=Time.deltaTime;
	 if (tiempo<21.5){personaje.GetComponent<Animation>().Play("muere");}   // animacion muerte
	 player.SendMessage("noCamina");  // de nuevo no le dejamos que se mueva (para el movimiento)(a pesar de que pida correr)
	 if (tiempo>27){personaje.GetComponent<Animation>().Stop("muere");
		personaje.GetComponent<Animation>().Play("parado");   
	tiempo=0f;player.SendMessage("siCamina");
	
	player.SendMessage("revive");}   // cuando termina vuelve a tener el control sobre le movimiento y vuelve a estar vivo
	}
	 // Grab: about 0.5 s, from 31 to 31.5, then banderita becomes 1.
	 if (tiempo>=31f && tiempo<35f){                                   // le ponemos unos segundo para que agarre la bandera (tiempo y bloqueo de movimiento)
	tiempo+=Time.deltaTime;
				personaje.GetComponent<Animation>().Play("agarra");
		player.SendMessage("noCamina");
		if (tiempo > 31.5){player.SendMessage("siCamina");
				tiempo=0f;
		banderita=1;}
	}
	 	// Deposit: about 0.5 s, from 41 to 41.5, then walking is allowed, banderita returns to 0 and idle plays.
	 	if (tiempo>=41f && tiempo<45f){                                   // le ponemos unos segundo para que suba la bandera (tiempo y bloqueo de movimiento)
	tiempo+=Time.deltaTime;
				personaje.GetComponent<Animation>().Play("agarra");
		player.SendMessage("noCamina");
		if (tiempo > 41.5){player.SendMessage("siCamina");
				banderita=0;
				personaje.GetComponent<Animation>().Play("parado");tiempo=0f;
		banderita=0;
		}
	}


	}



 public void invocoCaminar(){player.SendMessage("siCamina"); }   //le permite caminar


	/// <summary>
	/// Headings are yaw degrees: 0 up, 90 right, 180 down, 270 left, diagonals in between. If
	/// banderita is neither 0 nor 1, only the running sound plays.
	/// </summary>
	public void derecha()
	{
		if(banderita==0){
			personaje.GetComponent<Animation>().Play("correr");
			bola.transform.rotation = Quaternion.Euler(0f, 90, 0f);
			a1.transform.rotation = Quaternion.Euler(0f, 90, 0f);}  // rota la bola y a1
		if(banderita==1){
			personaje.GetComponent<Animation>().Play("correrBandera");
			bola.transform.rotation = Quaternion.Euler(0f, 90, 0f);
			a1.transform.rotation = Quaternion.Euler(0f, 90, 0f);}
		sonidoCorrer();   // clip pasos
	}

	public void izquierda()
	{
		if(banderita==0){
			personaje.GetComponent<Animation>().Play("correr");
			bola.transform.rotation = Quaternion.Euler(0f, 270, 0f);
			a1.transform.rotation = Quaternion.Euler(0f, 270, 0f);}
		if(banderita==1){
			personaje.GetComponent<Animation>().Play("correrBandera");
			bola.transform.rotation = Quaternion.Euler(0f, 270, 0f);
			a1.transform.rotation = Quaternion.Euler(0f, 270, 0f);}
		sonidoCorrer();}

public void arriba()
	{
		if(banderita==0){
			personaje.GetComponent<Animation>().Play("correr");
			bola.transform.rotation = Quaternion.Euler(0f, 0, 0f);
			a1.transform.rotation = Quaternion.Euler(0f, 0, 0f);}
		if(banderita==1){
			personaje.GetComponent<Animation>().Play("correrBandera");
			bola.transform.rotation = Quaternion.Euler(0f, 0, 0f);
			a1.transform.rotation = Quaternion.Euler(0f, 0, 0f);}
		sonidoCorrer();}

public void abajo()
	{
		if(banderita==0){
			personaje.GetComponent<Animation>().Play("correr");
			bola.transform.rotation = Quaternion.Euler(0f, 180, 0f);
			a1.transform.rotation = Quaternion.Euler(0f, 180, 0f);}
		if(banderita==1){
			personaje.GetComponent<Animation>().Play("correrBandera");
			bola.transform.rotation = Quaternion.Euler(0f, 180, 0f);
			a1.transform.rotation = Quaternion.Euler(0f, 180, 0f);}
			sonidoCorrer();}

public void izquierdaArriba()
	{
		if(banderita==0){
			personaje.GetComponent<Animation>().Play("correr");
			bola.transform.rotation = Quaternion.Euler(0f, 315, 0f);
			a1.transform.rotation = Quaternion.Euler(0f, 315, 0f);}
		if(banderita==1){
			personaje.GetComponent<Animation>().Play("correrBandera");
			bola.transform.rotation = Quaternion.Euler(0f, 315, 0f);
			a1.transform.rotation = Quaternion.Euler(0f, 315, 0f);}
			sonidoCorrer();}

public void derechaArriba()
	{
		if(banderita==0){
			personaje.GetComponent<Animation>().Play("correr");
			bola.transform.rotation = Quaternion.Euler(0f, 45, 0f);
			a1.transform.rotation = Quaternion.Euler(0f, 45, 0f);}
		if(banderita==1){
			personaje.GetComponent<Animation>().Play("correrBandera");
			bola.transform.rotation = Quaternion.Euler(0f, 45, 0f);
			a1.transform.rotation = Quaternion.Euler(0f, 45, 0f);}
		sonidoCorrer();}

public void derechaAbajo()
	{
		if(banderita==0){
			personaje.GetComponent<Animation>().Play("correr");
			bola.transform.rotation = Quaternion.Euler(0f, 135, 0f);
			a1.transform.rotation = Quaternion.Euler(0f, 135, 0f);}
		if(banderita==1){
			personaje.GetComponent<Animation>().Play("correrBandera");
			bola.transform.rotation = Quaternion.Euler(0f, 135, 0f);
			a1.transform.rotation = Quaternion.Euler(0f, 135, 0f);}
			sonidoCorrer();}

public void izquierdaAbajo()
	{
		if(banderita==0){
			personaje.GetComponent<Animation>().Play("correr");
			bola.transform.rotation = Quaternion.Euler(0f, 225, 0f);
			a1.transform.rotation = Quaternion.Euler(0f, 225, 0f);	}
		if(banderita==1){
			personaje.GetComponent<Animation>().Play("correrBandera");
			bola.transform.rotation = Quaternion.Euler(0f, 225, 0f);
			a1.transform.rotation = Quaternion.Euler(0f, 225, 0f);}
			sonidoCorrer();}



/// <summary>
/// The clip is assigned every call but only started when nothing is playing, so held input does not
/// restart the footsteps.
/// </summary>
public void sonidoCorrer(){

fuenteAudio.clip = CorrerAudio;
if (!fuenteAudio.isPlaying) fuenteAudio.Play();              // si el clip de audio se esta reproduciendo no tiene que reiniciar
}


/// <summary>
/// Only stops footsteps. A shot or deposit clip keeps playing.
/// </summary>
public void sonidoCorrerParar(){   // verifico que me den la orden de detener
if (fuenteAudio.clip==CorrerAudio){fuenteAudio.Stop();}   // y es de correr un paso no de disparar o cualquier otro sonido
}

public void lePegan()     // metodo que se activa si le pegan
	{     // si le pegan detiene personaje en su movimiento al ponerle un temporizador de 1 segundo
      tiempo=11f;}

      public void loMatan()    // metodo que se activa si lo matan (lo bloqueo y luego lo revive)
	{
      tiempo=21f;}

	   public void agarraBandera()    // metodo que se activa si agarra la bandera
	{
      tiempo=31f;}

	/// <summary>
	/// Drops the flag one unit back on x and z from the last stored posicion, at y 0.
	/// NetworkServer.Spawn only works when this runs on the server.
	/// </summary>
	public void sacarBandera()
	{if (banderita==1)
	   {
		   var playerInstance = (GameObject)Instantiate(banderaObjeto, new Vector3( posicion.x-1,0,posicion.z-1), Quaternion.Euler(0f, 0, 0f));   // invoca objeto bandera junto a la posicion de este objeto
             NetworkServer.Spawn(playerInstance);
	   }
	}


	
	public void sinBanderita()   // por si se le sale
	{banderita=0;   // le pongo el valor 0 a la variable banderita
	player.SendMessage("seLaPusieron");}   // le mando un mensaje al Player

	public void depositaBanderaEnCuadrado()      // metodo que se activa si deposita la bandera
	{
		// The deposit sound starts only if the clip is not already the deposit clip, so two
		// deposits in a row play it once.
		if (fuenteAudio.clip!=depositaAudio){fuenteAudio.clip=depositaAudio;fuenteAudio.Play();}
		 tiempo=41f;
	}

public int estadoBanderita()
	{
		 return banderita;    //devuelve el valor quue tiene la variable bandera
		
	}

	/// <summary>
	/// The capsule collider is off for 2 s, so the character cannot be hit again during that time.
	/// </summary>
	public void noPuedeGolpear(){
       (GetComponent(typeof(CapsuleCollider)) as Collider).enabled = false;   // le quitamos el collider
        Invoke("volverAPoderGolpear", 2.0f);}   // volvemos a ponerlo unos segundos despues

		public void volverAPoderGolpear(){
       (GetComponent(typeof(CapsuleCollider)) as Collider).enabled = true;}    // volvemos a poner el collider
	   
	   public void banderitaACero()
	  
	 {
	  Debug.Log("plin plin esta aqui" );
		banderita=0;
		
	   }
}
