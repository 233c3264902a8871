/*
 * Enables equipment selection while the player stays inside this trigger and disables it on
 * leaving. It does this through the SeleccionarEquipo component on the object named "GameLogic".
 */
using UnityEngine;

public class PaqueteAbastecimiento : MonoBehaviour
{
    private SeleccionarEquipo script_seleccionar_equipo;

    public virtual void Start()
    {
        script_seleccionar_equipo = (SeleccionarEquipo)GameObject.Find("GameLogic").GetComponent(typeof(SeleccionarEquipo));
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if(other.collider.gameObject.tag == "Player")
        {
            script_seleccionar_equipo.SetActivar(true);
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if(other.collider.gameObject.tag == "Player")
        {
            script_seleccionar_equipo.SetActivar(false);
        }
    }
}
