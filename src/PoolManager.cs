/*
 * Pre-creates fixed-size pools of enemies, bosses, thrown bombs, visual effects, limbs, claymores
 * and turrets, then hands out inactive pooled objects instead of instantiating new ones at
 * runtime. Awake builds every pool once: each object is cloned from its prefab at a spawn point,
 * parented to that point, given that point as its respawn point through ObjetoTemporal, and then
 * deactivated. Each Activar method takes a pooled object that is not active, resets it with
 * RestaurarTiempoDesactivar, moves it into place and activates it. Most of them scan for the first
 * inactive entry and silently drop the request when every entry is active. The pool arrays are the
 * shared state, and every Activar call depends on Awake having filled them first.
 */
using System;
using UnityEngine;

[Serializable]
public class PoolManager : MonoBehaviour
{
	/*
		Creamos el manager para controlar el numero de elementos del juego
		y poder obtenerlos cuando queramos.
	*/
	
	/* PREFABS */
	public GameObject[] prefab_enemy;
	/// <summary>
	/// Every prefab here is cloned a fixed number of times in Awake. Each must carry an
	/// ObjetoTemporal component, because both the build loops and the Activar methods fetch it and
	/// call it directly.
	/// </summary>
	public GameObject prefab_enemy_boss;
	public GameObject prefab_granada;
	public GameObject prefab_bomba_zombie;
	public GameObject prefab_efecto_particulas_standard;
	public GameObject prefab_efecto_sangre;
	public GameObject prefab_efecto_sangre_1;
	public GameObject prefab_miembro;
	public GameObject prefab_efecto_humo_arma;
	public GameObject prefab_efecto_explosion;
	public GameObject prefab_efecto_explosion_bomba_zombie;
	public GameObject prefab_efecto_humo_explosion;
	public GameObject prefab_destello_arma;
	public GameObject prefab_destello_arma_2;
	public GameObject prefab_claymore;
	public GameObject prefab_torreta;
	
	/* PUNTOS DE INSTANCIACION */
	public GameObject punto_instanciacion_enemys;
	/// <summary>
	/// Each spawn point does three jobs for its pool: it gives the position and rotation the clones
	/// are created at, it is their parent while idle, and it is handed to ObjetoTemporal as their
	/// respawn point. It must be assigned before Awake runs.
	/// </summary>
	public GameObject punto_instanciacion_enemys_boss;
	public GameObject punto_instanciacion_granadas;
	public GameObject punto_instanciacion_bombas_zombie;
	public GameObject punto_instanciacion_efecto_particulas_standard;
	public GameObject punto_instanciacion_efecto_sangre;
	public GameObject punto_instanciacion_efecto_sangre_1;
	public GameObject punto_instanciacion_miembros;
	public GameObject punto_instanciacion_efecto_humo_arma;
	public GameObject punto_instanciacion_efecto_explosion;	
	public GameObject punto_instanciacion_efecto_explosion_bomba_zombie;
	public GameObject punto_instanciacion_efecto_humo_explosion;
	public GameObject punto_instanciacion_destello_arma;
	public GameObject punto_instanciacion_destello_arma_2;
	public GameObject punto_instanciacion_claymore;
	public GameObject punto_instanciacion_torretas;
	
	/* ARRAYS */
	private GameObject[] array_enemys;
	/// <summary>
	/// The pool arrays are allocated in Awake with fixed lengths (25 enemies, 4 bosses, 20 limbs, 2
	/// turrets, and 4, 8 or 10 for the rest). They are only assigned there, so a pool can never
	/// have more objects out at once than its length.
	/// </summary>
	private GameObject[] array_enemys_boss;
	private GameObject[] array_granadas;
	private GameObject[] array_bombas_zombie;
	private GameObject[] array_efecto_particulas_standard;
	private GameObject[] array_efecto_sangre;
	private GameObject[] array_efecto_sangre_1;
	private GameObject[] array_miembros;
	private GameObject[] array_efecto_humo_arma;
	private GameObject[] array_efecto_explosion;
	private GameObject[] array_efecto_explosion_bomba_zombie;
	private GameObject[] array_efecto_humo_explosion;
	private GameObject[] array_destello_arma;
	private GameObject[] array_destello_arma_2;
	private GameObject[] array_claymore;
	private GameObject[] array_torretas;

    /// <summary>
    /// Returns the live enemy array itself, not a copy, so callers see activation changes as they
    /// happen. It is null until Awake has run.
    /// </summary>
    public virtual GameObject[] GetArrayEnemys()
	{
		return array_enemys;
	}

