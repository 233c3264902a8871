using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;
using D = Escenas.Disposicion;

/// <summary>
/// Las escenas de menu, cada una cargada por su nombre y tocada en sus botones.
/// </summary>
public class MenusTests : Prueba {

	// Presentacion: idioma, ocho disparos con sus decals antes del menu, musica, anuncio preparado y menu a los 3 s
	[Fact]
	public void Presentacion_pone_idioma_dispara_ocho_decals_y_pasa_al_menu_a_los_3s(){
		CultureInfo cultura = CultureInfo.CurrentUICulture;
		CultureInfo.CurrentUICulture = new CultureInfo("es-ES");
		TextoJuego.boton_salir = "Exit";
		try {
			Cargar("Escena_Presentacion");
			GameObject[] decals = Enumerable.Range(0, 8).Select(i => Obj("Decal_" + i)).ToArray();
			int frames = 0;
			while(Anfitrion.EscenaActual == "Escena_Presentacion" && frames < 120){ Frame(); frames++; }

			Assert.Equal("Menu_Principal", Anfitrion.EscenaActual);
			Assert.InRange(frames, 89, 91);
			// Los disparos y sus decals, todos antes de que se procese la carga del menu
			Assert.Equal(8, Veces("disparo"));
			Assert.All(decals, d => Assert.True(d.activeSelf));
			Assert.Contains("AD interstitial loaded", Salida.ToString());
			Assert.Equal("Salir", Texto("GUITextBotonSalir"));
			Frame();
			GameObject musica = GameObject.FindGameObjectWithTag("ObjetoMusicaFondo");
			Assert.True(musica != null && musica.audio.enabled && !musica.audio.mute);

			// Una musica puesta sin AudioSource propio se hace uno con su clip y suena
			GameObject prefab = Anfitrion.CrearPrefab("OtraMusica");
			AudioClip clip = new AudioClip { name = "otra_musica" };
			((MusicaFondo)prefab.AddComponent(typeof(MusicaFondo))).sound_clip = clip;
			GameObject otra = (GameObject)Object.Instantiate(prefab);
			Assert.Same(clip, otra.audio.clip);
			Assert.Equal(1, Veces("otra_musica"));
		} finally {
			CultureInfo.CurrentUICulture = cultura;
		}
	}

	// Menu principal: enlace de privacidad, empezar (con el texto de carga), records y salir
	[Fact]
	public void MenuPrincipal_abre_privacidad_empieza_con_texto_de_carga_records_y_sale(){
		Cargar("Menu_Principal");
		Tap(D.MenuPoliticaPrivacidad);
		Assert.Contains("URL http://www.studio.example/politica-de-privacidad-apps.php", Salida.ToString());

		Tap(D.MenuIniciarPartida);
		Frame();
		Assert.Equal("Menu_Principal", Anfitrion.EscenaActual);
		Assert.True(Obj("GUILoading").activeSelf);
		Assert.Equal(TextoJuego.cargando, Texto("GUILoading"));
		Assert.Equal(1, Veces("boton"));
		Esperar(0.2f);
		Assert.Equal("Menu_Armas", Anfitrion.EscenaActual);

		Cargar("Menu_Principal");
		Tap(D.MenuLogros);
		Esperar(0.3f);
		Assert.Equal("Escena_Logros", Anfitrion.EscenaActual);

		Cargar("Menu_Principal");
		Tap(D.MenuSalir);
		Assert.True(Anfitrion.SalidaSolicitada);
		Assert.Contains("QUIT", Salida.ToString());
	}

	// Mejoras de armas: pasar de arma, letrero de EXP, comprar un nivel por 5000 (barras) y continuar. El nivel de
	// manejo comprado llega al arma en la partida (GunStatus.GetPeso).
	[Fact]
	public void MenuArmas_navega_compra_manejo_y_el_nivel_llega_al_arma_de_la_partida(){
		PlayerPrefs.SetInt("DineroMejorasArmas", 10000);
		Cargar("Menu_Armas");
		Tap(D.ArmasFlechaDerecha);
		Tap(D.ArmasFlechaDerecha);
		Assert.True(Obj("ModeloSubfusil").activeSelf);
		Assert.False(Obj("ModeloFusil").activeSelf);
		Assert.True(Obj("LetreroUnlock").activeSelf);
		Assert.Equal("UNLOCK 10000 EXP", Texto("LetreroUnlock"));
		Tap(D.ArmasFlechaIzquierda);
		Tap(D.ArmasFlechaIzquierda);
		Assert.True(Obj("ModeloFusil").activeSelf);

		Assert.Equal(Color.black, Comp<GUITexture>("BarraManejo_4").color);
		Tap(BotonMejorar(5));
		Assert.Equal(5000, PlayerPrefs.GetInt("DineroMejorasArmas"));
		Assert.Equal(5, PlayerPrefs.GetInt("NumeroBarrasMejorasManejo0"));
		Assert.Equal(Color.white, Comp<GUITexture>("BarraManejo_4").color);
		Assert.Equal("MONEY: 5000$", Texto("GUITextDinero"));

		Tap(D.ArmasContinuar);
		Esperar(0.3f);
		Assert.Equal("Menu_Seleccion_Escena", Anfitrion.EscenaActual);
		Cargar("Escena_0");
		Assert.Equal(5, Comp<GunStatus>("Fusil").GetPeso());

		// Al volver al menu de armas el nivel comprado sigue ahi
		Cargar("Menu_Armas");
		Assert.Equal(5, PlayerPrefs.GetInt("NumeroBarrasMejorasManejo0"));
		Assert.Equal(Color.white, Comp<GUITexture>("BarraManejo_4").color);
	}

