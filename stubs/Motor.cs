// Stand-in for Unity's engine services (UnityEngine): Time, Application, PlayerPrefs, Debug, Gizmos, Screen, Input,
// Animation, audio, lights and render settings. Values come from the host through Anfitrion.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public static class Time
	{
		internal static double tiempo;
		public static float time { get { return (float)tiempo; } }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
		public static int frameCount { get; private set; }
		/// <summary>
		/// Fixed at 0.02 with no setter, while Unity's fixedDeltaTime defaults to 0.02 but can be
		/// set.
		/// </summary>
		public static float fixedDeltaTime { get { return 0.02f; } }

		internal static void Avanzar(float duracion)
		{
			deltaTime = duracion * timeScale;
			tiempo += deltaTime;
			frameCount++;
		}

		internal static void Reiniciar()
		{
			tiempo = 0;
			deltaTime = 0;
			timeScale = 1;
			frameCount = 0;
		}
	}

	public enum SystemLanguage { Spanish, Unknown }

	public static class Application
	{
		public static void LoadLevel(string nombre) { Anfitrion.escena_pendiente = nombre; }

		public static void OpenURL(string url) { Anfitrion.Registro.Add("URL " + url); }

		public static void Quit()
		{
			Anfitrion.Registro.Add("QUIT");
			Anfitrion.SalidaSolicitada = true;
		}

		/// <summary>
		/// Only Spanish or Unknown, taken from the current UI culture, while Unity reports the
		/// system's language among many values.
		/// </summary>
		public static SystemLanguage systemLanguage
		{
			get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "es" ? SystemLanguage.Spanish : SystemLanguage.Unknown; }
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in this dictionary for the run and are never written out, unlike Unity,
		/// which saves PlayerPrefs between runs.
		/// </summary>
		internal static readonly Dictionary<string, int> enteros = new Dictionary<string, int>();

		public static int GetInt(string clave) { return GetInt(clave, 0); }

		public static int GetInt(string clave, int por_defecto)
		{
			int valor;
			return enteros.TryGetValue(clave, out valor) ? valor : por_defecto;
		}

		public static void SetInt(string clave, int valor) { enteros[clave] = valor; }
	}

	public static class Debug
	{
		public static void Log(object mensaje) { Anfitrion.Log.Add(mensaje == null ? "Null" : mensaje.ToString()); }
	}

	// Gizmos are drawn by the editor only; there is no editor here, so a line is not drawn.
	public static class Gizmos
	{
		public static Color color { get; set; }

		public static void DrawLine(Vector3 desde, Vector3 hasta) { }
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 720;
		public static float dpi { get; internal set; } = 132;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		internal static Touch[] toques = new Touch[0];
		internal static readonly Dictionary<string, float> ejes = new Dictionary<string, float>();
		internal static readonly HashSet<string> teclas_pendientes = new HashSet<string>();
		internal static readonly HashSet<string> teclas = new HashSet<string>();
		internal static bool boton0;

		public static int touchCount { get { return toques.Length; } }
		public static Touch GetTouch(int i) { return toques[i]; }
		public static Vector3 mousePosition { get; internal set; }
		/// <summary>
		/// Any button other than 0 always gives false here, while Unity reports buttons 1 and 2 as
		/// well.
		/// </summary>
		public static bool GetMouseButton(int boton) { return boton == 0 && boton0; }
		public static bool GetKeyDown(string tecla) { return teclas.Contains(tecla); }

		public static float GetAxis(string eje)
		{
			float valor;
			return ejes.TryGetValue(eje, out valor) ? valor : 0;
		}

		internal static void AvanzarFrame()
		{
			teclas.UnionWith(teclas_pendientes);
			teclas_pendientes.Clear();
		}
	}

	public static class LayerMask
	{
		/// <summary>
		/// Only "Player" is known, as layer 9, and every other name gives -1, while Unity looks
		/// names up in the project's layer settings.
		/// </summary>
		public static int NameToLayer(string nombre) { return nombre == "Player" ? 9 : -1; }
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationClip : Object
	{
		public float length { get; set; }
	}

	public class AnimationState
	{
		public string name { get; internal set; }
		public AnimationClip clip { get; internal set; }
		public float speed { get; set; } = 1;
		public WrapMode wrapMode { get; set; }
		public float length { get { return clip.length; } }
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> estados = new Dictionary<string, AnimationState>();
		AnimationState actual;
		double inicio;

		public WrapMode wrapMode { get; set; }

		public AnimationState this[string nombre]
		{
			get
			{
				AnimationState estado;
				return estados.TryGetValue(nombre, out estado) ? estado : null;
			}
		}

		public void AddClip(AnimationClip clip, string nombre) { estados[nombre] = new AnimationState { name = nombre, clip = clip }; }

		public bool Play(string nombre)
		{
			AnimationState estado = this[nombre];
			if (estado == null) return false;
			actual = estado;
			inicio = Time.tiempo;
			return true;
		}

		// Fading is not drawn here: the clip starts at once, and one already playing goes on.
		public void CrossFade(string nombre) { if (!IsPlaying(nombre)) Play(nombre); }

		public void CrossFade(string nombre, float duracion) { CrossFade(nombre); }

		public bool IsPlaying(string nombre)
		{
			if (actual == null || actual.name != nombre) return false;
			WrapMode modo = actual.wrapMode != WrapMode.Default ? actual.wrapMode : wrapMode;
			return modo == WrapMode.Loop || modo == WrapMode.PingPong || modo == WrapMode.ClampForever
				|| (Time.tiempo - inicio) * Mathf.Abs(actual.speed) < actual.length;
		}

		internal override void TrasClonar()
		{
			var copia = new Dictionary<string, AnimationState>();
			foreach (var par in estados)
				copia[par.Key] = new AnimationState { name = par.Key, clip = par.Value.clip, speed = par.Value.speed, wrapMode = par.Value.wrapMode };
			estados = copia;
			actual = null;
		}
	}

	public class AudioClip : Object
	{
		public float length { get; set; }
	}

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	// Sound is not played here: each Play and PlayOneShot is recorded in Anfitrion.Sonidos by clip name.
	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1;
		public float pitch { get; set; } = 1;
		public bool loop { get; set; }
		public bool playOnAwake { get; set; } = true;
		public bool mute { get; set; }
		public AudioRolloffMode rolloffMode { get; set; }

		public void Play() { PlayOneShot(clip, 1); }

		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1); }

		public void PlayOneShot(AudioClip clip, float escala_volumen) { Anfitrion.Sonidos.Add(clip == null ? "" : clip.name); }
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1;
	}

	public enum LightShadows { None, Hard, Soft }

	public class Light : Behaviour
	{
		public float intensity { get; set; } = 1;
		public LightShadows shadows { get; set; }
		public float shadowStrength { get; set; } = 1;
		public float shadowBias { get; set; }
	}

	public enum FogMode { Linear = 1, Exponential, ExponentialSquared }

	public static class RenderSettings
	{
		public static bool fog { get; set; }
		public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
		public static Color fogColor { get; set; }
		public static float fogDensity { get; set; }
		public static float fogStartDistance { get; set; }
		public static float fogEndDistance { get; set; }
		public static Color ambientLight { get; set; }
	}
}
