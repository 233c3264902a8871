/*
 * Casts a one-unit ray forward from the player on each physics step. When it hits an "Enemy" that
 * has a DamageManagerIA, it applies damage to the "cuerpo" zone and requests a blood effect.
 */
using System;
using UnityEngine;
[Serializable]
public class Cuchillo : MonoBehaviour {
    	public float damage;
    	
    	private PoolManager script_pool_manager;
    	
    	public GameObject player;
    	
    	private RaycastHit hit;
    	
    	public virtual void Awake () {
    		script_pool_manager = (PoolManager)GameObject.Find("PoolManager").GetComponent(typeof(PoolManager));
    	}
    	
    	public virtual void FixedUpdate () {
    		Vector3 fwd = player.transform.TransformDirection (Vector3.forward);
    
    		// Because this runs every physics step, damage repeats as long as the enemy stays
    		// within one unit ahead.
    		if (Physics.Raycast (player.transform.position,fwd, out hit, 1)) {
    			if (hit.collider.gameObject.tag=="Enemy" && hit.collider.gameObject.GetComponent(typeof(DamageManagerIA))) {
    				((DamageManagerIA)hit.collider.gameObject.GetComponent(typeof(DamageManagerIA))).ApplyDamage(damage,"cuerpo");
    				script_pool_manager.ActivarEfectoSangre(hit.collider.gameObject);
    			}
    		}
    	}
}
