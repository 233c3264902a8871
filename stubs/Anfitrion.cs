// The stand-in's own host handle (not a Unity name): it holds the scene, runs the Unity lifecycle frame by frame,
// loads the scenes that the host registers and takes the screen and the fingers from the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Anfitrion
	{
		/// <summary>
		/// Every frame lasts exactly this long, so time and Time.deltaTime always advance by the
		/// same amount, unlike Unity, where frame length follows real time.
		/// </summary>
		public const float DuracionFrame = 1f / 30f;
		const float PasoFijo = 0.02f;

		internal static readonly List<GameObject> objetos = new List<GameObject>();
		internal static bool construyendo;
		static readonly Dictionary<string, Action> escenas = new Dictionary<string, Action>();
		static readonly List<Corrutina> corrutinas = new List<Corrutina>();
		static readonly List<KeyValuePair<Object, double>> destrucciones = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<string, MethodInfo> metodos = new Dictionary<string, MethodInfo>();
		internal static string escena_pendiente;
		static double acumulado_fijo;

		public static string EscenaActual { get; private set; }
		public static Action<string> AlCargarEscena;
		public static List<string> Registro = new List<string>();
		public static List<string> Log = new List<string>();
		public static List<string> Sonidos = new List<string>();
		public static List<string> Etiquetas = new List<string>();
		public static List<string> Errores = new List<string>();
		public static bool SalidaSolicitada;

		public static void RegistrarEscena(string nombre, Action constructor) { escenas[nombre] = constructor; }

		public static GameObject CrearPrefab(string nombre)
		{
			return new GameObject(nombre) { esPrefab = true };
		}

		public static void EstablecerPantalla(int ancho, int alto, float dpi)
		{
			Screen.width = ancho;
			Screen.height = alto;
			Screen.dpi = dpi;
		}

		public static void EstablecerToques(params Touch[] toques) { Input.toques = toques; }

		public static void EstablecerRaton(Vector3 posicion, bool boton0)
		{
			Input.mousePosition = posicion;
			Input.boton0 = boton0;
		}

		public static void EstablecerEje(string eje, float valor) { Input.ejes[eje] = valor; }

		public static void PulsarTecla(string tecla) { Input.teclas_pendientes.Add(tecla); }

		public static List<GameObject> ObjetosEscena() { return objetos.FindAll(go => go.EnEscena); }

		public static void Reiniciar()
		{
			foreach (GameObject go in objetos.ToArray()) Destruir(go);
			objetos.Clear();
			corrutinas.Clear();
			destrucciones.Clear();
			escena_pendiente = null;
			EscenaActual = null;
			PlayerPrefs.enteros.Clear();
			Time.Reiniciar();
			acumulado_fijo = 0;
			AudioListener.volume = 1;
			Input.toques = new Touch[0];
			Input.ejes.Clear();
			Input.teclas_pendientes.Clear();
			Input.teclas.Clear();
			Input.boton0 = false;
			Registro.Clear(); Log.Clear(); Sonidos.Clear(); Etiquetas.Clear(); Errores.Clear();
			SalidaSolicitada = false;
			Physics.pares.Clear();
		}

		// Destroys every object not kept by DontDestroyOnLoad, builds the scene and wakes its active objects.
		public static void CargarEscena(string nombre)
		{
			Action constructor;
			if (!escenas.TryGetValue(nombre, out constructor))
			{
				Errores.Add("Scene '" + nombre + "' is not registered");
				return;
			}
			foreach (GameObject go in objetos.ToArray())
				if (!go.destruido && go.transform.parent == null && !go.conservar) Destruir(go);
			EscenaActual = nombre;
			int desde = objetos.Count;
			construyendo = true;
			try { constructor(); }
			catch (Exception e) { Errores.Add(e.ToString()); }
			finally { construyendo = false; }
			if (AlCargarEscena != null) AlCargarEscena(nombre);
			foreach (GameObject go in objetos.GetRange(desde, objetos.Count - desde))
				if (go.EnEscena && go.activeInHierarchy) DespertarObjeto(go);
		}

		public static void EjecutarFrame()
		{
			Etiquetas.Clear();
			Input.AvanzarFrame();
			Time.Avanzar(DuracionFrame);
			foreach (MonoBehaviour mb in Comportamientos())
			{
				if (Vivo(mb) && !mb.iniciado)
				{
					mb.iniciado = true;
					Invocar(mb, "Start");
				}
			}
			acumulado_fijo += Time.deltaTime;
			float delta = Time.deltaTime;
			while (acumulado_fijo >= PasoFijo - 1e-6)
			{
				acumulado_fijo -= PasoFijo;
				Time.deltaTime = PasoFijo;
				foreach (MonoBehaviour mb in Comportamientos()) if (Vivo(mb) && mb.iniciado) Invocar(mb, "FixedUpdate");
				Physics.Paso(PasoFijo);
			}
			Time.deltaTime = delta;
			// This frame loop sends Update but no LateUpdate, unlike Unity, which calls LateUpdate
			// on enabled scripts after every Update.
			foreach (MonoBehaviour mb in Comportamientos()) if (Vivo(mb) && mb.iniciado) Invocar(mb, "Update");
			AvanzarCorrutinas();
			Camera.ComprobarVisibilidad();
			// OnGUI is called once per frame here, whereas Unity calls it once per GUI event, so
			// at least for layout and for repaint.
			foreach (MonoBehaviour mb in Comportamientos()) if (Vivo(mb) && mb.iniciado) Invocar(mb, "OnGUI");
			Input.teclas.Clear();
			foreach (var d in destrucciones.ToArray())
			{
				if (d.Value <= Time.tiempo + 1e-6)
				{
					destrucciones.Remove(d);
					Destruir(d.Key);
				}
			}
			if (escena_pendiente != null)
			{
				string nombre = escena_pendiente;
				escena_pendiente = null;
				CargarEscena(nombre);
			}
		}

		static bool Vivo(MonoBehaviour mb)
		{
			return !mb.destruido && mb.habilitado && mb.gameObject.EnEscena && mb.gameObject.activeInHierarchy;
		}

		static List<MonoBehaviour> Comportamientos()
		{
			var lista = new List<MonoBehaviour>();
			foreach (GameObject go in objetos.ToArray())
				if (go.EnEscena && go.activeInHierarchy)
					foreach (Component c in go.componentes) if (c is MonoBehaviour mb) lista.Add(mb);
			return lista;
		}

		internal static Component CrearComponente(GameObject go, Type tipo)
		{
			var c = (Component)Activator.CreateInstance(tipo, true);
			c.Vincular(go);
			go.componentes.Add(c);
			return c;
		}

		internal static void Despertar(MonoBehaviour mb)
		{
			if (mb.despierto || mb.destruido) return;
			mb.despierto = true;
			Invocar(mb, "Awake");
			if (mb.habilitado && !mb.destruido && mb.gameObject.activeInHierarchy) Invocar(mb, "OnEnable");
		}

		static void DespertarObjeto(GameObject go)
		{
			foreach (Component c in go.componentes.ToArray())
				if (c is MonoBehaviour mb && go.activeInHierarchy) Despertar(mb);
		}

		// Sends OnEnable/OnDisable (and a first Awake) to an object whose activeInHierarchy may have changed.
		internal static void CambioActivacion(GameObject go, bool antes)
		{
			bool ahora = go.activeInHierarchy;
			if (ahora == antes || construyendo || !go.EnEscena) return;
			foreach (Component c in go.componentes.ToArray())
			{
				if (!(c is MonoBehaviour mb)) continue;
				if (ahora)
				{
					if (!mb.despierto) Despertar(mb);
					else if (mb.habilitado) Invocar(mb, "OnEnable");
				}
				else
				{
					if (mb.despierto && mb.habilitado) Invocar(mb, "OnDisable");
					DetenerCorrutinas(mb);
				}
			}
		}

		static MethodInfo Metodo(Type tipo, string nombre, int parametros)
		{
			string clave = tipo.FullName + "." + nombre;
			MethodInfo m;
			if (metodos.TryGetValue(clave, out m)) return m;
			for (Type t = tipo; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo candidato in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (candidato.Name == nombre && candidato.GetParameters().Length == parametros) { m = candidato; break; }
			metodos[clave] = m;
			return m;
		}

		// Calls a message on a script, as Unity does: a missing method is skipped, an exception is logged, and a
		// method that returns IEnumerator runs as a coroutine.
		internal static void Invocar(MonoBehaviour mb, string nombre, params object[] argumentos)
		{
			MethodInfo m = Metodo(mb.GetType(), nombre, argumentos.Length);
			if (m == null) return;
			try
			{
				object resultado = m.Invoke(mb, argumentos);
				if (resultado is IEnumerator rutina) IniciarCorrutina(mb, rutina);
			}
			catch (TargetInvocationException e) { Error(e.InnerException); }
		}

		internal static void Enviar(GameObject go, string nombre, object argumento)
		{
			foreach (Component c in go.componentes.ToArray())
				if (c is MonoBehaviour mb && !mb.destruido)
				{
					if (argumento == null) Invocar(mb, nombre);
					else Invocar(mb, nombre, argumento);
				}
		}

		static void Error(Exception e)
		{
			Errores.Add(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		sealed class Corrutina
		{
			public MonoBehaviour dueno;
			public readonly Stack<IEnumerator> pila = new Stack<IEnumerator>();
			public double reanudar;
			public int frame;
			public Coroutine espera;
			public readonly Coroutine manejador = new Coroutine();
		}

		internal static Coroutine IniciarCorrutina(MonoBehaviour dueno, IEnumerator rutina)
		{
			var c = new Corrutina { dueno = dueno };
			c.pila.Push(rutina);
			corrutinas.Add(c);
			Avanzar(c);
			return c.manejador;
		}

		internal static void DetenerCorrutinas(MonoBehaviour dueno)
		{
			foreach (Corrutina c in corrutinas.ToArray()) if (c.dueno == (object)dueno) Terminar(c);
		}

		static void Terminar(Corrutina c)
		{
			c.manejador.terminada = true;
			corrutinas.Remove(c);
		}

		static void Avanzar(Corrutina c)
		{
			while (!c.manejador.terminada)
			{
				IEnumerator actual = c.pila.Peek();
				bool sigue;
				try { sigue = actual.MoveNext(); }
				catch (Exception e) { Error(e); Terminar(c); return; }
				if (c.manejador.terminada) return;
				if (!sigue)
				{
					c.pila.Pop();
					if (c.pila.Count == 0) { Terminar(c); return; }
					continue;
				}
				object valor = actual.Current;
				if (valor is IEnumerator anidada) { c.pila.Push(anidada); continue; }
				c.frame = Time.frameCount;
				c.espera = valor as Coroutine;
				// Only WaitForSeconds and a yielded Coroutine get a wait of their own. Any other
				// yielded value resumes on the next frame, after Update. Unity instead resumes a
				// fixed-update wait after the physics step and an end-of-frame wait after
				// rendering.
				c.reanudar = valor is WaitForSeconds w ? Time.tiempo + w.segundos : 0;
				return;
			}
		}

		static void AvanzarCorrutinas()
		{
			foreach (Corrutina c in corrutinas.ToArray())
			{
				if (c.manejador.terminada) continue;
				GameObject go = c.dueno.gameObject;
				if (c.dueno.destruido || !go.EnEscena || !go.activeInHierarchy) { Terminar(c); continue; }
				if (c.frame >= Time.frameCount || (c.espera != null && !c.espera.terminada) || Time.tiempo + 1e-4 < c.reanudar) continue;
				Avanzar(c);
			}
		}

		internal static void DestruirEn(Object o, float t) { destrucciones.Add(new KeyValuePair<Object, double>(o, Time.tiempo + t)); }

		internal static void Destruir(Object o)
		{
			if (o.destruido) return;
			if (o is GameObject go)
			{
				bool activo = go.EnEscena && go.activeInHierarchy;
				foreach (Transform hijo in go.transform.hijos.ToArray()) Destruir(hijo.gameObject);
				foreach (Component c in go.componentes.ToArray()) if (c is MonoBehaviour mb) Retirar(mb, activo);
				go.transform.EnlazarPadre(null);
				foreach (Component c in go.componentes) c.destruido = true;
				go.destruido = true;
				objetos.Remove(go);
			}
			else if (o is Component c)
			{
				if (c is MonoBehaviour mb) Retirar(mb, c.gameObject.EnEscena && c.gameObject.activeInHierarchy);
				c.destruido = true;
				c.gameObject.componentes.Remove(c);
			}
			else o.destruido = true;
		}

		static void Retirar(MonoBehaviour mb, bool activo)
		{
			if (activo && mb.despierto && mb.habilitado) Invocar(mb, "OnDisable");
			if (mb.despierto) Invocar(mb, "OnDestroy");
			DetenerCorrutinas(mb);
		}

		// Deep copy of a GameObject (or of a component's GameObject): children, components and field values, with
		// references inside the copy pointed at the copy's own objects. The copy is put in the scene and woken.
		internal static Object Clonar(Object original, Vector3? posicion, Quaternion? rotacion)
		{
			GameObject origen = original as GameObject ?? ((Component)original).gameObject;
			var mapa = new Dictionary<Object, Object>();
			bool antes = construyendo;
			construyendo = true;
			GameObject copia = CopiarObjeto(origen, null, mapa);
			foreach (var par in mapa) if (par.Key is Component c && !(c is Transform)) CopiarCampos((Component)par.Value, c, mapa);
			foreach (var par in mapa) if (par.Value is Component c) c.TrasClonar();
			construyendo = antes;
			copia.name = origen.name + "(Clone)";
			copia.transform.localPosition = posicion ?? origen.transform.position;
			copia.transform.localRotation = rotacion ?? origen.transform.rotation;
			if (!construyendo)
				foreach (GameObject go in copia.Subarbol()) if (go.activeInHierarchy) DespertarObjeto(go);
			Object resultado;
			mapa.TryGetValue(original, out resultado);
			return resultado;
		}

		static GameObject CopiarObjeto(GameObject origen, Transform padre, Dictionary<Object, Object> mapa)
		{
			var copia = new GameObject(origen.name) { tag = origen.tag, layer = origen.layer, activo = origen.activo };
			mapa[origen] = copia;
			mapa[origen.transform] = copia.transform;
			copia.transform.EnlazarPadre(padre);
			copia.transform.localPosition = origen.transform.localPosition;
			copia.transform.localRotation = origen.transform.localRotation;
			copia.transform.localScale = origen.transform.localScale;
			foreach (Component c in origen.componentes)
				if (!(c is Transform) && !c.destruido) mapa[c] = CrearComponente(copia, c.GetType());
			foreach (Transform hijo in origen.transform.hijos) CopiarObjeto(hijo.gameObject, copia.transform, mapa);
			return copia;
		}

		static void CopiarCampos(Component destino, Component origen, Dictionary<Object, Object> mapa)
		{
			if (origen is Behaviour b) ((Behaviour)destino).habilitado = b.habilitado;
			// Every instance field is copied except those marked NonSerialized, private and
			// unserializable fields included, while Unity's Instantiate copies only serialized
			// fields.
			for (Type t = origen.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo campo in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!campo.IsDefined(typeof(NonSerializedAttribute), false)) campo.SetValue(destino, Remapear(campo.GetValue(origen), mapa));
			}
		}

		static object Remapear(object valor, Dictionary<Object, Object> mapa)
		{
			Object copia;
			if (valor is Object o && mapa.TryGetValue(o, out copia)) return copia;
			if (valor is Array lista)
			{
				Array nueva = Array.CreateInstance(lista.GetType().GetElementType(), lista.Length);
				for (int i = 0; i < lista.Length; i++) nueva.SetValue(Remapear(lista.GetValue(i), mapa), i);
				return nueva;
			}
			// A List, or any other object that is neither an array nor a Unity Object, is returned
			// as it is, so original and copy share it. Unity gives the copy its own serialized
			// list.
			return valor;
		}
	}
}
