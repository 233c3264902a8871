/*
 * A turret that shoots enemies straight ahead of it. Each frame ActivarFuego raycasts forward, and
 * hitting an Enemy turns on automatic fire at that target. fireEnemy then shoots at a fixed rate,
 * and DesactivarFuegoAutomatico turns fire off four seconds after the latest sighting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class IATorreta : MonoBehaviour
{
	public GameObject punto_disparo;
	private AudioSource fire_sound;
	private float next_fire;
	public float ratio_fire;
	private bool activar_fire_automatico;
	private bool desactivando_fuego_automatico;
	private int numero_desactivaciones;
	public int damage_weapon;
	private PoolManager script_pool_manager;
	private GameObject objetivo;
	private int alcance_torreta = 50;
	private RaycastHit hit;

	public IATorreta() : base()
	{
	}

	public virtual void Start()
	{
		script_pool_manager = (PoolManager)GameObject.Find("PoolManager").GetComponent(typeof(PoolManager));
		fire_sound = (AudioSource)GetComponent(typeof(AudioSource));
	}

	public virtual void OnEnable()
	{
		StartCoroutine(DesactivarFuegoAutomatico());
	}

	public virtual void Update()
	{
		ActivarFuego();
		if (activar_fire_automatico)
		{
			fireEnemy();
		}
	}

	public virtual void ActivarFuego()
	{
		Vector3 adelante = transform.TransformDirection(Vector3.forward);
		// The ray reaches alcance_torreta (50) units. Each frame it hits an enemy starts a new
		// four-second timer, so fire lasts while the enemy stays in line.
		if (Physics.Raycast(transform.position, adelante, out hit, alcance_torreta) && hit.collider.gameObject.tag == "Enemy")
		{
			objetivo = hit.collider.gameObject;
			activar_fire_automatico = true;
			StartCoroutine(DesactivarFuegoAutomatico());
		}
	}

	public virtual IEnumerator DesactivarFuegoAutomatico()
	{
		// Example: sightings at t=1.00 and t=1.02 get numbers 1 and 2. At t=5.00 the first timer
		// sees 1≠2 and quits, and at t=5.02 the second one clears the fire and the target.
		int numero_desactivacion = ++numero_desactivaciones;
		desactivando_fuego_automatico = true;
		yield return new WaitForSeconds(4);
		// Several of these coroutines can overlap; only the one started by the latest sighting
		// stops fire.
		if (numero_desactivacion != numero_desactivaciones)
		{
			yield break;
		}
		activar_fire_automatico = false;
		desactivando_fuego_automatico = false;
		objetivo = null;
	}

	public virtual void fireEnemy()
	{
		// Sound and effects play on every shot, but damage needs a target with HP left. With
		// ratio_fire 0.2, a shot at 10.0 allows the next one after 10.2.
		if (Time.time > next_fire)
		{
			fire_sound.PlayOneShot(fire_sound.clip);
			script_pool_manager.ActivarEfectoHumoArma(punto_disparo);
			script_pool_manager.ActivarDestelloArma2(punto_disparo, null);
			if (objetivo != null && ((DamageManagerIA)objetivo.GetComponent(typeof(DamageManagerIA))).GetHp() > 0)
			{
				((DamageManagerIA)objetivo.GetComponent(typeof(DamageManagerIA))).ApplyDamage(damage_weapon, "cuerpo");
			}
			next_fire = Time.time + ratio_fire;
		}
	}
}
