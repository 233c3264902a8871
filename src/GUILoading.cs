using UnityEngine;

public class GUILoading : MonoBehaviour {
	
	/// <summary>
	/// The text is read once at Start. A later change to TextoJuego.cargando does not update it.
	/// </summary>
	public void Start () {
		//Seleccionamos el texto en funcion del idioma
		guiText.text = TextoJuego.cargando;//"Texto loading"
	}
}
