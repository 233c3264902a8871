/*
 * On Awake, finds the touch joystick, fire control, camera control and right-side control
 * background by object name and caches them. Any name missing from the scene leaves its field
 * null.
 */
using UnityEngine;

public class Controles : MonoBehaviour
{
    private GameObject control_joystick;
    private GameObject control_disparo;
    private GameObject control_camara;
    private GameObject fondo_controles_derecha;

    public virtual void Awake()
    {
        control_joystick = GameObject.Find("JoystickTactil");
        control_disparo = GameObject.Find("ControlDisparo");
        control_camara = GameObject.Find("ControlCamara");
        fondo_controles_derecha = GameObject.Find("FondoControlesDerecha");
    }

    public virtual void DesactivarControles()
    {
    }
}
