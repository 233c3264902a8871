using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// La parte del anfitrion que en Unity hace el reproductor: pone la pantalla, carga la primera escena y convierte
/// las ordenes escritas (una por linea) en toques y frames. Los tests la reutilizan.
///
/// Ordenes (pixeles con el origen abajo a la izquierda, segundos):
///   tap X Y                 un dedo que toca un frame (Began), se levanta el siguiente (Ended) y un frame sin dedos
///   hold X Y S              Began, S segundos de frames Stationary, Ended y un frame sin dedos
///   swipe X1 Y1 X2 Y2 S     Began en 1, S segundos de frames Moved hasta 2, Ended en 2 y un frame sin dedos
///   wait S                  S segundos de frames sin dedos
///   screen                  cada GUITexture y GUIText visibles (nombre y rectangulo en pixeles), las etiquetas GUI y
///                           los sonidos que han sonado desde el screen anterior
///   pref CLAVE VALOR        guarda un entero en PlayerPrefs, como una partida guardada (no es una orden del juego)
/// Tras cada frame se escriben las lineas URL/QUIT/AD del registro, y los errores de los scripts en stderr.
/// </summary>
public static class Consola {

	private static TextWriter salida_actual = Console.Out;
	// Sonidos de Anfitrion.Sonidos ya contados por el ultimo screen
	private static int sonidos_vistos;

	public static void Main(){
		Iniciar();
		string linea;
		while(!Anfitrion.SalidaSolicitada && (linea = Console.ReadLine()) != null){
			Ejecutar(linea, Console.Out);
		}
		Console.Out.Flush();
	}

	public static void Iniciar(){
		Iniciar(Console.Out);
	}

	// Arranca desde cero, como al abrir la app: el stand-in limpio (tambien PlayerPrefs: ponerlos despues, o con la
	// orden pref), la pantalla 1280x720 a 132 dpi y la escena de presentacion. Las estaticas del juego no se tocan.
	public static void Iniciar(TextWriter salida){
		salida_actual = salida;
		Anfitrion.Reiniciar();
		sonidos_vistos = 0;
		// Semilla fija para que las mismas ordenes den la misma partida
		UnityEngine.Random.InitState(0);
		Anfitrion.EstablecerPantalla(1280, 720, 132);
		Escenas.Registrar();
		Anfitrion.AlCargarEscena = delegate(string nombre){ salida_actual.WriteLine("== " + nombre); };
		Anfitrion.CargarEscena("Escena_Presentacion");
		Volcar(salida);
	}

	public static void Ejecutar(string linea, TextWriter salida){
		salida_actual = salida;
		string[] partes = linea.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if(partes.Length == 0 || partes[0].StartsWith("#")) return;
		try {
			switch(partes[0]){
				case "tap":
					Comprobar(partes, 3);
					Tap(Numero(partes[1]), Numero(partes[2]), salida);
					break;
				case "hold":
					Comprobar(partes, 4);
					Hold(Numero(partes[1]), Numero(partes[2]), Numero(partes[3]), salida);
					break;
				case "swipe":
					Comprobar(partes, 6);
					Swipe(Numero(partes[1]), Numero(partes[2]), Numero(partes[3]), Numero(partes[4]), Numero(partes[5]), salida);
					break;
				case "wait":
					Comprobar(partes, 2);
					Esperar(Numero(partes[1]), salida);
					break;
				case "screen":
					Pantalla(salida);
					break;
				case "pref":
					Comprobar(partes, 3);
					PlayerPrefs.SetInt(partes[1], int.Parse(partes[2], CultureInfo.InvariantCulture));
					break;
				default:
					Console.Error.WriteLine("unknown command: " + linea.Trim());
					break;
			}
		} catch(FormatException){
			Console.Error.WriteLine("bad command: " + linea.Trim());
		}
	}

	/* TOQUES */
	public static void Tap(float x, float y, TextWriter salida){
		Vector2 p = new Vector2(x, y);
		Frame(salida, Dedo(p, Vector2.zero, TouchPhase.Began));
		Frame(salida, Dedo(p, Vector2.zero, TouchPhase.Ended));
		Frame(salida);
	}

	public static void Hold(float x, float y, float s, TextWriter salida){
		Vector2 p = new Vector2(x, y);
		Frame(salida, Dedo(p, Vector2.zero, TouchPhase.Began));
		for(int i = 0; i < Frames(s) && !Anfitrion.SalidaSolicitada; i++) Frame(salida, Dedo(p, Vector2.zero, TouchPhase.Stationary));
		Frame(salida, Dedo(p, Vector2.zero, TouchPhase.Ended));
		Frame(salida);
	}

	public static void Swipe(float x1, float y1, float x2, float y2, float s, TextWriter salida){
		Vector2 desde = new Vector2(x1, y1);
		Vector2 hasta = new Vector2(x2, y2);
		int n = Mathf.Max(1, Frames(s));
		Vector2 paso = (hasta - desde) / n;
		Frame(salida, Dedo(desde, Vector2.zero, TouchPhase.Began));
		for(int i = 1; i <= n && !Anfitrion.SalidaSolicitada; i++) Frame(salida, Dedo(desde + paso * i, paso, TouchPhase.Moved));
		Frame(salida, Dedo(hasta, Vector2.zero, TouchPhase.Ended));
		Frame(salida);
	}

