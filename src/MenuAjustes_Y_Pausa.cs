using UnityEngine;

/// <summary>
/// Pause menu driven by touch. A press is recorded when a finger first touches a button and acted
/// on only once no finger remains on screen.
/// </summary>
public class MenuAjustes_Y_Pausa : MonoBehaviour {
	
	//Miembros del script
	private bool mostrar_menu_ajustes;//VPara mostrar el menu de ajustes
	/// <summary>
	/// These flags stay set across frames until every finger has lifted.
	/// </summary>
	private bool boton_menu_ajustes_pulsado;//Controlamos si el boton menu_ajustes se ha pulsado
	private bool boton_main_menu_pulsado;//Controlamos si el boton main_menu_ajustes se ha pulsado
	private bool boton_continuar_pulsado;//Controlamos si el boton continuar se ha pulsado
	
	public GUITexture boton_menu_ajustes;//Referencia diseño del boton
	public GUITexture boton_main_menu;//Referencia diseño del boton
	public GUITexture boton_continuar;//Referencia diseño del boton
	public GUITexture boton_sonido_musica;//Referencia diseño del boton
	public GUITexture fondo_oscuro;//Referencia diseño del fondo oscuro
	public GameObject musica_escena;//Referencia al objeto de musica de la escena
	public GameObject controles;//Referencia a los controles tactiles de la escena
	
	//Scripts que controlan el silenciado de las entradas de los controles del player a la hora de mostrar el menu de pausa
	private Controles script_controles;
	private ControlPlayer script_control_player;
	private DisparoSelectivo script_disparo_selectivo;
	private TouchLook script_touchlook;
	
	private Vector2 input_position;
	private GameObject player;
	
	//Función que se llama al despertar en la escena 1 vez
	public void Start(){
		//Capturamos los componentes de los niveles
		player = GameObject.FindGameObjectWithTag("Player");
		
		//Guardamos los componentes que bloquean los controles del player cada vez que muestro el menu
		script_control_player = (ControlPlayer)player.GetComponent(typeof(ControlPlayer));
		// The Player-tagged object must carry ControlPlayer, DisparoSelectivo and TouchLook.
		script_disparo_selectivo = (DisparoSelectivo)player.GetComponent(typeof(DisparoSelectivo));
		script_touchlook = (TouchLook)player.GetComponent(typeof(TouchLook));
	}

	// Update is called once per frame
	public void Update(){
		//Barremos la lista que contiene los touch y analizamos todos los touchs de la pantalla
		// Only touches that have just begun are checked, in the order pause, continue, main menu.
		// One touch triggers at most one button, and a button counts only while its object is
		// active.
		for(int i = 0; i < Input.touchCount; ++i) {
			//Comprobamos el estado del touch en cada frame (Capturamos la cantidad de touch simultaneos en la pantalla en el bucle de input)
			if (Input.GetTouch(i).phase == TouchPhase.Began){
				//Almacenamos la posición del touch el pixeles de la pantalla
				input_position = Input.GetTouch(i).position;
				//Comprobamos si se intersecta con el botón de pausa activando su flag
				if(boton_menu_ajustes.HitTest(input_position) && boton_menu_ajustes.gameObject.activeSelf) boton_menu_ajustes_pulsado = true;
				//Comprobamos si se intersecta con el botón de continuar juego
				else if(boton_continuar.HitTest(input_position) && boton_continuar.gameObject.activeSelf) boton_continuar_pulsado =  true;
				//Comprobamos si se intersecta con el botón de menú principal
				else if(boton_main_menu.HitTest(input_position) && boton_main_menu.gameObject.activeSelf){
					// Dims the main menu button to 0.3 alpha to show it was pressed. It is not
					// restored here, because a scene load follows.
					float alpha = 0.3f;
					Color c = boton_main_menu.color;
					c.a = alpha;
					boton_main_menu.color = c;
					boton_main_menu_pulsado = true;
				}
			}				
		}
		//Si el número de toques es 0 realizamos la acción del botón pulsado
		if(Input.touchCount == 0){
			//Mostramos la pantalla de pausa y desactivamos los controles y el audio
			if(boton_menu_ajustes_pulsado){
				// With timeScale at 0, Update still runs, so this menu keeps working.
				// AudioListener.volume mutes all audio, not just effects.
				mostrar_menu_ajustes = true;
				boton_menu_ajustes_pulsado = false;//Reseteamos el flag del boton
				
				//Paramos el juego
				Time.timeScale = 0;
				//Silenciamos los efectos de audio
				AudioListener.volume = 0;
				
				//Desactivamos el boton de pausa y activamos los otros dos
				boton_menu_ajustes.gameObject.SetActive(false);
				boton_continuar.gameObject.SetActive(true);
				boton_main_menu.gameObject.SetActive(true);
				
				//Desactivamos los controles
				controles.SetActive(false);
				
				//Anulamos todas las entradas de input del player y lo detenemos
				script_control_player.enabled = false;
				// On resume TouchLook is enabled no matter what, so a TouchLook that was off
				// before pausing comes back on.
				script_disparo_selectivo.enabled = false;
				//Bloqueamos solo los controles de touch look al mirar por si estamos en un dispositivo con mouse
				if(script_touchlook.enabled) script_touchlook.enabled = false;
				
				//Mostramos el fondo oscuro
				fondo_oscuro.gameObject.SetActive(true);
			}
			//Reanudamos la escena y activamos los controles
			else if(boton_continuar_pulsado){
				// Undoes each step of the pause branch, in the same order.
				mostrar_menu_ajustes = false;
				boton_continuar_pulsado = false;
				
				//Reanudamos el juego
				Time.timeScale = 1;
				//Activamos de nuevo los efectos de audio
				AudioListener.volume = 1;
				
				//Desactivamos los botones de menú principal y continuar y activamos el de pausa
				boton_main_menu.gameObject.SetActive(false);
				boton_continuar.gameObject.SetActive(false);
				boton_menu_ajustes.gameObject.SetActive(true);
				
				//Activamos los controles
				controles.SetActive(true);
				//Activamos las entradas de input del player
				script_control_player.enabled = true;
				script_disparo_selectivo.enabled = true;
				
				//Activamos el touch_look despues de reanudar
				script_touchlook.enabled = true;
				
				//Desactivamos el fondo oscuro
				fondo_oscuro.gameObject.SetActive(false);
			}
			//Cargamos la escena intermedia para volver al menú principal
			else if(boton_main_menu_pulsado){
				//Desactivamos el flag de mostrar el menu
				mostrar_menu_ajustes = false;
				// The main menu button is active only while paused. Time.timeScale and
				// AudioListener.volume are global and stay at 0 across the load unless the next
				// scene resets them.
				boton_main_menu_pulsado = false;
				//Activamos la música de menús para reproducirla en la escena de intro.
				VariablesGlobales.reproducir_musica_menus = true;
				// The scene must be included in the build settings to load by name.
				Application.LoadLevel("Escena_Intermedia_Intersticial");
			}
		}
	}
}
