/*
 * Damages the player whenever the object is enabled, hitting each collider tagged Player within
 * radio_explosion through DamageManagerPlayer.ApplyDamage, which applies the player's damage
 * reduction. An optional smoke effect is requested from the pool for this object after
 * tiempo_aparicion_humo seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class ExplosionBombaZombie : MonoBehaviour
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
			// Only the Player tag counts, so enemies caught in the blast take no damage.
			if (collider.gameObject.tag == "Player")
			{
				((DamageManagerPlayer)collider.gameObject.GetComponent(typeof(DamageManagerPlayer))).ApplyDamage(damage);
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
