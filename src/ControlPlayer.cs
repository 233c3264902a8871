using UnityEngine;

/// <summary>
/// Moves the player every frame from the touch joystick vector through the CharacterController,
/// plus a constant downward push.
/// </summary>
public class ControlPlayer : MonoBehaviour {
	
	//Variables del script
	public float speed;//Velocidad de movimiento
	
	private CharacterController controller;//CharacterController que hace los movimientos
	private InputManager script_input_manager;//Script que gestiona la entrada de datos por input
	private Vector3 direccion;//Direccion del movimiento del player
	/// <summary>
	/// The lookups below need objects named exactly "GameLogic" and "JoystickTactil".
	/// </summary>
	private JoystickTactil script_joystick;//Script que gestiona las entradas de datos del joystick del juego

	//Función que se llama al despertar y nada más existir el script en la escena
	public void Awake() {
		//Reservamos y cacheamos en memoria las referencias de los componentes de los que depende el script
		script_input_manager = (InputManager)GameObject.Find("GameLogic").GetComponent(typeof(InputManager));
		
		script_joystick = (JoystickTactil)GameObject.Find("JoystickTactil").GetComponent("JoystickTactil");
		script_joystick = (JoystickTactil)GameObject.Find("JoystickTactil").GetComponent("JoystickTactil");
		
		// A CharacterController is required on this same object.
		controller = (CharacterController)GetComponent(typeof(CharacterController));
	}

	// Update is called once per frame
	public void Update(){
		//Calculamos la dirección en coordenadas locales a partir del vector del joystick
		direccion = new Vector3(script_joystick.GetVectorDireccion().x, 0, script_joystick.GetVectorDireccion().y);
		
		//Calculamos la direccion en coordenadas mundo multiplicando la direccion del movimiento por la rotación del player
		direccion = transform.TransformDirection(direccion);
		
		//Normalizamos el vector para que si el jugador se mueve en diagonal el vector no sea mayor a 1 coservando siempre la magnitud de 1 que usaremos para controlar la velocidad
		direccion.Normalize();
		
		//Añadimos la gravedad con una magnitud de 980
		direccion.y = direccion.y - 980 * Time.deltaTime;
		
		//Movimiento del player
		if(VariablesGlobales.ventaja_2_adquirida) speed = 7;//Ventaja de velocidad activada
		// Gravity is added after normalising, so it is not limited to length 1, and it is scaled
		// by speed and deltaTime like the rest. The drop per frame is 980 * speed * dt²: about 1.9
		// units at 60 fps with speed 7. Once ventaja_2 is set, speed stays 7.
		controller.Move(direccion * speed * Time.deltaTime);
			
		//Restablecemos el vector de dirección a 0 para no acumular movimiento
		direccion = Vector3.zero;
	}
}