    /// <summary>
    /// Builds every pool before any Activar call can index them. The order matters in two places:
    /// the zombie-bomb build takes its loop bound from array_granadas, and the zombie-bomb
    /// explosion build takes its bound from array_efecto_explosion, so the grenade and explosion
    /// pools must be built first.
    /// </summary>
    public virtual void Awake()
	{
		InstanciarEnemysPool();
		InstanciarEnemysBossPool();
		InstanciarGranadasPool();
		InstanciarBombasZombiePool();
		InstanciarEfectoParticulasStandardPool();
		InstanciarEfectoSangrePool();
		InstanciarEfectoSangre1Pool();
		InstanciarMiembrosPool();
		InstanciarEfectoHumoArmaPool();
		InstanciarEfectoExplosionPool();
		InstanciarEfectoExplosionBombaZombiePool();
		InstanciarEfectoHumoExplosionPool();
		InstanciarDestelloArmaPool();
		InstanciarDestelloArma2Pool();
		InstanciarClaymorePool();
		InstanciarTorretasPool();
	}

	/* ACTIVAR ELEMENTOS */
    public virtual void ActivarEnemy(GameObject waypoint_activo, int salud)
	{
		// Linear scan for the first inactive enemy, so the lowest free index is reused first. If
		// all 25 are active, the loop ends with nothing spawned and the caller is not told.
		for (int i = 0; i < array_enemys.Length; i++)
		{
			if (!array_enemys[i].activeSelf)
			{
				// The reused enemy is reset through ObjetoTemporal before anything else, while it
				// is still inactive.
				array_enemys[i].GetComponent<ObjetoTemporal>().RestaurarTiempoDesactivar();
				// Detaching from the spawn point lets the enemy move in world space, so it is no
				// longer carried along if the spawn point moves.
				array_enemys[i].transform.parent = null;
				array_enemys[i].transform.position = waypoint_activo.transform.position;
				array_enemys[i].transform.rotation = waypoint_activo.transform.rotation;
				// The AI is put into the search state and given the waypoint it starts from, which
				// is also the spot it was just placed at.
				IAEnemy controller = (IAEnemy)array_enemys[i].GetComponent(typeof(IAEnemy));				
				controller.cambiarEstado("buscar");
				controller.SetWaypointActivo(waypoint_activo);
				// Enemies built as IA_Modo_1 or IA_Modo_2 always get 400 HP and ignore salud; only
				// the other types use the caller's value. Types are fixed at build time, so slots
				// 0, 10 and 20 (Modo_1) and 5, 15, 18 and 19 (Modo_2) always take this branch.
				if (controller.GetTipoIA() == TipoIA.IA_Modo_1 || controller.GetTipoIA() == TipoIA.IA_Modo_2)
				{
					((DamageManagerIA)array_enemys[i].GetComponent(typeof(DamageManagerIA))).SetHp(400);
				}
				else
				{
					((DamageManagerIA)array_enemys[i].GetComponent(typeof(DamageManagerIA))).SetHp(salud);
				}
				((Collider)array_enemys[i].GetComponent(typeof(Collider))).enabled = true;
				// The collider is switched on explicitly at each reuse, rather than relying on the
				// state left from the last use. Activation comes last, after position, AI state,
				// HP and collider are all set.
				array_enemys[i].SetActive(true);
				break;
			}
		}
	}

    public virtual void ActivarEnemyBoss(GameObject waypoint_activo, int salud)
	{
		// Same scan as ActivarEnemy over the 4 boss slots, except that HP always comes from salud.
		// With all four active, the call does nothing.
		for (int i = 0; i < array_enemys_boss.Length; i++)
		{
			if (!array_enemys_boss[i].activeSelf)
			{
				array_enemys_boss[i].GetComponent<ObjetoTemporal>().RestaurarTiempoDesactivar();
				array_enemys_boss[i].transform.parent = null;
				array_enemys_boss[i].transform.position = waypoint_activo.transform.position;
				array_enemys_boss[i].transform.rotation = waypoint_activo.transform.rotation;
				IAEnemy controller = (IAEnemy)array_enemys_boss[i].GetComponent(typeof(IAEnemy));				
				controller.cambiarEstado("buscar");
				controller.SetWaypointActivo(waypoint_activo);
				((DamageManagerIA)array_enemys_boss[i].GetComponent(typeof(DamageManagerIA))).SetHp(salud);
				((Collider)array_enemys_boss[i].GetComponent(typeof(Collider))).enabled = true;
				array_enemys_boss[i].SetActive(true);
				break;
			}
		}
	}

