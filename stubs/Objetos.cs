// Stand-in for Unity's object model (UnityEngine): Object, GameObject, Component, Behaviour, MonoBehaviour, Transform.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal string nombre = "";
		internal bool destruido;

		public virtual string name { get { return nombre; } set { nombre = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool nula_a = Nulo(a), nula_b = Nulo(b);
			if (nula_a || nula_b) return nula_a && nula_b;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !Nulo(o); }

		static bool Nulo(Object o) { return ReferenceEquals(o, null) || o.destruido; }

		public override bool Equals(object o) { return ReferenceEquals(this, o); }

		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object o) { Destroy(o, 0); }

		public static void Destroy(Object o, float t) { if (o) Anfitrion.DestruirEn(o, t); }

		/// <summary>
		/// The whole tree of the object's root is kept, even for a child object, whereas Unity
		/// keeps only root objects and warns when given a child.
		/// </summary>
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? ((Component)o).gameObject;
			go.transform.root.gameObject.conservar = true;
		}

		public static Object Instantiate(Object original)
		{
			return Anfitrion.Clonar(original, null, null);
		}

		public static Object Instantiate(Object original, Vector3 posicion, Quaternion rotacion)
		{
			return Anfitrion.Clonar(original, posicion, rotacion);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> componentes = new List<Component>();
		internal bool activo = true;
		internal bool esPrefab;
		internal bool conservar;
		readonly Transform transformacion;

		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string nombre)
		{
			name = nombre;
			transformacion = new Transform();
			transformacion.Vincular(this);
			componentes.Add(transformacion);
			Anfitrion.objetos.Add(this);
		}

		public Transform transform { get { return transformacion; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activo; } }
		public bool activeInHierarchy { get { return activo && (transformacion.parent == null || transformacion.parent.gameObject.activeInHierarchy); } }
		internal bool EnEscena { get { return !destruido && !transformacion.root.gameObject.esPrefab; } }

		public void SetActive(bool valor)
		{
			if (activo == valor) return;
			var antes = new List<KeyValuePair<GameObject, bool>>();
			foreach (GameObject go in Subarbol()) antes.Add(new KeyValuePair<GameObject, bool>(go, go.activeInHierarchy));
			activo = valor;
			foreach (var par in antes) Anfitrion.CambioActivacion(par.Key, par.Value);
		}

		internal List<GameObject> Subarbol()
		{
			var lista = new List<GameObject> { this };
			foreach (Transform hijo in transformacion.hijos.ToArray()) lista.AddRange(hijo.gameObject.Subarbol());
			return lista;
		}

		public Component GetComponent(Type tipo)
		{
			foreach (Component c in componentes) if (!c.destruido && tipo.IsInstanceOfType(c)) return c;
			return null;
		}

		public Component GetComponent(string tipo)
		{
			foreach (Component c in componentes) if (!c.destruido && c.GetType().Name == tipo) return c;
			return null;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component AddComponent(Type tipo)
		{
			Component c = Anfitrion.CrearComponente(this, tipo);
			if (c is MonoBehaviour mb && EnEscena && activeInHierarchy && !Anfitrion.construyendo) Anfitrion.Despertar(mb);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public static GameObject Find(string nombre)
		{
			// Trimming drops a leading slash, so "/A" finds an A anywhere in the tree, while in
			// Unity a leading slash asks for a root object only.
			string[] partes = nombre.Trim('/').Split('/');
			foreach (GameObject go in Anfitrion.objetos)
			{
				if (!go.EnEscena || !go.activeInHierarchy || go.name != partes[partes.Length - 1]) continue;
				Transform t = go.transform.parent;
				int i = partes.Length - 2;
				for (; i >= 0 && t != null && t.name == partes[i]; i--) t = t.parent;
				if (i < 0) return go;
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] todos = FindGameObjectsWithTag(tag);
			return todos.Length > 0 ? todos[0] : null;
		}

		/// <summary>
		/// A tag that no object has gives an empty array here, whereas Unity throws for a tag that
		/// is not defined in the project.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var lista = new List<GameObject>();
			foreach (GameObject go in Anfitrion.objetos) if (go.EnEscena && go.activeInHierarchy && go.tag == tag) lista.Add(go);
			return lista.ToArray();
		}
	}

	public class Component : Object
	{
		GameObject objeto;

		internal void Vincular(GameObject go) { objeto = go; }

		public GameObject gameObject { get { return objeto; } }
		public Transform transform { get { return objeto.transform; } }
		public override string name { get { return objeto.name; } set { objeto.name = value; } }
		public string tag { get { return objeto.tag; } set { objeto.tag = value; } }

		public Component GetComponent(Type tipo) { return objeto.GetComponent(tipo); }
		public Component GetComponent(string tipo) { return objeto.GetComponent(tipo); }
		public T GetComponent<T>() { return objeto.GetComponent<T>(); }

		public Rigidbody rigidbody { get { return objeto.rigidbody; } }
		public Collider collider { get { return objeto.collider; } }
		public Animation animation { get { return objeto.animation; } }
		public AudioSource audio { get { return objeto.audio; } }
		public Camera camera { get { return objeto.camera; } }
		public Light light { get { return objeto.light; } }
		public GUITexture guiTexture { get { return objeto.guiTexture; } }
		public GUIText guiText { get { return objeto.guiText; } }
		public Renderer renderer { get { return objeto.renderer; } }

		// Called on a copy made by Instantiate once its fields hold the original's values.
		internal virtual void TrasClonar() { }
	}

	public class Behaviour : Component
	{
		internal bool habilitado = true;

		public bool enabled
		{
			get { return habilitado; }
			set
			{
				if (habilitado == value) return;
				habilitado = value;
				if (this is MonoBehaviour mb && mb.despierto && gameObject.EnEscena && gameObject.activeInHierarchy)
					Anfitrion.Invocar(mb, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool despierto;
		internal bool iniciado;

		public Coroutine StartCoroutine(IEnumerator rutina) { return Anfitrion.IniciarCorrutina(this, rutina); }
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal bool terminada;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float segundos;

		public WaitForSeconds(float segundos) { this.segundos = segundos; }
	}

	public class Transform : Component, IEnumerable
	{
		Transform padre;
		internal readonly List<Transform> hijos = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent
		{
			get { return padre; }
			set
			{
				Vector3 posicion_mundo = position;
				Quaternion rotacion_mundo = rotation;
				EnlazarPadre(value);
				position = posicion_mundo;
				rotation = rotacion_mundo;
			}
		}

		internal void EnlazarPadre(Transform nuevo)
		{
			if (padre != null) padre.hijos.Remove(this);
			padre = nuevo;
			if (nuevo != null) nuevo.hijos.Add(this);
		}

		public Transform root { get { return padre == null ? this : padre.root; } }
		public IEnumerator GetEnumerator() { return hijos.ToArray().GetEnumerator(); }

		public Vector3 lossyScale { get { return padre == null ? localScale : Vector3.Scale(padre.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return padre == null ? localPosition : padre.TransformPoint(localPosition); }
			set { localPosition = padre == null ? value : padre.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return padre == null ? localRotation : padre.rotation * localRotation; }
			set { localRotation = padre == null ? value : Quaternion.Inverse(padre.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformDirection(Vector3 direccion) { return rotation * direccion; }

		public Vector3 TransformPoint(Vector3 punto) { return position + rotation * Vector3.Scale(lossyScale, punto); }

		public Vector3 InverseTransformPoint(Vector3 punto)
		{
			Vector3 local = Quaternion.Inverse(rotation) * (punto - position);
			Vector3 escala = lossyScale;
			return new Vector3(Dividir(local.x, escala.x), Dividir(local.y, escala.y), Dividir(local.z, escala.z));
		}

		static float Dividir(float a, float b) { return b == 0 ? 0 : a / b; }

		public void Translate(Vector3 traslacion) { position += rotation * traslacion; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Rotate(Vector3 angulos) { localRotation = localRotation * Quaternion.Euler(angulos); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void LookAt(Transform objetivo) { LookAt(objetivo.position); }

		public void LookAt(Vector3 punto)
		{
			Vector3 direccion = punto - position;
			if (direccion != Vector3.zero) rotation = Quaternion.LookRotation(direccion);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RangeAttribute : Attribute
	{
		/// <summary>
		/// The limits are dropped here, while Unity's RangeAttribute keeps them in its min and max
		/// fields.
		/// </summary>
		public RangeAttribute(float min, float max) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
}
