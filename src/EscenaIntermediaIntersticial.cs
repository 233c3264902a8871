/*
 * Restores time scale, which WaitForSeconds depends on, and volume, shows an interstitial ad, then
 * loads the main menu.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class EscenaIntermediaIntersticial : MonoBehaviour
{
    public virtual IEnumerator Start()
    {
        Time.timeScale =  1;
        AudioListener.volume =  1;
        Publicidad.MostrarIntersticialAdmob();
        yield return new WaitForSeconds(2);
        Application.LoadLevel("Menu_Principal");
    }
}
