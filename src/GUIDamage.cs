using UnityEngine;

/// <summary>
/// Screen-wide flash shown at full alpha on every hit to the player and fading out on its own. The
/// object always stays active so that DamageManagerPlayer can find it by name.
/// </summary>
public class GUIDamage : MonoBehaviour {

	//Añadimos un FadeOut a la textura de damage mientras sea visible
	public void FixedUpdate(){
		if(guiTexture.color.a > 0){
			//Reducimos el alpha de la textura
			Color color_damage = guiTexture.color;
			// Same fade as GUIImpacto: 50 fixed steps of 0.02, about one second, stopped in pause.
			color_damage.a = guiTexture.color.a - 0.02f;//restamos 0.02 al alpha
			if(color_damage.a < 0) color_damage.a = 0;
			guiTexture.color = color_damage;
		}
	}
	
	//Muestra la textura de damage cuando el player recibe un impacto
	public void ShowGUIDamage(){
		// Every new hit restarts the fade from full alpha.
		Color color_damage = guiTexture.color;
		color_damage.a = 1;
		guiTexture.color = color_damage;
	}
}
