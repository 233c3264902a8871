/// <summary>
/// Once more than 5 seconds have built up, plays the clip of a random AudioSource from
/// array_sonidos at full volume and resets the timer.
/// </summary>
[System.Serializable]
public class SonidosAmbientalesZombies : UnityEngine.MonoBehaviour {
    
    private float tiempo_efectuar_sonido;
    private float tiempo;
    private UnityEngine.AudioSource sonido;
    public UnityEngine.AudioSource[] array_sonidos;
    public SonidosAmbientalesZombies() {
        this.tiempo_efectuar_sonido = 5F;
    }
    
    // Reproduccion de sonidos, aleatoria
    public virtual void Update() {
        this.tiempo += UnityEngine.Time.deltaTime;
        if (!((this.tiempo_efectuar_sonido >= this.tiempo))) {
            // Integer Range excludes the maximum, so the index runs from 0 to Length-1;
            // array_sonidos needs at least one entry.
            this.sonido = this.array_sonidos[UnityEngine.Random.Range(0, this.array_sonidos.Length)];
            this.sonido.PlayOneShot(this.sonido.clip, 1F);
            this.tiempo = 0F;
        }
    }
}