    public virtual void ActivarGranada(float velocidad, GameObject punto)
	{
		// Takes the first free grenade of 4, places it at punto and launches it along punto's
		// forward axis. With velocidad 10, the rigidbody starts moving at 10 units per second in
		// that direction.
		for (int i = 0; i < array_granadas.Length; i++)
		{
			if (!array_granadas[i].activeSelf)
			{
				array_granadas[i].GetComponent<ObjetoTemporal>().RestaurarTiempoDesactivar();
				array_granadas[i].transform.parent = null;
				array_granadas[i].transform.position = punto.transform.position;
				array_granadas[i].transform.rotation = punto.transform.rotation;
				// The velocity is computed after the rotation has been copied from punto, so the
				// launch follows punto's facing. It is also set before SetActive.
				array_granadas[i].rigidbody.velocity = array_granadas[i].transform.forward * velocidad;
				array_granadas[i].SetActive(true);
				break;
			}
		}
	}

    public virtual void ActivarBombaZombie(float velocidad, GameObject punto)
	{
		// Mirrors ActivarGranada for the zombie-bomb pool: the first inactive bomb is placed at
		// punto and launched along its forward axis at velocidad.
		for (int i = 0; i < array_bombas_zombie.Length; i++)
		{
			if (!array_bombas_zombie[i].activeSelf)
			{
				array_bombas_zombie[i].GetComponent<ObjetoTemporal>().RestaurarTiempoDesactivar();				
				array_bombas_zombie[i].transform.parent = null;				
				array_bombas_zombie[i].transform.position = punto.transform.position;
				array_bombas_zombie[i].transform.rotation = punto.transform.rotation;
				array_bombas_zombie[i].rigidbody.velocity = array_bombas_zombie[i].transform.forward * velocidad;
				array_bombas_zombie[i].SetActive(true);
				break;
			}
		}
	}

    public virtual void ActivarEfectoParticulasStandard(GameObject punto)
	{
		// Plain placement shared in shape by most effect pools: detach, copy punto's position and
		// rotation, then activate. Nothing happens if all 4 are in use.
		for (int i = 0; i < array_efecto_particulas_standard.Length; i++)
		{
			if (!array_efecto_particulas_standard[i].activeSelf)
			{
				array_efecto_particulas_standard[i].GetComponent<ObjetoTemporal>().RestaurarTiempoDesactivar();
				array_efecto_particulas_standard[i].transform.parent = null;
				array_efecto_particulas_standard[i].transform.position = punto.transform.position;
				array_efecto_particulas_standard[i].transform.rotation = punto.transform.rotation;
				array_efecto_particulas_standard[i].SetActive(true);
				break;
			}
		}
	}

    public virtual void ActivarEfectoSangre(GameObject punto)
	{
		// Same placement as the standard particle effect, over the 4-slot blood pool.
		for (int i = 0; i < array_efecto_sangre.Length; i++)
		{
			if (!array_efecto_sangre[i].activeSelf)
			{
				array_efecto_sangre[i].GetComponent<ObjetoTemporal>().RestaurarTiempoDesactivar();
				array_efecto_sangre[i].transform.parent = null;
				array_efecto_sangre[i].transform.position = punto.transform.position;
				array_efecto_sangre[i].transform.rotation = punto.transform.rotation;
				array_efecto_sangre[i].SetActive(true);
				break;
			}
		}
	}

    public virtual void ActivarEfectoSangre1(GameObject punto)
	{
		// Like ActivarEfectoSangre, except that the height does not come from punto.
		for (int i = 0; i < array_efecto_sangre_1.Length; i++)
		{
			if (!array_efecto_sangre_1[i].activeSelf)
			{
				array_efecto_sangre_1[i].GetComponent<ObjetoTemporal>().RestaurarTiempoDesactivar();
				array_efecto_sangre_1[i].transform.parent = null;
				array_efecto_sangre_1[i].transform.position = punto.transform.position;
				// Only the height is overridden: x and z follow punto, and y is forced to 1.5 in
				// world space. For punto at (4, 0.2, -7), the effect appears at (4, 1.5, -7).
				Vector3 posicion = array_efecto_sangre_1[i].transform.position;
				posicion.y = 1.5f;
				array_efecto_sangre_1[i].transform.position = posicion;
				array_efecto_sangre_1[i].transform.rotation = punto.transform.rotation;
				array_efecto_sangre_1[i].SetActive(true);
				break;
			}
		}
	}

    public virtual GameObject ActivarMiembro(Vector3 pos, Quaternion rot)
	{
		// Unlike the other Activar methods, this one returns the object it activated so the caller
		// can work with it. It returns null when all 20 limbs are active, so callers must check
		// for null.
		GameObject result = null;
		for (int i = 0; i < array_miembros.Length; i++)
		{
			if (!array_miembros[i].activeSelf)
			{
				array_miembros[i].GetComponent<ObjetoTemporal>().RestaurarTiempoDesactivar();
				array_miembros[i].transform.parent = null;
				// Position and rotation come straight from the arguments rather than from a
				// GameObject's transform.
				array_miembros[i].transform.position = pos;
				array_miembros[i].transform.rotation = rot;
				array_miembros[i].SetActive(true);
				result = array_miembros[i];
				break;
			}
		}
		return result;
	}

