/// <summary>
/// Spins the object every frame around each local axis whose flag is set, and the enabled axes add
/// up in the same frame.
/// </summary>
[System.Serializable]
public class AutoRotacion : UnityEngine.MonoBehaviour {
    
    public float velocidad_rotacion;
    public bool rotar_eje_x;
    public bool rotar_eje_y;
    public bool rotar_eje_z;
    public AutoRotacion() {
    }
    
    // Rotara en el eje
    public virtual void Update() {
        if (this.rotar_eje_x) {
            // Multiplying by deltaTime makes velocidad_rotacion a rate in degrees per second at
            // any frame rate; for example, 90 gives a quarter turn each second.
            this.transform.Rotate(((UnityEngine.Vector3.right * this.velocidad_rotacion) 
                        * UnityEngine.Time.deltaTime));
        }
        if (this.rotar_eje_y) {
            this.transform.Rotate(((UnityEngine.Vector3.up * this.velocidad_rotacion) 
                        * UnityEngine.Time.deltaTime));
        }
        if (this.rotar_eje_z) {
            this.transform.Rotate(((UnityEngine.Vector3.forward * this.velocidad_rotacion) 
                        * UnityEngine.Time.deltaTime));
        }
    }
}
