/*
 * Drives an enemy through search, attack and chase states, which cambiarEstado sets as three flags
 * that Update checks each frame. Searching walks from waypoint to waypoint toward the player,
 * attacking closes in and starts melee coroutines, and chasing heads for the last place the player
 * was seen, for a limited time. Sight is a pair of linecasts and all walking goes through
 * moverseHacia. RecibiendoDamage and AtacarCuerpoACuerpo pause parts of the logic through the two
 * animation flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class IAEnemy : MonoBehaviour
{
	public  TipoIA tipo_ia;
	private Vector3 destino;
	private Vector3 direccion;
	private GameObject player;
	private string estado;
	private bool buscar;
	/// <summary>
	/// cambiarEstado sets at most one of buscar, atacar and perseguir. All start false, so Update
	/// does nothing until something sets a state.
	/// </summary>
	private bool atacar;
	private bool perseguir;
	private bool muerto;
	private bool animacion_recibiendo_damage_terminada = true;
	private bool animacion_cuerpo_a_cuerpo_terminada = true;
	public float distancia_disparo = 15f;
	public float distancia_ataque = 30f;
	public float distancia_minima_punto;
	public float angulo_disparo = 4f;
	public float speed;
	public float speed_rotation;
	public float velocidad_ataque;
	public float velocidad_busqueda;
	public float velocidad_perseguir;
	public int disparos_cobertura;
	public int damage_weapon;
	public int damage_cuerpo_cuerpo;
	public GameObject punto_disparo_boss;
	/// <summary>
	/// Time after which the boss may attack from any distance. Start and each boss attack push it
	/// retardo_ataque_boss (10) seconds ahead.
	/// </summary>
	private float tiempo_ataque_boss;
	private float retardo_ataque_boss = 10;
	private Vector3 ultima_posicion_vista_player;
	private float tiempo_persecucion;
	private float tiempo_maximo_persecucion = 3;
	private CharacterController controller;
	private GameObject waypoint_activo;
	private GameObject[] array_waypoints;
	private DamageManagerIA script_damage_manager_ia;
	private DamageManagerPlayer script_damage_manager_player;
	private ObjetoTemporal script_respawn;
	private PoolManager script_pool_manager;
	public  bool active_character;

	public IAEnemy() : base()
	{
	}

	public virtual TipoIA GetTipoIA()
	{
		return tipo_ia;
	}

	public virtual void SetWaypointActivo(GameObject wp)
	{
		waypoint_activo = wp;
	}

	public virtual void SetVelocidadAtaque(float s)
	{
		velocidad_ataque = s;
	}

	public virtual void SetVelocidadBusqueda(float s)
	{
		velocidad_busqueda = s;
	}

	public virtual void SetVelocidadPerseguir(float s)
	{
		velocidad_perseguir = s;
	}

	public virtual void SetVelocidad(float s)
	{
		speed = s;
	}

	public virtual void SetTipoIA(TipoIA t)
	{
		tipo_ia = t;
	}

	public virtual void Start()
	{
		tiempo_ataque_boss = retardo_ataque_boss + Time.time;
		if (gameObject.name == "Enemy_Boss")
		{
			animation["walk"].speed = 0.5f;
		}
		else
		{
			animation["walk"].speed = 1f;
		}
		controller = (CharacterController)GetComponent(typeof(CharacterController));
		// IA_Modo_1 uses a short capsule, height 1 centred at 0.5. AtacarCuerpoACuerpo raises it
		// to 1.8 during a swing and then restores these values.
		if (tipo_ia == TipoIA.IA_Modo_1)
		{
			controller.height = 1f;
			controller.radius = 0.5f;
			Vector3 centro = controller.center;
			centro.y = 0.5f;
			controller.center = centro;
		}
		array_waypoints = GameObject.FindGameObjectsWithTag("Waypoint");
		script_respawn = (ObjetoTemporal)GetComponent(typeof(ObjetoTemporal));
		script_damage_manager_ia = (DamageManagerIA)GetComponent(typeof(DamageManagerIA));
		script_pool_manager = (PoolManager)GameObject.Find("PoolManager").GetComponent(typeof(PoolManager));
		// A waypoint given through SetWaypointActivo before Start is kept. Otherwise the search
		// begins at the object named Waypoint_1.
		if (waypoint_activo == null)
		{
			waypoint_activo = GameObject.Find("Waypoint_1");
		}
		player = GameObject.Find("Player");
		script_damage_manager_player = (DamageManagerPlayer)player.GetComponent(typeof(DamageManagerPlayer));
		destino = transform.position;
	}

	public virtual void Update()
	{
		if (animacion_recibiendo_damage_terminada)
		{
			if (buscar)
			{
				moverseHacia(waypoint_activo.transform.position);
				// Once within distancia_minima_punto of the waypoint, the enemy takes as its next
				// target the connection of that waypoint that lies closest to the player.
				if (!(Vector3.Distance(waypoint_activo.transform.position, transform.position) >= distancia_minima_punto))
				{
					waypoint_activo = ((Waypoint)waypoint_activo.GetComponent(typeof(Waypoint))).calcularSiguiente(player.transform.position);
				}
				// Attack starts only with a clear line of sight and the player nearer than
				// distancia_ataque, which is 30 by default.
				if (canSeeTarget(player.transform) && !(Vector3.Distance(transform.position, player.transform.position) >= distancia_ataque))
				{
					cambiarEstado("atacar");
				}
			}
			else
			{
				if (atacar)
				{
					atacarObjetivo();
				}
				else
				{
					if (perseguir)
					{
						// The chase gives up after tiempo_maximo_persecucion seconds (3).
						tiempo_persecucion += Time.deltaTime;
						if (canSeeTarget(player.transform))
						{
							tiempo_persecucion = 0;
							cambiarEstado("atacar");
						}
						else
						{
							// Keeps walking to the last seen position until time runs out or it
							// gets within distancia_minima_punto. It then resumes searching, and
							// if the current waypoint is hidden it first takes the earliest
							// visible one in array order.
							if (!(tiempo_persecucion >= tiempo_maximo_persecucion) && !(Vector3.Distance(transform.position, ultima_posicion_vista_player) <= distancia_minima_punto))
							{
								moverseHacia(ultima_posicion_vista_player);
							}
							else
							{
								tiempo_persecucion = 0;
								if (!canSeeTarget(waypoint_activo.transform))
								{
									asignarWaypointVisible();
								}
								cambiarEstado("buscar");
							}
						}
					}
				}
			}
		}
	}

	public virtual IEnumerator RecibiendoDamage()
	{
		// Ignored while dead, already reacting or mid-swing. Otherwise speed is 0 and Update skips
		// all state logic for one second, then the old speed comes back.
		if (estado != "muerto" && animacion_recibiendo_damage_terminada && animacion_cuerpo_a_cuerpo_terminada)
		{
			animacion_recibiendo_damage_terminada = false;
			float speed_actual = speed;
			speed = 0;
			animation.CrossFade("hit1");
			yield return new WaitForSeconds(1f);
			speed = speed_actual;
			animacion_recibiendo_damage_terminada = true;
		}
	}

	public virtual void moverseHacia(Vector3 position)
	{
		// Turns partway toward the target each frame and keeps only the yaw, then moves along its
		// own forward. This makes it curve in rather than step straight to the point.
		Vector3 vector_destino = position - transform.position;
		if (vector_destino != (Vector3.zero))
		{
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(vector_destino), speed_rotation * Time.deltaTime);
			transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
		}
		Vector3 adelante = transform.TransformDirection(Vector3.forward);
		if (tipo_ia == TipoIA.IA_Modo_0)
		{
			animation.CrossFade("walk");
		}
		else
		{
			if (tipo_ia == TipoIA.IA_Modo_1)
			{
				animation.CrossFade("crawl");
			}
			else
			{
				if (tipo_ia == TipoIA.IA_Modo_2)
				{
					animation.CrossFade("zombieRun");
				}
			}
		}
		// SimpleMove takes units per second and applies gravity. The fallback pins y to 0 and
		// translates by speed times deltaTime.
		if (active_character && controller.enabled)
		{
			controller.SimpleMove(adelante * speed);
		}
		else
		{
			transform.position = new Vector3(transform.position.x, 0, transform.position.z);
			transform.Translate(Vector3.forward * speed * Time.deltaTime);
		}
	}

	public virtual void cambiarEstado(string e)
	{
		estado = e;
		if (estado == "atacar")
		{
			atacar = true;
			buscar = false;
			perseguir = false;
			speed = velocidad_ataque;
		}
		else
		{
			if (estado == "buscar")
			{
				atacar = false;
				buscar = true;
				perseguir = false;
				speed = velocidad_busqueda;
			}
			else
			{
				if (estado == "perseguir")
				{
					atacar = false;
					buscar = false;
					perseguir = true;
					speed = velocidad_perseguir;
				}
				else
				{
					if (estado == "muerto")
					{
						// Dying clears the three state flags, so Update stops acting, and sets
						// both animation flags back to true.
						atacar = false;
						buscar = false;
						perseguir = false;
						animacion_recibiendo_damage_terminada = true;
						animacion_cuerpo_a_cuerpo_terminada = true;
					}
				}
			}
		}
	}

	public virtual void atacarObjetivo()
	{
		// Losing sight switches to chase. While the player is visible, their position is saved as
		// the chase target.
		if (canSeeTarget(player.transform))
		{
			float distancia = Vector3.Distance(player.transform.position, transform.position);
			ultima_posicion_vista_player = player.transform.position;
			if (animacion_cuerpo_a_cuerpo_terminada)
			{
				if (gameObject.name == "Enemy_Boss")
				{
					// The boss swings every retardo_ataque_boss seconds from any distance, or at
					// once under 4 units. For example, with tiempo_ataque_boss at 22, at time 25
					// and 12 units away it attacks and the next one is due at 35.
					if (Time.time > tiempo_ataque_boss || !(distancia >= 4))
					{
						animacion_cuerpo_a_cuerpo_terminada = false;
						tiempo_ataque_boss = retardo_ataque_boss + Time.time;
						StartCoroutine(AtacarCuerpoACuerpo());
					}
					else
					{
						moverseHacia(ultima_posicion_vista_player);
					}
				}
				else
				{
					if (distancia >= 2)
					{
						moverseHacia(ultima_posicion_vista_player);
					}
					else
					{
						animacion_cuerpo_a_cuerpo_terminada = false;
						StartCoroutine(AtacarCuerpoACuerpo());
					}
				}
			}
		}
		else
		{
			cambiarEstado("perseguir");
		}
	}

	public virtual void rotarHacia(Vector3 position)
	{
		Vector3 vector_destino = position - transform.position;
		if (vector_destino.magnitude >= 0.1f)
		{
			if (vector_destino != (Vector3.zero))
			{
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(vector_destino), speed_rotation * Time.deltaTime);
				transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
			}
		}
	}

	public virtual IEnumerator AtacarCuerpoACuerpo()
	{
		speed = 0;
		if (tipo_ia == TipoIA.IA_Modo_1)
		{
			controller.height = 1.8f;
			controller.radius = 0.3f;
			Vector3 centro = controller.center;
			centro.y = 0.9f;
			controller.center = centro;
		}
		// Range with ints excludes the top value, so ataque is 0 or 1 and each attack animation
		// has even odds.
		int ataque = UnityEngine.Random.Range(0, 2);
		if (ataque == 0)
		{
			animation.CrossFade("attack1");
			yield return new WaitForSeconds(animation["attack1"].length);
		}
		else
		{
			animation.CrossFade("attack2");
			yield return new WaitForSeconds(animation["attack2"].length);
		}
		// Distance is checked after the animation, so the player can step out of reach. The hit
		// lands only within 5 units for the boss and 2.5 for others.
		float distancia_player = Vector3.Distance(player.transform.position, transform.position);
		if (gameObject.name == "Enemy_Boss")
		{
			// The boss also fires a pooled bomb from punto_disparo_boss with a random int from 10
			// to 19, whether or not the melee hit lands.
			script_pool_manager.ActivarBombaZombie(UnityEngine.Random.Range(10, 20), punto_disparo_boss);
			if (!(distancia_player >= 5))
			{
				script_damage_manager_player.ApplyDamage(damage_cuerpo_cuerpo);
			}
		}
		else
		{
			if (!(distancia_player >= 2.5f))
			{
				script_damage_manager_player.ApplyDamage(damage_cuerpo_cuerpo);
			}
		}
		if (tipo_ia == TipoIA.IA_Modo_1)
		{
			controller.height = 1f;
			controller.radius = 0.5f;
			Vector3 centro = controller.center;
			centro.y = 0.5f;
			controller.center = centro;
		}
		animacion_cuerpo_a_cuerpo_terminada = true;
		// Speed returns to the attack speed only while still attacking; a state changed during the
		// swing keeps its own speed.
		if (atacar)
		{
			speed = velocidad_ataque;
		}
	}

	public virtual bool canSeeTarget(Transform target)
	{
		// Sight is clear only when neither linecast, with layer mask values 11 and 13, hits
		// anything between this position and the target.
		return !(Physics.Linecast(transform.position, target.position, 11) || Physics.Linecast(transform.position, target.position, 13));
	}

	public virtual void asignarWaypointVisible()
	{
		for (int i = 0; i < array_waypoints.Length; i++)
		{
			if (canSeeTarget(array_waypoints[i].transform))
			{
				waypoint_activo = array_waypoints[i];
				break;
			}
		}
	}
}
