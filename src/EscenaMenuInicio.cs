/*
 * Drives the start menu: a touch that begins on a button marks it as pressed, and once every
 * finger is lifted the pressed item acts, either loading a scene after the button sound, opening
 * the privacy page in the browser, or quitting. Awake fills the labels from TextoJuego and, for
 * the full version, hides the promotion and the privacy link before any input is read. The
 * cargando_escena flag shared with CargarEscena lets only the first load request run.
 */
using UnityEngine;
using System.Collections;

public class EscenaMenuInicio : MonoBehaviour {
	public	GUITexture boton_iniciar_partida;
	public	GUITexture boton_logros;
	public	GUITexture boton_salir;
	public	GUIText guitext_boton_salir;
	public	GUIText guitext_politica_privacidad;	
	public	GameObject promocional_juegos;
	public	GameObject gui_loading;
	private	bool boton_iniciar_partida_pulsado;
	private	bool boton_logros_pulsado;
	private	bool boton_salir_pulsado;
	private	bool guitext_politica_privacidad_pulsado;
	private	bool cargando_escena = false;
	private	AudioSource efecto_sonido_boton;
	private	Vector2 input_position;
	
	public	void Awake(){
		AjustesGUI();
		efecto_sonido_boton = GetComponent(typeof(AudioSource)) as AudioSource;
	}
	
	public	void Update(){
		for(int i = 0; i < Input.touchCount; i++){
			if(Input.GetTouch(i).phase == TouchPhase.Began){								
				input_position = Input.GetTouch(i).position;
				// Each new touch marks only the first matching button in this order; the privacy
				// link and exit button count only while their objects are active, since AjustesGUI
				// may hide the link.
				if(boton_iniciar_partida.HitTest(input_position)){
					boton_iniciar_partida_pulsado = true;
				}else if(boton_logros.HitTest(input_position)){
					boton_logros_pulsado = true;
				}else if(guitext_politica_privacidad.HitTest(input_position) && guitext_politica_privacidad.gameObject.activeSelf){
					guitext_politica_privacidad_pulsado = true;
				}else if(boton_salir.HitTest(input_position) && boton_salir.gameObject.activeSelf){
					boton_salir_pulsado = true;
				}
			}
		}
		// Presses act on release, not on touch start; if several flags are set, start game wins
		// over achievements, privacy and exit.
		if(Input.touchCount == 0){
			if(boton_iniciar_partida_pulsado){
				boton_iniciar_partida_pulsado = false;
				StartCoroutine(CargarEscena("Menu_Armas"));
			}else if(boton_logros_pulsado){
				boton_logros_pulsado = false;				
				StartCoroutine(CargarEscena("Escena_Logros"));
			}else if(guitext_politica_privacidad_pulsado){
				guitext_politica_privacidad_pulsado = false; 
				Application.OpenURL("http://www.studio.example/politica-de-privacidad-apps.php");
			}else if(boton_salir_pulsado){
				Application.Quit();
			}
		}
	}
	
	public	void AjustesGUI(){
		guitext_boton_salir.text = TextoJuego.boton_salir;
		guitext_politica_privacidad.text = TextoJuego.politica_de_privacidad;
		if(VariablesGlobales.version == "Version_COMPLETA"){
			promocional_juegos.SetActive(false); 
			guitext_politica_privacidad.gameObject.SetActive(false);
		}
	}
	
	public	IEnumerator CargarEscena(string escena){
		// Later calls return at once, so repeated presses load only one scene.
		if(!cargando_escena){
			cargando_escena = true;
			// sonido botton
			efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1);
			gui_loading.SetActive(true);
			// Waits the clip's full length so the sound finishes before the scene changes, with
			// the loading indicator shown meanwhile.
			yield return new WaitForSeconds(efecto_sonido_boton.clip.length);
			Application.LoadLevel(escena);
		}
	}	

}
