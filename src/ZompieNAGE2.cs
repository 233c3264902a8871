/*
 * Holds small, separate behaviours: random texture and model picks, a drift helper and a look-at
 * helper, a mouse raycast that places a marker and spawns objects, a timer-driven zombie state
 * machine, a zombie spawner and a timed self-destroy. Each frame the state machine works in two
 * phases. When its countdown runs out it picks the next numbered state from a probability table
 * for the current state. It then plays that state's animation and moves the zombie forward in the
 * moving states. Trigger contacts tagged "barrier" or "explo" force attack, hit or death states
 * outside that timer.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;
using Object = UnityEngine.Object;
 [Serializable]
public class ZN_GetRandomTexture : MonoBehaviour {
	public Texture[] textures;  
    	public float rndNr;
    	// Use this for initialization
    	public virtual void Awake () {
    		// Picks an index from 0 to Length-1: with 4 textures, Random.value 0.6 gives Ceil(2.4)
    		// = 3, minus 1, which is index 2.
    		rndNr =  Mathf.Ceil (Random.value * textures.Length);
    		rndNr -= 1;
    		renderer.material.mainTexture = textures[(int)rndNr];
    	}
    	
    	// Update is called once per frame
    	public virtual void Update () {
    		
    	}
}
 [Serializable]
public class ZN_KicsitMozgatoBasz : MonoBehaviour {
    	public float curX;
    	public float curZ;
    	public virtual void Start () {
    		curX = transform.position.x;
    		curZ = transform.position.z;
    	}
    	
    	// Update is called once per frame
    	public virtual void Update () {
    		// Translate moves along the object's local axes, while the checks below compare world
    		// coordinates. They snap x or z back to its start value once it passes start + 0.01 or
    		// start + 0.007.
    		transform.Translate(0.01f * Time.deltaTime , 0f, 0.01f * Time.deltaTime );
    		if (transform.position.x > curX + 0.01f ) {
    			Vector3 position = transform.position;
    			position.x = curX;
    			transform.position = position;
    		}
    		if (transform.position.z > curZ + 0.007f ) {
    			Vector3 position = transform.position;
    			position.z = curZ;
    			transform.position = position;
    		}
    	}
}
 [Serializable]
public class ZN_LookatTarget : MonoBehaviour {
    	public GameObject lookatTarget;
    	// Update is called once per frame
    	public virtual void Update () {
    		// Turns the object every frame so its forward axis points at the target's position.
    		transform.LookAt(lookatTarget.transform);
    	}
}
 [Serializable]
public class ZN_Raycast : MonoBehaviour {
    	public GameObject moveThis;
    	public RaycastHit hit  = new RaycastHit ();
    	public GameObject[] createThis;
    	public GameObject explosion;
    	public float cooldown;
    	public float changeCooldown;
    	public int selected;
    	public virtual void Start () {
    		
    	}
    	
    	// Update is called once per frame
    	public virtual void Update () {
    		// Both timers count down toward zero without clamping, so they can end slightly
    		// negative.
    		if (cooldown >0) cooldown -= Time.deltaTime; //graphilta!
    		if (changeCooldown >0) changeCooldown -= Time.deltaTime; //graphilta!
    		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
    		if ( Physics.Raycast(ray, out hit ) ) {
    			// The marker follows the point under the mouse whenever the ray hits any collider.
    			moveThis.transform.position = hit.point;
    			if (Input.GetMouseButton(0) ) {
    				if (!(cooldown > 0) ) {
    					Object.Instantiate(createThis[0], moveThis.transform.position, moveThis.transform.rotation);
    					Object.Instantiate(explosion, moveThis.transform.position, moveThis.transform.rotation);
    					// The 0.1 second cooldown limits a held left button to about ten
    					// object-and-explosion pairs per second, and the object is always the
    					// first entry of createThis.
    					cooldown = 0.1f ;
    					
    				}
    			}
    		}
    	}
}
 [Serializable]
public class ZN_ZombieBasicBehavior : MonoBehaviour {
    	public int zombieState;
    	public int newZombieState;
    	public float stateChangerCD;
    	public float rndNr;
    	public BoxCollider myBoxCollider;
    	public GameObject blood;
    	public int HP = 3;
    	public float HPCD;
    	public GameObject Zombie;
    	public GameObject[] createThis;
    	// Use this for initialization
    	public virtual void Start () {
    		
    		
    		// The first decision waits 3 seconds, and the zombie walks (state 2) during that time.
    		stateChangerCD = 3f ;//graphilta!
    		zombieState = 2;
    		
    		
    		// Uses the same index pick as ZN_GetRandomTexture: 3 prefabs and Random.value 0.5 give
    		// Ceil(1.5) - 1 = index 1.
    		rndNr =  Mathf.Ceil (Random.value * createThis.Length);
    		rndNr -= 1;
    		Zombie = (GameObject)Object.Instantiate(createThis[(int)rndNr], transform.position, transform.rotation);
    		// Parenting the model to this object lets the Translate calls here carry the model
    		// along.
    		Zombie.transform.parent = transform;
    		
    	}
    	
    	// Update is called once per frame
    	public virtual void Update () {
    		// HPCD is the time after a hit during which further explosions don't lower HP.
    		if (HPCD >0) HPCD = HPCD - Time.deltaTime;
    		
    		
    		stateChangerCD -= Time.deltaTime;
    		// A new state is chosen only once the countdown drops below zero. The default wait is
    		// 1.5 to 2.5 seconds, and some branches below replace it.
    		if ( !(stateChangerCD >= 0) ) {
    			stateChangerCD = 1.5f + Random.value; //graphilta!
    			
    			// Idle: 20% stays idle, 10% shambles, 30% walks, 40% runs (state 12).
    			if (zombieState==0) {
    				rndNr = Random.value * 100;
    				if ( !(rndNr>=20) ) newZombieState = 0;
    				if ( !(rndNr<20)  &&  !(rndNr>30) ) newZombieState = 1;
    				if ( !(rndNr<=30)  &&  !(rndNr>60) ) newZombieState = 2;
    				if ( !(rndNr<=60)  &&  !(rndNr>100) ) newZombieState = 12;
    			}
    			
    			// Shambling: 20% idle, 55% keep shambling, 5% run, 10% walk, 10% fall to face
    			// (state 3). The range checks are not in state order, but together they cover 0 to
    			// 100.
    			if (zombieState==1) {
    				rndNr = Random.value * 100;
    				if ( !(rndNr>=20) ) newZombieState = 0;
    				if ( !(rndNr<20)  &&  !(rndNr>75) ) newZombieState = 1;
    				if ( !(rndNr<=80)  &&  !(rndNr>90) ) newZombieState = 2;
    				if ( !(rndNr<=90)  &&  !(rndNr>100) ) newZombieState = 3;
    				if ( !(rndNr<=75)  &&  !(rndNr>80) ) newZombieState = 12;
    			}
    			
    			// Running: 20% walk, 55% keep running, 25% fall to face with only a 0.5 s wait.
    			if (zombieState==12) {
    				rndNr = Random.value * 100;
    				if ( !(rndNr<=0)  &&  !(rndNr>20) ) newZombieState = 2;
    				if ( !(rndNr<=20)  &&  !(rndNr>75) ) newZombieState = 12;
    				if ( !(rndNr<=75)  &&  !(rndNr>100) ) {
    					newZombieState = 3;
    					stateChangerCD = 0.5f ;//graphilta!
    				}
    			}
    			
    			
    			// Walking: 20% idle, 40% shamble, 20% keep walking, 10% run, 10% fall to face.
    			if (zombieState==2) {
    				rndNr = Random.value * 100;
    				if ( !(rndNr>=20) ) newZombieState = 0;
    				if ( !(rndNr<20)  &&  !(rndNr>60) ) newZombieState = 1;
    				if ( !(rndNr<=60)  &&  !(rndNr>80) ) newZombieState = 2;
    				if ( !(rndNr<=80)  &&  !(rndNr>90) ) newZombieState = 12;
    				if ( !(rndNr<=90)  &&  !(rndNr>100) ) {
    					newZombieState = 3;
    					stateChangerCD = 0.5f ;//graphilta!
    				}
    			}
    			
    			
    			// The fall sequence goes from 3 (fall to face) to 4 (begin to crawl) after 0.5 s.
    			// From 4 it either crawls (5) or, half the time, stands up (6) after 1 s.
    			if (zombieState==3) {
    				newZombieState =  4;
    				stateChangerCD = 0.5f;
    			}
    			if (zombieState==4) {
    				rndNr = Random.value * 100;
    				if ( !(rndNr<0)  &&  !(rndNr>50) ) newZombieState = 5;
    				if ( !(rndNr<=50)  &&  !(rndNr>100) ) {
    					newZombieState = 6;
    					stateChangerCD = 1;
    				}
    			}
    			// Crawling repeats with a 90% chance at each decision, so on average ten decisions
    			// pass before it stands up; standing up (6) always returns to idle.
    			if (zombieState==5) {
    				rndNr = Random.value * 100;
    				if ( !(rndNr<0)  &&  !(rndNr>90) ) newZombieState = 5;
    				if ( !(rndNr<=90) &&  !(rndNr>100) ) {
    					newZombieState = 6;
    					stateChangerCD = 1;//graphilta!
    				}
    			}
    			
    			if (zombieState==6) newZombieState = 0;
    			
    			// Death: the box collider shrinks to zero size and the object is destroyed 1.3 s
    			// later. The 10 s countdown keeps the state from changing before then.
    			if (zombieState==7) {
    				newZombieState = 7;
    				myBoxCollider.size = new Vector3 (0,0,0);
    				
    				Destroy(gameObject, 1.3f);
    				
    				stateChangerCD = 10;
    			}
    			// Hit reactions 8 and 9 return to idle at the next decision.
    			if (zombieState==8) newZombieState = 0;
    			if (zombieState==9) newZombieState = 0;
    			
    			if (zombieState==10  ||  zombieState==11) {
    				// Ceil of a value in (0, 0.5] is 1 and in (0.5, 1] is 2, so adding 9 gives
    				// attack state 10 or 11, chosen again every 0.5 s.
    				newZombieState = (int)(Mathf.Ceil (Random.value * 2) + 9);
    				stateChangerCD = 0.5f ;//graphilta!
    				
    			}
    			
    			// Every state block above tests the old zombieState, so only the block for the
    			// current state sets the next one.
    			zombieState = newZombieState;
    		}
    		
    		
    		
    		// CrossFade only starts when the clip isn't already playing, so a running fade or loop
    		// is not restarted every frame.
    		if (zombieState==0) {
    			if ( !Zombie.animation.IsPlaying("idle") ) Zombie.animation.CrossFade("idle", 0.3f);
    		}
    		if (zombieState==1) {
    			// Shamble, walk and crawl move forward along local z at 1 unit per second; run
    			// (state 12) moves at 3.
    			transform.Translate(0, 0, 1 * Time.deltaTime);  //graphilta!
    			if ( !Zombie.animation.IsPlaying("shamble") ) Zombie.animation.CrossFade("shamble", 0.3f);
    		}
    		if (zombieState==2) {
    			transform.Translate(0, 0, 1 * Time.deltaTime);  //graphilta!
    			if ( !Zombie.animation.IsPlaying("walk") ) Zombie.animation.CrossFade("walk", 0.3f);
    		}
    		if (zombieState==3) if ( !Zombie.animation.IsPlaying("fallToFace") )Zombie.animation.CrossFade("fallToFace", 0.1f);
    		if (zombieState==4) if ( !Zombie.animation.IsPlaying("beginToCrawl") )Zombie.animation.CrossFade("beginToCrawl", 0.1f);
    		if (zombieState==5) {
    			transform.Translate(0, 0, 1 * Time.deltaTime);  //graphilta!
    			if ( !Zombie.animation.IsPlaying("crawl") )
    				Zombie.animation.CrossFade("crawl", 0.1f);
    		}
    		if (zombieState==6) if ( !Zombie.animation.IsPlaying("standUp") ) Zombie.animation.CrossFade("standUp", 0.1f);
    		
    		if (zombieState==7) if ( !Zombie.animation.IsPlaying("fallBack") ) Zombie.animation.CrossFade("fallBack", 0.1f);
    		if (zombieState==8) if ( !Zombie.animation.IsPlaying("hit1") ) Zombie.animation.CrossFade("hit1", 0.1f);
    		if (zombieState==9) if ( !Zombie.animation.IsPlaying("hit2") ) Zombie.animation.CrossFade("hit2", 0.1f);
    		
    		if (zombieState==10) if ( !Zombie.animation.IsPlaying("attack1") ) Zombie.animation.CrossFade("attack1", 0.1f);
    		if (zombieState==11) if ( !Zombie.animation.IsPlaying("attack2") ) Zombie.animation.CrossFade("attack2", 0.1f);
    		
    		if (zombieState==12) {
    			transform.Translate(0, 0, 3 * Time.deltaTime);
    			if ( !Zombie.animation.IsPlaying("run") ) Zombie.animation.CrossFade("run", 0.3f);
    		}
    		
    	}
    	
    	public virtual void OnTriggerEnter (Collider other) {
    		
    		
    		
    		float experLookCD = 0.7f ;//graphilta!
    		// Touching a barrier switches to attack state 10 unless the zombie is already in it.
    		// The 0.01 s countdown makes the next decision come almost at once, and that decision
    		// picks attack 10 or 11.
    		if (other.tag=="barrier" && zombieState!=10) {
    			Debug.Log ("Barrier found");
    			zombieState = 10;
    			stateChangerCD = 0.01f ;//graphilta!
    			
    		}
    		if (other.tag=="explo") {
    			
    			Object.Instantiate(blood, transform.position, transform.rotation);
    			
    			// The last hit point goes straight to death (state 7), whose collider and destroy
    			// step run at the next decision about 0.01 s later.
    			if (HP==1) {
    				zombieState = 7;
    				stateChangerCD = 0.01f ;//graphilta!
    				
    			}
    			// With HP 3, the first explosion gives hit state 8 or 9 and leaves HP 2. A second
    			// explosion at least 0.7 s later leaves HP 1, and a third one kills. Explosions
    			// inside the 0.7 s window only spawn blood.
    			if (HP>1  &&  HPCD<=0) {
    				
    				stateChangerCD = 0.7f ;//graphilta!
    				zombieState = (int)(7 + Mathf.Ceil (Random.value * 2));
    				HPCD = experLookCD;
    				HP--;
    				
    			}
    		}
    		
    	}
}
 [Serializable]
public class ZN_ZombieCreator : MonoBehaviour {
    	public float CD = 1f;
    	public GameObject[] createThis;
    	public float rndNr =  0f;
    	
    	public virtual void Update () {
    		// The first zombie appears after 1 second, then one more every 0.2 seconds at a random
    		// x within 5 units either side of this object.
    		CD -= Time.deltaTime; //graphilta!
    		if ( !(CD >= 0) ) {
    			rndNr =  Mathf.Ceil (Random.value * createThis.Length);
    			rndNr -= 1;
    			Object.Instantiate(createThis[(int)rndNr],  new Vector3(transform.position.x - 5 + Random.value * 10, transform.position.y, transform.position.z), transform.rotation);
    			CD = 0.2f ;//graphilta!
    		}
    		
    		// Space picks a single prefab index and spawns nine copies of it, each at an x within
    		// 5 units either side and a world z up to 13 units beyond this object's.
    		if (Input.GetKeyDown("space")) {
    			rndNr =  Mathf.Ceil (Random.value * createThis.Length);
    			rndNr -= 1;
    			Object.Instantiate(createThis[(int)rndNr],  new Vector3(transform.position.x - 5 + Random.value * 10, transform.position.y, transform.position.z  + Random.value * 13 ), transform.rotation);
    			Object.Instantiate(createThis[(int)rndNr],  new Vector3(transform.position.x - 5 + Random.value * 10, transform.position.y, transform.position.z  + Random.value * 13 ), transform.rotation);
    			Object.Instantiate(createThis[(int)rndNr],  new Vector3(transform.position.x - 5 + Random.value * 10, transform.position.y, transform.position.z  + Random.value * 13 ), transform.rotation);
    			Object.Instantiate(createThis[(int)rndNr],  new Vector3(transform.position.x - 5 + Random.value * 10, transform.position.y, transform.position.z  + Random.value * 13 ), transform.rotation);
    			
    			Object.Instantiate(createThis[(int)rndNr],  new Vector3(transform.position.x - 5 + Random.value * 10, transform.position.y, transform.position.z  + Random.value * 13 ), transform.rotation);
    			Object.Instantiate(createThis[(int)rndNr],  new Vector3(transform.position.x - 5 + Random.value * 10, transform.position.y, transform.position.z  + Random.value * 13 ), transform.rotation);
    			Object.Instantiate(createThis[(int)rndNr],  new Vector3(transform.position.x - 5 + Random.value * 10, transform.position.y, transform.position.z  + Random.value * 13 ), transform.rotation);
    			Object.Instantiate(createThis[(int)rndNr],  new Vector3(transform.position.x - 5 + Random.value * 10, transform.position.y, transform.position.z  + Random.value * 13 ), transform.rotation);
    			Object.Instantiate(createThis[(int)rndNr],  new Vector3(transform.position.x - 5 + Random.value * 10, transform.position.y, transform.position.z  + Random.value * 13 ), transform.rotation);
    		}
    		
    	}
}
 [Serializable]
public class ZN_destroyThisTimed : MonoBehaviour {
    	public float destroyTime = 5;
    	public virtual void Start () {
    		// Schedules this object's removal destroyTime seconds after Start, 5 by default.
    		Destroy(gameObject, destroyTime);
    	}
    	
    	public virtual void Update () {
    		
    	}
}