    public virtual void ActivarEfectoHumoArma(GameObject punto)
	{
		// Same placement as the standard particle effect, over the 8-slot weapon smoke pool.
		for (int i = 0; i < array_efecto_humo_arma.Length; i++)
		{
			if (!array_efecto_humo_arma[i].activeSelf)
			{
				array_efecto_humo_arma[i].GetComponent<ObjetoTemporal>().RestaurarTiempoDesactivar();
				array_efecto_humo_arma[i].transform.parent = null;
				array_efecto_humo_arma[i].transform.position = punto.transform.position;
				array_efecto_humo_arma[i].transform.rotation = punto.transform.rotation;
				array_efecto_humo_arma[i].SetActive(true);
				break;
			}
		}
	}

    public virtual void ActivarEfectoExplosion(GameObject punto)
	{
		for (int i = 0; i < array_efecto_explosion.Length; i++)
		{
			if (!array_efecto_explosion[i].activeSelf)
			{
				array_efecto_explosion[i].GetComponent<ObjetoTemporal>().RestaurarTiempoDesactivar();
				array_efecto_explosion[i].transform.parent = null;
				array_efecto_explosion[i].transform.position = punto.transform.position;
				// Explosion effects take only punto's position and always spawn with identity
				// rotation, whatever way punto faces.
				array_efecto_explosion[i].transform.rotation = Quaternion.identity;
				array_efecto_explosion[i].SetActive(true);
				break;
			}
		}
	}

    public virtual void ActivarEfectoExplosionBombaZombie(GameObject punto)
	{
		for (int i = 0; i < array_efecto_explosion_bomba_zombie.Length; i++)
		{
			if (!array_efecto_explosion_bomba_zombie[i].activeSelf)
			{
				array_efecto_explosion_bomba_zombie[i].GetComponent<ObjetoTemporal>().RestaurarTiempoDesactivar();
				array_efecto_explosion_bomba_zombie[i].transform.parent = null;
				array_efecto_explosion_bomba_zombie[i].transform.position = punto.transform.position;
				// Like ActivarEfectoExplosion, only the position is taken from punto and the
				// rotation is reset to identity.
				array_efecto_explosion_bomba_zombie[i].transform.rotation = Quaternion.identity;
				array_efecto_explosion_bomba_zombie[i].SetActive(true);
				break;
			}
		}
	}

    public virtual void ActivarEfectoHumoExplosion(GameObject punto)
	{
		for (int i = 0; i < array_efecto_humo_explosion.Length; i++)
		{
			if (!array_efecto_humo_explosion[i].activeSelf)
			{
				array_efecto_humo_explosion[i].GetComponent<ObjetoTemporal>().RestaurarTiempoDesactivar();
				array_efecto_humo_explosion[i].transform.parent = null;
				array_efecto_humo_explosion[i].transform.position = punto.transform.position;
				// Position only; the smoke always starts with identity rotation.
				array_efecto_humo_explosion[i].transform.rotation = Quaternion.identity;
				array_efecto_humo_explosion[i].SetActive(true);
				break;
			}
		}
	}

    public virtual void ActivarDestelloArma(GameObject punto, Transform parent)
	{
		for (int i = 0; i < array_destello_arma.Length; i++)
		{
			if (!array_destello_arma[i].activeSelf)
			{
				array_destello_arma[i].GetComponent<ObjetoTemporal>().RestaurarTiempoDesactivar();
				// The flash is parented to the given transform instead of being detached, so it
				// moves with that transform while active. Position and rotation are set in world
				// space after parenting, and Unity derives the local values from them.
				array_destello_arma[i].transform.parent = parent;
				array_destello_arma[i].transform.position = punto.transform.position;
				array_destello_arma[i].transform.rotation = punto.transform.rotation;
				array_destello_arma[i].SetActive(true);
				break;
			}
		}
	}

    public virtual void ActivarDestelloArma2(GameObject punto, Transform parent)
	{
		for (int i = 0; i < array_destello_arma_2.Length; i++)
		{
			if (!array_destello_arma_2[i].activeSelf)
			{
				array_destello_arma_2[i].GetComponent<ObjetoTemporal>().RestaurarTiempoDesactivar();
				// Same as ActivarDestelloArma over the second 10-slot flash pool: the flash is
				// parented to the given transform and placed at punto in world space.
				array_destello_arma_2[i].transform.parent = parent;
				array_destello_arma_2[i].transform.position = punto.transform.position;
				array_destello_arma_2[i].transform.rotation = punto.transform.rotation;
				array_destello_arma_2[i].SetActive(true);
				break;
			}
		}
	}

