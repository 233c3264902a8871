/*
 * Reads touches on the on-screen buttons each frame and turns them into shots, reloads, grenade
 * throws, claymore and turret placement, and knife attacks, and counts the ammunition for each.
 * The coroutines set and clear the flags recargando, lanzando_granada, colocando_claymore and
 * usando_cuchillo, and these flags keep the actions from overlapping. Shots are rays from the main
 * camera. Their range, damage, fire interval and magazine counts come from the active weapon's
 * GunStatus. The knife and the claymore switch to weapons 6 and 7 for a while, then return to the
 * last other weapon. The ammo getters report that weapon's counts. BalanceoArma and RetrocesoArma
 * read GetDisparando to pause sway and apply recoil.
 */
using UnityEngine;
using System.Collections;

public class DisparoSelectivo : MonoBehaviour {
	
	private bool colocando_claymore;
	private bool lanzando_granada;
	private bool recargando;
	private bool disparando;
	private bool cambiando_arma;
	private bool usando_cuchillo;
	
	private int numero_arma_activa;
	/// <summary>
	/// This holds the last weapon chosen other than 6 and 7, so the knife and claymore coroutines
	/// can switch back to it.
	/// </summary>
	private int numero_arma_primaria_activa;
	
	public GameObject punto_disparo;
	private GameObject punto_impacto;
	public GameObject[] array_armas;
	
	private int municion_granadas = 4;
	private int municion_claymores = 6;
	private int municion_torretas;
	private int torretas_compradas;
	
	private int cargadores_actuales;
	private int balas_actuales_en_cargador;
	
	public float velocidad_lanzamiento_granada;
	
	public AudioClip[] array_clips_armas;
	public AudioClip[] array_clips_impactos;
	private AudioSource sonido_arma;
	private AudioSource sonido_impacto;
	
	private Touch touch;
	/// <summary>
	/// This is the finger id that began a touch on the fire button, or -1 when no finger holds it.
	/// </summary>
	private int id_touch_disparo = -1;
	private bool disparo_activo;
	
	private bool podemos_guardar_torreta;
	private GameObject torreta_seleccionada;
	
	private GameObject hud_recoger_torreta;
	
	private RaycastHit hit;
	
	/// <summary>
	/// No new shot can fire before this Time.time value. Each shot attempt pushes it forward by the
	/// weapon's GetRatio.
	/// </summary>
	private float tiempo_de_disparo;
	private GunStatus script_gun_status;
	private GunStatus script_gun_status_arma_primaria;
	private DibujadorArmas script_dibujador_armas;
	private PoolManager script_pool_manager;
	private SeleccionarEquipo script_seleccionar_equipo;
	private GUIImpacto script_gui_impacto;
	
	// HUD
	public GUITexture boton_disparo;
	public GUITexture boton_granadas;
	public GUITexture boton_torreta;
	public GUITexture boton_claymores;
	public GUITexture boton_recargar;
	public GUITexture boton_cuchillo;
	
	
	private bool boton_torreta_pulsado;
	
	void Awake(){
		// These look up the scene objects by name and replace any buttons set in the inspector. If
		// one of the names is missing, GameObject.Find returns null and the GetComponent call
		// throws.
		hud_recoger_torreta = GameObject.Find("HUDRecogerTorreta");
		
		boton_disparo				= (GUITexture)GameObject.Find("BotonDisparo").GetComponent(typeof(GUITexture));
		boton_granadas				= (GUITexture)GameObject.Find("BotonGranadas").GetComponent(typeof(GUITexture));
		boton_torreta				= (GUITexture)GameObject.Find("BotonTorreta").GetComponent(typeof(GUITexture));
		boton_claymores				= (GUITexture)GameObject.Find("BotonClaymores").GetComponent(typeof(GUITexture));
		boton_recargar				= (GUITexture)GameObject.Find("BotonRecargar").GetComponent(typeof(GUITexture));
		boton_cuchillo				= (GUITexture)GameObject.Find("BotonCuchillo").GetComponent(typeof(GUITexture));
	}
	
