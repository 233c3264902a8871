[System.Serializable]
public class SetLayer : UnityEngine.MonoBehaviour {
    
    public SetLayer() {
    }
    
    // sets the layer on start to "Player"
    public virtual void Start() {
        // The root keeps its own layer; only the descendants are changed.
        this.ChangeLayersRecursively(this.transform, "Player");
    }
    
    /// <summary>
    /// Depth-first; every descendant gets the layer. An unknown name gives -1 from NameToLayer.
    /// </summary>
    public virtual void ChangeLayersRecursively(UnityEngine.Transform trans, string name) {
        {
            UnityEngine.Transform hijo;
            System.Collections.IEnumerator enumerador = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(trans);
            while (enumerador.MoveNext()) {
                hijo = ((UnityEngine.Transform)(enumerador.Current));
                hijo.gameObject.layer = UnityEngine.LayerMask.NameToLayer(name);
                UnityScript.Lang.UnityRuntimeServices.Update(enumerador, hijo);
                this.ChangeLayersRecursively(hijo, name);
                UnityScript.Lang.UnityRuntimeServices.Update(enumerador, hijo);
            }
        }
    }
    
    public virtual void Main() {
    }
}
