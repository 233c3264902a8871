[System.Serializable]
public class ObjetoMiniMap : UnityEngine.MonoBehaviour {
    
    public string TagObjetivo;
    private UnityEngine.GameObject target;
    private bool SeguirObjetivo;
    public int altura;
    public ObjetoMiniMap() {
    }
    
    public virtual void Start() {
        this.target = UnityEngine.GameObject.FindGameObjectWithTag(this.TagObjetivo);
    }
    
    public virtual void Update() {
        // If no object had the tag at Start, this does nothing; the search is not repeated.
        if (((bool)(this.target))) {
            ((UnityEngine.Component)(this)).transform.position = this.target.transform.position;
            UnityEngine.Vector3 posicion = ((UnityEngine.Component)(this)).transform.position;
            // Follows the target on x and z but stays at the fixed height altura.
            posicion.y = this.altura;
            ((UnityEngine.Component)(this)).transform.position = posicion;
            ((UnityEngine.Component)(this)).transform.rotation = UnityEngine.Quaternion.Slerp(((UnityEngine.Component)(this)).transform.rotation, this.target.transform.rotation, (10 * UnityEngine.Time.deltaTime));
            UnityEngine.Vector3 angulos = ((UnityEngine.Component)(this)).transform.localEulerAngles;
            angulos.x = 0;
            ((UnityEngine.Component)(this)).transform.localEulerAngles = angulos;
            angulos = ((UnityEngine.Component)(this)).transform.localEulerAngles;
            angulos.z = 0;
            ((UnityEngine.Component)(this)).transform.localEulerAngles = angulos;
        }
    }
    
    public virtual void Main() {
    }
}
