/*
 * Places 100 copies of the waypoint prefab in a 10 by 10 grid on Start, 20 units apart on X and Z,
 * keeping each copy's own prefab height.
 */
using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class CrearWaypoints : MonoBehaviour
{
    public GameObject prefab_waypoint;
    
    private int posicion_x;
    
    private int posicion_z;
    
    public virtual void Start()
    {
        posicion_x =  -90;
        posicion_z =  -90;
        for(int i = 0; i < 10; i++)
        {
            int ii = 0;
            for(; ii < 10; ii++)
            {
                GameObject go = (GameObject)Instantiate(prefab_waypoint);
                go.transform.localPosition = new Vector3(posicion_x, go.transform.localPosition.y, posicion_z);
                go.name = "Waypoint";
                posicion_x += 20;
            }
            // Each row restarts at x = -90, so columns sit at -90, -70, … up to 90.
            posicion_x =  -90;
            if(ii == 9)
            {
                posicion_z =  -90;
            }
            posicion_z += 20;
        }
    }
}
