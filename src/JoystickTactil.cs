using UnityEngine;

/// <summary>
/// Turns a finger inside this GUITexture into a vector in pixels from the joystick centre. Its
/// length grows with distance from the centre and is not normalised here.
/// </summary>
public class JoystickTactil : MonoBehaviour {

	//Miembros del script
	public GUIText chivato;
	
	private Vector2 centro_joystick;//Posicion del centro del joystick
	private Vector2 input_position;//Posicion del input
	private Vector2 vector_direccion;//Vector de movimiento
	
	//Variables para hacer el touch multiple
	private int id_touch_joystick;//Id del touch del joystick lo pone a -1 cuando no hay ninguno asignado
	/// <summary>
	/// A single struct reused for each touch in turn.
	/// </summary>
	private Touch touch;//Clase que contiene los datos de los touch
	
	//Constructor del script
	public JoystickTactil(){
		//Inicializamos a -1 cuando el script este cargado si no hay touch asignado
		id_touch_joystick = -1;
	}

	//Funciones para obtener las variables del script
	public Vector2 GetVectorDireccion(){return vector_direccion;}
	
	//Función que es llamada una vez al importarse el script
	public void Start () {
		// The centre is computed once. Moving or resizing the pixelInset later leaves it stale.
		ConfiguracionInicialJoystick();
	}
	
	//Función que se ejecutará una vez por frame
	public void Update(){
		//Barremos la lista que contiene los touch y analizamos todos los touchs de la pantalla
		for(int i = 0; i < Input.touchCount; ++i) {
			touch = Input.GetTouch(i);//Recogemos la información del touch
			// Began, Stationary and Moved are handled the same way. Any finger over the texture
			// takes the joystick, so with two fingers on it the later one in the list wins.
			if(touch.phase == TouchPhase.Began) {
	        	if(guiTexture.HitTest(touch.position)) {
				//Si el touch es válido capturamos el fingerId que lo identifica y definimos el vector de dirección respecto al centro del joystick                     
	            id_touch_joystick = touch.fingerId;
	            // Centre at (100,100) and a touch at (130,60) give (30,-40).
	            vector_direccion = touch.position - centro_joystick;
				}
	        }
			else if(touch.phase == TouchPhase.Stationary) {
	        	if(guiTexture.HitTest(touch.position)) {
				//Si el touch es válido capturamos el fingerId que lo identifica y definimos el vector de dirección respecto al centro del joystick                     
	            id_touch_joystick = touch.fingerId;
	            vector_direccion = touch.position - centro_joystick;
				}
	        }
			else if(touch.phase == TouchPhase.Moved) {
	        	// A finger that slides off the texture keeps the last vector until it lifts.
	        	if(guiTexture.HitTest(touch.position)) {
				//Si el touch es válido capturamos el fingerId que lo identifica y definimos el vector de dirección respecto al centro del joystick                     
	            id_touch_joystick = touch.fingerId;
	            vector_direccion = touch.position - centro_joystick;
				}
	        }
			//Cuando el dedo levanta realizamos el reset del touchjoystic y el vector dirección para evitar que el player siga moviendose
			else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
				// Only the finger that owns the joystick clears it, whether it lifts or is cancelled.
				if(id_touch_joystick == touch.fingerId){
	          	id_touch_joystick = -1;
	          	vector_direccion = new Vector2(0,0);
				}
	        }
		}
		//Si el número de touch de la pantalla es 0 reseteamos el vector dirección por si el movimiento se ha trabado
		if(Input.touchCount == 0) vector_direccion = new Vector2(0,0);
	}
	
	//Función que calcula la posición del centro del joystick en pixeles de la pantalla
	public void ConfiguracionInicialJoystick(){
	//encontramos el centro x e y sumando a la posición del pixelInset la mitad de su ancho y de su alto
		centro_joystick.x = guiTexture.pixelInset.x + guiTexture.pixelInset.width / 2;
		centro_joystick.y = guiTexture.pixelInset.y + guiTexture.pixelInset.height / 2;
	}
}
