[System.Serializable]
public class LoopAnimaciones : UnityEngine.MonoBehaviour {
    
    /// <summary>
    /// Sets every clip on this object's Animation to loop.
    /// </summary>
    public LoopAnimaciones() {
    }
    
    // Activa el bucle en las animaciones
    public virtual void Start() {
        this.animation.wrapMode = UnityEngine.WrapMode.Loop;
    }
    
    public virtual void Update() {
    }
}
