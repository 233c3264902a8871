/*
 * On start, switches looking to touch input. It disables the mouse-look components on the player
 * and the main camera and enables the player's touch-look component. Both tagged objects and all
 * three components must exist, or a lookup here fails with a null reference.
 */
using UnityEngine;

public class Plataformas : MonoBehaviour
{
    private MouseLook script_mouse_look_player;
    private MouseLook script_mouse_look_camara;
    private TouchLook script_touch_look;
    private GameObject player;
    private GameObject camara;

    public virtual void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        camara = GameObject.FindGameObjectWithTag("MainCamera");
        script_mouse_look_player = (MouseLook)player.GetComponent(typeof(MouseLook));
        script_mouse_look_camara = (MouseLook)camara.GetComponent(typeof(MouseLook));
        script_touch_look = (TouchLook)player.GetComponent(typeof(TouchLook));
        script_mouse_look_player.enabled = false;
        script_mouse_look_camara.enabled = false;
        script_touch_look.enabled = true;
    }
}
