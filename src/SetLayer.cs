/// <summary>
/// Moves every descendant to the "Player" layer at Start, walking the hierarchy depth first. The
/// object itself keeps its own layer.
/// </summary>
[System.Serializable]
public class SetLayer : UnityEngine.MonoBehaviour {
    
    public SetLayer() {
    }
    
    // sets the layer on start to "Player"
    public virtual void Start() {
        this.ChangeLayersRecursively(this.transform, "Player");
    }
    
    public virtual void ChangeLayersRecursively(UnityEngine.Transform trans, string name) {
        foreach (UnityEngine.Transform hijo in trans) {
            hijo.gameObject.layer = UnityEngine.LayerMask.NameToLayer(name);
            this.ChangeLayersRecursively(hijo, name);
        }
    }
}
