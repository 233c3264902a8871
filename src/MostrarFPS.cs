/// <summary>
/// Averages timeScale/deltaTime over half-second windows and draws the latest average as a label
/// with MiSkin.
/// </summary>
[System.Serializable]
public class MostrarFPS : UnityEngine.MonoBehaviour {
    
    private float updateInterval;
    private float accum;
    private int frames;
    private float timeleft;
    private string Frames;
    private float Ancho_Pantalla;
    private float Ancho_GUI_FRAMES;
    private float Alto_GUI_FRAMES;
    private float Posicion_X_FRAMES;
    private float Posicion_Y_FRAMES;
    public UnityEngine.GUISkin MiSkin;
    public MostrarFPS() {
        this.updateInterval = 0.5F;
    }
    
    public virtual void Awake() {
        this.Ancho_Pantalla = UnityEngine.Screen.width;
        // These use integer division, so a 1280 px wide screen gives a 426 px box. The box starts
        // at the horizontal centre and 10% of the height down from the top.
        this.Ancho_GUI_FRAMES = (UnityEngine.Screen.width / 3);
        this.Alto_GUI_FRAMES = (UnityEngine.Screen.width / 3);
        this.Posicion_X_FRAMES = (this.Ancho_Pantalla / 2F);
        this.Posicion_Y_FRAMES = (UnityEngine.Screen.height * 0.1F);
    }
    
    public virtual void Start() {
        this.timeleft = this.updateInterval;
    }
    
    // Hace el calculo del framerate dividiendo los
    // frames entre el tiempo actual
    public virtual void Update() {
        this.timeleft -= UnityEngine.Time.deltaTime;
        // Each frame adds its instantaneous rate; at timeScale 1, a 0.02 s frame adds 50.
        this.accum += (UnityEngine.Time.timeScale / UnityEngine.Time.deltaTime);
        this.frames++;
        // When the window runs out, the mean is stored with two decimals and the window restarts.
        // For example, 25 frames summing 1250 give "50.00".
        if (!(this.timeleft > 0)) {
            this.timeleft = this.updateInterval;
            this.Frames = (this.accum / this.frames).ToString("f2");
            this.accum = 0F;
            this.frames = 0;
        }
    }
    
    // Muestra en el GUI los frames por segundo, con los
    // calculos del FrameRate
    public virtual void OnGUI() {
        UnityEngine.GUI.skin = this.MiSkin;
        // Until the first window ends, Frames is null and the label shows an empty string.
        UnityEngine.GUI.Label(new UnityEngine.Rect(this.Posicion_X_FRAMES, this.Posicion_Y_FRAMES, this.Ancho_GUI_FRAMES, this.Alto_GUI_FRAMES), (string.Empty + this.Frames));
    }
}
