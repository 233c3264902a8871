using UnityEngine;

/// <summary>
/// Match HUD: a message that stays on screen for the given seconds, and the money and the primary
/// weapon's ammo, rewritten every frame.
/// </summary>
public class GUIPartida : MonoBehaviour {

	public GUIText guitext_mensaje;
	public GUIText guitext_dinero;
	public GUIText guitext_municion;
	
	private float tiempo_fin_mensaje;
	
	private DisparoSelectivo script_disparo_selectivo;
	
	// Use this for initialization
	public void Start(){
		//Capturamos el script de disparo del player para leer su munición
		script_disparo_selectivo = (DisparoSelectivo)GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(DisparoSelectivo));
	}
	
	//Actualizamos el dinero y la munición, y ocultamos el mensaje cuando se acaba su tiempo
	public void Update(){
		guitext_dinero.text = "MONEY: " + VariablesGlobales.dinero + "$";
		guitext_municion.text = script_disparo_selectivo.GetMunicionActual() + " / " + script_disparo_selectivo.GetCargadoresActuales();
		
		// Uses Time.time, so the message also stays on screen while the game is paused.
		if(Time.time >= tiempo_fin_mensaje) guitext_mensaje.enabled = false;
	}
	
	/// <summary>
	/// Uses only the public text, so it can be called before Start. A newer message replaces the
	/// old one and its timer.
	/// </summary>
	public void MostrarNuevoMensaje(string mensaje, float tiempo){
		//Mostramos el mensaje y guardamos el momento en que debe ocultarse
		guitext_mensaje.text = mensaje;
		guitext_mensaje.enabled = true;
		tiempo_fin_mensaje = Time.time + tiempo;
	}
}