	public static Rect BotonMejorar(int fila){
		return new Rect(D.ArmasMejorarX, D.ArmasFilasY[fila] - 5, D.ArmasMejorarAncho, D.ArmasMejorarAlto);
	}

	// Eleccion de desafio: uno bloqueado por EXP no carga; el 0 carga la precarga con su texto de carga
	[Fact]
	public void MenuDesafios_ignora_el_bloqueado_y_carga_la_precarga_del_elegido(){
		VariablesGlobales.desafio_activo = 2;
		Cargar("Menu_Seleccion_Escena");
		Tap(D.Desafios[1]);
		Esperar(0.5f);
		Assert.Equal("Menu_Seleccion_Escena", Anfitrion.EscenaActual);
		Assert.True(Obj("LetreroUnlockEscena_1").activeSelf);

		Tap(D.Desafios[0]);
		Assert.Equal(0, VariablesGlobales.desafio_activo);
		Assert.True(Obj("GUILoading").activeSelf);
		Esperar(0.3f);
		Assert.Equal("Escena_Precarga", Anfitrion.EscenaActual);
	}

	// Precarga: continuar esconde el boton, muestra el texto de carga y al segundo carga Escena_N del desafio
	[Fact]
	public void Precarga_continua_a_la_escena_del_desafio_activo(){
		VariablesGlobales.desafio_activo = 2;
		Cargar("Escena_Precarga");
		Frame();
		Assert.False(Comp<GUIText>("GUILoading").enabled);
		Tap(D.PrecargaContinuar);
		Assert.False(Obj("BotonContinuar").activeSelf);
		Assert.True(Comp<GUIText>("GUILoading").enabled);
		Assert.Equal(1, Veces("boton"));
		Esperar(0.8f);
		Assert.Equal("Escena_Precarga", Anfitrion.EscenaActual);
		Esperar(0.2f);
		Assert.Equal("Escena_2", Anfitrion.EscenaActual);
	}

	// Resultados: EXP y dinero ganados y totales, record, imagen del desafio activo, tiempo y volumen repuestos, atras
	[Fact]
	public void Resultado_guarda_EXP_dinero_record_muestra_el_desafio_y_vuelve(){
		VariablesGlobales.numero_oleada = 7;
		VariablesGlobales.desafio_activo = 1;
		VariablesGlobales.numero_total_enemigos_tipo_1_eliminados = 33;
		VariablesGlobales.numero_total_enemigos_tipo_2_eliminados = 2;
		PlayerPrefs.SetInt("EXP", 1000);
		PlayerPrefs.SetInt("DineroMejorasArmas", 500);
		PlayerPrefs.SetInt("Record_Escenario_1", 3);
		Time.timeScale = 0;
		AudioListener.volume = 0;
		Cargar("Escena_Resultado_Partida");
		Frame();

		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(1700, PlayerPrefs.GetInt("EXP"));
		Assert.Equal(4000, PlayerPrefs.GetInt("DineroMejorasArmas"));
		Assert.Equal(7, PlayerPrefs.GetInt("Record_Escenario_1"));
		Assert.Equal("7", Texto("GUITextValorOleadaConseguida"));
		Assert.Equal("7", Texto("GUITextValorRecordOleada"));
		Assert.Equal("33", Texto("GUITextValorZombiesEliminados"));
		Assert.Equal("2", Texto("GUITextValorBigZombiesEliminados"));
		Assert.Equal("700", Texto("GUITextValorExperienciaConseguida"));
		Assert.Equal("1700", Texto("GUITextValorExperienciaTotal"));
		Assert.Equal("3500", Texto("GUITextValorDineroConseguido"));
		Assert.Equal("4000", Texto("GUITextValorDineroTotal"));
		EscenaResultadoPartida resultado = Comp<EscenaResultadoPartida>("EscenaResultadoPartida");
		Assert.Same(resultado.array_texturas_escenarios[1], resultado.guitexture_escenario.texture);

		Tap(D.ResultadoAtras);
		Esperar(0.2f);
		Assert.Equal("Escena_Intermedia_Intersticial", Anfitrion.EscenaActual);
	}

	// Intersticial: muestra el anuncio preparado en la presentacion, repone tiempo y volumen y vuelve al menu
	[Fact]
	public void Intersticial_muestra_el_anuncio_y_vuelve_al_menu_principal(){
		Cargar("Escena_Presentacion");
		Frame();
		Time.timeScale = 0;
		AudioListener.volume = 0;
		Cargar("Escena_Intermedia_Intersticial");
		Frame();
		Assert.Contains("AD interstitial shown", Salida.ToString());
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		Esperar(1.9f);
		Assert.Equal("Escena_Intermedia_Intersticial", Anfitrion.EscenaActual);
		Esperar(0.2f);
		Assert.Equal("Menu_Principal", Anfitrion.EscenaActual);
	}

	// Records: el record de cada desafio (0 si no hay) y atras por el intersticial
	[Fact]
	public void Logros_muestra_el_record_de_cada_desafio_y_vuelve(){
		PlayerPrefs.SetInt("Record_Escenario_0", 4);
		PlayerPrefs.SetInt("Record_Escenario_2", 9);
		Cargar("Escena_Logros");
		Frame();
		Assert.Equal("4", Texto("GUITextValorRecordEscenario_0"));
		Assert.Equal("0", Texto("GUITextValorRecordEscenario_1"));
		Assert.Equal("9", Texto("GUITextValorRecordEscenario_2"));
		Assert.Equal("Wave score: ", Texto("GUITextTextoRecordEscenario_1"));
		Tap(D.LogrosAtras);
		Esperar(0.2f);
		Assert.Equal("Escena_Intermedia_Intersticial", Anfitrion.EscenaActual);
	}
}
