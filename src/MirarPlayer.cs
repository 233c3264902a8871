/// <summary>
/// Turns this object each frame to face the Player-tagged object, then zeroes the local X angle so
/// it only turns horizontally and never tilts up or down.
/// </summary>
[System.Serializable]
public class MirarPlayer : UnityEngine.MonoBehaviour {
    
    private UnityEngine.GameObject Player;
    public MirarPlayer() {
    }
    
    public virtual void Start() {
        this.Player = UnityEngine.GameObject.FindGameObjectWithTag("Player");
    }
    
    public virtual void Update() {
        this.transform.LookAt(this.Player.transform);
        UnityEngine.Vector3 angulos = this.transform.localEulerAngles;
        angulos.x = 0;
        this.transform.localEulerAngles = angulos;
    }
}
