/*
 * Sways the weapon's local position in a sine pattern while the player's CharacterController is
 * moving, and every frame eases it back toward the position it had in Awake. The sway is skipped
 * while DisparoSelectivo reports firing.
 */
using UnityEngine;

public class BalanceoArma : MonoBehaviour {
		
	[Range(0f,2f)]
	public float max_desplazamiento_x;
	[Range(0f,2f)]
	public float max_desplazamiento_y;
	
	[Range(0f,10f)]
	public float velocidad_balanceo_x;
	[Range(0f,10f)]
	public float velocidad_balanceo_y;
	
	public float velocidad_vuelta_origen;
	
	private Vector3 posicion_original;
	
	private CharacterController controller;
	
	private DisparoSelectivo script_disparo_selectivo;

	public void Awake(){
		posicion_original = this.transform.localPosition;
		controller = (CharacterController)GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(CharacterController));
		
		// This scales the inspector values down, so the slider range 0 to 2 becomes 0 to 0.002
		// units. At 60 fps a value of 1 moves the weapon at most 0.001 × 0.0167 × 100 ≈ 0.0017
		// units per frame in the lines below.
		max_desplazamiento_x /= 1000;
		max_desplazamiento_y /= 1000;
	}
	
	public void Start () {
		script_disparo_selectivo = (DisparoSelectivo)GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(DisparoSelectivo));
	}
	
	// Update is called once per frame
	public void Update () {
		
		if(script_disparo_selectivo.GetDisparando()) return;
		
		if(controller.velocity.magnitude > 0){
			
			this.transform.localPosition = new Vector3( this.transform.localPosition.x + Mathf.Sin(Time.time * velocidad_balanceo_x) * max_desplazamiento_x * Time.deltaTime*100, this.transform.localPosition.y, this.transform.localPosition.z );
			this.transform.localPosition = new Vector3( this.transform.localPosition.x, this.transform.localPosition.y + Mathf.Sin(Time.time * velocidad_balanceo_y) * max_desplazamiento_y * Time.deltaTime*100, this.transform.localPosition.z );
		}
		
		// This closes a fixed share of the gap each frame. With a return speed of 5 at 0.02 s per
		// frame, 10% of the distance is removed.
		this.transform.localPosition = Vector3.Lerp(this.transform.localPosition, posicion_original, velocidad_vuelta_origen * Time.deltaTime);
	}
}
