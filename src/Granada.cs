using UnityEngine;

/// <summary>
/// Any collision, including one with the ground, asks the pool for an explosion at this object and
/// then hands the grenade to ObjetoTemporal to respawn.
/// </summary>
public class Granada : MonoBehaviour {
	
	//Variables del script
	private ObjetoTemporal script_respawn_granadas;//Script encargado del respawn de la granada
	private PoolManager script_pool_manager;//Script que gestiona los miembros del pool
	
	//Función que se llama al despertar y nada más existir el script en la escena
	public void Awake(){
		//Reservamos y cacheamos en memoria las referencias de los componentes de los que depende el script
		script_respawn_granadas = (ObjetoTemporal)GetComponent(typeof(ObjetoTemporal));
		// Requires an object named exactly "PoolManager" in the scene.
		script_pool_manager = (PoolManager)GameObject.Find("PoolManager").GetComponent(typeof(PoolManager));
	}
	
	//Función que se ejecuta cuando hay una colision con la granada
	public void OnCollisionEnter(Collision collision) {
		//Activamos un efecto de explosión
		script_pool_manager.ActivarEfectoExplosion(gameObject);
		//Llamamos al script que hace el respawn
		script_respawn_granadas.Respawn();
	}
}