    public virtual void ActivarClaymore(GameObject punto)
	{
		for (int i = 0; i < array_claymore.Length; i++)
		{
			if (!array_claymore[i].activeSelf)
			{
				array_claymore[i].GetComponent<ObjetoTemporal>().RestaurarTiempoDesactivar();
				// Parenting to punto, setting a local position and then unparenting turns a local
				// offset into a world position. The claymore ends up 0.8 units below punto along
				// punto's own down axis, scaled by punto's scale. For a level, unscaled punto at
				// (0, 1, 0), it lands at (0, 0.2, 0).
				array_claymore[i].transform.parent = punto.transform;
				array_claymore[i].transform.localPosition = new Vector3(0, -0.8f, 0);
				array_claymore[i].transform.parent = null;
				// Rotation is copied only after unparenting, so it is set in world space.
				array_claymore[i].transform.rotation = punto.transform.rotation;
				array_claymore[i].SetActive(true);
				break;
			}
		}
	}

    public virtual bool ComprobarClaymoreDisponiblesPool()
	{
		// Reports whether ActivarClaymore would find a free slot. It returns true as soon as one
		// claymore is inactive, and false when all 10 are active.
		bool disponibles = false;
		for (int i = 0; i < array_claymore.Length; i++)
		{
			if (!array_claymore[i].activeSelf)
			{
				disponibles = true;
				break;
			}
			disponibles = false;
		}
		return disponibles;
	}

    public virtual void ActivarTorreta(GameObject punto)
	{
		// The two turret slots are chosen by condition, not by a scan. Slot 0 is used only when
		// its DuracionTorreta value is above zero and slot 0 is inactive. In every other case (for
		// example, slot 0's value at 0, or slot 0 already placed), slot 1 is reset, placed and
		// activated.
		if (!(((DuracionTorreta)array_torretas[0].GetComponent(typeof(DuracionTorreta))).GetDuracionTorreta() <= 0) && !array_torretas[0].activeSelf)
		{
			array_torretas[0].GetComponent<ObjetoTemporal>().RestaurarTiempoDesactivar();
			array_torretas[0].transform.parent = punto.transform;
			// Offset (0, -0.55, 1.5) in punto's local space puts the turret 1.5 units in front of
			// punto and 0.55 below it. Unparenting keeps that world position.
			array_torretas[0].transform.localPosition = new Vector3(0, -0.55f, 1.5f);
			array_torretas[0].transform.parent = null;
			array_torretas[0].transform.rotation = punto.transform.rotation;
			array_torretas[0].SetActive(true);
		}
		else
		{
			array_torretas[1].GetComponent<ObjetoTemporal>().RestaurarTiempoDesactivar();
			array_torretas[1].transform.parent = punto.transform;
			// Same placement as slot 0: 1.5 units ahead of punto and 0.55 below it, with rotation
			// copied in world space.
			array_torretas[1].transform.localPosition = new Vector3(0, -0.55f, 1.5f);
			array_torretas[1].transform.parent = null;
			array_torretas[1].transform.rotation = punto.transform.rotation;
			array_torretas[1].SetActive(true);
		}
	}

