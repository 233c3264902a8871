using UnityEngine;

/// <summary>
/// Swings the object around its local y axis and keeps x and z at zero.
/// </summary>
public class GiroPeriodico : MonoBehaviour {
	
	//Miembros del script
	public float velocidad_rotacion;//Velocidad a la que gira el objeto
	/// <summary>
	/// The angle stays between -angulo_maximo and +angulo_maximo. One full swing takes 2π /
	/// velocidad_rotacion seconds, about 3.1 s at 2. It follows Time.time, so it freezes while
	/// timeScale is 0.
	/// </summary>
	public float angulo_maximo;//Máxima amplitud en grados a la que giraremos
	
	//Función que se ejecuta una vez por frame que haya durado la escena
	public void Update(){
		//Creamos un movimiento en Sine (del -1 al 1) con los miembros del script como variables
		transform.localRotation = Quaternion.Euler(0, Mathf.Sin(Time.time * velocidad_rotacion) * angulo_maximo, 0); 
	}
}
