// Stand-in for Unity's physics (UnityEngine), done plainly with axis-aligned boxes: colliders, Rigidbody,
// CharacterController, Physics queries, and the trigger and collision messages of each fixed step.
using System.Collections.Generic;

namespace UnityEngine
{
	internal struct Caja
	{
		public Vector3 min, max;

		public static Caja Centrada(Vector3 centro, Vector3 medio)
		{
			return new Caja { min = centro - medio, max = centro + medio };
		}

		public bool Contiene(Vector3 p)
		{
			return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;
		}

		public bool Solapa(Caja b)
		{
			return min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z;
		}

		// Distance along the ray to where it enters the box (slab method).
		public bool Corta(Vector3 origen, Vector3 direccion, out float distancia)
		{
			float entrada = 0, salida = float.MaxValue;
			distancia = 0;
			for (int eje = 0; eje < 3; eje++)
			{
				float o = Eje(origen, eje), d = Eje(direccion, eje), a = Eje(min, eje), b = Eje(max, eje);
				if (Mathf.Abs(d) < 1e-8f)
				{
					if (o < a || o > b) return false;
					continue;
				}
				float t1 = (a - o) / d, t2 = (b - o) / d;
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
				entrada = Mathf.Max(entrada, t1);
				salida = Mathf.Min(salida, t2);
				if (entrada > salida) return false;
			}
			distancia = entrada;
			return true;
		}

		static float Eje(Vector3 v, int eje) { return eje == 0 ? v.x : eje == 1 ? v.y : v.z; }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }

		/// <summary>
		/// A collider type without a box of its own becomes a unit cube scaled by lossyScale at the
		/// transform position, whatever its shape. Rotation is ignored here, unlike Unity, which
		/// uses the real shape and orientation.
		/// </summary>
		internal virtual Caja CajaMundo()
		{
			Vector3 escala = transform.lossyScale;
			return Caja.Centrada(transform.position, new Vector3(Mathf.Abs(escala.x), Mathf.Abs(escala.y), Mathf.Abs(escala.z)) / 2);
		}

