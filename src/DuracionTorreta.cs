/*
 * Limits how long a turret stays active and shows the time left on a bar. Update adds frame time,
 * and once it passes duracion_torreta the timer resets, the player's bought-turret count drops by
 * one and ObjetoTemporal respawns the object. The bar's x scale is the remaining time divided by
 * 100.
 */
using System;
using UnityEngine;

[Serializable]
public class DuracionTorreta : MonoBehaviour
{
	private DisparoSelectivo script_disparo_selectivo;

	private float tiempo_torreta;

	public float duracion_torreta;

	public ObjetoTemporal script_respawn;

	private float ancho_barra_salud;

	public GameObject indicador_duracion_torreta;

	public virtual float GetDuracionTorreta()
	{
		return duracion_torreta;
	}

	public virtual void Start()
	{
		script_disparo_selectivo = (DisparoSelectivo)GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(DisparoSelectivo));
		Vector3 localScale = indicador_duracion_torreta.transform.localScale;
		localScale.x = 3;
		indicador_duracion_torreta.transform.localScale = localScale;
	}

	public virtual void Update()
	{
		tiempo_torreta += Time.deltaTime;
		if (!(tiempo_torreta <= duracion_torreta))
		{
			tiempo_torreta = 0f;
			script_disparo_selectivo.SetTorretasCompradas(script_disparo_selectivo.GetTorretasCompradas() - 1);
			script_respawn.Respawn();
		}
		// A duration of zero or less collapses the bar.
		if (!(duracion_torreta / 100f > 0f))
		{
			Vector3 localScale = indicador_duracion_torreta.transform.localScale;
			localScale.x = 0;
			indicador_duracion_torreta.transform.localScale = localScale;
			return;
		}
		// With duracion_torreta 300 and 120 seconds elapsed, the width is 1.8.
		float ancho = (duracion_torreta - tiempo_torreta) / 100f;
		Vector3 localScale2 = indicador_duracion_torreta.transform.localScale;
		localScale2.x = ancho;
		indicador_duracion_torreta.transform.localScale = localScale2;
	}
}
