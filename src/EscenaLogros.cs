/*
 * Shows the saved wave score of three scenarios and goes back to another scene when a back button
 * is touched. Start fills the texts from PlayerPrefs, Update watches the touches, and the scene
 * load waits for the button sound to finish.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class EscenaLogros : MonoBehaviour
{
	public GUITexture boton_atras;
	private bool boton_atras_pulsado;
	public GUIText guitext_texto_record_escenario_0;
	public GUIText guitext_texto_record_escenario_1;
	public GUIText guitext_texto_record_escenario_2;
	public GUIText guitext_valor_record_escenario_0;
	public GUIText guitext_valor_record_escenario_1;
	public GUIText guitext_valor_record_escenario_2;
	private AudioSource efecto_sonido_boton;
	private bool cargando_escena;
	private Vector2 input_position;

	public EscenaLogros() : base()
	{
	}

	public virtual void Awake()
	{
		efecto_sonido_boton = (AudioSource)GetComponent(typeof(AudioSource));
	}

	public virtual void Start()
	{
		AjustarGUI();
	}

	public virtual void Update()
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			if (Input.GetTouch(i).phase == TouchPhase.Began)
			{
				input_position = Input.GetTouch(i).position;
				// A touch only arms the button when it begins on it. The scene changes on the
				// first frame with no touches left, so the load happens on release.
				if (boton_atras.HitTest(input_position))
				{
					boton_atras_pulsado = true;
				}
			}
		}
		if (Input.touchCount == 0 && boton_atras_pulsado)
		{
			StartCoroutine(CargarEscena("Escena_Intermedia_Intersticial"));
		}
	}

	public virtual void AjustarGUI()
	{
		guitext_texto_record_escenario_0.text = "Wave score: ";
		guitext_texto_record_escenario_1.text = "Wave score: ";
		guitext_texto_record_escenario_2.text = "Wave score: ";
		// GetInt returns 0 for a key that was never saved, so an unplayed scenario shows 0.
		guitext_valor_record_escenario_0.text = PlayerPrefs.GetInt("Record_Escenario_0").ToString();
		guitext_valor_record_escenario_1.text = PlayerPrefs.GetInt("Record_Escenario_1").ToString();
		guitext_valor_record_escenario_2.text = PlayerPrefs.GetInt("Record_Escenario_2").ToString();
	}

	public virtual IEnumerator CargarEscena(string escena)
	{
		// After release, Update starts this coroutine on every frame. The flag makes all but the
		// first return at once, so the sound and the load happen only once.
		if (!cargando_escena)
		{
			cargando_escena = true;
			efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1);
			yield return new WaitForSeconds(efecto_sonido_boton.clip.length);
			Application.LoadLevel(escena);
		}
	}
}
