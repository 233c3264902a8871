/// <summary>
/// Eases toward the Player-tagged object's position each frame by 5*deltaTime of the gap, about 8%
/// at 60 fps, so it trails behind instead of snapping.
/// </summary>
[System.Serializable]
public class SeguirPlayer : UnityEngine.MonoBehaviour {
    
    private UnityEngine.GameObject player;
    public SeguirPlayer() {
    }
    
    public virtual void Start() {
        this.player = UnityEngine.GameObject.FindGameObjectWithTag("Player");
    }
    
    public virtual void Update() {
        this.transform.position = UnityEngine.Vector3.Lerp(this.transform.position, this.player.transform.position, (5 * UnityEngine.Time.deltaTime));
    }
}