	/* INSTANCIACION DE ELEMENTOS */
    public virtual void InstanciarEnemysPool()
	{		
		// The enemy pool holds 25 slots. The array starts with 25 empty entries, and
		// the loop below fills every one before Awake returns.
		array_enemys = new GameObject[25];
		// indice_prefab is advanced before it is used, so selection starts at index 1 and wraps
		// around. With 3 prefabs, the slots get 1, 2, 0, 1, 2, 0 and so on; with a single prefab,
		// every slot uses index 0. prefab_enemy needs at least one entry.
		int indice_prefab = 0;
		for (int i = 0; i < array_enemys.Length; i++)
		{
			indice_prefab++;
			if (indice_prefab >= prefab_enemy.Length)
			{
				indice_prefab = 0;
			}
			
			array_enemys[i] = (GameObject)Instantiate(prefab_enemy[indice_prefab], punto_instanciacion_enemys.transform.position, punto_instanciacion_enemys.transform.rotation);
			// Idle enemies hang under the spawn point until ActivarEnemy detaches them.
			array_enemys[i].transform.parent = punto_instanciacion_enemys.transform;
			array_enemys[i].GetComponent<ObjetoTemporal>().EstablecerPuntoRespawn(punto_instanciacion_enemys);
			// Deactivating right after creation leaves every slot free for the activeSelf scans in
			// ActivarEnemy.
			array_enemys[i].SetActive(false);
			IAEnemy ia = (IAEnemy)array_enemys[i].GetComponent(typeof(IAEnemy));
			// Base speed rises by 0.1 per slot: slot 0 gets 3 and slot 24 gets 5.4.
			float vel = i * 0.1f + 3;
			// The slot index fixes each enemy's AI type for the life of the pool. Modo_1 slots use
			// 1.5 × vel for all four speeds, so slot 10 (vel 4) gets 6. Modo_2 slots use double,
			// so slot 5 (vel 3.5) gets 7. Every other slot keeps vel for attack and base speed,
			// with 1.5 × vel for search and 0.6 × vel for chase, so slot 1 (vel 3.1) chases at
			// 1.86.
			switch (i)
			{
				case 0:
				case 10:
				case 20:
					ia.SetTipoIA(TipoIA.IA_Modo_1);
					ia.SetVelocidadAtaque(vel * 1.5f);
					ia.SetVelocidadBusqueda(vel * 1.5f);
					ia.SetVelocidadPerseguir(vel * 1.5f);
					ia.SetVelocidad(vel * 1.5f);
					break;
				case 5:
				case 15:
				case 18:
				case 19:
					ia.SetTipoIA(TipoIA.IA_Modo_2);
					ia.SetVelocidadAtaque(vel * 2);
					ia.SetVelocidadBusqueda(vel * 2);
					ia.SetVelocidadPerseguir(vel * 2);
					ia.SetVelocidad(vel * 2);
					break;
				default:
					ia.SetTipoIA(TipoIA.IA_Modo_0);
					ia.SetVelocidadAtaque(vel);
					ia.SetVelocidadBusqueda(vel * 1.5f);
					ia.SetVelocidadPerseguir(vel * 0.6f);
					ia.SetVelocidad(vel);
					break;
			}
			// Every enemy gets the same name, whichever prefab it was cloned from.
			array_enemys[i].name = "Enemy";
		}
	}

    public virtual void InstanciarEnemysBossPool()
	{
		// Four boss clones with base speed 2 plus 0.1 per slot: slot 3 gets 2.3, searches at 3.45
		// and chases at 1.38. No SetTipoIA call is made here, so bosses are not given a type by
		// this code.
		array_enemys_boss = new GameObject[4];
		for (int i = 0; i < array_enemys_boss.Length; i++)
		{
			array_enemys_boss[i] = (GameObject)Instantiate(prefab_enemy_boss, punto_instanciacion_enemys_boss.transform.position, punto_instanciacion_enemys_boss.transform.rotation);
			array_enemys_boss[i].transform.parent = punto_instanciacion_enemys_boss.transform;
			array_enemys_boss[i].GetComponent<ObjetoTemporal>().EstablecerPuntoRespawn(punto_instanciacion_enemys_boss);
			array_enemys_boss[i].SetActive(false);
			IAEnemy ia = (IAEnemy)array_enemys_boss[i].GetComponent(typeof(IAEnemy));
			float vel = i * 0.1f + 2;
			ia.SetVelocidadAtaque(vel);
			ia.SetVelocidadBusqueda(vel * 1.5f);
			ia.SetVelocidadPerseguir(vel * 0.6f);
			ia.SetVelocidad(vel);
			array_enemys_boss[i].name = "Enemy_Boss";
		}
	}

    public virtual void InstanciarGranadasPool()
	{
		// The grenade pool and every pool after it use the same four build steps: clone at the
		// spawn point, parent to it, register it as the respawn point, then deactivate.
		array_granadas = new GameObject[4];
		for (int i = 0; i < array_granadas.Length; i++)
		{
			array_granadas[i] = (GameObject)Instantiate(prefab_granada, punto_instanciacion_granadas.transform.position, punto_instanciacion_granadas.transform.rotation);
			array_granadas[i].transform.parent = punto_instanciacion_granadas.transform;
			array_granadas[i].GetComponent<ObjetoTemporal>().EstablecerPuntoRespawn(punto_instanciacion_granadas);
			array_granadas[i].SetActive(false);
		}
	}

    public virtual void InstanciarBombasZombiePool()
	{
		array_bombas_zombie = new GameObject[4];
		// The loop bound is read from array_granadas (also length 4), so this runs correctly only
		// after InstanciarGranadasPool has built that array.
		for (int i = 0; i < array_granadas.Length; i++)
		{
			array_bombas_zombie[i] = (GameObject)Instantiate(prefab_bomba_zombie, punto_instanciacion_bombas_zombie.transform.position, punto_instanciacion_bombas_zombie.transform.rotation);
			array_bombas_zombie[i].transform.parent = punto_instanciacion_bombas_zombie.transform;
			array_bombas_zombie[i].GetComponent<ObjetoTemporal>().EstablecerPuntoRespawn(punto_instanciacion_bombas_zombie);
			array_bombas_zombie[i].SetActive(false);
		}
	}

