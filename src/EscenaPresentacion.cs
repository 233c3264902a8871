using UnityEngine;
using System.Collections;

/// <summary>
/// Intro screen. It sets the language, then plays shots with bullet decals and moves to the main
/// menu.
/// </summary>
public class EscenaPresentacion : MonoBehaviour {
	public	GameObject[] array_decalls;
	private	AudioSource sonido_disparo;

	public	void Awake(){
		sonido_disparo = GetComponent(typeof(AudioSource)) as AudioSource;
		TextoJuego.EstablecerIdioma();
		AjustarGUI();
	}
	
	public	void Start(){
		StartCoroutine(CargarEscena());
		StartCoroutine(AplicarEfectos());
	}
	
	/// <summary>
	/// This needs at least eight decals in the array; fewer throws an index error. The shots start
	/// at 2.0 s and the last lands at about 2.92 s.
	/// </summary>
	public	IEnumerator AplicarEfectos(){
		yield return new WaitForSeconds(2.0f);
		sonido_disparo.PlayOneShot(sonido_disparo.clip);
		array_decalls[0].gameObject.SetActive(true);
		yield return new WaitForSeconds(0.12f);
		sonido_disparo.PlayOneShot(sonido_disparo.clip);
		array_decalls[1].gameObject.SetActive(true);
		yield return new WaitForSeconds(0.12f);
		sonido_disparo.PlayOneShot(sonido_disparo.clip);
		array_decalls[2].gameObject.SetActive(true);
		yield return new WaitForSeconds(0.12f);
		sonido_disparo.PlayOneShot(sonido_disparo.clip);
		array_decalls[3].gameObject.SetActive(true);
		yield return new WaitForSeconds(0.12f);
		sonido_disparo.PlayOneShot(sonido_disparo.clip);
		array_decalls[4].gameObject.SetActive(true);
		yield return new WaitForSeconds(0.12f);
		sonido_disparo.PlayOneShot(sonido_disparo.clip);
		array_decalls[5].gameObject.SetActive(true);
		yield return new WaitForSeconds(0.12f);
		sonido_disparo.PlayOneShot(sonido_disparo.clip);
		array_decalls[6].gameObject.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		sonido_disparo.PlayOneShot(sonido_disparo.clip);
		array_decalls[7].gameObject.SetActive(true);
	}
	
	/// <summary>
	/// The menu loads at 3.0 s. The shot sequence started at the same time ends at about 2.92 s,
	/// just before it.
	/// </summary>
	public	IEnumerator CargarEscena(){
		yield return new WaitForSeconds(3.0f);
		Application.LoadLevel("Menu_Principal");
	}	
	
	public	void AjustarGUI(){}

}
