using System;
using UnityEngine;

/// <summary>
/// Shows only the selected weapon model.
/// </summary>
[Serializable]
public class DibujadorArmas : MonoBehaviour
{
	public GameObject[] array_armas;

	private DisparoSelectivo script_disparo_selectivo;

	public virtual void Start()
	{
		DisparoSelectivo disparoSelectivo = (DisparoSelectivo)GetComponent(typeof(DisparoSelectivo));
		ActivarArma(disparoSelectivo.GetNumeroArmaActiva());
	}

	/// <summary>
	/// Activates only index numero_arma and hides the rest. An out-of-range numero_arma hides all of them.
	/// </summary>
	public virtual void ActivarArma(int numero_arma)
	{
		for (int i = 0; i < array_armas.Length; i++)
		{
			if (i == numero_arma)
			{
				array_armas[i].SetActive(true);
			}
			else
			{
				array_armas[i].SetActive(false);
			}
		}
	}
}
