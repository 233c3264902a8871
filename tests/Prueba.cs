using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// El estado del juego y del stand-in es estatico: un test cada vez
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base de los tests: arranca desde cero como Consola.Iniciar (stand-in limpio, semilla fija, pantalla 1280x720 a
/// 132 dpi, escenas del ejemplo) y ademas devuelve las estaticas del juego a sus valores iniciales. Los toques y
/// esperas pasan por Consola; sus lineas (URL, QUIT, AD) quedan en Salida y los errores de los scripts en
/// ErroresScripts, que deben quedar vacios al terminar cada test.
/// </summary>
public abstract class Prueba : IDisposable {
	protected readonly StringWriter Salida = new StringWriter();
	readonly StringWriter errores = new StringWriter();
	readonly TextWriter error_original = Console.Error;

	protected Prueba(){
		Console.SetError(errores);
		Anfitrion.Reiniciar();
		VariablesGlobales.dinero = 0;
		VariablesGlobales.enemigos_en_escena = 0;
		VariablesGlobales.numero_total_enemigos_tipo_1_eliminados = 0;
		VariablesGlobales.numero_total_enemigos_tipo_2_eliminados = 0;
		VariablesGlobales.numero_total_enemigos_tipo_3_eliminados = 0;
		VariablesGlobales.numero_oleada = 0;
		VariablesGlobales.desafio_activo = 0;
		VariablesGlobales.enemigos_eliminados = 0;
		VariablesGlobales.ventaja_0_adquirida = false;
		VariablesGlobales.ventaja_1_adquirida = false;
		VariablesGlobales.ventaja_2_adquirida = false;
		VariablesGlobales.reproducir_musica_menus = true;
		VariablesGlobales.version = null;
		UnityEngine.Random.InitState(0);
		Anfitrion.EstablecerPantalla(1280, 720, 132);
		Escenas.Registrar();
		Anfitrion.AlCargarEscena = null;
	}

	public void Dispose(){
		Console.SetError(error_original);
		string texto = errores.ToString() + string.Join("\n", Anfitrion.Errores);
		Assert.True(texto.Length == 0, "errores de los scripts:\n" + texto);
	}

	protected static void Cargar(string escena){ Anfitrion.CargarEscena(escena); }

	/* TOQUES Y FRAMES (por Consola) */
	protected void Tap(Rect r){ Consola.Tap(r.center.x, r.center.y, Salida); }
	protected void Hold(Rect r, float s){ Consola.Hold(r.center.x, r.center.y, s, Salida); }
	protected void Swipe(float x1, float y1, float x2, float y2, float s){ Consola.Swipe(x1, y1, x2, y2, s, Salida); }
	protected void Hold(float x, float y, float s){ Consola.Hold(x, y, s, Salida); }
	protected void Esperar(float s){ Consola.Esperar(s, Salida); }
	protected void Frame(){ Consola.Esperar(Anfitrion.DuracionFrame, Salida); }

	/* CONSULTAS */
	// Un objeto de la escena por su nombre, activo o no
	protected static GameObject Obj(string nombre){
		GameObject go = Anfitrion.ObjetosEscena().FirstOrDefault(o => o.name == nombre);
		Assert.True(go != null, "no hay objeto " + nombre);
		return go;
	}
	// Un hijo directo por su nombre
	protected static GameObject Hijo(GameObject padre, string nombre){
		foreach(Transform t in padre.transform) if(t.name == nombre) return t.gameObject;
		return null;
	}
	protected static void Cerca(Vector3 esperado, Vector3 real){
		Assert.True(Vector3.Distance(esperado, real) < 0.01f, "esperado " + esperado + ", es " + real);
	}
	protected static void Cerca(Rect esperado, Rect real){
		Assert.True(Mathf.Abs(esperado.x - real.x) + Mathf.Abs(esperado.y - real.y) + Mathf.Abs(esperado.width - real.width) + Mathf.Abs(esperado.height - real.height) < 0.01f, "esperado " + esperado + ", es " + real);
	}
	// Un angulo llevado a [0, 360)
	protected static float Grados(float a){ return ((a % 360) + 360) % 360; }
	protected static T Comp<T>(string nombre) where T : Component { return Obj(nombre).GetComponent<T>(); }
	protected static string Texto(string nombre){ return Obj(nombre).guiText.text; }
	protected static int Veces(string sonido){ return Anfitrion.Sonidos.Count(s => s == sonido); }
	protected static GameObject[] Activos(string nombre){
		return Anfitrion.ObjetosEscena().Where(o => o.name == nombre && o.activeInHierarchy).ToArray();
	}
}

/// <summary>
/// Base de los tests de la partida: Empezar carga Escena_0 y corre su primer frame (los Start).
/// </summary>
public abstract class PruebaPartida : Prueba {
	protected void Empezar(){
		Cargar("Escena_0");
		Frame();
	}

	protected static GameObject Player { get { return GameObject.Find("Player"); } }
	protected static DisparoSelectivo Disparo { get { return Player.GetComponent<DisparoSelectivo>(); } }
	protected static DamageManagerPlayer SaludPlayer { get { return Player.GetComponent<DamageManagerPlayer>(); } }
	protected static PoolManager Pool { get { return Comp<PoolManager>("PoolManager"); } }
	protected static GameLogic Logica { get { return Comp<GameLogic>("GameLogic"); } }
	protected static GunStatus Arma(string nombre){ return Comp<GunStatus>(nombre); }
	protected static GameObject[] Zombies(){ return Pool.GetArrayEnemys().Where(e => e.activeSelf).ToArray(); }
	protected static int Salud(GameObject enemigo){ return enemigo.GetComponent<DamageManagerIA>().GetHp(); }

	// Saca del pool un zombie como hace GameLogic, en ese waypoint y con esa salud; de pie (modo 0, el que toma la
	// salud dada)
	protected static GameObject Zombie(string waypoint, int salud){
		GameObject zombie = Pool.GetArrayEnemys().First(e => !e.activeSelf);
		zombie.GetComponent<IAEnemy>().SetTipoIA(TipoIA.IA_Modo_0);
		Pool.ActivarEnemy(GameObject.Find(waypoint), salud);
		return zombie;
	}

	// Lo mismo, puesto en el suelo en (x, z) mirando al player
	protected static GameObject Zombie(float x, float z, int salud){
		GameObject zombie = Zombie("Waypoint_1", salud);
		Colocar(zombie, x, z);
		return zombie;
	}

	protected static void Colocar(GameObject go, float x, float z){
		go.transform.position = new Vector3(x, 0, z);
		Vector3 hacia = Player.transform.position - go.transform.position;
		go.transform.rotation = Quaternion.LookRotation(new Vector3(hacia.x, 0, hacia.z));
	}

	// Un objeto activo cuyo nombre empieza asi (los clones del pool se llaman "X(Clone)")
	protected static GameObject[] Clones(string nombre){
		return Anfitrion.ObjetosEscena().Where(o => o.name.StartsWith(nombre) && o.activeInHierarchy).ToArray();
	}

	// Un dedo que desliza 15 px hacia arriba en la zona de la camara: unos 3 grados arriba, a la altura de las cabezas
	protected void MirarArriba(){ Swipe(900, 400, 900, 415, 0.2f); }
}
