/*
 * Retires an object once its lifetime runs out. The deadline is Lifetime seconds from Start or
 * from RestaurarTiempoDesactivar. Respawn hides the object, stops its rigidbody, parks it under
 * its respawn point and zeroes its local rotation, or destroys it when it has no respawn point.
 */
using UnityEngine;

public class ObjetoTemporal : MonoBehaviour
{
    private Transform PuntoRespawn;
    public float Lifetime;
    private float TiempoDesactivar;

    public virtual void Start()
    {
        TiempoDesactivar = Lifetime + Time.time;
    }

    public virtual void Update()
    {
        // Runs once the time is strictly past the deadline; the deactivation in Respawn then stops
        // further Update calls.
        if(!(Time.time <= TiempoDesactivar))
        {
            Respawn();
        }
    }

    public virtual void Respawn()
    {
        gameObject.SetActive(false);
        if(gameObject.rigidbody)
        {
            gameObject.rigidbody.velocity = Vector3.zero;
        }
        if(PuntoRespawn == null)
        {
            Object.Destroy(gameObject);
        }
        else
        {
            transform.position = PuntoRespawn.position;
            transform.parent = PuntoRespawn;
        }
        Vector3 angulos_x = transform.localEulerAngles;
        angulos_x.x = 0;
        transform.localEulerAngles = angulos_x;
        Vector3 angulos_y = transform.localEulerAngles;
        angulos_y.y = 0;
        transform.localEulerAngles = angulos_y;
        Vector3 angulos_z = transform.localEulerAngles;
        angulos_z.z = 0;
        transform.localEulerAngles = angulos_z;
    }

    public virtual void EstablecerPuntoRespawn(GameObject p)
    {
        PuntoRespawn = p.transform;
    }

    /// <summary>
    /// Needed after reactivation, because Start runs only once and its deadline would already be
    /// past.
    /// </summary>
    public virtual void RestaurarTiempoDesactivar()
    {
        TiempoDesactivar = Lifetime + Time.time;
    }
}