		internal bool Activo { get { return enabled && !destruido && gameObject.EnEscena && gameObject.activeInHierarchy; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;

		internal override Caja CajaMundo()
		{
			Vector3 medio = Vector3.Scale(transform.lossyScale, size) / 2;
			return Caja.Centrada(transform.TransformPoint(center), new Vector3(Mathf.Abs(medio.x), Mathf.Abs(medio.y), Mathf.Abs(medio.z)));
		}
	}

	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public class CharacterController : Collider
	{
		public float height { get; set; } = 2;
		public float radius { get; set; } = 0.5f;
		public Vector3 center { get; set; }
		public bool isGrounded { get; private set; }
		public Vector3 velocity { get; private set; }
		float velocidad_caida;

		internal override Caja CajaMundo()
		{
			return Caja.Centrada(transform.position + center, new Vector3(radius, Mathf.Max(height / 2, radius), radius));
		}

		// Moves by the motion and stops on top of a solid box that it would sink into from above.
		public CollisionFlags Move(Vector3 movimiento)
		{
			Vector3 inicio = transform.position;
			Caja antes = CajaMundo();
			float subida = movimiento.y;
			isGrounded = false;
			// Only downward motion is checked against colliders here. Sideways and upward moves
			// pass through anything, and Sides or Above is never returned, unlike Unity's Move,
			// which slides along every collider it meets.
			if (movimiento.y < 0)
			{
				Caja despues = antes;
				despues.min += movimiento;
				despues.max += movimiento;
				foreach (Collider c in Physics.Activos())
				{
					if (c.isTrigger || c.gameObject == gameObject) continue;
					Caja b = c.CajaMundo();
					bool encima = b.min.x <= despues.max.x && b.max.x >= despues.min.x && b.min.z <= despues.max.z && b.max.z >= despues.min.z;
					if (encima && b.max.y <= antes.min.y + 0.01f && b.max.y >= despues.min.y && b.max.y - antes.min.y > subida)
					{
						subida = b.max.y - antes.min.y;
						isGrounded = true;
					}
				}
			}
			transform.position = new Vector3(inicio.x + movimiento.x, inicio.y + subida, inicio.z + movimiento.z);
			velocity = Time.deltaTime > 0 ? (transform.position - inicio) / Time.deltaTime : Vector3.zero;
			return isGrounded ? CollisionFlags.Below : CollisionFlags.None;
		}

		// Moves at the given speed per second, with gravity added.
		public bool SimpleMove(Vector3 velocidad)
		{
			velocidad_caida = isGrounded ? -1 : velocidad_caida + Physics.gravity.y * Time.deltaTime;
			Move(new Vector3(velocidad.x, velocidad_caida, velocidad.z) * Time.deltaTime);
			return isGrounded;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public float mass { get; set; } = 1;

		// A push away from the centre, weaker with distance and none past the radius; the upwards modifier moves
		// the centre down so the push lifts.
		public void AddExplosionForce(float fuerza, Vector3 centro, float radio, float modificador_vertical)
		{
			Vector3 posicion = transform.position;
			float distancia = Vector3.Distance(centro, posicion);
			if (radio > 0 && distancia > radio) return;
			Vector3 direccion = (posicion - (centro - Vector3.up * modificador_vertical)).normalized;
			float factor = radio > 0 ? 1 - distancia / radio : 1;
			velocity += direccion * (fuerza * factor / mass * Time.fixedDeltaTime);
		}
	}

	public struct RaycastHit
	{
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
	}

	/// <summary>
	/// Carries only the other collider, with no contact points or relative velocity, unlike Unity's
	/// Collision.
	/// </summary>
	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		public const int AllLayers = ~0;
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static readonly HashSet<KeyValuePair<Collider, Collider>> pares = new HashSet<KeyValuePair<Collider, Collider>>();

		internal static List<Collider> Activos()
		{
			var lista = new List<Collider>();
			foreach (GameObject go in Anfitrion.objetos)
				if (go.EnEscena && go.activeInHierarchy)
					foreach (Component c in go.componentes) if (c is Collider col && col.enabled) lista.Add(col);
			return lista;
		}

		public static bool Raycast(Vector3 origen, Vector3 direccion, out RaycastHit hit, float distancia = Mathf.Infinity, int mascara = DefaultRaycastLayers)
		{
			hit = new RaycastHit();
			direccion = direccion.normalized;
			float mejor = distancia;
			bool tocado = false;
			foreach (Collider c in Activos())
			{
				if ((mascara & (1 << c.gameObject.layer)) == 0) continue;
				Caja caja = c.CajaMundo();
				float d;
				if (caja.Contiene(origen) || !caja.Corta(origen, direccion, out d) || d > mejor) continue;
				mejor = d;
				tocado = true;
				hit = new RaycastHit { point = origen + direccion * d, distance = d, collider = c };
			}
			return tocado;
		}

		public static bool Raycast(Vector3 origen, Vector3 direccion, float distancia = Mathf.Infinity, int mascara = DefaultRaycastLayers)
		{
			RaycastHit hit;
			return Raycast(origen, direccion, out hit, distancia, mascara);
		}

		public static bool Raycast(Ray rayo, out RaycastHit hit, float distancia = Mathf.Infinity, int mascara = DefaultRaycastLayers)
		{
			return Raycast(rayo.origin, rayo.direction, out hit, distancia, mascara);
		}

		public static bool Linecast(Vector3 inicio, Vector3 fin, int mascara = DefaultRaycastLayers)
		{
			return Raycast(inicio, fin - inicio, (fin - inicio).magnitude, mascara);
		}

		public static Collider[] OverlapSphere(Vector3 posicion, float radio, int mascara = AllLayers)
		{
			var lista = new List<Collider>();
			foreach (Collider c in Activos())
			{
				if ((mascara & (1 << c.gameObject.layer)) == 0) continue;
				Caja caja = c.CajaMundo();
				Vector3 cercano = new Vector3(Mathf.Clamp(posicion.x, caja.min.x, caja.max.x), Mathf.Clamp(posicion.y, caja.min.y, caja.max.y), Mathf.Clamp(posicion.z, caja.min.z, caja.max.z));
				if (Vector3.Distance(cercano, posicion) <= radio) lista.Add(c);
			}
			return lista.ToArray();
		}

		// One fixed step: bodies fall and move, then boxes that begin or stop overlapping send their messages.
		internal static void Paso(float paso)
		{
			List<Collider> activos = Activos();
			foreach (GameObject go in Anfitrion.objetos.ToArray())
			{
				if (!go.EnEscena || !go.activeInHierarchy) continue;
				Rigidbody rb = go.GetComponent<Rigidbody>();
				if (rb == null) continue;
				// Every Rigidbody falls and keeps moving without being stopped by colliders, and
				// contact only sends messages, whereas Unity resolves the collision.
				rb.velocity += gravity * paso;
				go.transform.position += rb.velocity * paso;
			}
			var actuales = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < activos.Count; i++)
			{
				for (int j = i + 1; j < activos.Count; j++)
				{
					Collider a = activos[i], b = activos[j];
					if (a.gameObject == b.gameObject || !a.CajaMundo().Solapa(b.CajaMundo())) continue;
					bool disparador = a.isTrigger || b.isTrigger;
					// A trigger overlap sends messages here even when neither object has a
					// Rigidbody, which Unity needs before it sends trigger events.
					if (!disparador && !Dinamico(a) && !Dinamico(b)) continue;
					var par = new KeyValuePair<Collider, Collider>(a, b);
					actuales.Add(par);
					if (pares.Contains(par)) continue;
					if (disparador)
					{
						Anfitrion.Enviar(a.gameObject, "OnTriggerEnter", b);
						Anfitrion.Enviar(b.gameObject, "OnTriggerEnter", a);
					}
					else
					{
						Anfitrion.Enviar(a.gameObject, "OnCollisionEnter", new Collision { collider = b });
						Anfitrion.Enviar(b.gameObject, "OnCollisionEnter", new Collision { collider = a });
					}
				}
			}
			// Besides the Enter messages, only OnTriggerExit is sent. There is no Stay message and
			// no OnCollisionExit, unlike Unity.
			foreach (var par in pares)
			{
				if (actuales.Contains(par) || !par.Key.Activo || !par.Value.Activo) continue;
				if (!par.Key.isTrigger && !par.Value.isTrigger) continue;
				Anfitrion.Enviar(par.Key.gameObject, "OnTriggerExit", par.Value);
				Anfitrion.Enviar(par.Value.gameObject, "OnTriggerExit", par.Key);
			}
			pares.Clear();
			pares.UnionWith(actuales);
		}

		static bool Dinamico(Collider c)
		{
			return c.attachedRigidbody != null;
		}
	}
}