    public virtual void InstanciarEfectoParticulasStandardPool()
	{
		array_efecto_particulas_standard = new GameObject[4];
		for (int i = 0; i < array_efecto_particulas_standard.Length; i++)
		{
			array_efecto_particulas_standard[i] = (GameObject)Instantiate(prefab_efecto_particulas_standard, punto_instanciacion_efecto_particulas_standard.transform.position, punto_instanciacion_efecto_particulas_standard.transform.rotation);
			array_efecto_particulas_standard[i].transform.parent = punto_instanciacion_efecto_particulas_standard.transform;
			array_efecto_particulas_standard[i].GetComponent<ObjetoTemporal>().EstablecerPuntoRespawn(punto_instanciacion_efecto_particulas_standard);
			array_efecto_particulas_standard[i].SetActive(false);
		}
	}

    public virtual void InstanciarEfectoSangrePool()
	{
		array_efecto_sangre = new GameObject[4];
		for (int i = 0; i < array_efecto_sangre.Length; i++)
		{
			array_efecto_sangre[i] = (GameObject)Instantiate(prefab_efecto_sangre, punto_instanciacion_efecto_sangre.transform.position, punto_instanciacion_efecto_sangre.transform.rotation);
			array_efecto_sangre[i].transform.parent = punto_instanciacion_efecto_sangre.transform;
			array_efecto_sangre[i].GetComponent<ObjetoTemporal>().EstablecerPuntoRespawn(punto_instanciacion_efecto_sangre);
			array_efecto_sangre[i].SetActive(false);
		}
	}

    public virtual void InstanciarEfectoSangre1Pool()
	{
		array_efecto_sangre_1 = new GameObject[4];
		for (int i = 0; i < array_efecto_sangre_1.Length; i++)
		{
			array_efecto_sangre_1[i] = (GameObject)Instantiate(prefab_efecto_sangre_1, punto_instanciacion_efecto_sangre_1.transform.position, punto_instanciacion_efecto_sangre_1.transform.rotation);
			array_efecto_sangre_1[i].transform.parent = punto_instanciacion_efecto_sangre_1.transform;
			array_efecto_sangre_1[i].GetComponent<ObjetoTemporal>().EstablecerPuntoRespawn(punto_instanciacion_efecto_sangre_1);
			array_efecto_sangre_1[i].SetActive(false);
		}
	}

    public virtual void InstanciarMiembrosPool()
	{
		// Twenty limbs, the largest pool after the enemies, since ActivarMiembro hands them out
		// individually.
		array_miembros = new GameObject[20];
		for (int i = 0; i < array_miembros.Length; i++)
		{
			array_miembros[i] = (GameObject)Instantiate(prefab_miembro, punto_instanciacion_miembros.transform.position, punto_instanciacion_miembros.transform.rotation);
			array_miembros[i].transform.parent = punto_instanciacion_miembros.transform;
			array_miembros[i].GetComponent<ObjetoTemporal>().EstablecerPuntoRespawn(punto_instanciacion_miembros);
			array_miembros[i].SetActive(false);
		}
	}
	
	public virtual void InstanciarEfectoHumoArmaPool()
	{
		// Eight weapon-smoke slots, built with the same four steps as the other pools.
		array_efecto_humo_arma = new GameObject[8];
		for (int i = 0; i < array_efecto_humo_arma.Length; i++)
		{
			array_efecto_humo_arma[i] = (GameObject)Instantiate(prefab_efecto_humo_arma, punto_instanciacion_efecto_humo_arma.transform.position, punto_instanciacion_efecto_humo_arma.transform.rotation);
			array_efecto_humo_arma[i].transform.parent = punto_instanciacion_efecto_humo_arma.transform;
			array_efecto_humo_arma[i].GetComponent<ObjetoTemporal>().EstablecerPuntoRespawn(punto_instanciacion_efecto_humo_arma);
			array_efecto_humo_arma[i].SetActive(false);
		}
	}
	
	public virtual void InstanciarEfectoExplosionPool()
	{
		array_efecto_explosion = new GameObject[8];
		for (int i = 0; i < array_efecto_explosion.Length; i++)
		{
			array_efecto_explosion[i] = (GameObject)Instantiate(prefab_efecto_explosion, punto_instanciacion_efecto_explosion.transform.position, punto_instanciacion_efecto_explosion.transform.rotation);
			array_efecto_explosion[i].transform.parent = punto_instanciacion_efecto_explosion.transform;
			array_efecto_explosion[i].GetComponent<ObjetoTemporal>().EstablecerPuntoRespawn(punto_instanciacion_efecto_explosion);
			array_efecto_explosion[i].SetActive(false);
		}
	}

