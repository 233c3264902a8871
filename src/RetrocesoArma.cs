/*
 * Shakes the weapon on every frame that DisparoSelectivo reports firing. Each axis of the local
 * position first gets a random step between its min and max offsets. The result is then clamped to
 * the box those same offsets form around the position recorded in Start. Nothing here moves the
 * weapon back once firing stops.
 */
using UnityEngine;

public class RetrocesoArma : MonoBehaviour {
	
	public Vector3 min_desplazamiento;
	public Vector3 max_desplazamiento;
	
	public float retroceso_eje_z;
	
	private Vector3 posicion_original;
	
	private DisparoSelectivo script_disparo_selectivo;

	// Use this for initialization
	public void Start () {
		script_disparo_selectivo = (DisparoSelectivo)GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(DisparoSelectivo));
		posicion_original = this.transform.localPosition;
	}
	
	// Update is called once per frame
	public void Update () {
		if(script_disparo_selectivo.GetDisparando())
			EfectuarRetrocesoArma();
	}
	
	public void EfectuarRetrocesoArma(){
		// Each line reads the position the line above wrote, so x, y and z are stepped in turn
		// from the current position, not from the original one.
		this.transform.localPosition = new Vector3( Random.Range(this.transform.localPosition.x + min_desplazamiento.x, this.transform.localPosition.x + max_desplazamiento.x), this.transform.localPosition.y, this.transform.localPosition.z );
		this.transform.localPosition = new Vector3( this.transform.localPosition.x, Random.Range(this.transform.localPosition.y + min_desplazamiento.y, this.transform.localPosition.y + max_desplazamiento.y), this.transform.localPosition.z );
		this.transform.localPosition = new Vector3( this.transform.localPosition.x, this.transform.localPosition.y, Random.Range(this.transform.localPosition.z + min_desplazamiento.z, this.transform.localPosition.z + max_desplazamiento.z) );
		
		// Para que no se salga de locura:
		this.transform.localPosition = new Vector3( Mathf.Clamp(this.transform.localPosition.x, posicion_original.x + min_desplazamiento.x, posicion_original.x + max_desplazamiento.x), this.transform.localPosition.y, this.transform.localPosition.z );
		this.transform.localPosition = new Vector3( this.transform.localPosition.x, Mathf.Clamp(this.transform.localPosition.y, posicion_original.y + min_desplazamiento.y, posicion_original.y + max_desplazamiento.y), this.transform.localPosition.z );
		this.transform.localPosition = new Vector3( this.transform.localPosition.x, this.transform.localPosition.y, Mathf.Clamp(this.transform.localPosition.z, posicion_original.z + min_desplazamiento.z, posicion_original.z + max_desplazamiento.z) );
	}
}
