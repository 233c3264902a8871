/// <summary>
/// Turns this object's camera into an orthographic minimap drawn in a square near the top-left of
/// the screen, sized from the screen width. SituarFondo then frames the square with the fondo
/// texture. Both run once in Start, so a later resize is ignored.
/// </summary>
[System.Serializable]
public class MiniMap : UnityEngine.MonoBehaviour {
    
    private UnityEngine.Transform target;
    private float ancho_camara;
    public UnityEngine.GUITexture fondo;
    public MiniMap() {
    }
    
    public virtual void Start() {
        this.target = UnityEngine.GameObject.Find("ObjetoMinimapPlayer").transform;
        this.camera.orthographicSize = 30;
        this.camera.farClipPlane = 1000;
        this.camera.nearClipPlane = 0.3F;
        // The side is 15% of the screen width. At 1280 px that is 192 px, placed 12.8 px from the
        // left with its top 64 px below the screen top.
        this.ancho_camara = (UnityEngine.Screen.width * 0.15F);
        this.camera.pixelRect = new UnityEngine.Rect((UnityEngine.Screen.width * 0.01F), ((UnityEngine.Screen.height - this.ancho_camara) - (UnityEngine.Screen.width * 0.05F)), this.ancho_camara, this.ancho_camara);
        this.SituarFondo();
    }
    
    public virtual void SituarFondo() {
        float ancho_fondo = (this.ancho_camara * 1.05F);
        // A zero scale makes the GUITexture size itself from pixelInset alone, in pixels.
        this.fondo.transform.localScale = UnityEngine.Vector3.zero;
        UnityEngine.Rect inset = this.fondo.guiTexture.pixelInset;
        inset.width = ancho_fondo;
        this.fondo.guiTexture.pixelInset = inset;
        inset = this.fondo.guiTexture.pixelInset;
        inset.height = ancho_fondo;
        this.fondo.guiTexture.pixelInset = inset;
        // The frame is 5% larger, so it is shifted back by half the extra width to stay centred;
        // 192 px becomes 201.6 px, moved 4.8 px left and 4.8 px down.
        float posicion_x = ((UnityEngine.Screen.width * 0.01F) - ((ancho_fondo - this.ancho_camara) / 2F));
        inset = this.fondo.guiTexture.pixelInset;
        inset.x = posicion_x;
        this.fondo.guiTexture.pixelInset = inset;
        float posicion_y = (((UnityEngine.Screen.height - this.ancho_camara) - (UnityEngine.Screen.width * 0.05F)) - ((ancho_fondo - this.ancho_camara) / 2F));
        inset = this.fondo.guiTexture.pixelInset;
        inset.y = posicion_y;
        this.fondo.guiTexture.pixelInset = inset;
    }
}
