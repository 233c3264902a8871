/*
 * Holds the player's health, applies incoming hits and ends the match on death. Start adds the
 * audio sources and gathers the control, look, shooting and camera components that Dead later
 * switches off. Each hit shows the damage overlay, plays the impact sound and pushes back
 * regeneration, which Update runs every frame while the player lives. When hp drops to zero, Dead
 * disables input and weapons, turns on the camera death effect and starts the FinalizarPartida
 * coroutine on GameLogic.
 */
using System;
using UnityEngine;

[Serializable]
public class DamageManagerPlayer : MonoBehaviour
{
	public AudioClip clip_impact;

	public AudioClip clip_muerte;

	private AudioSource sound_impact;

	private AudioSource sound_muerte;

	public float hp;

	public float hp_original;

	/// <summary>
	/// Time.time after which regeneration may start; each hit moves it forward.
	/// </summary>
	private float tiempo_restaurar_salud;

	private float retardo_restaurar_salud;

	private bool muerto;

	public GameObject GUIMuertePlayer;

	public GameObject weapons;

	private GUIDamage script_gui_damage;

	private ControlPlayer script_player_control;

	private MouseLook script_mouse_look_player;

	private MouseLook script_mouse_look_camara;

	private GameLogic script_gamelogic;

	private EfectoMuerteCamara script_camara_player;

	private DisparoSelectivo script_disparo_selectivo;

	private CharacterController controller;

	public DamageManagerPlayer()
	{
		retardo_restaurar_salud = 4f;
	}

	public virtual float GetHp()
	{
		return hp;
	}

	/// <summary>
	/// Does not clear muerto, so a dead player keeps ignoring damage and regeneration.
	/// </summary>
	public virtual void RestaurarHp()
	{
		hp = hp_original;
	}

	public virtual void Start()
	{
		if (clip_muerte)
		{
			sound_muerte = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
			sound_muerte.rolloffMode = AudioRolloffMode.Linear;
			sound_muerte.volume = 0.8f;
			sound_muerte.clip = clip_muerte;
			sound_muerte.loop = false;
			sound_muerte.playOnAwake = false;
		}
		if (clip_impact)
		{
			sound_impact = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
			sound_impact.rolloffMode = AudioRolloffMode.Linear;
			sound_impact.volume = 0.8f;
			sound_impact.clip = clip_impact;
			sound_impact.loop = false;
		}
		script_gui_damage = (GUIDamage)GameObject.Find("GUIDamage").GetComponent(typeof(GUIDamage));
		script_player_control = (ControlPlayer)GetComponent(typeof(ControlPlayer));
		script_mouse_look_camara = (MouseLook)Camera.main.GetComponent(typeof(MouseLook));
		script_mouse_look_player = (MouseLook)GetComponent(typeof(MouseLook));
		script_gamelogic = (GameLogic)GameObject.Find("GameLogic").GetComponent(typeof(GameLogic));
		script_camara_player = (EfectoMuerteCamara)Camera.main.GetComponent(typeof(EfectoMuerteCamara));
		script_disparo_selectivo = (DisparoSelectivo)GetComponent(typeof(DisparoSelectivo));
		controller = (CharacterController)GetComponent(typeof(CharacterController));
		// The death camera effect stays off until Dead enables it.
		script_camara_player.enabled = false;
	}

	public virtual void Update()
	{
		if (!muerto)
		{
			RestaurarSaludPlayer();
		}
	}

	public virtual void ApplyDamage(float damage)
	{
		// A dead player takes no more hits, so Dead and its effects run only once.
		if (muerto)
		{
			return;
		}
		script_gui_damage.ShowGUIDamage();
		sound_impact.PlayOneShot(sound_impact.clip);
		// A hit at time 10 with the 4 second delay blocks healing until time 14.
		tiempo_restaurar_salud = Time.time + retardo_restaurar_salud;
		if (VariablesGlobales.ventaja_2_adquirida)
		{
			// With that flag set, a 50 point hit becomes 40.
			damage *= 0.8f;
		}
		hp -= damage;
		// The test is negated, so exactly zero hp also counts as death.
		if (!(hp > 0f))
		{
			hp = 0;
			Dead();
		}
	}

	public virtual void Dead()
	{
		muerto = true;
		GUIMuertePlayer.SetActive(true);
		script_player_control.enabled = false;
		script_mouse_look_camara.enabled = false;
		script_mouse_look_player.enabled = false;
		script_disparo_selectivo.enabled = false;
		controller.enabled = false;
		weapons.SetActive(false);
		script_camara_player.enabled = true;
		script_camara_player.SetActivarTraslacionCamara(true);
		StartCoroutine(script_gamelogic.FinalizarPartida());
	}

	public virtual void RestaurarSaludPlayer()
	{
		// Heals 300 hp per second once the delay has passed, up to hp_original.
		if (!(hp >= hp_original) && !(tiempo_restaurar_salud >= Time.time))
		{
			// At 60 fps this adds about 5 per frame, so a player at 40 of 100 is full in 0.2
			// seconds.
			hp += 300f * Time.deltaTime;
			if (hp > hp_original)
			{
				hp = hp_original;
			}
		}
	}
}
