[System.Serializable]
public class AutoDesactivar : UnityEngine.MonoBehaviour {
    
    /// <summary>
    /// Not read by this script; the object is switched off at once in Start.
    /// </summary>
    public float tiempo_desactivacion;
    public AutoDesactivar() {
    }
    
    // Desactiva el objeto, cuando comienza el juego
    public virtual void Start() {
        this.gameObject.SetActive(false);
    }
}
