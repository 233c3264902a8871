using UnityEngine;



/// <summary>
/// Stats are private and not serialized, so they start at zero and are filled only through the
/// setters, apart from the counts set in Awake.
/// </summary>
public class GunStatus : MonoBehaviour {
	
	//Miembros del script
	public GameObject modelo_arma;//Modelo del arma
	private int balas_totales_por_cargador;
	private int balas_actuales_en_cargador;
	private int cargadores_totales;//Cargadores si se pudiesen recargar
	private int cargadores_actuales;
	private int alcance;
	private float retroceso;
	private float ratio;
	private int damage;
	private int peso;
	
	//Funciones que retornan las variables del script (GET)
	public GameObject GetModeloArma(){return modelo_arma;}
	public int GetAlcance(){return alcance;}
	public float GetRetroceso(){return retroceso;}
	public float GetRatio(){return ratio;}
	public int GetDamage(){return damage;}
	public int GetBalasTotalesPorCargador(){return balas_totales_por_cargador;}
	public int GetBalasActualesEnCargador(){return balas_actuales_en_cargador;}
	public int GetCargadoresTotales(){return cargadores_totales;}
	public int GetCargadoresActuales(){return cargadores_actuales;}
	public int GetPeso(){return peso;}
	
	//Funciones que establecen los valores de las variables del script (SET)
	public void SetAlcance(int v){alcance = v;}
	public void SetRetroceso(float v){retroceso = v;}
	public void SetRatio(float v){ratio = v;}
	public void SetDamage(int v){damage = v;}
	public void SetBalasTotalesPorCargador(int v){balas_totales_por_cargador = v;}
	public void SetBalasActualesEnCargador(int v){balas_actuales_en_cargador = v;}
	public void SetCargadoresTotales(int v){cargadores_totales = v;}
	public void SetCargadoresActuales(int v){cargadores_actuales = v;}
	public void SetPeso(int v){peso = v;}
	
	//Función que se llama al despertar y nada más existir el script en la escena
	public void Awake(){
		// Awake sets both magazine counts to 20 and overwrites anything a setter stored earlier,
		// so setters must run after Awake.
		cargadores_totales = 20;
		cargadores_actuales = cargadores_totales;
		
		// Copies the per-magazine count held at Awake time. A later SetBalasTotalesPorCargador
		// does not refill the current magazine.
		balas_actuales_en_cargador = balas_totales_por_cargador;
		
		//Configuramos el wrapMode a la animación del disparo para que no de error al buscarla
		if(modelo_arma != null) modelo_arma.animation.wrapMode = WrapMode.Once;
	}
}
