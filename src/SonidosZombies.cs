/*
 * Plays a random clip from array_efectos_zombie every 8 seconds. tiempo starts at 0, so the first
 * clip sounds almost at once.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class SonidosZombies : MonoBehaviour
{
	public AudioSource[] array_efectos_zombie;
	private float tiempo;
	private float retardo = 8;

	public SonidosZombies() : base()
	{
	}

	public virtual void Update()
	{
		if (Time.time > tiempo)
		{
			int indice = UnityEngine.Random.Range(0, array_efectos_zombie.Length);
			array_efectos_zombie[indice].PlayOneShot(array_efectos_zombie[indice].clip);
			tiempo = Time.time + retardo;
		}
	}
}