    public virtual void InstanciarEfectoExplosionBombaZombiePool()
	{
		array_efecto_explosion_bomba_zombie = new GameObject[8];
		// The loop bound is read from array_efecto_explosion (also length 8), so
		// InstanciarEfectoExplosionPool must run first.
		for (int i = 0; i < array_efecto_explosion.Length; i++)
		{
			array_efecto_explosion_bomba_zombie[i] = (GameObject)Instantiate(prefab_efecto_explosion_bomba_zombie, punto_instanciacion_efecto_explosion_bomba_zombie.transform.position, punto_instanciacion_efecto_explosion_bomba_zombie.transform.rotation);
			array_efecto_explosion_bomba_zombie[i].transform.parent = punto_instanciacion_efecto_explosion_bomba_zombie.transform;
			array_efecto_explosion_bomba_zombie[i].GetComponent<ObjetoTemporal>().EstablecerPuntoRespawn(punto_instanciacion_efecto_explosion_bomba_zombie);
			array_efecto_explosion_bomba_zombie[i].SetActive(false);
		}
	}
	
	public virtual void InstanciarEfectoHumoExplosionPool()
	{
		array_efecto_humo_explosion = new GameObject[8];
		for (int i = 0; i < array_efecto_humo_explosion.Length; i++)
		{
			array_efecto_humo_explosion[i] = (GameObject)Instantiate(prefab_efecto_humo_explosion, punto_instanciacion_efecto_humo_explosion.transform.position, punto_instanciacion_efecto_humo_explosion.transform.rotation);
			array_efecto_humo_explosion[i].transform.parent = punto_instanciacion_efecto_humo_explosion.transform;
			array_efecto_humo_explosion[i].GetComponent<ObjetoTemporal>().EstablecerPuntoRespawn(punto_instanciacion_efecto_humo_explosion);
			array_efecto_humo_explosion[i].SetActive(false);
		}
	}
	
	public virtual void InstanciarDestelloArmaPool()
	{
		// Ten flash slots; ActivarDestelloArma reparents them to a caller-given transform when
		// used.
		array_destello_arma = new GameObject[10];
		for (int i = 0; i < array_destello_arma.Length; i++)
		{
			array_destello_arma[i] = (GameObject)Instantiate(prefab_destello_arma, punto_instanciacion_destello_arma.transform.position, punto_instanciacion_destello_arma.transform.rotation);
			array_destello_arma[i].transform.parent = punto_instanciacion_destello_arma.transform;
			array_destello_arma[i].GetComponent<ObjetoTemporal>().EstablecerPuntoRespawn(punto_instanciacion_destello_arma);
			array_destello_arma[i].SetActive(false);
		}
	}
	
	public virtual void InstanciarDestelloArma2Pool()
	{
		// Ten slots for the second flash pool, built like the first.
		array_destello_arma_2 = new GameObject[10];
		for (int i = 0; i < array_destello_arma_2.Length; i++)
		{
			array_destello_arma_2[i] = (GameObject)Instantiate(prefab_destello_arma_2, punto_instanciacion_destello_arma_2.transform.position, punto_instanciacion_destello_arma_2.transform.rotation);
			array_destello_arma_2[i].transform.parent = punto_instanciacion_destello_arma_2.transform;
			array_destello_arma_2[i].GetComponent<ObjetoTemporal>().EstablecerPuntoRespawn(punto_instanciacion_destello_arma_2);
			array_destello_arma_2[i].SetActive(false);
		}
	}

    public virtual void InstanciarClaymorePool()
	{
		// Ten claymore slots; ComprobarClaymoreDisponiblesPool reports whether any of them are
		// still inactive.
		array_claymore = new GameObject[10];
		for (int i = 0; i < array_claymore.Length; i++)
		{
			array_claymore[i] = (GameObject)Instantiate(prefab_claymore, punto_instanciacion_claymore.transform.position, punto_instanciacion_claymore.transform.rotation);
			array_claymore[i].transform.parent = punto_instanciacion_claymore.transform;
			array_claymore[i].GetComponent<ObjetoTemporal>().EstablecerPuntoRespawn(punto_instanciacion_claymore);
			array_claymore[i].SetActive(false);
		}
	}

    public virtual void InstanciarTorretasPool()
	{
		// Exactly two turret slots, matching the fixed indices 0 and 1 used by ActivarTorreta.
		// Changing this length does not change which slots ActivarTorreta uses.
		array_torretas = new GameObject[2];
		for (int i = 0; i < array_torretas.Length; i++)
		{
			array_torretas[i] = (GameObject)Instantiate(prefab_torreta, punto_instanciacion_torretas.transform.position, punto_instanciacion_torretas.transform.rotation);
			array_torretas[i].transform.parent = punto_instanciacion_torretas.transform;
			array_torretas[i].GetComponent<ObjetoTemporal>().EstablecerPuntoRespawn(punto_instanciacion_torretas);
			array_torretas[i].SetActive(false);
		}
	}
}
