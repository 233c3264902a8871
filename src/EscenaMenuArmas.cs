/*
 * Runs a weapon upgrade menu: arrow buttons cycle through the weapon models, and six upgrade
 * buttons each spend 5000 of the saved money to raise one stat of the shown weapon by one bar.
 * Every level is stored in PlayerPrefs under a stat name plus the weapon index, and the per-weapon
 * default and limit tables fill in missing levels and cap purchases. Awake must run first, because
 * it seeds the saved levels and, through AjustarGUI, sets the key strings that Update reads. A
 * touch only records a flag, the matching action runs on a frame with no touches, and afterwards
 * the bars are recolored from the saved levels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class EscenaMenuArmas : MonoBehaviour
{
	/// <summary>
	/// Bar images for each stat, indexed from 0. DesactivarBarrasSobrantes reads ten entries from
	/// each of the six arrays, and ActualizarModificadorColorBarritas reads as many entries from
	/// all six as array_barras_mejoras_alcance holds, so every array needs at least that many.
	/// </summary>
	public GUITexture[] array_barras_mejoras_alcance;
	public GUITexture[] array_barras_mejoras_retroceso;
	public GUITexture[] array_barras_mejoras_ratio;
	public GUITexture[] array_barras_mejoras_damage;
	public GUITexture[] array_barras_mejoras_cargadores;
	public GUITexture[] array_barras_mejoras_manejo;
	public GUITexture boton_mejorar_alcance;
	public GUITexture boton_mejorar_retroceso;
	public GUITexture boton_mejorar_ratio;
	public GUITexture boton_mejorar_damage;
	public GUITexture boton_mejorar_cargadores;
	public GUITexture boton_mejorar_manejo;
	/// <summary>
	/// Each flag is set when a touch begins on its upgrade button and is cleared when that purchase
	/// runs on a frame with no touches.
	/// </summary>
	private bool boton_mejorar_alcance_pulsado;
	private bool boton_mejorar_retroceso_pulsado;
	private bool boton_mejorar_ratio_pulsado;
	private bool boton_mejorar_damage_pulsado;
	private bool boton_mejorar_cargadores_pulsado;
	private bool boton_mejorar_manejo_pulsado;
	/// <summary>
	/// PlayerPrefs keys for the shown weapon's level in each stat, such as
	/// NumeroBarrasMejorasAlcance3 for weapon 3. They stay null until
	/// ActualizarModificadorColorBarritas first runs.
	/// </summary>
	private string guardado_mejoras_alcance_arma_activa;
	private string guardado_mejoras_retroceso_arma_activa;
	private string guardado_mejoras_ratio_arma_activa;
	private string guardado_mejoras_damage_arma_activa;
	private string guardado_mejoras_cargadores_arma_activa;
	private string guardado_mejoras_manejo_arma_activa;
	/// <summary>
	/// Starting bar count for each weapon index, used whenever no level has been saved yet.
	/// </summary>
	private int[] array_barritas_por_defecto_alcance;
	private int[] array_barritas_por_defecto_retroceso;
	private int[] array_barritas_por_defecto_ratio;
	private int[] array_barritas_por_defecto_damage;
	private int[] array_barritas_por_defecto_cargadores;
	private int[] array_barritas_por_defecto_manejo;
	/// <summary>
	/// Highest bar count a purchase may reach for each weapon index; bars at or past this count are
	/// hidden.
	/// </summary>
	private int[] array_barritas_limite_alcance;
	private int[] array_barritas_limite_retroceso;
	private int[] array_barritas_limite_ratio;
	private int[] array_barritas_limite_damage;
	private int[] array_barritas_limite_cargadores;
	private int[] array_barritas_limite_manejo;
	public GameObject[] array_modelos_armas;
	public GUITexture boton_flecha_izquierda;
	public GUITexture boton_flecha_derecha;
	public GUIText letrero_unlock;
	private bool boton_flecha_izquierda_pulsado;
	private bool boton_flecha_derecha_pulsado;
	/// <summary>
	/// Index of the weapon on show, used for array_modelos_armas and for every default and limit
	/// table.
	/// </summary>
	private int contador;
	/// <summary>
	/// Guards CargarEscena so that a scene load starts only once.
	/// </summary>
	private bool cargando_escena;
	private AudioSource efecto_sonido_boton;
	private Vector2 input_position;
	public GUIText texto_dinero;
	public GUIText texto_experiencia;
	private bool boton_continuar_pulsado;
	public GUITexture boton_continuar;
	
	public EscenaMenuArmas()
	{
		// Each table has nine entries, one per weapon index. A default of 2 with a limit of 6
		// means four upgrades can be bought. Where both values are 0, as for most stats of indices
		// 6 and 7, the purchase check 0 < 0 fails, so that stat can never be upgraded.
		this.array_barritas_por_defecto_alcance = (new int[]{2, 4, 4, 4, 2, 6, 0, 0, 1});
		this.array_barritas_por_defecto_retroceso = (new int[]{5, 2, 4, 2, 3, 3, 0, 0, 0});
		this.array_barritas_por_defecto_ratio = (new int[]{3, 2, 2, 2, 3, 2, 0, 0, 1});
		this.array_barritas_por_defecto_damage = (new int[]{1, 2, 2, 3, 2, 4, 1, 1, 1});
		this.array_barritas_por_defecto_cargadores = (new int[]{1, 1, 1, 1, 1, 2, 0, 0, 0});
		this.array_barritas_por_defecto_manejo = (new int[]{4, 3, 3, 3, 5, 2, 0, 0, 0});
		this.array_barritas_limite_alcance = (new int[]{6, 8, 8, 8, 6, 10, 0, 0, 10});
		this.array_barritas_limite_retroceso = (new int[]{7, 8, 8, 7, 7, 7, 0, 0, 0});
		this.array_barritas_limite_ratio = (new int[]{9, 8, 8, 8, 10, 8, 0, 0, 10});
		this.array_barritas_limite_damage = (new int[]{7, 8, 8, 9, 8, 10, 10, 10, 10});
		this.array_barritas_limite_cargadores = (new int[]{6, 7, 8, 8, 7, 10, 0, 0, 0});
		this.array_barritas_limite_manejo = (new int[]{10, 8, 8, 8, 10, 7, 0, 0, 0});
	}
	
	public virtual void Awake()
	{
		// Writes the default level of every stat not yet saved; purchases from earlier visits are
		// kept.
		this.ResetearArmas();
		// Hides the bars past weapon 0's limits, which matches the model that is shown a few lines
		// below.
		this.DesactivarBarrasSobrantes(0);
		this.efecto_sonido_boton = (AudioSource)this.GetComponent(typeof(AudioSource));
		// Only the first model stays visible, in step with contador starting at 0.
		for (int i = 0; i < this.array_modelos_armas.Length; i++)
		{
			this.array_modelos_armas[i].SetActive(false);
		}
		this.array_modelos_armas[0].SetActive(true);
		this.letrero_unlock.gameObject.SetActive(false);
		this.LetrerosUnlock(0);
		this.texto_experiencia.text = "EXP: " + PlayerPrefs.GetInt("EXP");
		// Must run after ResetearArmas, because it sets the key strings that Update reads and
		// paints the bars of weapon 0.
		this.AjustarGUI();
	}
	
	public virtual void Update()
	{
		// A touch only records which button it began on; the action waits until every finger is
		// lifted.
		for (int i = 0; i < Input.touchCount; i++)
		{
			if (Input.GetTouch(i).phase == TouchPhase.Began)
			{
				this.input_position = Input.GetTouch(i).position;
				if (this.boton_continuar.HitTest(this.input_position))
				{
					this.boton_continuar_pulsado = true;
				}
				else if (this.boton_flecha_izquierda.HitTest(this.input_position))
				{
					this.boton_flecha_izquierda_pulsado = true;
				}
				else if (this.boton_flecha_derecha.HitTest(this.input_position))
				{
					this.boton_flecha_derecha_pulsado = true;
				}
				else if (this.boton_mejorar_alcance.HitTest(this.input_position) && PlayerPrefs.GetInt("DineroMejorasArmas") >= 5000 && PlayerPrefs.GetInt(this.guardado_mejoras_alcance_arma_activa, this.array_barritas_por_defecto_alcance[this.contador]) < this.array_barritas_limite_alcance[this.contador])
				{
					this.boton_mejorar_alcance_pulsado = true;
				}
				else if (this.boton_mejorar_retroceso.HitTest(this.input_position) && PlayerPrefs.GetInt("DineroMejorasArmas") >= 5000 && PlayerPrefs.GetInt(this.guardado_mejoras_retroceso_arma_activa, this.array_barritas_por_defecto_retroceso[this.contador]) < this.array_barritas_limite_retroceso[this.contador])
				{
					this.boton_mejorar_retroceso_pulsado = true;
				}
				else if (this.boton_mejorar_ratio.HitTest(this.input_position) && PlayerPrefs.GetInt("DineroMejorasArmas") >= 5000 && PlayerPrefs.GetInt(this.guardado_mejoras_ratio_arma_activa, this.array_barritas_por_defecto_ratio[this.contador]) < this.array_barritas_limite_ratio[this.contador])
				{
					this.boton_mejorar_ratio_pulsado = true;
				}
				else if (this.boton_mejorar_damage.HitTest(this.input_position) && PlayerPrefs.GetInt("DineroMejorasArmas") >= 5000 && PlayerPrefs.GetInt(this.guardado_mejoras_damage_arma_activa, this.array_barritas_por_defecto_damage[this.contador]) < this.array_barritas_limite_damage[this.contador])
				{
					this.boton_mejorar_damage_pulsado = true;
				}
				else if (this.boton_mejorar_cargadores.HitTest(this.input_position) && PlayerPrefs.GetInt("DineroMejorasArmas") >= 5000 && PlayerPrefs.GetInt(this.guardado_mejoras_cargadores_arma_activa, this.array_barritas_por_defecto_cargadores[this.contador]) < this.array_barritas_limite_cargadores[this.contador])
				{
					this.boton_mejorar_cargadores_pulsado = true;
				}
				else if (this.boton_mejorar_manejo.HitTest(this.input_position) && PlayerPrefs.GetInt("DineroMejorasArmas") >= 5000 && PlayerPrefs.GetInt(this.guardado_mejoras_manejo_arma_activa, this.array_barritas_por_defecto_manejo[this.contador]) < this.array_barritas_limite_manejo[this.contador])
				{
					this.boton_mejorar_manejo_pulsado = true;
				}
			}
		}
		// With several flags set, only the first in this order runs in a frame; the others stay
		// set and run on later frames with no touches, while the money still pays for them.
		if (Input.touchCount == 0)
		{
			// Continue takes priority over every other flag and is never cleared, so CargarEscena
			// is started again on each later frame without touches; the cargando_escena check
			// makes those extra starts do nothing.
			if (this.boton_continuar_pulsado)
			{
				this.StartCoroutine(this.CargarEscena("Menu_Seleccion_Escena"));
			}
			else if (this.boton_flecha_izquierda_pulsado)
			{
				this.efecto_sonido_boton.PlayOneShot(this.efecto_sonido_boton.clip, 1);
				this.boton_flecha_izquierda_pulsado = false;
				this.contador--;
				// Wraps from the first weapon to the last one.
				if (this.contador < 0)
				{
					this.DesactivarModelosArmas();
					this.contador = this.array_modelos_armas.Length - 1;
					// Recoloring before the model is shown also refreshes the key strings for the
					// new contador.
					this.ActualizarModificadorColorBarritas(this.contador);
					this.array_modelos_armas[this.contador].SetActive(true);
				}
				else
				{
					this.DesactivarModelosArmas();
					this.ActualizarModificadorColorBarritas(this.contador);
					this.array_modelos_armas[this.contador].SetActive(true);
				}
				// Hides the bars past the new weapon's limits and updates the unlock sign for it.
				this.DesactivarBarrasSobrantes(this.contador);
				this.LetrerosUnlock(this.contador);
			}
			else if (this.boton_flecha_derecha_pulsado)
			{
				this.efecto_sonido_boton.PlayOneShot(this.efecto_sonido_boton.clip, 1);
				this.boton_flecha_derecha_pulsado = false;
				Color color = this.boton_flecha_derecha.color;
				color.a = 0.6f;
				this.boton_flecha_derecha.color = color;
				this.contador++;
				// Wraps from the last weapon back to index 0.
				if (this.contador >= this.array_modelos_armas.Length)
				{
					this.DesactivarModelosArmas();
					this.contador = 0;
					this.ActualizarModificadorColorBarritas(this.contador);
					this.array_modelos_armas[this.contador].SetActive(true);
				}
				else
				{
					this.DesactivarModelosArmas();
					this.ActualizarModificadorColorBarritas(this.contador);
					this.array_modelos_armas[this.contador].SetActive(true);
				}
				this.DesactivarBarrasSobrantes(this.contador);
				this.LetrerosUnlock(this.contador);
			}
			else if (this.boton_mejorar_alcance_pulsado && PlayerPrefs.GetInt("DineroMejorasArmas") >= 5000)
			{
				this.boton_mejorar_alcance_pulsado = false;
				PlayerPrefs.SetInt("DineroMejorasArmas", PlayerPrefs.GetInt("DineroMejorasArmas") - 5000);
				// Reading with the default makes an unsaved level start from the table value
				// before one is added.
				PlayerPrefs.SetInt(this.guardado_mejoras_alcance_arma_activa, PlayerPrefs.GetInt(this.guardado_mejoras_alcance_arma_activa, this.array_barritas_por_defecto_alcance[this.contador]) + 1);
				this.ActualizarModificadorColorBarritas(this.contador);
			}
			else if (this.boton_mejorar_retroceso_pulsado && PlayerPrefs.GetInt("DineroMejorasArmas") >= 5000)
			{
				this.boton_mejorar_retroceso_pulsado = false;
				PlayerPrefs.SetInt("DineroMejorasArmas", PlayerPrefs.GetInt("DineroMejorasArmas") - 5000);
				PlayerPrefs.SetInt(this.guardado_mejoras_retroceso_arma_activa, PlayerPrefs.GetInt(this.guardado_mejoras_retroceso_arma_activa, this.array_barritas_por_defecto_retroceso[this.contador]) + 1);
				this.ActualizarModificadorColorBarritas(this.contador);
			}
			else if (this.boton_mejorar_ratio_pulsado && PlayerPrefs.GetInt("DineroMejorasArmas") >= 5000)
			{
				this.boton_mejorar_ratio_pulsado = false;
				PlayerPrefs.SetInt("DineroMejorasArmas", PlayerPrefs.GetInt("DineroMejorasArmas") - 5000);
				PlayerPrefs.SetInt(this.guardado_mejoras_ratio_arma_activa, PlayerPrefs.GetInt(this.guardado_mejoras_ratio_arma_activa, this.array_barritas_por_defecto_ratio[this.contador]) + 1);
				this.ActualizarModificadorColorBarritas(this.contador);
			}
			else if (this.boton_mejorar_damage_pulsado && PlayerPrefs.GetInt("DineroMejorasArmas") >= 5000)
			{
				this.boton_mejorar_damage_pulsado = false;
				PlayerPrefs.SetInt("DineroMejorasArmas", PlayerPrefs.GetInt("DineroMejorasArmas") - 5000);
				PlayerPrefs.SetInt(this.guardado_mejoras_damage_arma_activa, PlayerPrefs.GetInt(this.guardado_mejoras_damage_arma_activa, this.array_barritas_por_defecto_damage[this.contador]) + 1);
				this.ActualizarModificadorColorBarritas(this.contador);
			}
			else if (this.boton_mejorar_cargadores_pulsado && PlayerPrefs.GetInt("DineroMejorasArmas") >= 5000)
			{
				this.boton_mejorar_cargadores_pulsado = false;
				PlayerPrefs.SetInt("DineroMejorasArmas", PlayerPrefs.GetInt("DineroMejorasArmas") - 5000);
				PlayerPrefs.SetInt(this.guardado_mejoras_cargadores_arma_activa, PlayerPrefs.GetInt(this.guardado_mejoras_cargadores_arma_activa, this.array_barritas_por_defecto_cargadores[this.contador]) + 1);
				Debug.Log(PlayerPrefs.GetInt(this.guardado_mejoras_manejo_arma_activa));
				this.ActualizarModificadorColorBarritas(this.contador);
			}
			else if (this.boton_mejorar_manejo_pulsado && PlayerPrefs.GetInt("DineroMejorasArmas") >= 5000)
			{
				this.boton_mejorar_manejo_pulsado = false;
				PlayerPrefs.SetInt("DineroMejorasArmas", PlayerPrefs.GetInt("DineroMejorasArmas") - 5000);
				PlayerPrefs.SetInt(this.guardado_mejoras_manejo_arma_activa, PlayerPrefs.GetInt(this.guardado_mejoras_manejo_arma_activa, this.array_barritas_por_defecto_manejo[this.contador]) + 1);
				Debug.Log(PlayerPrefs.GetInt(this.guardado_mejoras_manejo_arma_activa));
				this.ActualizarModificadorColorBarritas(this.contador);
			}
		}
		// The money text and the button alpha are refreshed every frame, so they follow each
		// purchase at once.
		this.texto_dinero.text = "MONEY: " + PlayerPrefs.GetInt("DineroMejorasArmas") + "$";
		// Buttons look enabled at alpha 0.7 or dimmed at 0.3 based on money alone; the level limit
		// is checked only when a button is pressed.
		if (PlayerPrefs.GetInt("DineroMejorasArmas") >= 5000)
		{
			this.ActivarBotonesComprar();
		}
		else
		{
			this.DesactivarBotonesComprar();
		}
	}
	
	/// <summary>
	/// Shows the unlock sign for weapons 2 to 5 until EXP passes their threshold; other indices
	/// never show it. The test is strictly greater, so exactly 10000 EXP still shows UNLOCK 10000
	/// EXP for weapon 2.
	/// </summary>
	public virtual void LetrerosUnlock(int n_arma)
	{
		if (n_arma == 0 || n_arma == 1)
		{
			this.letrero_unlock.gameObject.SetActive(false);
		}
		else if (n_arma == 2)
		{
			if (PlayerPrefs.GetInt("EXP") > 10000)
			{
				this.letrero_unlock.gameObject.SetActive(false);
			}
			else
			{
				this.letrero_unlock.gameObject.SetActive(true);
				this.letrero_unlock.text = "UNLOCK 10000 EXP";
			}
		}
		else if (n_arma == 3)
		{
			if (PlayerPrefs.GetInt("EXP") > 20000)
			{
				this.letrero_unlock.gameObject.SetActive(false);
			}
			else
			{
				this.letrero_unlock.gameObject.SetActive(true);
				this.letrero_unlock.text = "UNLOCK 20000 EXP";
			}
		}
		else if (n_arma == 4)
		{
			if (PlayerPrefs.GetInt("EXP") > 30000)
			{
				this.letrero_unlock.gameObject.SetActive(false);
			}
			else
			{
				this.letrero_unlock.gameObject.SetActive(true);
				this.letrero_unlock.text = "UNLOCK 30000 EXP";
			}
		}
		else if (n_arma == 5)
		{
			if (PlayerPrefs.GetInt("EXP") > 50000)
			{
				this.letrero_unlock.gameObject.SetActive(false);
			}
			else
			{
				this.letrero_unlock.gameObject.SetActive(true);
				this.letrero_unlock.text = "UNLOCK 50000 EXP";
			}
		}
		else
		{
			this.letrero_unlock.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Hides every model so that only the one activated next is visible.
	/// </summary>
	public virtual void DesactivarModelosArmas()
	{
		for (int i = 0; i < this.array_modelos_armas.Length; i++)
		{
			this.array_modelos_armas[i].SetActive(false);
		}
	}
	
	/// <summary>
	/// Keeps each button's RGB and changes only its alpha. Color is a struct, so it is copied,
	/// edited and assigned back.
	/// </summary>
	public virtual void ActivarBotonesComprar()
	{
		Color color = this.boton_mejorar_alcance.color;
		color.a = 0.7f;
		this.boton_mejorar_alcance.color = color;
		Color color2 = this.boton_mejorar_retroceso.color;
		color2.a = 0.7f;
		this.boton_mejorar_retroceso.color = color2;
		Color color3 = this.boton_mejorar_ratio.color;
		color3.a = 0.7f;
		this.boton_mejorar_ratio.color = color3;
		Color color4 = this.boton_mejorar_damage.color;
		color4.a = 0.7f;
		this.boton_mejorar_damage.color = color4;
		Color color5 = this.boton_mejorar_cargadores.color;
		color5.a = 0.7f;
		this.boton_mejorar_cargadores.color = color5;
		Color color6 = this.boton_mejorar_manejo.color;
		color6.a = 0.7f;
		this.boton_mejorar_manejo.color = color6;
	}
	
	public virtual void DesactivarBotonesComprar()
	{
		Color color = this.boton_mejorar_alcance.color;
		color.a = 0.3f;
		this.boton_mejorar_alcance.color = color;
		Color color2 = this.boton_mejorar_retroceso.color;
		color2.a = 0.3f;
		this.boton_mejorar_retroceso.color = color2;
		Color color3 = this.boton_mejorar_ratio.color;
		color3.a = 0.3f;
		this.boton_mejorar_ratio.color = color3;
		Color color4 = this.boton_mejorar_damage.color;
		color4.a = 0.3f;
		this.boton_mejorar_damage.color = color4;
		Color color5 = this.boton_mejorar_cargadores.color;
		color5.a = 0.3f;
		this.boton_mejorar_cargadores.color = color5;
		Color color6 = this.boton_mejorar_manejo.color;
		color6.a = 0.3f;
		this.boton_mejorar_manejo.color = color6;
	}
	
	/// <summary>
	/// Builds the six keys from contador but takes the defaults from numero_arma. Callers pass
	/// contador, or 0 from AjustarGUI while contador is still 0, so the two match.
	/// </summary>
	public virtual void ActualizarModificadorColorBarritas(int numero_arma)
	{
		this.guardado_mejoras_alcance_arma_activa = "NumeroBarrasMejorasAlcance" + this.contador.ToString();
		this.guardado_mejoras_retroceso_arma_activa = "NumeroBarrasMejorasRetroceso" + this.contador.ToString();
		this.guardado_mejoras_ratio_arma_activa = "NumeroBarrasMejorasRatio" + this.contador.ToString();
		this.guardado_mejoras_damage_arma_activa = "NumeroBarrasMejorasDamage" + this.contador.ToString();
		this.guardado_mejoras_cargadores_arma_activa = "NumeroBarrasMejorasCargadores" + this.contador.ToString();
		this.guardado_mejoras_manejo_arma_activa = "NumeroBarrasMejorasManejo" + this.contador.ToString();
		int barritas_alcance_activa = PlayerPrefs.GetInt(this.guardado_mejoras_alcance_arma_activa, this.array_barritas_por_defecto_alcance[numero_arma]);
		int barritas_retroceso_activa = PlayerPrefs.GetInt(this.guardado_mejoras_retroceso_arma_activa, this.array_barritas_por_defecto_retroceso[numero_arma]);
		int barritas_ratio_activa = PlayerPrefs.GetInt(this.guardado_mejoras_ratio_arma_activa, this.array_barritas_por_defecto_ratio[numero_arma]);
		int barritas_damage_activa = PlayerPrefs.GetInt(this.guardado_mejoras_damage_arma_activa, this.array_barritas_por_defecto_damage[numero_arma]);
		int barritas_cargadores_activa = PlayerPrefs.GetInt(this.guardado_mejoras_cargadores_arma_activa, this.array_barritas_por_defecto_cargadores[numero_arma]);
		int barritas_manejo_activa = PlayerPrefs.GetInt(this.guardado_mejoras_manejo_arma_activa, this.array_barritas_por_defecto_manejo[numero_arma]);
		// Bars below the saved level turn white and the rest turn black. For example, weapon 1
		// recoil at its default of 2 gives white for indices 0 and 1 and black from 2 on. Bars
		// hidden by DesactivarBarrasSobrantes are still recolored.
		for (int i = 0; i < this.array_barras_mejoras_alcance.Length; i++)
		{
			if (i < barritas_alcance_activa)
			{
				this.array_barras_mejoras_alcance[i].color = Color.white;
			}
			else
			{
				this.array_barras_mejoras_alcance[i].color = Color.black;
			}
			if (i < barritas_retroceso_activa)
			{
				this.array_barras_mejoras_retroceso[i].color = Color.white;
			}
			else
			{
				this.array_barras_mejoras_retroceso[i].color = Color.black;
			}
			if (i < barritas_ratio_activa)
			{
				this.array_barras_mejoras_ratio[i].color = Color.white;
			}
			else
			{
				this.array_barras_mejoras_ratio[i].color = Color.black;
			}
			if (i < barritas_damage_activa)
			{
				this.array_barras_mejoras_damage[i].color = Color.white;
			}
			else
			{
				this.array_barras_mejoras_damage[i].color = Color.black;
			}
			if (i < barritas_cargadores_activa)
			{
				this.array_barras_mejoras_cargadores[i].color = Color.white;
			}
			else
			{
				this.array_barras_mejoras_cargadores[i].color = Color.black;
			}
			if (i < barritas_manejo_activa)
			{
				this.array_barras_mejoras_manejo[i].color = Color.white;
			}
			else
			{
				this.array_barras_mejoras_manejo[i].color = Color.black;
			}
		}
	}
	
	/// <summary>
	/// Each stat's bar i is shown only when i is below that weapon's limit. For example, the weapon
	/// 5 range limit of 10 shows all ten bars, while weapon 6 shows only damage bars, since its
	/// other limits are 0.
	/// </summary>
	public virtual void DesactivarBarrasSobrantes(int numero_arma)
	{
		// Assumes exactly ten bars per stat; a shorter array would throw an
		// IndexOutOfRangeException.
		for (int i = 0; i < 10; i++)
		{
			if (i >= this.array_barritas_limite_alcance[numero_arma])
			{
				this.array_barras_mejoras_alcance[i].gameObject.SetActive(false);
			}
			else
			{
				this.array_barras_mejoras_alcance[i].gameObject.SetActive(true);
			}
		}
		for (int j = 0; j < 10; j++)
		{
			if (j >= this.array_barritas_limite_retroceso[numero_arma])
			{
				this.array_barras_mejoras_retroceso[j].gameObject.SetActive(false);
			}
			else
			{
				this.array_barras_mejoras_retroceso[j].gameObject.SetActive(true);
			}
		}
		for (int k = 0; k < 10; k++)
		{
			if (k >= this.array_barritas_limite_ratio[numero_arma])
			{
				this.array_barras_mejoras_ratio[k].gameObject.SetActive(false);
			}
			else
			{
				this.array_barras_mejoras_ratio[k].gameObject.SetActive(true);
			}
		}
		for (int l = 0; l < 10; l++)
		{
			if (l >= this.array_barritas_limite_damage[numero_arma])
			{
				this.array_barras_mejoras_damage[l].gameObject.SetActive(false);
			}
			else
			{
				this.array_barras_mejoras_damage[l].gameObject.SetActive(true);
			}
		}
		for (int m = 0; m < 10; m++)
		{
			if (m >= this.array_barritas_limite_cargadores[numero_arma])
			{
				this.array_barras_mejoras_cargadores[m].gameObject.SetActive(false);
			}
			else
			{
				this.array_barras_mejoras_cargadores[m].gameObject.SetActive(true);
			}
		}
		for (int n = 0; n < 10; n++)
		{
			if (n >= this.array_barritas_limite_manejo[numero_arma])
			{
				this.array_barras_mejoras_manejo[n].gameObject.SetActive(false);
			}
			else
			{
				this.array_barras_mejoras_manejo[n].gameObject.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Writes the defaults for every weapon, keeping the levels already saved. Each default table
	/// must have at least as many entries as there are models.
	/// </summary>
	public virtual void ResetearArmas()
	{
		int i;
		// Each key is written back with GetInt's result, which is the stored value when one exists
		// and the table entry otherwise.
		for (i = 0; i < this.array_modelos_armas.Length; i++)
		{
			PlayerPrefs.SetInt("NumeroBarrasMejorasAlcance" + i.ToString(), PlayerPrefs.GetInt("NumeroBarrasMejorasAlcance" + i.ToString(), this.array_barritas_por_defecto_alcance[i]));
			PlayerPrefs.SetInt("NumeroBarrasMejorasRetroceso" + i.ToString(), PlayerPrefs.GetInt("NumeroBarrasMejorasRetroceso" + i.ToString(), this.array_barritas_por_defecto_retroceso[i]));
			PlayerPrefs.SetInt("NumeroBarrasMejorasRatio" + i.ToString(), PlayerPrefs.GetInt("NumeroBarrasMejorasRatio" + i.ToString(), this.array_barritas_por_defecto_ratio[i]));
			PlayerPrefs.SetInt("NumeroBarrasMejorasDamage" + i.ToString(), PlayerPrefs.GetInt("NumeroBarrasMejorasDamage" + i.ToString(), this.array_barritas_por_defecto_damage[i]));
			PlayerPrefs.SetInt("NumeroBarrasMejorasCargadores" + i.ToString(), PlayerPrefs.GetInt("NumeroBarrasMejorasCargadores" + i.ToString(), this.array_barritas_por_defecto_cargadores[i]));
			PlayerPrefs.SetInt("NumeroBarrasMejorasManejo" + i.ToString(), PlayerPrefs.GetInt("NumeroBarrasMejorasManejo" + i.ToString(), this.array_barritas_por_defecto_manejo[i]));
		}
	}
	
	public virtual void AjustarGUI()
	{
		this.ActualizarModificadorColorBarritas(0);
	}
	
	/// <summary>
	/// Plays the click, waits for the clip's length so the sound is heard, and then loads the
	/// scene.
	/// </summary>
	public virtual IEnumerator CargarEscena(string escena)
	{
		if (!this.cargando_escena)
		{
			this.cargando_escena = true;
			this.efecto_sonido_boton.PlayOneShot(this.efecto_sonido_boton.clip, 1);
			yield return new WaitForSeconds(this.efecto_sonido_boton.clip.length);
			Application.LoadLevel(escena);
		}
	}
}
