/// <summary>
/// Lets the player pick up a turret while standing inside this trigger. On entry or exit of an
/// object tagged "Player", it passes Torreta and true or false to the player's DisparoSelectivo and
/// shows or hides the HUD prompt. Awake looks up both objects first.
/// </summary>
[System.Serializable]
public class DetectorPlayer : UnityEngine.MonoBehaviour {
    
    private DisparoSelectivo script_disparo_selectivo;
    public UnityEngine.GameObject Torreta;
    private UnityEngine.GameObject go_mostar_tecla_T;
    private UnityEngine.GameObject hud_recoger_torreta;
    public DetectorPlayer() {
    }
    
    public virtual void Awake() {
        this.script_disparo_selectivo = ((DisparoSelectivo)(UnityEngine.GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(DisparoSelectivo))));
        // GameObject.Find only returns active objects, so the HUD object must be active when Awake
        // runs; afterwards only these trigger events toggle it.
        this.hud_recoger_torreta = UnityEngine.GameObject.Find("HUDRecogerTorreta");
    }
    
    // Indica si el player está detectado
    public virtual void OnTriggerEnter(UnityEngine.Collider other) {
        if (other.collider.gameObject.tag == "Player") {
            this.script_disparo_selectivo.ActivarGuardarTorreta(this.Torreta, true);
            this.hud_recoger_torreta.SetActive(true);
        }
    }
    
    // Indica si el player está detectado
    public virtual void OnTriggerExit(UnityEngine.Collider other) {
        if (other.collider.gameObject.tag == "Player") {
            this.script_disparo_selectivo.ActivarGuardarTorreta(this.Torreta, false);
            this.hud_recoger_torreta.SetActive(false);
        }
    }
}
