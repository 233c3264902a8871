/*
 * Builds the end-of-match results screen: Start awards experience by wave reached, converts it
 * into weapon-upgrade money, adds both to totals stored in PlayerPrefs, keeps the best wave per
 * challenge, then writes labels, values and the challenge image. Awake restores time scale and
 * volume to 1 and turns menu music back on. A back touch, acted on after every finger lifts, plays
 * the button sound and loads the interstitial scene.
 */
using UnityEngine;
using System.Collections;

public class EscenaResultadoPartida : MonoBehaviour {
	public	GUITexture boton_atras;
	public	GUIText guitext_texto_oleada_conseguida;
	public	GUIText guitext_texto_record_oleada;
	public	GUIText guitext_texto_enemigos_zombies_eliminados;
	public	GUIText guitext_texto_enemigos_big_zombies_eliminados;
	public	GUIText guitext_texto_enemigos_boss_zombies_eliminados;
	public	GUIText guitext_texto_dinero_mejora_armas_conseguido;
	public	GUIText guitext_texto_dinero_mejora_armas_total;
	public	GUIText guitext_texto_experiencia_conseguida;
	public	GUIText guitext_texto_experiencia_total;
	public	GUIText guitext_valor_oleada_conseguida;
	public	GUIText guitext_valor_record_oleada;
	public	GUIText guitext_valor_enemigos_zombies_eliminados;
	public	GUIText guitext_valor_enemigos_big_zombies_eliminados;
	public	GUIText guitext_valor_enemigos_boss_zombies_eliminados;
	public	GUIText guitext_valor_dinero_mejora_armas_conseguido;
	public	GUIText guitext_valor_dinero_mejora_armas_total;
	public	GUIText guitext_valor_experiencia_conseguida;
	public	GUIText guitext_valor_experiencia_total;
	public	GUITexture guitexture_escenario;
	public	Texture2D[] array_texturas_escenarios;
	private	bool boton_atras_pulsado;
	private	int experiencia_total;
	private	int experiencia_conseguida;
	private	int dinero_mejoras_armas_total;
	private	int dinero_mejoras_armas_conseguido;
	private	AudioSource efecto_sonido_boton;
	private	bool cargando_escena = false;	
	private	Vector2 input_position;	
	
	public	void Awake(){
		VariablesGlobales.reproducir_musica_menus = true;
		Time.timeScale = 1.0f;
		AudioListener.volume = 1.0f;
		efecto_sonido_boton = GetComponent(typeof(AudioSource)) as AudioSource;		
	}
	
	public 	void Start(){
		// Order matters: money is derived from experiencia_conseguida, and AjustarGUI reads the
		// totals and the record these calls have just stored.
		EstablecerExperiencia();
		EstablecerDineroMejorasArmas();
		EstablecerRecordEscenario();
		AjustarGUI();
		EstablecerTexturaEscenario();
	}
	
	public	void Update(){
		for(int i = 0; i < Input.touchCount; i++){
			if(Input.GetTouch(i).phase == TouchPhase.Began){						
				input_position = Input.GetTouch(i).position;
				if(boton_atras.HitTest(input_position)){
					boton_atras_pulsado = true;
				}
			}		
		}
		if(Input.touchCount == 0){
			// The flag is never cleared here, so each frame without touches starts CargarEscena
			// again; cargando_escena makes all but the first return at once.
			if(boton_atras_pulsado){
				StartCoroutine(CargarEscena("Escena_Intermedia_Intersticial"));
			} 
		}
	}
	
	public	void EstablecerTexturaEscenario(){
		// desafio_activo indexes the texture array directly, so every challenge number needs a
		// texture at that position.
		guitexture_escenario.texture = array_texturas_escenarios[VariablesGlobales.desafio_activo];
	}
	
