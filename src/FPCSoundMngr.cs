/// <summary>
/// Plays a footstep clip whenever the CharacterController is grounded and moving faster than 2
/// units per second. A coroutine holds the next step back until the current clip has finished, so
/// this script never overlaps its own steps.
/// </summary>
[System.Serializable]
public class FPCSoundMngr : UnityEngine.MonoBehaviour {
    
    public UnityEngine.AudioSource sonido_efecto_andar;
    private UnityEngine.CharacterController controller;
    private float duracion_sonido;
    private bool ejecutar_proximo_sonido;
    public FPCSoundMngr() {
        this.ejecutar_proximo_sonido = true;
    }
    
    public virtual void Awake() {
        this.controller = ((UnityEngine.CharacterController)(this.GetComponent(typeof(UnityEngine.CharacterController))));
        // Clip length divided by pitch gives the real playback time; for example, a 1 s clip at
        // pitch 2 lasts 0.5 s.
        this.duracion_sonido = (this.sonido_efecto_andar.clip.length / this.sonido_efecto_andar.pitch);
    }
    
    public virtual void Start() {
    }
    
    public virtual void Update() {
        if ((((this.controller.velocity.magnitude > 2) 
                    && this.controller.isGrounded) 
                    && this.ejecutar_proximo_sonido)) {
            // The flag is cleared before the coroutine starts, so later frames cannot start
            // another step during the wait.
            this.ejecutar_proximo_sonido = false;
            this.StartCoroutine(this.ActivarSonido());
        }
    }
    
    public virtual System.Collections.IEnumerator ActivarSonido() {
        this.sonido_efecto_andar.PlayOneShot(this.sonido_efecto_andar.clip);
        yield return new UnityEngine.WaitForSeconds(this.duracion_sonido);
        this.ejecutar_proximo_sonido = true;
    }
}
