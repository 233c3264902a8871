/*
 * Runs a challenge selection menu. A touch on an active challenge button is recorded, and once
 * every finger is lifted an unlocked challenge stores its index in
 * VariablesGlobales.desafio_activo and loads Escena_Precarga. Whether a challenge is unlocked
 * depends on the saved EXP.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class EscenaMenuDesafios : MonoBehaviour
{
	public GUITexture[] botones_desafios;
	private bool[] botones_desafios_pulsados;
	private int desafio_activo;
	public GameObject gui_loading;
	public GUIText letrero_unlock_escena_1;
	public GUIText letrero_unlock_escena_2;
	private bool cargando_escena;
	private AudioSource efecto_sonido_boton;
	private Vector2 input_position;
	
	public virtual void Awake()
	{
		this.efecto_sonido_boton = (AudioSource)this.GetComponent(typeof(AudioSource));
	}
	
	public virtual void Start()
	{
		this.LetrerosUnlock();
		// Sized to match the buttons. Update indexes it by button, so it must exist before the
		// first Update runs.
		this.botones_desafios_pulsados = new bool[this.botones_desafios.Length];
	}
	
	public virtual void Update()
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			if (Input.GetTouch(i).phase == TouchPhase.Began)
			{
				this.input_position = Input.GetTouch(i).position;
				for (int j = 0; j < this.botones_desafios.Length; j++)
				{
					if (this.botones_desafios[j].HitTest(this.input_position) && this.botones_desafios[j].gameObject.activeSelf)
					{
						this.botones_desafios_pulsados[j] = true;
					}
				}
			}
		}
		if (Input.touchCount == 0)
		{
			for (int k = 0; k < this.botones_desafios.Length; k++)
			{
				// The flag of a locked challenge is not cleared, so pressing it does nothing.
				if (this.botones_desafios_pulsados[k] && this.DesafioDesbloqueado(k))
				{
					this.botones_desafios_pulsados[k] = false;
					VariablesGlobales.desafio_activo = k;
					this.StartCoroutine(this.CargarEscena("Escena_Precarga"));
				}
			}
		}
	}
	
	/// <summary>
	/// Challenge 0 is always open, challenge 1 needs EXP above 30000 and challenge 2 needs EXP
	/// above 50000; any other index is locked.
	/// </summary>
	public virtual bool DesafioDesbloqueado(int d)
	{
		bool desbloqueado = false;
		if (d == 0)
		{
			desbloqueado = true;
		}
		else if (d == 1)
		{
			if (PlayerPrefs.GetInt("EXP") > 30000)
			{
				desbloqueado = true;
			}
			else
			{
				desbloqueado = false;
			}
		}
		else if (d == 2)
		{
			if (PlayerPrefs.GetInt("EXP") > 50000)
			{
				desbloqueado = true;
			}
			else
			{
				desbloqueado = false;
			}
		}
		return desbloqueado;
	}
	
	/// <summary>
	/// Only hides signs; the sign for a challenge that is still locked is left as it was set in the
	/// scene.
	/// </summary>
	public virtual void LetrerosUnlock()
	{
		if (PlayerPrefs.GetInt("EXP") > 30000)
		{
			this.letrero_unlock_escena_1.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("EXP") > 50000)
		{
			this.letrero_unlock_escena_2.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Shows the loading screen and waits for the click's length before loading; cargando_escena
	/// makes later calls do nothing.
	/// </summary>
	public virtual IEnumerator CargarEscena(string escena)
	{
		if (!this.cargando_escena)
		{
			this.cargando_escena = true;
			this.efecto_sonido_boton.PlayOneShot(this.efecto_sonido_boton.clip, 1);
			this.gui_loading.SetActive(true);
			yield return new WaitForSeconds(this.efecto_sonido_boton.clip.length);
			Application.LoadLevel(escena);
		}
	}
	public EscenaMenuDesafios()
	{
	}
}
