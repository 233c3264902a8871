[System.Serializable]
public class DesactivarElementosIA : UnityEngine.MonoBehaviour {
    
    public UnityEngine.GameObject mesh_ia;
    public UnityEngine.Animation animaciones;
    public DesactivarElementosIA() {
    }
    
    // Desactivar elementos como mallas e animaciones,
    // Cuando el elemento no es visible,
    // desactivando las animaciones e la IA
    public virtual void OnBecameInvisible() {
        // mesh_ia must be assigned; animaciones may be left empty.
        this.mesh_ia.SetActive(false);
        // Only the Animation component is switched off; this object stays active and keeps
        // receiving visibility callbacks.
        if ((this.animaciones != null)) {
            this.animaciones.enabled = false;
        }
    }
    
    // Activar elementos como mallas e animaciones,
    // Cuando el elemento es visible, 
    // activar animaciones e la IA
    public virtual void OnBecameVisible() {
        this.mesh_ia.SetActive(true);
        if ((this.animaciones != null)) {
            this.animaciones.enabled = true;
        }
    }
}
