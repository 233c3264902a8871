[System.Serializable]
public class AutoDestruir : UnityEngine.MonoBehaviour {
    
    public float tiempo;
    public AutoDestruir() {
    }
    
    // Destruye este objeto, pasado cierto tiempo
    public virtual void Start() {
        // The object is destroyed after tiempo seconds; zero destroys it at the end of the frame.
        UnityEngine.Object.Destroy(this.gameObject, this.tiempo);
    }
}