	public static void Esperar(float s, TextWriter salida){
		for(int i = 0; i < Frames(s) && !Anfitrion.SalidaSolicitada; i++) Frame(salida);
	}

	private static Touch Dedo(Vector2 posicion, Vector2 delta, TouchPhase fase){
		Touch dedo = new Touch();
		dedo.fingerId = 0;
		dedo.position = posicion;
		dedo.deltaPosition = delta;
		dedo.deltaTime = Anfitrion.DuracionFrame;
		dedo.phase = fase;
		return dedo;
	}

	private static int Frames(float s){
		return Mathf.Max(0, Mathf.RoundToInt(s / Anfitrion.DuracionFrame));
	}

	// Un frame con estos dedos en pantalla (ninguno si no se pasan)
	private static void Frame(TextWriter salida, params Touch[] dedos){
		if(Anfitrion.SalidaSolicitada) return;
		Anfitrion.EstablecerToques(dedos);
		Anfitrion.EjecutarFrame();
		Volcar(salida);
	}

	// Escribe y vacia las lineas URL/QUIT/AD y los errores de los scripts
	private static void Volcar(TextWriter salida){
		foreach(string linea in Anfitrion.Registro) salida.WriteLine(linea);
		Anfitrion.Registro.Clear();
		foreach(string error in Anfitrion.Errores) Console.Error.WriteLine("error: " + error);
		Anfitrion.Errores.Clear();
	}

	/* PANTALLA */
	// Una linea por elemento:  NOMBRE X Y ANCHO ALTO [c=COLOR] [t=TEXTURA]   /   text NOMBRE X Y ANCHO ALTO: TEXTO   /   label TEXTO
	// y al final, si los hay, los sonidos:  sounds CLIP[*VECES] ...
	// El color se escribe solo cuando no es el gris por defecto (0.5, 0.5, 0.5, 0.5) de un GUITexture.
	public static void Pantalla(TextWriter salida){
		foreach(GameObject go in Anfitrion.ObjetosEscena()){
			if(!go.activeInHierarchy) continue;
			GUITexture textura = (GUITexture)go.GetComponent(typeof(GUITexture));
			if(textura != null && textura.enabled){
				salida.WriteLine(go.name + " " + Recuadro(textura.GetScreenRect()) + Tono(textura.color) + Imagen(textura.texture));
			}
			GUIText texto = (GUIText)go.GetComponent(typeof(GUIText));
			if(texto != null && texto.enabled){
				salida.WriteLine("text " + go.name + " " + Recuadro(texto.GetScreenRect()) + ": " + (texto.text ?? "").Replace("\n", "\\n"));
			}
		}
		foreach(string etiqueta in Anfitrion.Etiquetas) salida.WriteLine("label " + etiqueta);
		Sonidos(salida);
	}
	
	// Los sonidos (PlayOneShot) desde el screen anterior, en una linea: sounds disparo_fusil*8 explosion_0
	private static void Sonidos(TextWriter salida){
		if(sonidos_vistos > Anfitrion.Sonidos.Count) sonidos_vistos = 0;
		List<string> nombres = new List<string>();
		Dictionary<string, int> veces = new Dictionary<string, int>();
		for(int i = sonidos_vistos; i < Anfitrion.Sonidos.Count; i++){
			string nombre = Anfitrion.Sonidos[i];
			if(!veces.ContainsKey(nombre)){
				nombres.Add(nombre);
				veces[nombre] = 0;
			}
			veces[nombre]++;
		}
		sonidos_vistos = Anfitrion.Sonidos.Count;
		if(nombres.Count == 0) return;
		string linea = "sounds";
		foreach(string nombre in nombres) linea += " " + nombre + (veces[nombre] > 1 ? "*" + veces[nombre] : "");
		salida.WriteLine(linea);
	}

	private static string Recuadro(Rect r){
		return Entero(r.x) + " " + Entero(r.y) + " " + Entero(r.width) + " " + Entero(r.height);
	}

	private static string Tono(Color c){
		if(c == new Color(0.5f, 0.5f, 0.5f, 0.5f)) return "";
		string nombre;
		if(c.r == 1 && c.g == 1 && c.b == 1) nombre = "white";
		else if(c.r == 0 && c.g == 0 && c.b == 0) nombre = "black";
		else if(c.r == 1 && c.g == 0 && c.b == 0) nombre = "red";
		else if(c.r == 0 && c.g == 1 && c.b == 0) nombre = "green";
		else if(c.r == 0.5f && c.g == 0.5f && c.b == 0.5f) nombre = "gray";
		else nombre = Decimal(c.r) + "," + Decimal(c.g) + "," + Decimal(c.b);
		if(c.a != 1) nombre += "/" + Decimal(c.a);
		return " c=" + nombre;
	}

	// El nombre de la textura, cuando la escena le da uno (p. ej. la imagen del escenario en los resultados)
	private static string Imagen(Texture textura){
		return textura != null && textura.name != "" ? " t=" + textura.name : "";
	}

	private static string Entero(float f){
		return Mathf.RoundToInt(f).ToString(CultureInfo.InvariantCulture);
	}

	private static string Decimal(float f){
		return Math.Round(f, 2).ToString(CultureInfo.InvariantCulture);
	}

	private static float Numero(string s){
		return float.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
	}

	private static void Comprobar(string[] partes, int n){
		if(partes.Length != n) throw new FormatException();
	}
}
