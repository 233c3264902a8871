// Stand-in for the AdMob interstitial plug-in: no ad network here. Loading marks an interstitial as ready; showing
// one records an "AD" line for the host, and only when one is loaded.
using UnityEngine;
public static class Publicidad
{
	static bool intersticial_cargado;

	public static void IniciarIntersticialAdmob()
	{
		intersticial_cargado = true;
		Anfitrion.Registro.Add("AD interstitial loaded");
	}

	public static void MostrarIntersticialAdmob()
	{
		if (!intersticial_cargado) return;
		intersticial_cargado = false;
		Anfitrion.Registro.Add("AD interstitial shown");
	}
}
