/*
 * Any collision makes this object ask the scene's PoolManager for the zombie-bomb explosion effect
 * and then respawn through its ObjetoTemporal component; Awake looks up both components once.
 */
using System;
using UnityEngine;
[Serializable]
public class BombaZombie : MonoBehaviour {
	
    	private ObjetoTemporal script_respawn_bomba_zombie;
    	private PoolManager script_pool_manager;
    	
    	// Use this for initialization
    	public virtual void Awake () {
    		script_respawn_bomba_zombie = (ObjetoTemporal)GetComponent(typeof(ObjetoTemporal));
    		script_pool_manager = (PoolManager)GameObject.Find("PoolManager").GetComponent(typeof(PoolManager));
    	}
    	
    	public virtual void OnCollisionEnter (UnityEngine.Collision collision) {
    		script_pool_manager.ActivarEfectoExplosionBombaZombie(gameObject);
    		script_respawn_bomba_zombie.Respawn();
    	}
}
