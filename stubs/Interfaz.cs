// Stand-in for Unity's screen-space GUI, cameras and renderers (UnityEngine). Nothing is drawn: the host reads the
// GUI elements' screen rects and texts, the GUI labels of the frame, and the visibility messages.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int ancho, int alto) { }
	}

	public class Material : Object
	{
		public Texture mainTexture { get; set; }
	}

	public class GUISkin : Object { }

	public abstract class GUIElement : Behaviour
	{
		// The element's rect on the screen: the pixel inset moved by the position and grown by the scale, both as
		// fractions of the screen.
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.localScale;
			Rect r = Recuadro;
			return new Rect(p.x * Screen.width - s.x * Screen.width / 2 + r.x, p.y * Screen.height - s.y * Screen.height / 2 + r.y,
				r.width + s.x * Screen.width, r.height + s.y * Screen.height);
		}

		public bool HitTest(Vector3 posicion) { return GetScreenRect().Contains(posicion); }

		internal abstract Rect Recuadro { get; }
	}

	public class GUITexture : GUIElement
	{
		public Rect pixelInset { get; set; }
		public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture { get; set; }
		internal override Rect Recuadro { get { return pixelInset; } }
	}

	// A GUIText's rect is not measured from a font here: the scene gives it as pixelInset, as for a GUITexture.
	public class GUIText : GUIElement
	{
		public string text { get; set; } = "";
		public Rect pixelInset { get; set; }
		public Color color { get; set; } = Color.white;
		internal override Rect Recuadro { get { return pixelInset; } }
	}

	public static class GUI
	{
		public static GUISkin skin { get; set; }

		public static void Label(Rect posicion, string texto) { Anfitrion.Etiquetas.Add(texto); }
	}

	public class Renderer : Component
	{
		[System.NonSerialized] Material material_propio;
		[System.NonSerialized] internal bool visible;

		public bool enabled { get; set; } = true;
		public bool isVisible { get { return visible; } }

		public Material material
		{
			get { return material_propio ?? (material_propio = new Material()); }
			set { material_propio = value; }
		}
	}

	public class Camera : Behaviour
	{
		Rect? rect_pixeles;

		public float fieldOfView { get; set; } = 60;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000;
		public float orthographicSize { get; set; } = 5;
		public bool orthographic { get; set; }

		public Rect pixelRect
		{
			get { return rect_pixeles ?? new Rect(0, 0, Screen.width, Screen.height); }
			set { rect_pixeles = value; }
		}

		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		float Focal { get { return pixelRect.height / 2 / Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }

		public Vector3 WorldToScreenPoint(Vector3 punto)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (punto - transform.position);
			Rect r = pixelRect;
			float z = Mathf.Abs(local.z) < 1e-6f ? 1e-6f : local.z;
			return new Vector3(r.x + r.width / 2 + local.x / z * Focal, r.y + r.height / 2 + local.y / z * Focal, local.z);
		}

		public Ray ScreenPointToRay(Vector3 posicion)
		{
			Rect r = pixelRect;
			Vector3 local = new Vector3((posicion.x - r.x - r.width / 2) / Focal, (posicion.y - r.y - r.height / 2) / Focal, 1);
			return new Ray(transform.position, transform.rotation * local);
		}

		// A renderer's object gets OnBecameVisible / OnBecameInvisible when its position enters or leaves the main
		// camera's view.
		internal static void ComprobarVisibilidad()
		{
			Camera camara = main;
			foreach (GameObject go in Anfitrion.objetos.ToArray())
			{
				if (!go.EnEscena || !go.activeInHierarchy) continue;
				Renderer r = go.GetComponent<Renderer>();
				if (r == null || !r.enabled) continue;
				bool visible = false;
				if (camara != null)
				{
					Vector3 p = camara.WorldToScreenPoint(go.transform.position);
					visible = p.z > camara.nearClipPlane && p.z < camara.farClipPlane && camara.pixelRect.Contains(p);
				}
				if (visible == r.visible) continue;
				r.visible = visible;
				Anfitrion.Enviar(go, visible ? "OnBecameVisible" : "OnBecameInvisible", null);
			}
		}
	}
}
