/*
 * Shows a continue button and, once a touch that began on it ends with no fingers down, plays the
 * button sound, hides the button, shows the loading text and after one second loads the scene
 * named from the active challenge number.
 */
using UnityEngine;
using System.Collections;

public class EscenaPrecarga : MonoBehaviour {
	public	GUITexture boton_continuar;
	private	bool boton_continuar_pulsado;
	public	GUIText gui_loading;
	private	AudioSource efecto_sonido_boton;
	private	Vector2 input_position;

	public	void Awake(){
		efecto_sonido_boton = GetComponent(typeof(AudioSource)) as AudioSource;
	}	

	public	void Start(){	
		gui_loading.enabled = false;		
	}
	
	public	IEnumerator Continuar(){
		yield return new WaitForSeconds(1.0f);
		// With desafio_activo 2 this loads Escena_2.
		Application.LoadLevel("Escena_" + VariablesGlobales.desafio_activo);	
	}		
	
	public	void Update(){
		for(int i = 0; i < Input.touchCount; i++){
			if(Input.GetTouch(i).phase == TouchPhase.Began){				
				input_position = Input.GetTouch(i).position;
				if(boton_continuar.HitTest(input_position) && boton_continuar.gameObject.activeSelf){
					boton_continuar_pulsado = true;
				}
			}
		}
		if(Input.touchCount == 0 && boton_continuar_pulsado){
			boton_continuar_pulsado = false;
			efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1);
			boton_continuar.gameObject.SetActive(false);
			gui_loading.enabled = true;
			StartCoroutine(Continuar());
		}				
	}

}
