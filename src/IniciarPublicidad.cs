/*
 * Starts interstitial ad setup through Publicidad when Start runs.
 */
using System;
using UnityEngine;

[Serializable]
public class IniciarPublicidad : MonoBehaviour
{
    public virtual void Start()
    {
        Publicidad.IniciarIntersticialAdmob();
    }
}
