/*
 * On Awake, builds the list of Waypoint-tagged objects this waypoint can reach, and
 * calcularSiguiente returns whichever of them lies closest to a given point. Enemies use this to
 * hop between waypoints toward the player. It also runs in edit mode, where OnDrawGizmos draws
 * each connection as a green line.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class Waypoint : MonoBehaviour
{
	private float menor_distancia;
	private GameObject next;
	private GameObject[] array_objetos_waypoints;
	public GameObject[] array_conexiones;
	private GameObject[] array_auxiliar;
	private int indice_waypoint_mas_cercano;

	public Waypoint() : base()
	{
	}

	public virtual void Awake()
	{
		array_objetos_waypoints = GameObject.FindGameObjectsWithTag("Waypoint");
		// array_auxiliar is the same array object, so the nulling below also clears entries of
		// array_objetos_waypoints.
		array_auxiliar = array_objetos_waypoints;
		conectarWaypoints();
	}

	public virtual GameObject calcularSiguiente(Vector3 objetivo)
	{
		menor_distancia = 10000;
		int distancia = 0;
		for (int i = 0; i < array_conexiones.Length; i++)
		{
			distancia = (int)Vector3.Distance(objetivo, array_conexiones[i].transform.position);
			// Distances are cut to ints and only a strictly smaller one wins, so ties keep the
			// earlier entry. At 7.9, 5.2 and 5.8 units they become 7, 5 and 5, and index 1 is
			// chosen.
			if (!(distancia >= menor_distancia))
			{
				indice_waypoint_mas_cercano = i;
				menor_distancia = distancia;
			}
		}
		next = array_conexiones[indice_waypoint_mas_cercano];
		return next;
	}

	public virtual void conectarWaypoints()
	{
		int i = 0;
		while (i < array_objetos_waypoints.Length)
		{
			// A waypoint is dropped if the linecast with mask value 13 hits something on the way
			// to it, or if it is this waypoint itself. The rest are then counted and packed into
			// array_conexiones in order.
			if (Physics.Linecast(transform.position, array_objetos_waypoints[i].transform.position, 13) || array_objetos_waypoints[i] == this.gameObject)
			{
				array_auxiliar[i] = null;
			}
			i++;
		}
		int cantidad = 0;
		i = 0;
		while (i < array_auxiliar.Length)
		{
			if (array_auxiliar[i] != null)
			{
				cantidad++;
			}
			i++;
		}
		array_conexiones = new GameObject[cantidad];
		int indice = 0;
		i = 0;
		while (i < array_auxiliar.Length)
		{
			if (array_auxiliar[i] != null)
			{
				array_conexiones[indice] = array_auxiliar[i];
				indice++;
			}
			i++;
		}
	}

	public virtual void OnDrawGizmos()
	{
		if (array_conexiones.Length > 0)
		{
			for (int i = 0; i < array_conexiones.Length; i++)
			{
				Gizmos.color = Color.green;
				Gizmos.DrawLine(transform.position, array_conexiones[i].transform.position);
			}
		}
	}
}