	void Start () {
		
		// Scripts
		script_gun_status				= (GunStatus)array_armas[numero_arma_activa].GetComponent(typeof(GunStatus));
		script_dibujador_armas			= (DibujadorArmas)	GetComponent(typeof(DibujadorArmas));
		script_pool_manager				= (PoolManager)		GameObject.Find("PoolManager").GetComponent(typeof(PoolManager));
		script_seleccionar_equipo		= (SeleccionarEquipo)	GameObject.Find("GameLogic").GetComponent(typeof(SeleccionarEquipo));
		script_gui_impacto				= (GUIImpacto)			GameObject.Find("GameLogic").GetComponent(typeof(GUIImpacto));
		
		// Sonido del arma
		sonido_arma					= (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		sonido_arma.rolloffMode 	= AudioRolloffMode.Linear;
		sonido_arma.volume 			= 0.8f;
		sonido_arma.clip 			= array_clips_armas[numero_arma_activa];
		sonido_arma.loop 			= false;
		sonido_arma.playOnAwake 	= false;
		
		// Sonido del impacto
		sonido_impacto				= (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		sonido_impacto.rolloffMode 	= AudioRolloffMode.Linear;
		sonido_impacto.volume 		= 1;
		sonido_impacto.clip 		= array_clips_impactos[0];
		sonido_impacto.loop 		= false;
		sonido_impacto.playOnAwake 	= false;
		
		punto_impacto = new GameObject("PuntoImpacto");
		
		// This must run after script_dibujador_armas is found, because CambiarArma calls it. It
		// also sets punto_disparo and the primary weapon.
		CambiarArma(numero_arma_activa);
	}
	
	/// <summary>
	/// Makes the weapon at index n in array_armas active. It refreshes the cached GunStatus, has
	/// DibujadorArmas show that weapon, and finds the muzzle point through a scene path built from
	/// the weapon's name. Indices 6 and 7 never become primary, so the primary GunStatus stays on
	/// the weapon the knife and claymore return to.
	/// </summary>
	public void CambiarArma(int n){
		numero_arma_activa = n;
		
		script_gun_status = (GunStatus)array_armas[numero_arma_activa].GetComponent(typeof(GunStatus));
		script_dibujador_armas.ActivarArma(numero_arma_activa);
		
		punto_disparo = GameObject.Find("RetrocesoCamara/Main Camera/Weapons/" + array_armas[numero_arma_activa].name + "/PuntoDisparo");
		
		if(numero_arma_activa != 6 && numero_arma_activa != 7) numero_arma_primaria_activa = numero_arma_activa;
		script_gun_status_arma_primaria = (GunStatus)array_armas[numero_arma_primaria_activa].GetComponent(typeof(GunStatus));
	}
	
	void Update () {
		
		// Debemos comprobar que seleccionar equipo ha terminado:
		if(!script_seleccionar_equipo.GetSeleccionandoEquipo()){
			
			// Every touch is tested against every button each frame. A finger held on a button
			// keeps passing the test. What stops a repeat is the busy flag the started action sets
			// at once.
			for(int i = 0; i < Input.touchCount; i++){
				// Recargar:
				if(boton_recargar.HitTest(Input.GetTouch(i).position) && !recargando && !lanzando_granada && !colocando_claymore && !usando_cuchillo)
					StartCoroutine(Recargar());
				
				// Granada:
				if(boton_granadas.HitTest(Input.GetTouch(i).position) && !recargando && !lanzando_granada && !colocando_claymore && !usando_cuchillo && municion_granadas > 0){
					// The flag is set before spawning, so later touches in this loop cannot throw
					// a second grenade. PermitirSiguienteGranada clears it after one second.
					lanzando_granada = true;
					script_pool_manager.ActivarGranada(velocidad_lanzamiento_granada, punto_disparo);
					municion_granadas--;
					StartCoroutine(PermitirSiguienteGranada());
				}
				
				// Claymore:
				if(boton_claymores.HitTest(Input.GetTouch(i).position) && !recargando && !lanzando_granada && !colocando_claymore && !usando_cuchillo){
					// With no mines left the touch does nothing.
					if(municion_claymores > 0) StartCoroutine(ColocarClaymore());
				}
				
				// Cuchillo:
				if(boton_cuchillo.HitTest(Input.GetTouch(i).position) && !recargando && !lanzando_granada && !colocando_claymore && !usando_cuchillo)
					StartCoroutine(Acuchillar());
				
				// Torreta:
				if(boton_torreta.HitTest(Input.GetTouch(i).position) && !recargando && !lanzando_granada && !colocando_claymore && !usando_cuchillo)
					boton_torreta_pulsado = true;
				
				// Disparar:
				touch = Input.GetTouch(i);
				
				// Only a touch that begins on the fire button claims it. The Moved and Stationary
				// phases only re-check the same finger. Sliding off the button therefore keeps
				// disparo_activo true until that finger ends or is cancelled.
				if(touch.phase == TouchPhase.Began){
					if(boton_disparo.HitTest(touch.position)){
						id_touch_disparo = touch.fingerId;
						disparo_activo = true;
					}
				}else if(touch.phase == TouchPhase.Moved){
					if(id_touch_disparo == touch.fingerId){
						if(boton_disparo.HitTest(touch.position)){
							id_touch_disparo = touch.fingerId;
							disparo_activo = true;
						}
					}
				}else if(touch.phase == TouchPhase.Stationary){
					if(id_touch_disparo == touch.fingerId){
						if(boton_disparo.HitTest(touch.position)){
							id_touch_disparo = touch.fingerId;
							disparo_activo = true;
						}
					}
				}else if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled){
					if(id_touch_disparo == touch.fingerId){
						disparo_activo = false;
						id_touch_disparo = -1;
					}
				}
				
				// This check runs once per touch, but tiempo_de_disparo still allows at most one
				// shot per frame. Even with a GetRatio of 0 the stored time equals Time.time and
				// blocks a second attempt.
				if(disparo_activo && !(Time.time <= tiempo_de_disparo) && !usando_cuchillo && !recargando && !lanzando_granada && !colocando_claymore){
					
					
					if(script_gun_status.GetBalasActualesEnCargador() > 0){
						
						disparando = true;
						
						script_pool_manager.ActivarEfectoHumoArma(punto_disparo);
						if(numero_arma_activa == 7)
							script_pool_manager.ActivarDestelloArma2(punto_disparo, punto_disparo.transform);
						else
							script_pool_manager.ActivarDestelloArma(punto_disparo, punto_disparo.transform);
						
						sonido_arma.PlayOneShot(array_clips_armas[numero_arma_activa]);
						
						// The ray follows the camera's forward axis. The muzzle point only places
						// the smoke and flash effects.
						Vector3 direction = Camera.main.transform.TransformDirection(Vector3.forward);
						if(Physics.Raycast(Camera.main.transform.position, direction, out hit, script_gun_status.GetAlcance())){
							
							punto_impacto.transform.position = hit.point;
							punto_impacto.transform.rotation = Quaternion.identity;
							
						    if(hit.collider.gameObject.tag == "Enemy"){
								
								script_gui_impacto.ActivarGUIImpacto(hit.point);
								script_pool_manager.ActivarEfectoSangre(punto_impacto);
								((DamageManagerIA)hit.collider.gameObject.GetComponent(typeof(DamageManagerIA))).ApplyDamage(script_gun_status.GetDamage(), "cuerpo");
								sonido_impacto.PlayOneShot(array_clips_impactos[0]);								
							
							}else if(hit.collider.gameObject.tag == "CabezaEnemy"){
								
								script_gui_impacto.ActivarGUIImpacto(hit.point);
								script_pool_manager.ActivarEfectoSangre(punto_impacto);
								((CabezaZombie)hit.collider.gameObject.GetComponent(typeof(CabezaZombie))).GetDamageManagerIaZombiePadre().ApplyDamage(100000000, "cabeza");
								sonido_impacto.PlayOneShot(array_clips_impactos[0]);
								
							}else{
								script_pool_manager.ActivarEfectoParticulasStandard(punto_impacto);
							}
						}
					}else{
						// With an empty magazine the firing state drops, and a reload starts only
						// if spare magazines remain. The shot timer is still advanced below.
						disparando = false;
						if(script_gun_status.GetCargadoresActuales() > 0)
							StartCoroutine(Recargar());
					}
					
					tiempo_de_disparo = Time.time + script_gun_status.GetRatio();
					
					// One round is spent after the shot. The guard keeps the count from going
					// below zero.
					if(script_gun_status.GetBalasActualesEnCargador() > 0)
						script_gun_status.SetBalasActualesEnCargador(script_gun_status.GetBalasActualesEnCargador() - 1);
				}else if(!disparo_activo){
					disparando = false;
				}
			}
			
			// Soltar el dedo de un boton de telefono es tratado por unity de manera diferente a la pulsacion en PC.
			// Este metodo comprueba SIEMPRE si el numero de dedos que touch la pantalla es 0. En ese caso ninguna tecla esta pulsada.
			if(Input.touchCount == 0){
				
				// Torreta:
				if(boton_torreta_pulsado == true){
					// A turret action happens on release. The press only raised this flag, and
					// this block acts once no finger touches the screen. It either stores the
					// turret offered through ActivarGuardarTorreta or places a new one.
					boton_torreta_pulsado = false;
					if(podemos_guardar_torreta){
						GuardarTorreta(torreta_seleccionada);
						podemos_guardar_torreta = false;
					}else{
						// This return ends Update for the frame, which is harmless here because the
						// touch loop has already run.
						if(municion_torretas == 0) return;
						ColocarTorreta();
					}
				}
				
			}
			
		}
		
	}
	
	/// <summary>
	/// These report the primary weapon's counts, so callers keep seeing that weapon's ammo while
	/// the knife or claymore is active.
	/// </summary>
	public int GetMunicionActual(){
		return script_gun_status_arma_primaria.GetBalasActualesEnCargador();
	}
	
	public int GetCargadoresActuales(){
		return script_gun_status_arma_primaria.GetCargadoresActuales();
	}
	
	public int GetNumeroArmaActiva(){
		return numero_arma_activa;
	}
	
	public int GetMunicionGranadas(){
		return municion_granadas;
	}
	
	public int GetMunicionClaymores(){
		return municion_claymores;
	}
	
	public int GetMunicionTorretas(){
		return municion_torretas;
	}
	
	public int GetTorretasCompradas(){
		return torretas_compradas;
	}
	
	public GunStatus GetGunStatusArmaActiva(){
		// This looks the component up again rather than using script_gun_status. After CambiarArma
		// both refer to the same weapon.
		return (GunStatus)array_armas[numero_arma_activa].GetComponent(typeof(GunStatus));
	}
	
	public bool GetDisparando(){
		return disparando;
	}
	
	public void SetCambiandoArma(bool cambiando){
		cambiando_arma = cambiando;
	}
	
	public void SetMunicionGranadas(int m){
		municion_granadas = m;
	}
	
	public void SetMunicionClaymores(int m){
		municion_claymores = m;
	}
	
	public void SetMunicionTorretas(int m){
		municion_torretas = m;
	}
	
	public void SetTorretasCompradas(int m){
		torretas_compradas = m;
	}
	
	IEnumerator PermitirSiguienteGranada(){
		yield return new WaitForSeconds(1);
		lanzando_granada = false;
	}
	
	/// <summary>
	/// Keeps usando_cuchillo set for the length of the knife animation, which blocks shooting and
	/// the other buttons. Then it switches back to the primary weapon.
	/// </summary>
	IEnumerator Acuchillar(){
		
		usando_cuchillo = true;
		CambiarArma(6);
		GameObject modelo_arma = script_gun_status.GetModeloArma();
		if(script_gun_status.GetModeloArma() != null){
			script_gun_status.GetModeloArma().animation["acuchillar"].speed = 1;
			script_gun_status.GetModeloArma().animation.Play("acuchillar");
		}
		// With no model there is no animation to wait for.
		yield return new WaitForSeconds(modelo_arma != null ? modelo_arma.animation["acuchillar"].length : 0);
		CambiarArma(numero_arma_primaria_activa);
		usando_cuchillo = false;
	}
	
	IEnumerator ColocarClaymore(){
		
		// This returns before any flag or weapon change when the pool has no free claymore, so the
		// touch has no effect.
		if(!script_pool_manager.ComprobarClaymoreDisponiblesPool()) yield break;
		
		colocando_claymore = true;
		CambiarArma(7);
		GameObject modelo_arma = script_gun_status.GetModeloArma();
		if(script_gun_status.GetModeloArma() != null){
			script_gun_status.GetModeloArma().animation["colocar_claymore"].speed = 1;
			script_gun_status.GetModeloArma().animation.Play("colocar_claymore");
		}
		yield return new WaitForSeconds(modelo_arma != null ? modelo_arma.animation["colocar_claymore"].length : 0);
		script_pool_manager.ActivarClaymore(this.gameObject);
		sonido_arma.PlayOneShot(array_clips_armas[numero_arma_activa]);
		// Ammo is spent only after the wait and the spawn.
		municion_claymores--;
		CambiarArma(numero_arma_primaria_activa);
		colocando_claymore = false;
	}
	
	IEnumerator Recargar(){
		// A full magazine skips the reload without setting recargando.
		if(script_gun_status.GetBalasActualesEnCargador() == script_gun_status.GetBalasTotalesPorCargador()) yield break;		
		
		recargando = true;
		
		if(script_gun_status.GetModeloArma() != null){
			// The perk plays the reload at 1.5 times normal speed, and the wait below is shortened
			// to match.
			if(VariablesGlobales.ventaja_1_adquirida)
				script_gun_status.GetModeloArma().animation["recargar"].speed = 1.5f;
			else
				script_gun_status.GetModeloArma().animation["recargar"].speed = 1.0f;
			
			script_gun_status.GetModeloArma().animation.Play("recargar");
		}

		// The wait is divided by the speed so it matches the faster animation; at speed 1.5 a 3 s
		// clip waits 2 s. With no model there is no animation to wait for.
		yield return new WaitForSeconds(script_gun_status.GetModeloArma() != null ? script_gun_status.GetModeloArma().animation["recargar"].length / script_gun_status.GetModeloArma().animation["recargar"].speed : 0);
		
		// The magazine is set to full capacity and one spare magazine is used. Any rounds left in
		// the old magazine are not carried over. With no spare magazine the animation plays and
		// the counts stay unchanged.
		if(script_gun_status.GetCargadoresActuales() > 0){
			script_gun_status.SetBalasActualesEnCargador(script_gun_status.GetBalasTotalesPorCargador());
			script_gun_status.SetCargadoresActuales(script_gun_status.GetCargadoresActuales() - 1);
		}
		
		recargando = false;
	}
	
	/// <summary>
	/// Spawns a turret from the pool at this object and spends one. Update calls it only when
	/// municion_torretas is not zero.
	/// </summary>
	public void ColocarTorreta(){
		script_pool_manager.ActivarTorreta(this.gameObject);
		municion_torretas--;
	}
	
	/// <summary>
	/// Offers or withdraws a turret for pick-up. While one is offered, the next release of the
	/// turret button stores it instead of placing a new one.
	/// </summary>
	public void ActivarGuardarTorreta(GameObject torreta, bool activar){
		
		if(activar){
			podemos_guardar_torreta = true;
			torreta_seleccionada = torreta;
		}else{
			podemos_guardar_torreta = false;
			torreta_seleccionada = null;
		}
	}
	
	/// <summary>
	/// Sends the turret back through ObjetoTemporal.Respawn, hides the pick-up prompt and returns
	/// the turret as ammo.
	/// </summary>
	public void GuardarTorreta(GameObject torreta){
		((ObjetoTemporal)torreta.GetComponent(typeof(ObjetoTemporal))).Respawn();
		hud_recoger_torreta.SetActive(false);
		municion_torretas++;
	}
}