	public	void EstablecerExperiencia(){
		// The rate per wave steps up with the wave count: wave 4 gives 200, wave 7 gives 700, wave
		// 12 gives 2400, and wave 0 gives 0.
		if(VariablesGlobales.numero_oleada <= 5){
			experiencia_conseguida = VariablesGlobales.numero_oleada * 50;
		}else if(VariablesGlobales.numero_oleada > 5 && VariablesGlobales.numero_oleada <= 10){
			experiencia_conseguida = VariablesGlobales.numero_oleada * 100;
		}else{
			experiencia_conseguida = VariablesGlobales.numero_oleada * 200;
		}
		// A missing key reads as 0, so the first result starts the total from nothing; the total
		// is read back after storing.
		PlayerPrefs.SetInt("EXP", PlayerPrefs.GetInt("EXP")+experiencia_conseguida);
		experiencia_total = PlayerPrefs.GetInt("EXP");
	}
	
	public	void EstablecerDineroMejorasArmas(){
		// Five money per experience point, so 700 EXP yields 3500.
		dinero_mejoras_armas_conseguido = experiencia_conseguida * 5;
		PlayerPrefs.SetInt("DineroMejorasArmas", PlayerPrefs.GetInt("DineroMejorasArmas")+dinero_mejoras_armas_conseguido);
		dinero_mejoras_armas_total = PlayerPrefs.GetInt("DineroMejorasArmas");
	}
	
	public	void EstablecerRecordEscenario(){
		// Each challenge has its own record key, and only a strictly higher wave replaces it.
		if(VariablesGlobales.numero_oleada > PlayerPrefs.GetInt("Record_Escenario_" + VariablesGlobales.desafio_activo)){
			PlayerPrefs.SetInt("Record_Escenario_" + VariablesGlobales.desafio_activo, VariablesGlobales.numero_oleada);
		}
	}
	
	public	void AjustarGUI(){
		guitext_texto_oleada_conseguida.text = "Wave: ";
		guitext_texto_record_oleada.text = "You wave score: ";
		guitext_texto_enemigos_zombies_eliminados.text = "Zombies: ";
		guitext_texto_enemigos_big_zombies_eliminados.text = "Big Zombies: ";
		guitext_texto_enemigos_boss_zombies_eliminados.text = "Boss Zombies: ";
		guitext_texto_dinero_mejora_armas_conseguido.text = "Won Money";
		guitext_texto_dinero_mejora_armas_total.text = "Total Money";
		guitext_texto_experiencia_conseguida.text = "Won EXP: ";
		guitext_texto_experiencia_total.text = "Total EXP: ";
		
		guitext_valor_oleada_conseguida.text = VariablesGlobales.numero_oleada.ToString();
		// Shows the stored record, which already includes this match if it set a new one.
		guitext_valor_record_oleada.text = PlayerPrefs.GetInt("Record_Escenario_" + VariablesGlobales.desafio_activo).ToString();
		guitext_valor_enemigos_zombies_eliminados.text = VariablesGlobales.numero_total_enemigos_tipo_1_eliminados.ToString();
		guitext_valor_enemigos_big_zombies_eliminados.text = VariablesGlobales.numero_total_enemigos_tipo_2_eliminados.ToString();
		guitext_valor_enemigos_boss_zombies_eliminados.text = VariablesGlobales.numero_total_enemigos_tipo_3_eliminados.ToString();
		guitext_valor_dinero_mejora_armas_conseguido.text = dinero_mejoras_armas_conseguido.ToString();
		guitext_valor_dinero_mejora_armas_total.text = dinero_mejoras_armas_total.ToString();
		guitext_valor_experiencia_conseguida.text = experiencia_conseguida.ToString();
		guitext_valor_experiencia_total.text = experiencia_total.ToString();
	}
	
	public	IEnumerator CargarEscena(string escena){
		if(!cargando_escena){
			cargando_escena = true;
			// sonido botton
			efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1);
			// Waits for the click sound to finish before switching scenes.
			yield return new WaitForSeconds(efecto_sonido_boton.clip.length);
			Application.LoadLevel(escena);
		}
	}	

}
