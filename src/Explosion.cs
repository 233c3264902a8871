/*
 * Damages enemies in range whenever the object is enabled, such as when a pool activates it. Every
 * collider tagged Enemy inside radio_explosion gets ApplyDamage with zone cuerpo, so kills pay the
 * body reward. Smoke can follow after tiempo_aparicion_humo seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class Explosion : MonoBehaviour
{
	public float radio_explosion;

	public float damage;

	public bool efecto_humo;

	private PoolManager script_pool_manager;

	public float tiempo_aparicion_humo;

	public virtual void Awake()
	{
		script_pool_manager = (PoolManager)GameObject.Find("PoolManager").GetComponent(typeof(PoolManager));
	}

	public virtual void OnEnable()
	{
		Collider[] colliders = Physics.OverlapSphere(transform.position, radio_explosion);
		for (int i = 0; i < colliders.Length; i++)
		{
			Collider collider = colliders[i];
			// An enemy with several Enemy-tagged colliders in range is hit once per collider.
			if (collider.gameObject.tag == "Enemy")
			{
				((DamageManagerIA)collider.gameObject.GetComponent(typeof(DamageManagerIA))).ApplyDamage(damage, "cuerpo");
			}
		}
		if (efecto_humo)
		{
			StartCoroutine(ActivarHumo());
		}
	}

	public virtual System.Collections.IEnumerator ActivarHumo()
	{
		yield return new WaitForSeconds(tiempo_aparicion_humo);
		script_pool_manager.ActivarEfectoHumoExplosion(gameObject);
	}
}
