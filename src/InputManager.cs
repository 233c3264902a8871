using UnityEngine;

/// <summary>
/// Reads the axes and the left button once per frame. Scripts that update earlier in the same frame
/// see the previous frame's values.
/// </summary>
public class InputManager : MonoBehaviour {
		
	//Propiedades del script
	private float input_eje_horizontal;
	private float input_eje_vertical;
	private bool input_boton_disparo;
	
	//Funciones para obtener las variables del script
	public float GetInputEjeHorizontal(){return input_eje_horizontal;}
	public float GetInputEjeVertical(){return input_eje_vertical;}
	public bool GetInputBotonDisparo(){return input_boton_disparo;}
	
	// Update is called once per frame
	public void Update () {
		//Leemos las entrandas del input
		input_eje_horizontal = Input.GetAxis("Horizontal");
		input_eje_vertical = Input.GetAxis("Vertical");
		// True for every frame the button is held, not only the frame it is pressed.
		input_boton_disparo = Input.GetMouseButton(0);
	}
}
