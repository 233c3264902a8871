/*
 * When a trigger collider tagged "Enemy" enters, the mine asks the PoolManager object for an
 * explosion effect and then calls Respawn on its own ObjetoTemporal. Other tags do nothing.
 */
using System;
using UnityEngine;
[Serializable]
public class Claymore : MonoBehaviour {
    	private ObjetoTemporal script_respawn_claymores;
    	private PoolManager script_pool_manager;
    
    	// Use this for initialization
    	public virtual void Awake () {
    		script_respawn_claymores = (ObjetoTemporal)GetComponent(typeof(ObjetoTemporal));
    		script_pool_manager = (PoolManager)GameObject.Find("PoolManager").GetComponent(typeof(PoolManager));
    	}
    	
    	public virtual void OnTriggerEnter (Collider other) {
    		if (other.collider.gameObject.tag=="Enemy") {
    			script_pool_manager.ActivarEfectoExplosion(gameObject);
    			script_respawn_claymores.Respawn();
    		}	
    	}
}
