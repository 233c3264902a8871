using UnityEngine;



/// <summary>
/// The bar width in pixels equals the player's HP directly, so 75 HP draws a 75 px bar.
/// </summary>
public class GUIBarraSalud : MonoBehaviour {
	private float ancho_barra_salud;
	
	private DamageManagerPlayer script_damage_manager;
	
	//Función que se llama al despertar y nada más existir el script en la escena
	public void Awake() {
		//Capturamos las referencias a los script que necesitamos
		script_damage_manager = (DamageManagerPlayer)GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(DamageManagerPlayer));
		
		//Ajustamos la barra de salud según el damage recibido por el player
		AjustarBarraSalud();
	}
	
	/// <summary>
	/// Does the same work as AjustarBarraSalud, every frame, so the bar follows HP without further
	/// calls.
	/// </summary>
	public void Update() {
		//Actualizamos la barra de salud
		float porción_salud = script_damage_manager.GetHp();

		Rect rectangulo_pixeles = guiTexture.pixelInset;
		rectangulo_pixeles.width = porción_salud;
		guiTexture.pixelInset = rectangulo_pixeles;
	}
	
	//Compara la salud del player con la barra de vida y la reajusta en base al damage recibido
	public void AjustarBarraSalud(){
		//Calculamos el ajuste de la barra
		float porción_salud = script_damage_manager.GetHp();

		//operamos sobre sus pixelInseet
		Rect rectangulo_pixeles = guiTexture.pixelInset;
		rectangulo_pixeles.width = porción_salud;
		guiTexture.pixelInset = rectangulo_pixeles;
	}
}
