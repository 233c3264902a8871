/// <summary>
/// Eases this camera's position and rotation toward punto_objetivo_camara each frame, but only
/// after SetActivarTraslacionCamara(true) has been called.
/// </summary>
[System.Serializable]
public class EfectoMuerteCamara : UnityEngine.MonoBehaviour {
    
    public float smooth;
    public UnityEngine.Transform punto_objetivo_camara;
    public float distancia_minima_punto;
    private bool activar_traslacion_camara;
    public EfectoMuerteCamara() {
    }
    
    // Activa o desactiva el boolean que traslada la camara
    public virtual void SetActivarTraslacionCamara(bool activar) {
        this.activar_traslacion_camara = activar;
    }
    
    public virtual void Update() {
        if (this.activar_traslacion_camara) {
            this.TrasladarCamara();
        }
    }
    
    // Traslada la camara hasta una posicion objetivo
    public virtual void TrasladarCamara() {
        // Each Lerp covers a fraction smooth*deltaTime of the remaining gap, so the motion slows
        // near the end; smooth 2 at 60 fps moves about 3% per frame. Inside distancia_minima_punto
        // both position and rotation stop updating.
        if (!((UnityEngine.Vector3.Distance(this.transform.position, this.punto_objetivo_camara.position) <= this.distancia_minima_punto))) {
            this.transform.position = UnityEngine.Vector3.Lerp(this.transform.position, this.punto_objetivo_camara.position, (this.smooth * UnityEngine.Time.deltaTime));
            this.transform.rotation = UnityEngine.Quaternion.Lerp(this.transform.rotation, this.punto_objetivo_camara.rotation, (this.smooth * UnityEngine.Time.deltaTime));
        }
    }
}
