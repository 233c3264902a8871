/// <summary>
/// Keeps this marker over the object found by TagObjetivo at the fixed height altura. It slerps
/// toward the target's heading but keeps only the Y angle, so the marker stays flat. If no object
/// matched at Start, or the target is destroyed later, the marker stops moving.
/// </summary>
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
        if (this.target) {
            this.transform.position = this.target.transform.position;
            UnityEngine.Vector3 posicion = this.transform.position;
            posicion.y = this.altura;
            this.transform.position = posicion;
            // At 60 fps, 10*deltaTime closes about 17% of the remaining turn each frame.
            this.transform.rotation = UnityEngine.Quaternion.Slerp(this.transform.rotation, this.target.transform.rotation, (10 * UnityEngine.Time.deltaTime));
            UnityEngine.Vector3 angulos = this.transform.localEulerAngles;
            angulos.x = 0;
            this.transform.localEulerAngles = angulos;
            angulos = this.transform.localEulerAngles;
            angulos.z = 0;
            this.transform.localEulerAngles = angulos;
        }
    }
}
