/*
 * Spins the object around its local Y axis at velocidad_rotacion degrees per second, with
 * Vector2.up becoming (0, 1, 0).
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class Rotor : MonoBehaviour
{
	public float velocidad_rotacion;

	public Rotor() : base()
	{
	}

	public virtual void Update()
	{
		transform.Rotate(Vector2.up * Time.deltaTime * velocidad_rotacion);
	}
}
