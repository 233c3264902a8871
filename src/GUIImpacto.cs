using UnityEngine;

/// <summary>
/// Hit marker that jumps to the screen point of a hit, starts fully opaque and fades out on its
/// own.
/// </summary>
public class GUIImpacto : MonoBehaviour {

	public GUITexture cruceta_impacto;
	
	private float mitad_ancho_cruceta_impacto;
	private float ancho_original_cruceta_impacto;
	
	// Use this for initialization
	public void Start(){
		//Encontramos la mitad de la longitud de la x de la cruceta
		ancho_original_cruceta_impacto = cruceta_impacto.guiTexture.pixelInset.width;
		// The half width is used for both x and y offsets, so the marker is centred only when it
		// is square.
		mitad_ancho_cruceta_impacto = ancho_original_cruceta_impacto / 2;
		
		//Desactivamos la cruceta la primera vez
		cruceta_impacto.gameObject.SetActive(false);
	}	

	//Añadimos un FadeOut a la cruceta de impacto y en caso de alpha 0 la desactivamos hasta reactivarla de nuevo
	public void FixedUpdate(){
		//Comprobamos si la cruceta de impacto está activada
		if(cruceta_impacto.gameObject.activeSelf){
			//Reducimos el alpha de la cruceta
			Color color_cruceta = cruceta_impacto.color;
			// Runs in FixedUpdate: with the default 0.02 s step, fading from 1 to 0 takes 50
			// steps, about one second. It does not run while timeScale is 0, so the marker stays
			// visible during pause.
			color_cruceta.a = cruceta_impacto.color.a - 0.02f;//restamos 0.02 al alpha
			cruceta_impacto.color = color_cruceta;
			//Comprobamos si al alfa es 0 y se desactiva hasta que se le indique lo contrario
			if(cruceta_impacto.color.a <= 0) cruceta_impacto.gameObject.SetActive(false);
		}
	}
	
	//Activa la cruceta del gui de impacto cuando se recibe la señal del script
	public void ActivarGUIImpacto(Vector3 punto_impacto){
		//Activamos la cruceta
		cruceta_impacto.gameObject.SetActive(true);
		
		//Obtenemos el punto de impacto en la pantalla y actualizamos la posición del gui de impacto
		Rect rectangulo_cruceta = cruceta_impacto.guiTexture.pixelInset;
		// Offsets by half the width so the marker is centred on the hit point, not anchored at its
		// corner.
		rectangulo_cruceta.x = Camera.main.WorldToScreenPoint(punto_impacto).x - mitad_ancho_cruceta_impacto;
		rectangulo_cruceta.y = Camera.main.WorldToScreenPoint(punto_impacto).y - mitad_ancho_cruceta_impacto;
		cruceta_impacto.guiTexture.pixelInset = rectangulo_cruceta;
		
		//Le asignamos al gui de impacto un alpha de 1 para que sea visible antes de reactivarlo
		Color color_cruceta = cruceta_impacto.color;
		// Every new hit restarts the fade from full alpha.
		color_cruceta.a = 1;
		cruceta_impacto.color = color_cruceta;
	}
	
	//Funcion para desactivar la cruceta de impacto
	public void DesactivarCrucetaImpacto () {
		cruceta_impacto.gameObject.SetActive(false);
	}
	
		

}
