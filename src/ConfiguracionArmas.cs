/*
 * Reads saved upgrade counts from PlayerPrefs for each weapon slot and turns them into the stats
 * set on that slot's GunStatus when Awake runs.
 */
using System;
// Adjust the gunstatus to make weapon balance
using UnityEngine;
[Serializable]
public class ConfiguracionArmas : MonoBehaviour {
    	
    	//el array manda sobre el arma activa, el array se ejecuta para instalar cada una de las características de cada arma
    	public GunStatus[] array_scripts_gun_status;
    	
    	public Claymore script_claymore;
    	
    	public Granada script_granada;
    	
    	public IATorreta script_torreta;
    	
    	private string guardado_mejoras_alcance_arma_activa;
    	private string guardado_mejoras_retroceso_arma_activa;
    	private string guardado_mejoras_ratio_arma_activa;
    	private string guardado_mejoras_damage_arma_activa;
    	private string guardado_mejoras_cargadores_arma_activa;
    	private string guardado_mejoras_peso_arma_activa;
    	
    	public virtual void Awake () {
    		// The array index is the key suffix, so reordering array_scripts_gun_status gives the
    		// saved upgrades to different weapons.
    		for (int i = 0; i < array_scripts_gun_status.Length; i++) {
    			// These fields only hold the keys for the current index and are overwritten on
    			// each pass; index 2, for example, reads "NumeroBarrasMejorasAlcance2".
    			guardado_mejoras_alcance_arma_activa = "NumeroBarrasMejorasAlcance" + i;
    			guardado_mejoras_retroceso_arma_activa = "NumeroBarrasMejorasRetroceso" + i;
    			guardado_mejoras_ratio_arma_activa = "NumeroBarrasMejorasRatio" + i;
    			guardado_mejoras_damage_arma_activa = "NumeroBarrasMejorasDamage" + i;
    			guardado_mejoras_cargadores_arma_activa = "NumeroBarrasMejorasCargadores" + i;
    			guardado_mejoras_peso_arma_activa = "NumeroBarrasMejorasManejo" + i;
    			
    			
    			
    			// GetInt returns 0 for a key that was never saved, so a weapon with no upgrades
    			// gets the base values below.
    			int mejoras_alcance = PlayerPrefs.GetInt(guardado_mejoras_alcance_arma_activa);
    			int mejoras_retroceso = PlayerPrefs.GetInt(guardado_mejoras_retroceso_arma_activa);
    			int mejoras_ratio = PlayerPrefs.GetInt(guardado_mejoras_ratio_arma_activa);
    			int mejoras_damage = PlayerPrefs.GetInt(guardado_mejoras_damage_arma_activa);
    			int mejoras_cargadores = PlayerPrefs.GetInt(guardado_mejoras_cargadores_arma_activa);
    			int mejoras_peso = PlayerPrefs.GetInt(guardado_mejoras_peso_arma_activa);
    			
    			// With 3 range, 5 rate, 2 damage and 4 magazine upgrades: range 30 + 15 = 45,
    			// ratio 0.12 - 0.01 = 0.11, damage 100 + 20 = 120, bullets per magazine 25 + 8 =
    			// 33. Recoil is the constant 0.01, and the handling count is passed to SetPeso
    			// unchanged.
    			array_scripts_gun_status[i].SetAlcance(30 + (mejoras_alcance*5));
    			array_scripts_gun_status[i].SetRetroceso(0.01f);
    			array_scripts_gun_status[i].SetRatio(0.12f - mejoras_ratio*0.002f);
    			array_scripts_gun_status[i].SetDamage(100 + mejoras_damage*10);
    			array_scripts_gun_status[i].SetBalasTotalesPorCargador(25 + mejoras_cargadores*2);
    			array_scripts_gun_status[i].SetPeso(mejoras_peso);
    			
    		}
    	}
}
