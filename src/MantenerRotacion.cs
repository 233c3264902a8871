/// <summary>
/// Start and Update are both empty, so attaching this does nothing at run time.
/// </summary>
[System.Serializable]
public class MantenerRotacion : UnityEngine.MonoBehaviour {
    
    public MantenerRotacion() {
    }
    
    public virtual void Start() {
    }
    
    public virtual void Update() {
    }
}
