using UnityEngine;

/// <summary>
/// Touches inside the "ControlCamara" texture pitch the camera and yaw this object. Both angles are
/// absolute values built up from swipes.
/// </summary>
public class TouchLook : MonoBehaviour
{   
    /// <summary>
    /// sensibilidad_x scales yaw from horizontal swipes, and sensibilidad_y scales pitch from
    /// vertical swipes.
    /// </summary>
    public float sensibilidad_x;//Sensibilidad en el eje horizontal
    public float sensibilidad_y;//Sensibilidad en el eje vertical
	
	//GuiTexture que determina la zona tactil para controlar la camara
	private GUITexture zona_tactil_giro;

    private Vector2 delta;//Almacena el vector de magnitud de deslizamiento
    private float touch_delta_time;//Almacena tiempo entre los ultimos frames que se barre el touch (finger delta time en segundos).

    private float rotation_x;//Rotación sobre el eje horizontal
    private float rotation_y;//Rotación sobre el eje vertical
	
	/// <summary>
	/// Last finite angles, restored when a sum turns NaN or infinite.
	/// </summary>
	private float rotation_x_valida;//Almecenamos la última rotación en el eje y que contenga un valor valido
	private float rotation_y_valida;
	
	//Componentes usados por el script
	public GameObject camara_player;
	
	//Uso de DPI como referencia para ajustar la sensibilidad automaticamente
	private int dpi_standard = 132;//DPI de referencia
	/// <summary>
	/// Screen.dpi is 0 when the device cannot report it; the reference factor 1 is used then.
	/// </summary>
	private float factor_movimiento;
	
	//Función que se llama al despertar y nada más existir el script en la escena
	public void Awake(){
		//Cargamos el guitexture que determina la zona tactil para controlar la camara
		zona_tactil_giro = (GUITexture)GameObject.Find("ControlCamara").GetComponent(typeof(GUITexture));
		//Calculamos el factor de movimiento en base al DPI de pantalla usado como referencia
		factor_movimiento = Screen.dpi > 0 ? dpi_standard / Screen.dpi : 1;
		// Rounded to one decimal: 264 dpi gives 0.5, and 326 dpi gives 0.40 rounded to 0.4.
		factor_movimiento = (float)System.Math.Round(factor_movimiento, 1);
		
		//Al iniciar el script ponemos la rotación y de la cámara a 0 para evitar errores
		camara_player.transform.localEulerAngles = Vector3.zero;
		// Starts at zero to match rotation_x and rotation_y, which start at 0 and are applied as
		// absolute angles.
		transform.localEulerAngles = Vector3.zero;
	}
	
    // Update is called once per frame
    public void Update() 
    {
		//Barremos la lista que contiene los touch y analizamos todos los touchs de la pantalla
		for(int i = 0; i < Input.touchCount; ++i) {
			//Comprobamos si el touch del frame esta dentro del rectangulo de control del giro de la camara y el player
			if (zona_tactil_giro.HitTest(Input.GetTouch(i).position)){
				//Comprobamos si el touch esta moviendose lateralmente para variar la rotación de la camara y el player con el vector delta capturando en magnitud de deslizamiento en unidades de pixeles
				//El touch phase moved define la etapa en la que esta el touch si se mueve ponemos el vector de deslizamiento. (en este caso la propiedad delta de los touch)
				if (Input.GetTouch(i).phase == TouchPhase.Moved){
					//capturamos el tiempo en el que se barre el touch
					touch_delta_time = Input.GetTouch(i).deltaTime;
					//ponemos el vector de deslizamiento si existe movimiento asi nos aseguramos de que el dedo se mueve.
					if (touch_delta_time != 0) delta = Input.GetTouch(i).deltaPosition * (Time.deltaTime / Input.GetTouch(i).deltaTime);

					//En este caso como el movimiento es lateral asignamos el valor del delta de la x para concretar que la magnitud es de unidades de pixeles de la pantalla.
					rotation_y += delta.x * sensibilidad_x * Time.deltaTime * factor_movimiento;
                	// When a touch reports zero deltaTime, the previous delta is reused. Every
                	// touch moving in the zone adds its own share in the same frame. A delta.x of
                	// 10 px with sensibilidad_x 6, a 60 fps frame and a factor of 0.5 adds 0.5° of
                	// yaw.
                	rotation_x += delta.y * sensibilidad_y * Time.deltaTime * factor_movimiento;
					
					//si la rotación no es un valor válido asignamos la última rotación válida
					if(float.IsNaN(rotation_x) || float.IsInfinity(rotation_x)) rotation_x = rotation_x_valida;
					//En caso de ser un valor válido lo asignamos a rotation_x	
					else{
						// Pitch is clamped to ±45° only on the valid path. Yaw has no limit and
						// keeps growing.
						rotation_x = Mathf.Clamp(rotation_x, -45, 45);
						rotation_x_valida = rotation_x;
					}
						
						
                	// Negated so that swiping up gives a negative x angle, which tilts the camera
                	// up.
                	float x_joystick = (-rotation_x);//El signo negativo invierte el control sobre el eje y
                	camara_player.transform.localEulerAngles = new Vector3(x_joystick, camara_player.transform.localEulerAngles.y, camara_player.transform.localEulerAngles.z);//Aplica el resultado a la rotación de la cámara
					//Bloqueamos los ejes y y z de la cámara para evitar artefactos de movimiento
					camara_player.transform.localEulerAngles = new Vector3(x_joystick, 0, 0);

                	//Controlamos el movimiento en el eje y (giro lateral)
					//Como la rotación en y tb esta obteniendo muchos valores nulos compactamos el aceso a valor valido
					if(float.IsNaN(rotation_y) || float.IsInfinity(rotation_y)) rotation_y = rotation_y_valida;
					else rotation_y_valida = rotation_y;//si es válido almacenamos en variable
						
					//Aplicamos las rotación del nivel 1 sobre el eje y que es el unico que puede variar
						transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, rotation_y, transform.localEulerAngles.z);
						//Bloqueamos el movimiento de ejes para evitar artefactos
						transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y, 0);
             	}
			}
        }
    }
}
