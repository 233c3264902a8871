using UnityEngine;

/// <summary>
/// On every enable this pulls up to five limbs from the pool around the object, gives each a random
/// scale and matching mass, plays one random explosion clip and pushes every rigidbody inside the
/// radius.
/// </summary>
public class ExplosionMiembros : MonoBehaviour {
	//Miembros del script
	public int fuerza_explosion;//Fuerza de la explosión aplicada a los objetos
	public float radio_explosion;//Radio de l efecto de la explosión
	public GameObject miembro;
	/// <summary>
	/// The five slots are overwritten on each enable and hold only the limbs from the latest
	/// explosion.
	/// </summary>
	private GameObject[] array_miembros = new GameObject[5];//Array para almacenar provisionalmente hasta 5 miembros activados del pool
	public AudioClip[] array_sonidos;//Array que guarda los sonidos de explosión que se eligen aleatoriamente
	
	private PoolManager script_pool_manager;//Script que gestiona los miembros del pool
	
	//Fucnión que se llama al despertar y nada más existir el script en la escena
	public void Awake(){
		//Reservamos y cacheamos en memoria la referencia del componente encargado de gestionar el pool de miembros
		script_pool_manager = (PoolManager)GameObject.Find("PoolManager").GetComponent(typeof(PoolManager));
	}
	
	//Función que se llama cuando se activa el script la primera vez y a cada local en el que se active
	public void OnEnable(){
		// Each limb gets its own fixed offset of 0.3 to 0.4 units from the centre, so no two start
		// at the same point; every slot is null-checked below before use.
		array_miembros[0] = script_pool_manager.ActivarMiembro(new Vector3(transform.position.x + 0.3f,
		                                                                transform.position.y,
		                                                                transform.position.z + 0.3f),//Posición
		                                                     transform.rotation);//Rotación
		array_miembros[1] = script_pool_manager.ActivarMiembro(new Vector3(transform.position.x - 0.3f,
		                                                                transform.position.y + 0.3f,
		                                                                transform.position.z - 0.3f),//Posición
		                                                     transform.rotation);//Rotación
		array_miembros[2] = script_pool_manager.ActivarMiembro(new Vector3(transform.position.x + 0.3f,
		                                                                transform.position.y,
		                                                                transform.position.z - 0.3f),//Posición
		                                                     transform.rotation);//Rotación
		array_miembros[3] = script_pool_manager.ActivarMiembro(new Vector3(transform.position.x - 0.3f,
		                                                                transform.position.y - 0.3f,
		                                                                transform.position.z + 0.3f),//Posición
		                                                     transform.rotation);//Rotación
		array_miembros[4] = script_pool_manager.ActivarMiembro(new Vector3(transform.position.x - 0.3f,
		                                                                transform.position.y + 0.4f,
		                                                                transform.position.z - 0.3f),//Posición
		                                                     transform.rotation);//Rotación
		
		//Variable donde se almacenará provisionalmente el escalado del miembro
		float escala = Random.Range(0.3f, 1);
		
		//Asignamos las masas y escalas de forma aleatoria
		if (array_miembros[0] != null){
			// Scale and mass share one value drawn from 0.3 to 1, so a limb at half size weighs
			// 0.5.
			array_miembros[0].transform.localScale = new Vector3(escala, escala, escala);
			array_miembros[0].rigidbody.mass = escala;
		}
		if (array_miembros[1] != null){
			// Each later limb draws a fresh value; only the first reuses the value drawn before
			// the checks.
			escala = Random.Range(0.3f, 1);
			array_miembros[1].transform.localScale = new Vector3(escala, escala, escala);
			array_miembros[1].rigidbody.mass = escala;
		}
		if (array_miembros[2] != null){
			escala = Random.Range(0.3f, 1);
			array_miembros[2].transform.localScale = new Vector3(escala, escala, escala);
			array_miembros[2].rigidbody.mass = escala;
		}
		if (array_miembros[3] != null){
			escala = Random.Range(0.3f, 1);
			array_miembros[3].transform.localScale = new Vector3(escala, escala, escala);
			array_miembros[3].rigidbody.mass = escala;
		}
		if (array_miembros[4] != null){
			escala = Random.Range(0.3f, 1);
			array_miembros[4].transform.localScale = new Vector3(escala, escala, escala);
			array_miembros[4].rigidbody.mass = escala;
		}
		
		//Elegimos uno de los sonidos de forma aleatoria
		audio.PlayOneShot(array_sonidos[Random.Range(0, array_sonidos.Length)]);
		
		//Aplicamos la fuerza de explosión a todos los colliders con rigidbody dentro del radio de la explosión
		Collider[] hitColliders = Physics.OverlapSphere(transform.position, radio_explosion);
		// One entry per collider, so a rigidbody with several colliders in range is pushed once
		// for each of them.
		int i = 0;
		while (i < hitColliders.Length) {
			 // Colliders without a rigidbody are skipped. The force fades to zero at the radius,
			 // and the upwards modifier of 3 makes the push seem to come from below, lifting the
			 // bodies.
			 if(hitColliders[i].rigidbody) hitColliders[i].rigidbody.AddExplosionForce(fuerza_explosion, transform.position, radio_explosion, 3.0f);
		     i++;
		}
		
	}
}
