/*
 * Applies the clear-weather scene look once at start. It sets linear fog and its colour, the
 * ambient light colour, and the intensity and shadows of the light on the object named "Luz_1",
 * all taken from the inspector fields.
 */
using UnityEngine;

public class ConfiguracionRenderSetting : MonoBehaviour
{
    public Color iluminacion_color_despejado;
    public Color color_niebla_despejado;
    public float intensidad_luz_despejado;
    public bool activar_sombras;
    private Light luz;

    public virtual void Start()
    {
        luz = (Light)GameObject.Find("Luz_1").GetComponent(typeof(Light));
        RenderSettings.fogMode = FogMode.Linear;
        RenderSettings.fogStartDistance = 50f;
        RenderSettings.fogEndDistance = 100f;
        // Unity's fog density only applies to the exponential modes, so it has no effect while the
        // mode is Linear.
        RenderSettings.fogDensity = 0.001f;
        RenderSettings.fogColor = color_niebla_despejado;
        RenderSettings.fog = true;
        RenderSettings.ambientLight = iluminacion_color_despejado;
        luz.light.intensity = intensidad_luz_despejado;
        if(activar_sombras)
        {
            // Shadows are hard at half strength only when activar_sombras is ticked; otherwise
            // they are switched off.
            luz.light.shadows = LightShadows.Hard;
            luz.light.shadowStrength = 0.5f;
            luz.light.shadowBias = 0.5f;
        }
        else
        {
            luz.light.shadows = LightShadows.None;
        }
    }
}
