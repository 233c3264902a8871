/*
 * Builds every scene of the game in code: Registrar maps each scene name to a static builder
 * through Anfitrion, and the builder creates that scene's objects. Each menu builder follows the
 * same pattern. It makes a root object, adds a button sound as that object's first AudioSource,
 * adds the scene script, then creates GUI textures and texts and assigns them to the script's
 * public fields. Partida chains the level, player, HUD, touch controls, pause menu, minimap, game
 * logic and pool, and later steps receive or look up objects made by earlier ones. All screen
 * placement comes from the pixel rectangles in Disposicion, and the private helpers at the end
 * create every object, button, text, sound and collider.
 */
using UnityEngine;

/// <summary>
/// Las escenas del juego, montadas en codigo en lugar de en ficheros .unity: cada constructor crea los objetos, con
/// los nombres, tags, capas y valores que buscan los scripts. No hay arte: una textura en blanco de 1x1 donde hace
/// falta, y sonidos y animaciones con una duracion sencilla.
///
/// Capas: 0 las paredes (tapan la vista de los enemigos: las mascaras 11 y 13 cogen las capas 0 a 3), 8 el suelo,
/// los enemigos, los waypoints y los objetos que no deben tapar la vista, 9 el player.
/// Pantalla de 1280x720 con el origen abajo a la izquierda; los rectangulos de los botones estan en Disposicion.
/// </summary>
public static class Escenas {

	/// <summary>
	/// Rectangulos en pixeles (x, y, ancho, alto) de lo que se toca en cada escena; los botones no se solapan entre si.
	/// Para tocar uno: su centro, p. ej. tap 1190 110 para PartidaDisparo. La tienda, abierta, queda encima de la zona
	/// de la camara, que solo gira con dedos que se mueven (un tap no la mueve).
	/// </summary>
	public static class Disposicion {
		// Menu_Principal
		public static readonly Rect MenuIniciarPartida		= new Rect(490, 400, 300, 90);
		/// <summary>
		/// The three main menu buttons share x 490 and a 300 by 90 size, with their y at 400, 280
		/// and 160; being 120 apart leaves a 30 pixel gap between them.
		/// </summary>
		public static readonly Rect MenuLogros				= new Rect(490, 280, 300, 90);
		public static readonly Rect MenuSalir				= new Rect(490, 160, 300, 90);
		/// <summary>
		/// The privacy text sits in the bottom left corner, and the promotional button ends at x
		/// 1260, 20 pixels from the right edge of the 1280 wide screen.
		/// </summary>
		public static readonly Rect MenuPoliticaPrivacidad	= new Rect(20, 20, 320, 40);
		public static readonly Rect MenuPromocional			= new Rect(940, 20, 320, 120);
		// Menu_Armas (las filas de mejoras van de arriba abajo: alcance, retroceso, ratio, damage, cargadores, manejo)
		public static readonly Rect ArmasFlechaIzquierda	= new Rect(60, 320, 100, 100);
		/// <summary>
		/// The arrows span x 60 to 160 and 400 to 500, so their midpoint is 280; the weapon name
		/// text in MenuArmas (x 130, width 300) is centred on that same point.
		/// </summary>
		public static readonly Rect ArmasFlechaDerecha		= new Rect(400, 320, 100, 100);
		/// <summary>
		/// The same rectangle (1060, 40, 200, 80) is reused for PrecargaContinuar, ResultadoAtras
		/// and LogrosAtras; they belong to different scenes, so they never appear together.
		/// </summary>
		public static readonly Rect ArmasContinuar			= new Rect(1060, 40, 200, 80);
		/// <summary>
		/// Rows are 70 pixels apart and the bars are 40 high, leaving 30 pixel gaps. The index must
		/// follow the order of the mejoras and titulos arrays in MenuArmas.
		/// </summary>
		public static readonly float[] ArmasFilasY			= {560, 490, 420, 350, 280, 210};
		/// <summary>
		/// Bar i starts at x 720 + 32 * i and is 28 wide, so neighbours are 4 pixels apart. The
		/// tenth bar (i = 9) covers x 1008 to 1036, which stays left of the upgrade buttons at
		/// 1060.
		/// </summary>
		public const float ArmasBarraX = 720, ArmasBarraPaso = 32, ArmasBarraAncho = 28, ArmasBarraAlto = 40;
		/// <summary>
		/// With y - 5 and a height of 50, each button overhangs its 40 high bars by 5 pixels above
		/// and below. For row 0 that is 555 to 605 against 560 to 600, and the 70 pixel row step
		/// leaves 20 pixels between buttons.
		/// </summary>
		public const float ArmasMejorarX = 1060, ArmasMejorarAncho = 160, ArmasMejorarAlto = 50;	// y de la fila - 5
		// Menu_Seleccion_Escena
		public static readonly Rect[] Desafios				= {new Rect(100, 300, 320, 200), new Rect(480, 300, 320, 200), new Rect(860, 300, 320, 200)};
		// Escena_Precarga, Escena_Resultado_Partida y Escena_Logros
		public static readonly Rect PrecargaContinuar		= new Rect(1060, 40, 200, 80);
		public static readonly Rect ResultadoAtras			= new Rect(1060, 40, 200, 80);
		public static readonly Rect LogrosAtras				= new Rect(1060, 40, 200, 80);
		// Partida: controles
		public static readonly Rect PartidaJoystick			= new Rect(40, 40, 240, 240);
		/// <summary>
		/// The camera zone covers x 640 to 1140 and y 240 to 620. It stops left of the right column
		/// (x from 1160) and above the fire button (top at 180) and the knife button (top at 220).
		/// </summary>
		public static readonly Rect PartidaControlCamara	= new Rect(640, 240, 500, 380);
		public static readonly Rect PartidaDisparo			= new Rect(1120, 40, 140, 140);
		/// <summary>
		/// Reload (y 40 to 120) and knife (y 140 to 220) form a column at x 980 to 1100, which ends
		/// 20 pixels left of the fire button.
		/// </summary>
		public static readonly Rect PartidaRecargar			= new Rect(980, 40, 120, 80);
		public static readonly Rect PartidaCuchillo			= new Rect(980, 140, 120, 80);
		/// <summary>
		/// Grenades, claymores and turret form a column at x 1160 to 1260, 100 apart with 80 high
		/// buttons. The lowest one starts at 200, above the fire button's top at 180.
		/// </summary>
		public static readonly Rect PartidaGranadas			= new Rect(1160, 200, 100, 80);
		public static readonly Rect PartidaClaymores		= new Rect(1160, 300, 100, 80);
		public static readonly Rect PartidaTorreta			= new Rect(1160, 400, 100, 80);
		// Partida: menu de pausa
		public static readonly Rect PartidaPausa			= new Rect(1180, 640, 80, 60);
		/// <summary>
		/// Continue (y 380 to 460) and main menu (260 to 340) are centred at x 640 and only matter
		/// while the game is paused, because MenuPausa creates them inactive.
		/// </summary>
		public static readonly Rect PartidaContinuar		= new Rect(490, 380, 300, 80);
		public static readonly Rect PartidaMenuPrincipal	= new Rect(490, 260, 300, 80);
		// Partida: tienda del paquete de abastecimiento (armas 0-2 en la pagina 0, 3-5 en la pagina 1, en los mismos sitios)
		public static readonly Rect[] EquipoArmas			= {new Rect(340, 480, 200, 120), new Rect(560, 480, 200, 120), new Rect(780, 480, 200, 120)};
		public static readonly Rect EquipoFlechaIzquierda	= new Rect(220, 500, 100, 80);
		public static readonly Rect EquipoFlechaDerecha		= new Rect(1000, 500, 100, 80);
		/// <summary>
		/// The four supply buttons step by 200 from x 240 and are 180 wide, leaving 20 pixel gaps
		/// on the band y 300 to 400.
		/// </summary>
		public static readonly Rect EquipoMunicion			= new Rect(240, 300, 180, 100);
		public static readonly Rect EquipoGranadas			= new Rect(440, 300, 180, 100);
		public static readonly Rect EquipoClaymores			= new Rect(640, 300, 180, 100);
		public static readonly Rect EquipoTorretas			= new Rect(840, 300, 180, 100);
		/// <summary>
		/// The perk buttons step by 220 from x 340 on the band y 140 to 240, below the supply row
		/// that starts at 300.
		/// </summary>
		public static readonly Rect[] EquipoVentajas		= {new Rect(340, 140, 180, 100), new Rect(560, 140, 180, 100), new Rect(780, 140, 180, 100)};
	}

	// Armas en el orden de los menus y del player: 6 es el cuchillo y 7 la claymore
	public static readonly string[] NombresArmas = {"Fusil", "Escopeta", "Subfusil", "FusilAsalto", "Ametralladora", "Francotirador", "Cuchillo", "Claymore", "Torreta"};

	/// <summary>
	/// Registers eleven scene names against nine builders, because the three challenge names share
	/// Partida.
	/// </summary>
	public static void Registrar(){
		Anfitrion.RegistrarEscena("Escena_Presentacion", Presentacion);
		Anfitrion.RegistrarEscena("Menu_Principal", MenuPrincipal);
		Anfitrion.RegistrarEscena("Menu_Armas", MenuArmas);
		Anfitrion.RegistrarEscena("Menu_Seleccion_Escena", MenuSeleccionEscena);
		Anfitrion.RegistrarEscena("Escena_Precarga", Precarga);
		// Los tres desafios comparten el mismo escenario
		Anfitrion.RegistrarEscena("Escena_0", Partida);
		Anfitrion.RegistrarEscena("Escena_1", Partida);
		Anfitrion.RegistrarEscena("Escena_2", Partida);
		Anfitrion.RegistrarEscena("Escena_Resultado_Partida", ResultadoPartida);
		Anfitrion.RegistrarEscena("Escena_Intermedia_Intersticial", IntermediaIntersticial);
		Anfitrion.RegistrarEscena("Escena_Logros", Logros);
	}

	/* MENUS */
	private static void Presentacion(){
		// Decals de los disparos: apagados hasta que les toca
		GameObject[] decals = new GameObject[8];
		// The eight decals form two rows of four: i % 4 picks the column x (160, 420, 680, 940)
		// and i / 4 picks the row y (80 or 540). For example, i = 5 gives x 420 and y 540.
		for(int i = 0; i < decals.Length; i++){
			decals[i] = Boton("Decal_" + i, 160 + (i % 4) * 260, 80 + (i / 4) * 460, 96, 96).gameObject;
			decals[i].SetActive(false);
		}
		// The presentation object carries a short 0.3 second shot sound, and its script receives
		// the decal array in the index order built above.
		GameObject presentacion = Objeto("EscenaPresentacion", null);
		Sonido(presentacion, Clip("disparo", 0.3f));
		EscenaPresentacion script_presentacion = (EscenaPresentacion)presentacion.AddComponent(typeof(EscenaPresentacion));
		script_presentacion.array_decalls = decals;
		
		// This object exists only to carry IniciarPublicidad; nothing else is attached to it.
		Objeto("Publicidad", null).AddComponent(typeof(IniciarPublicidad));
		
		// Musica de los menus: pasa de escena en escena
		GameObject musica = Objeto("MusicaFondo", null);
		musica.tag = "ObjetoMusicaFondo";
		// The menu clip is given a length of 60.
		AudioSource fuente_musica = Sonido(musica, Clip("musica_menus", 60));
		// Sonido always turns playOnAwake off, so looping and playOnAwake are switched back on
		// here, after the source exists.
		fuente_musica.loop = true;
		fuente_musica.playOnAwake = true;
		MusicaFondo script_musica = (MusicaFondo)musica.AddComponent(typeof(MusicaFondo));
		// MusicaFondo receives the same clip object the AudioSource already holds.
		script_musica.sound_clip = fuente_musica.clip;
	}
	
	private static void MenuPrincipal(){
		GameObject menu = Objeto("EscenaMenuInicio", null);
		Sonido(menu, Clip("boton", 0.2f));
		EscenaMenuInicio script_menu = (EscenaMenuInicio)menu.AddComponent(typeof(EscenaMenuInicio));
		script_menu.boton_iniciar_partida = Boton("BotonIniciarPartida", Disposicion.MenuIniciarPartida);
		// The START and RECORDS labels reuse the rectangle of their button, so they sit over it;
		// only the buttons are kept by the script.
		Texto("TextoIniciarPartida", "START", Disposicion.MenuIniciarPartida);
		script_menu.boton_logros = Boton("BotonLogros", Disposicion.MenuLogros);
		Texto("TextoLogros", "RECORDS", Disposicion.MenuLogros);
		script_menu.boton_salir = Boton("BotonSalir", Disposicion.MenuSalir);
		// The exit and privacy texts start empty and are handed to the script as GUIText fields,
		// unlike the fixed labels above.
		script_menu.guitext_boton_salir = Texto("GUITextBotonSalir", "", Disposicion.MenuSalir);
		script_menu.guitext_politica_privacidad = Texto("GUITextPoliticaPrivacidad", "", Disposicion.MenuPoliticaPrivacidad);
		// The promotional element is stored as its GameObject, not as the GUITexture.
		script_menu.promocional_juegos = Boton("PromocionalJuegos", Disposicion.MenuPromocional).gameObject;
		// Cargando returns the loading object already inactive, placed above the START button.
		script_menu.gui_loading = Cargando(540, 560);
	}
	
	private static void MenuArmas(){
		GameObject menu = Objeto("EscenaMenuArmas", null);
		Sonido(menu, Clip("boton", 0.2f));
		EscenaMenuArmas script_menu = (EscenaMenuArmas)menu.AddComponent(typeof(EscenaMenuArmas));
		
		// Modelos de las armas, uno a la vista; su nombre sale debajo
		script_menu.array_modelos_armas = new GameObject[NombresArmas.Length];
		for(int i = 0; i < NombresArmas.Length; i++){
			GameObject modelo = Objeto("Modelo" + NombresArmas[i], null, new Vector3(0, 0, 5));
			modelo.AddComponent(typeof(Renderer));
			// The name text is a child of its model, so hiding a model also hides its name,
			// because a child is inactive while its parent is. Its screen place comes from the
			// pixel rectangle, not from the model's position.
			Texto("NombreArma", modelo, NombresArmas[i], 130, 560, 300, 40);
			script_menu.array_modelos_armas[i] = modelo;
		}
		script_menu.boton_flecha_izquierda = Boton("BotonFlechaIzquierda", Disposicion.ArmasFlechaIzquierda);
		script_menu.boton_flecha_derecha = Boton("BotonFlechaDerecha", Disposicion.ArmasFlechaDerecha);
		// The unlock label spans x 110 to 450 at y 250, just under the arrows, which end at y 320.
		script_menu.letrero_unlock = Texto("LetreroUnlock", "", 110, 250, 340, 40);
		
		// Seis filas de diez barritas, cada una con su boton de mejora
		string[] mejoras = {"Alcance", "Retroceso", "Ratio", "Damage", "Cargadores", "Manejo"};
		string[] titulos = {"RANGE", "RECOIL", "RATE", "DAMAGE", "CLIPS", "HANDLING"};
		GUITexture[][] barras = new GUITexture[6][];
		GUITexture[] botones = new GUITexture[6];
		for(int fila = 0; fila < 6; fila++){
			float y = Disposicion.ArmasFilasY[fila];
			// The title spans x 560 to 710, ending 10 pixels before the first bar at 720.
			Texto("Texto" + mejoras[fila], titulos[fila], 560, y, 150, 40);
			barras[fila] = new GUITexture[10];
			for(int i = 0; i < 10; i++){
				// Each bar gets a unique name and position. For example, row 2, bar 3 is named
				// "BarraRatio_3" and placed at x 720 + 3 * 32 = 816, y 420.
				barras[fila][i] = Boton("Barra" + mejoras[fila] + "_" + i, Disposicion.ArmasBarraX + i * Disposicion.ArmasBarraPaso, y, Disposicion.ArmasBarraAncho, Disposicion.ArmasBarraAlto);
			}
			botones[fila] = Boton("BotonMejorar" + mejoras[fila], Disposicion.ArmasMejorarX, y - 5, Disposicion.ArmasMejorarAncho, Disposicion.ArmasMejorarAlto);
		}
		// Row indices map to the fields in the order of the mejoras array: 0 range, 1 recoil, 2
		// rate, 3 damage, 4 clips, 5 handling.
		script_menu.array_barras_mejoras_alcance = barras[0];
		script_menu.array_barras_mejoras_retroceso = barras[1];
		script_menu.array_barras_mejoras_ratio = barras[2];
		script_menu.array_barras_mejoras_damage = barras[3];
		script_menu.array_barras_mejoras_cargadores = barras[4];
		script_menu.array_barras_mejoras_manejo = barras[5];
		script_menu.boton_mejorar_alcance = botones[0];
		script_menu.boton_mejorar_retroceso = botones[1];
		script_menu.boton_mejorar_ratio = botones[2];
		script_menu.boton_mejorar_damage = botones[3];
		script_menu.boton_mejorar_cargadores = botones[4];
		script_menu.boton_mejorar_manejo = botones[5];
		
		// Money and experience sit at y 640, above the top upgrade row (560 to 600).
		script_menu.texto_dinero = Texto("GUITextDinero", "", 560, 640, 300, 40);
		script_menu.texto_experiencia = Texto("GUITextExperiencia", "", 880, 640, 300, 40);
		script_menu.boton_continuar = Boton("BotonContinuar", Disposicion.ArmasContinuar);
		Texto("TextoContinuar", "CONTINUE", Disposicion.ArmasContinuar);
	}
	
	private static void MenuSeleccionEscena(){
		GameObject menu = Objeto("EscenaMenuDesafios", null);
		Sonido(menu, Clip("boton", 0.2f));
		EscenaMenuDesafios script_menu = (EscenaMenuDesafios)menu.AddComponent(typeof(EscenaMenuDesafios));
		script_menu.botones_desafios = new GUITexture[3];
		// Each challenge label is placed 10 pixels above its button: 300 + 200 + 10 = 510. The
		// label number is i + 1, so button 0 reads "CHALLENGE 1".
		for(int i = 0; i < 3; i++){
			Rect r = Disposicion.Desafios[i];
			script_menu.botones_desafios[i] = Boton("BotonDesafio_" + i, r);
			Texto("TextoDesafio_" + i, "CHALLENGE " + (i + 1), r.x, r.y + r.height + 10, r.width, 40);
		}
		// Only the second and third challenges get unlock labels. They are placed 50 pixels below
		// their buttons, at y 250 to 290.
		Rect r1 = Disposicion.Desafios[1];
		Rect r2 = Disposicion.Desafios[2];
		script_menu.letrero_unlock_escena_1 = Texto("LetreroUnlockEscena_1", "UNLOCK 30000 EXP", r1.x, r1.y - 50, r1.width, 40);
		script_menu.letrero_unlock_escena_2 = Texto("LetreroUnlockEscena_2", "UNLOCK 50000 EXP", r2.x, r2.y - 50, r2.width, 40);
		// The loading text at y 600 sits above the challenge labels, which span 510 to 550.
		script_menu.gui_loading = Cargando(540, 600);
	}
	
	private static void Precarga(){
		GameObject precarga = Objeto("EscenaPrecarga", null);
		Sonido(precarga, Clip("boton", 0.2f));
		EscenaPrecarga script_precarga = (EscenaPrecarga)precarga.AddComponent(typeof(EscenaPrecarga));
		script_precarga.boton_continuar = Boton("BotonContinuar", Disposicion.PrecargaContinuar);
		Texto("TextoContinuar", "CONTINUE", Disposicion.PrecargaContinuar);
		// Unlike the menus, this scene turns the loading object on at once. Its script receives
		// the GUIText component that Cargando added, not the GameObject.
		GameObject cargando = Cargando(540, 340);
		cargando.SetActive(true);
		script_precarga.gui_loading = (GUIText)cargando.GetComponent(typeof(GUIText));
	}
	
	private static void ResultadoPartida(){
		GameObject resultado = Objeto("EscenaResultadoPartida", null);
		Sonido(resultado, Clip("boton", 0.2f));
		EscenaResultadoPartida s = (EscenaResultadoPartida)resultado.AddComponent(typeof(EscenaResultadoPartida));
		s.boton_atras = Boton("BotonAtras", Disposicion.ResultadoAtras);
		Texto("TextoAtras", "BACK", Disposicion.ResultadoAtras);
		// The scenario picture spans x 80 to 400 and y 420 to 600, left of the stat columns that
		// start at 480.
		s.guitexture_escenario = Boton("GUITextureEscenario", 80, 420, 320, 180);
		s.array_texturas_escenarios = new Texture2D[3];
		// Three 1 by 1 textures named Escenario_0 to Escenario_2 fill the scenario array.
		for(int i = 0; i < 3; i++){
			s.array_texturas_escenarios[i] = new Texture2D(1, 1);
			s.array_texturas_escenarios[i].name = "Escenario_" + i;
		}
		// Una fila por dato: el texto a la izquierda y su valor a la derecha
		s.guitext_texto_oleada_conseguida				= Texto("GUITextTextoOleadaConseguida", "", 480, 620, 360, 40);
		s.guitext_valor_oleada_conseguida				= Texto("GUITextValorOleadaConseguida", "", 860, 620, 160, 40);
		s.guitext_texto_record_oleada					= Texto("GUITextTextoRecordOleada", "", 480, 560, 360, 40);
		s.guitext_valor_record_oleada					= Texto("GUITextValorRecordOleada", "", 860, 560, 160, 40);
		s.guitext_texto_enemigos_zombies_eliminados		= Texto("GUITextTextoZombiesEliminados", "", 480, 500, 360, 40);
		s.guitext_valor_enemigos_zombies_eliminados		= Texto("GUITextValorZombiesEliminados", "", 860, 500, 160, 40);
		s.guitext_texto_enemigos_big_zombies_eliminados	= Texto("GUITextTextoBigZombiesEliminados", "", 480, 440, 360, 40);
		s.guitext_valor_enemigos_big_zombies_eliminados	= Texto("GUITextValorBigZombiesEliminados", "", 860, 440, 160, 40);
		s.guitext_texto_enemigos_boss_zombies_eliminados	= Texto("GUITextTextoBossZombiesEliminados", "", 480, 380, 360, 40);
		s.guitext_valor_enemigos_boss_zombies_eliminados	= Texto("GUITextValorBossZombiesEliminados", "", 860, 380, 160, 40);
		s.guitext_texto_dinero_mejora_armas_conseguido	= Texto("GUITextTextoDineroConseguido", "", 480, 320, 360, 40);
		s.guitext_valor_dinero_mejora_armas_conseguido	= Texto("GUITextValorDineroConseguido", "", 860, 320, 160, 40);
		s.guitext_texto_dinero_mejora_armas_total		= Texto("GUITextTextoDineroTotal", "", 480, 260, 360, 40);
		s.guitext_valor_dinero_mejora_armas_total		= Texto("GUITextValorDineroTotal", "", 860, 260, 160, 40);
		s.guitext_texto_experiencia_conseguida			= Texto("GUITextTextoExperienciaConseguida", "", 480, 200, 360, 40);
		s.guitext_valor_experiencia_conseguida			= Texto("GUITextValorExperienciaConseguida", "", 860, 200, 160, 40);
		s.guitext_texto_experiencia_total				= Texto("GUITextTextoExperienciaTotal", "", 480, 140, 360, 40);
		s.guitext_valor_experiencia_total				= Texto("GUITextValorExperienciaTotal", "", 860, 140, 160, 40);
	}
	
	private static void IntermediaIntersticial(){
		// This scene has no button and no sound, only its script and a loading text that is active
		// from the start.
		Objeto("EscenaIntermediaIntersticial", null).AddComponent(typeof(EscenaIntermediaIntersticial));
		Cargando(540, 340).SetActive(true);
	}
	
	private static void Logros(){
		GameObject logros = Objeto("EscenaLogros", null);
		Sonido(logros, Clip("boton", 0.2f));
		EscenaLogros s = (EscenaLogros)logros.AddComponent(typeof(EscenaLogros));
		s.boton_atras = Boton("BotonAtras", Disposicion.LogrosAtras);
		Texto("TextoAtras", "BACK", Disposicion.LogrosAtras);
		GUIText[] textos = new GUIText[3];
		GUIText[] valores = new GUIText[3];
		for(int i = 0; i < 3; i++){
			// Rows are at y 500, 400 and 300 for i = 0, 1 and 2. Each row has three columns: a
			// fixed name (200 to 500), the record text (520 to 820) and the record value (840 to
			// 1000).
			float y = 500 - i * 100;
			Texto("NombreEscenario_" + i, "CHALLENGE " + (i + 1), 200, y, 300, 40);
			textos[i] = Texto("GUITextTextoRecordEscenario_" + i, "", 520, y, 300, 40);
			valores[i] = Texto("GUITextValorRecordEscenario_" + i, "", 840, y, 160, 40);
		}
		s.guitext_texto_record_escenario_0 = textos[0];
		s.guitext_texto_record_escenario_1 = textos[1];
		s.guitext_texto_record_escenario_2 = textos[2];
		s.guitext_valor_record_escenario_0 = valores[0];
		s.guitext_valor_record_escenario_1 = valores[1];
		s.guitext_valor_record_escenario_2 = valores[2];
	}
	
	// Texto de "cargando" (GUIText con GUILoading), apagado hasta que la escena lo enciende
	private static GameObject Cargando(float x, float y){
		// Every loading object is named GUILoading. It stays inactive, so MenuPrincipal and
		// MenuSeleccionEscena keep it hidden, while Precarga and IntermediaIntersticial switch it
		// on themselves.
		GUIText texto = Texto("GUILoading", "", x, y, 200, 40);
		texto.gameObject.AddComponent(typeof(GUILoading));
		texto.gameObject.SetActive(false);
		return texto.gameObject;
	}

	/* PARTIDA */
	// El player empieza en el origen mirando a +z; los enemigos salen por las esquinas de un cuadrado de 40 x 40.
	private static void Partida(){
		// The light sits 20 units up, pitched 50 degrees down and turned 30 degrees about y.
		Luz("Luz_1", new Vector3(0, 20, 0), Quaternion.Euler(50, 30, 0));
		// The order matters. Escenario yields the corner waypoints for CrearGameLogic. Hud reads
		// DamageManagerPlayer from the player that CrearPlayer built. MiniMapa adds its background
		// to the HUD. CrearGameLogic looks up children of the HUD, controls and pause objects by
		// name, so it must run after all of them.
		GameObject[][] esquinas = Escenario();
		GameObject player = CrearPlayer();
		GameObject hud = Hud(player);
		GameObject controles = ControlesTactiles();
		GameObject pausa = MenuPausa();
		MiniMapa(hud);
		CrearGameLogic(esquinas, hud, controles, pausa);
		CrearPoolManager();
	}
	
	// Lo que se ve durante la partida
	private static GameObject Hud(GameObject player){
		GameObject hud = Objeto("HUD", null);
		// The aim texture is 32 by 32 at the screen corner. Its detect and ignore lists are layer
		// names given as strings.
		AimDrawing mira = (AimDrawing)Boton("Mira", hud, 0, 0, 32, 32).gameObject.AddComponent(typeof(AimDrawing));
		mira.DetectLayers = new string[]{"Enemy", "CabezaEnemy"};
		mira.IgnoreLayers = new string[]{"Player"};
		// The hit cross spans 624 to 656 by 344 to 376, so its centre is (640, 360), the middle of
		// the 1280 by 720 screen; it is tinted red.
		Boton("CrucetaImpacto", hud, 624, 344, 32, 32).color = Color.red;
		// The health bar (x 230 to 330), money (480 to 700) and ammo (720 to 880) share the top
		// band that starts at y 672.
		Boton("BarraSalud", hud, 230, 672, 100, 20).gameObject.AddComponent(typeof(GUIBarraSalud));
		Texto("GUITextMensaje", hud, "", 440, 520, 400, 60);
		Texto("GUITextDinero", hud, "", 480, 672, 220, 30);
		Texto("GUITextMunicion", hud, "", 720, 672, 160, 30);
		// The start message sits just above the message text (520 to 580) and gets tiempo 5 for
		// AutoDestruir.
		AutoDestruir mensaje_inicio = (AutoDestruir)Texto("MensajeInicio", hud, "SURVIVE THE WAVES", 440, 580, 400, 40).gameObject.AddComponent(typeof(AutoDestruir));
		mensaje_inicio.tiempo = 5;
		// Aviso de recoger la torreta: activo al cargar (DetectorPlayer lo busca por nombre), AutoDesactivar lo apaga
		Boton("HUDRecogerTorreta", hud, 440, 120, 400, 60).gameObject.AddComponent(typeof(AutoDesactivar));
		// The damage overlay covers the whole screen in red with alpha 0, so it is invisible until
		// its alpha changes.
		GUITexture gui_damage = Boton("GUIDamage", hud, 0, 0, 1280, 720);
		gui_damage.color = new Color(1, 0, 0, 0);
		gui_damage.gameObject.AddComponent(typeof(GUIDamage));
		// The death overlay is dark red at 0.7 alpha and starts inactive. Its GameObject is handed
		// to the player's DamageManagerPlayer, which must already exist, or the cast gives null
		// and the assignment throws.
		GUITexture muerte = Boton("GUIMuertePlayer", hud, 0, 0, 1280, 720);
		muerte.color = new Color(0.5f, 0, 0, 0.7f);
		muerte.gameObject.SetActive(false);
		((DamageManagerPlayer)player.GetComponent(typeof(DamageManagerPlayer))).GUIMuertePlayer = muerte.gameObject;
		return hud;
	}
	
	// Joystick, zona de la camara y botones; MenuAjustes_Y_Pausa los apaga juntos al pausar
	private static GameObject ControlesTactiles(){
		GameObject controles = Objeto("Controles", null);
		Boton("JoystickTactil", controles, Disposicion.PartidaJoystick).gameObject.AddComponent(typeof(JoystickTactil));
		// The camera zone is drawn as grey at 0.1 alpha, so it is barely visible.
		Boton("ControlCamara", controles, Disposicion.PartidaControlCamara).color = new Color(0.5f, 0.5f, 0.5f, 0.1f);
		// The fire button and the right-hand buttons hang under separate group objects, and both
		// groups hang under Controles. Switching Controles switches all of them, while each group
		// can still be switched on its own.
		GameObject control_disparo = Objeto("ControlDisparo", controles);
		Boton("BotonDisparo", control_disparo, Disposicion.PartidaDisparo);
		GameObject fondo_derecha = Objeto("FondoControlesDerecha", controles);
		Boton("BotonRecargar", fondo_derecha, Disposicion.PartidaRecargar);
		Boton("BotonCuchillo", fondo_derecha, Disposicion.PartidaCuchillo);
		Boton("BotonGranadas", fondo_derecha, Disposicion.PartidaGranadas);
		Boton("BotonClaymores", fondo_derecha, Disposicion.PartidaClaymores);
		Boton("BotonTorreta", fondo_derecha, Disposicion.PartidaTorreta);
		return controles;
	}
	
	// Menu de pausa: solo el boton de pausa a la vista al empezar
	private static GameObject MenuPausa(){
		GameObject pausa = Objeto("MenuPausa", null);
		// Only the pause button stays active. The other four are created active and then switched
		// off below.
		Boton("BotonPausa", pausa, Disposicion.PartidaPausa);
		// The dark background covers the full screen in black at 0.6 alpha.
		Boton("FondoOscuro", pausa, 0, 0, 1280, 720).color = new Color(0, 0, 0, 0.6f);
		Boton("BotonContinuarPartida", pausa, Disposicion.PartidaContinuar);
		Boton("BotonMenuPrincipal", pausa, Disposicion.PartidaMenuPrincipal);
		Boton("BotonSonidoMusica", pausa, 1080, 640, 80, 60);
		// Hijo still finds these children after they are deactivated, because enumerating a
		// Transform includes inactive children; CrearGameLogic relies on that.
		Hijo(pausa, "FondoOscuro").SetActive(false);
		Hijo(pausa, "BotonContinuarPartida").SetActive(false);
		Hijo(pausa, "BotonMenuPrincipal").SetActive(false);
		Hijo(pausa, "BotonSonidoMusica").SetActive(false);
		return pausa;
	}
	
	// Minimapa: camara cenital (no es la principal), su fondo en el HUD y la marca del player que ve la camara
	private static void MiniMapa(GameObject hud){
		// The minimap camera is 100 units up and pitched 90 degrees, so it looks straight down,
		// and it is orthographic.
		GameObject camara = Objeto("CamaraMiniMapa", null, new Vector3(0, 100, 0));
		camara.transform.rotation = Quaternion.Euler(90, 0, 0);
		((Camera)camara.AddComponent(typeof(Camera))).orthographic = true;
		MiniMap script_minimapa = (MiniMap)camara.AddComponent(typeof(MiniMap));
		// The minimap background is a zero-sized rectangle on the HUD, so nothing of it shows
		// until its inset changes.
		script_minimapa.fondo = Boton("FondoMiniMapa", hud, 0, 0, 0, 0);
		// The player marker floats at y 50, between the ground and the camera. Its altura of 50
		// matches that height, and TagObjetivo matches the "Player" tag set in CrearPlayer.
		GameObject marca = Objeto("ObjetoMinimapPlayer", null, new Vector3(0, 50, 0));
		marca.AddComponent(typeof(Renderer));
		ObjetoMiniMap script_marca = (ObjetoMiniMap)marca.AddComponent(typeof(ObjetoMiniMap));
		script_marca.TagObjetivo = "Player";
		script_marca.altura = 50;
	}
	
	private static void CrearGameLogic(GameObject[][] esquinas, GameObject hud, GameObject controles, GameObject pausa){
		GameObject logica = Objeto("GameLogic", null);
		// El primer AudioSource es el del sonido de los botones de la tienda
		Sonido(logica, Clip("boton", 0.2f));
		GameLogic script_logica = (GameLogic)logica.AddComponent(typeof(GameLogic));
		// The corner groups keep Escenario's order: 0 (-20, 20), 1 (20, 20), 2 (20, -20), 3 (-20,
		// -20).
		script_logica.array_waypoints_enemy_esquina_0 = esquinas[0];
		script_logica.array_waypoints_enemy_esquina_1 = esquinas[1];
		script_logica.array_waypoints_enemy_esquina_2 = esquinas[2];
		script_logica.array_waypoints_enemy_esquina_3 = esquinas[3];
		GUIPartida script_gui = (GUIPartida)logica.AddComponent(typeof(GUIPartida));
		// These lookups depend on the object names used in Hud. If one is renamed, Hijo returns
		// null and the guiText access throws.
		script_gui.guitext_mensaje = Hijo(hud, "GUITextMensaje").guiText;
		script_gui.guitext_dinero = Hijo(hud, "GUITextDinero").guiText;
		script_gui.guitext_municion = Hijo(hud, "GUITextMunicion").guiText;
		logica.AddComponent(typeof(InputManager));
		MenuEquipo((SeleccionarEquipo)logica.AddComponent(typeof(SeleccionarEquipo)));
		GUIImpacto script_impacto = (GUIImpacto)logica.AddComponent(typeof(GUIImpacto));
		script_impacto.cruceta_impacto = Hijo(hud, "CrucetaImpacto").guiTexture;
		logica.AddComponent(typeof(Controles));
		
		// Sonidos de zombies de fondo
		GameObject ambiente = Objeto("SonidosAmbientales", logica);
		SonidosAmbientalesZombies script_ambiente = (SonidosAmbientalesZombies)logica.AddComponent(typeof(SonidosAmbientalesZombies));
		script_ambiente.array_sonidos = new AudioSource[]{ Sonido(ambiente, Clip("zombies_lejos_0", 3)), Sonido(ambiente, Clip("zombies_lejos_1", 3)) };
		
		MenuAjustes_Y_Pausa script_pausa = (MenuAjustes_Y_Pausa)logica.AddComponent(typeof(MenuAjustes_Y_Pausa));
		// The five pause elements are fetched by the names MenuPausa gave them, and the controls
		// group is passed whole.
		script_pausa.boton_menu_ajustes = Hijo(pausa, "BotonPausa").guiTexture;
		script_pausa.boton_continuar = Hijo(pausa, "BotonContinuarPartida").guiTexture;
		script_pausa.boton_main_menu = Hijo(pausa, "BotonMenuPrincipal").guiTexture;
		script_pausa.boton_sonido_musica = Hijo(pausa, "BotonSonidoMusica").guiTexture;
		script_pausa.fondo_oscuro = Hijo(pausa, "FondoOscuro").guiTexture;
		script_pausa.musica_escena = ambiente;
		script_pausa.controles = controles;
		
		logica.AddComponent(typeof(MostrarFPS));
		// Fog and ambient colours are slightly bluish greys, light intensity is 0.8 and shadows
		// are off.
		ConfiguracionRenderSetting script_render = (ConfiguracionRenderSetting)logica.AddComponent(typeof(ConfiguracionRenderSetting));
		script_render.iluminacion_color_despejado = new Color(0.4f, 0.4f, 0.45f);
		script_render.color_niebla_despejado = new Color(0.5f, 0.5f, 0.55f);
		script_render.intensidad_luz_despejado = 0.8f;
		script_render.activar_sombras = false;
	}
	
	// La tienda que abre el paquete de abastecimiento: apagada al empezar
	private static void MenuEquipo(SeleccionarEquipo s){
		GameObject menu = Objeto("MenuEquipo", null);
		// The menu root is assigned before its children are built; it is only deactivated at the
		// end, once everything hangs under it.
		s.menu = menu;
		// Botones de armas con su nombre y precio; los letreros de EXP van debajo del boton de su arma
		string[] experiencia = {"", "", "10000", "20000", "30000", "50000"};
		GameObject[] letreros = new GameObject[6];
		s.array_botones_armas_menu = new GUITexture[6];
		for(int i = 0; i < 6; i++){
			// With i % 3, weapons 3 to 5 reuse the slots of 0 to 2, which is why they are told
			// apart by being active or not.
			Rect r = Disposicion.EquipoArmas[i % 3];
			s.array_botones_armas_menu[i] = Boton("BotonArma_" + i, menu, r);
			// The name text is a child of its button, so it hides with the button. It is the
			// uppercased weapon name plus a fixed price, for example "FUSILASALTO 5000$" for i =
			// 3.
			Texto("TextoArma_" + i, s.array_botones_armas_menu[i].gameObject, NombresArmas[i].ToUpper() + " 5000$", r);
			// Apagados: DesbloqueoArmasEXP enciende los de las armas bloqueadas de la pagina a la vista
			if(i >= 2){
				// Entries 0 and 1 of letreros stay null and are never assigned to the script.
				letreros[i] = Texto("LetreroExpArma_" + i, menu, "UNLOCK " + experiencia[i] + " EXP", r.x, r.y - 40, r.width, 30).gameObject;
				letreros[i].SetActive(false);
			}
			// Buttons 3 to 5 start inactive, so the first shop page shows weapons 0 to 2.
			if(i >= 3) s.array_botones_armas_menu[i].gameObject.SetActive(false);
		}
		s.letrero_exp_arma_2 = letreros[2];
		s.letrero_exp_arma_3 = letreros[3];
		s.letrero_exp_arma_4 = letreros[4];
		s.letrero_exp_arma_5 = letreros[5];
		s.boton_flecha_izquierda = Boton("BotonFlechaIzquierdaEquipo", menu, Disposicion.EquipoFlechaIzquierda);
		s.boton_flecha_derecha = Boton("BotonFlechaDerechaEquipo", menu, Disposicion.EquipoFlechaDerecha);
		s.boton_recarga_municion_menu = Boton("BotonMunicionEquipo", menu, Disposicion.EquipoMunicion);
		Texto("TextoMunicionEquipo", menu, "AMMO", Disposicion.EquipoMunicion);
		s.boton_granadas_menu = Boton("BotonGranadasEquipo", menu, Disposicion.EquipoGranadas);
		Texto("TextoGranadasEquipo", menu, "GRENADES 2000$", Disposicion.EquipoGranadas);
		s.boton_claymores_menu = Boton("BotonClaymoresEquipo", menu, Disposicion.EquipoClaymores);
		Texto("TextoClaymoresEquipo", menu, "CLAYMORES 2000$", Disposicion.EquipoClaymores);
		s.boton_torretas_menu = Boton("BotonTorretasEquipo", menu, Disposicion.EquipoTorretas);
		Texto("TextoTorretasEquipo", menu, "TURRET 5000$", Disposicion.EquipoTorretas);
		string[] ventajas = {"PERK 10000$", "FAST RELOAD 10000$", "SPEED & ARMOR 10000$"};
		GUITexture[] botones_ventajas = new GUITexture[3];
		GameObject[] marcas = new GameObject[3];
		for(int i = 0; i < 3; i++){
			Rect r = Disposicion.EquipoVentajas[i];
			botones_ventajas[i] = Boton("BotonVentaja_" + i, menu, r);
			Texto("TextoVentaja_" + i, menu, ventajas[i], r);
			// Each tick mark is 24 pixels square near the top right corner of its perk button. For
			// perk 0 that is x 340 + 180 - 30 = 490 and y 140 + 100 - 30 = 210.
			marcas[i] = Boton("MarcaVentaja_" + i, menu, r.x + r.width - 30, r.y + r.height - 30, 24, 24).gameObject;
			marcas[i].SetActive(false);
		}
		s.boton_ventaja_0_menu = botones_ventajas[0];
		s.boton_ventaja_1_menu = botones_ventajas[1];
		s.boton_ventaja_2_menu = botones_ventajas[2];
		s.marca_ventaja_0 = marcas[0];
		s.marca_ventaja_1 = marcas[1];
		s.marca_ventaja_2 = marcas[2];
		// Deactivating the root hides the whole shop; each child keeps its own active flag for
		// when the root is turned back on.
		menu.SetActive(false);
	}
	
	// Suelo, paredes, waypoints, paquete de abastecimiento y decorado; devuelve los grupos de waypoints de las esquinas
	private static GameObject[][] Escenario(){
		// Suelo: la cara de arriba en y = 0, en la capa 8 para que no tape la vista
		GameObject suelo = Objeto("Suelo", null);
		suelo.layer = 8;
		// The box is 200 by 1 by 200 and centred at y -0.5, so it fills y -1 to 0.
		Caja(suelo, new Vector3(0, -0.5f, 0), new Vector3(200, 1, 200), false);
		
		// Paredes en la capa 0: tapan la vista de los enemigos y cortan algunos caminos entre waypoints
		Pared("Muro_0", new Vector3(12, 1.5f, 0), new Vector3(1, 3, 8));
		Pared("Muro_1", new Vector3(-12, 1.5f, 0), new Vector3(1, 3, 8));
		Pared("Muro_2", new Vector3(0, 1.5f, -12), new Vector3(8, 3, 1));
		
		// Waypoints: las cuatro esquinas (con dos puntos mas cada una), el centro de los lados y un anillo interior.
		// La esquina 0 es la de delante a la izquierda: con el player en el centro gana los empates de distancia.
		GameObject grupo = Objeto("Waypoints", null);
		// n numbers every waypoint, from Waypoint_1 to Waypoint_20: 12 in the corner groups, 4
		// side midpoints and 4 ring points.
		int n = 0;
		float[,] esquinas = {{-20, 20}, {20, 20}, {20, -20}, {-20, -20}};
		GameObject[][] grupos = new GameObject[4][];
		// Each corner adds two points 6 units inward along x and along z. For corner 1 at (20,
		// 20), Mathf.Sign gives 1, so the extra points are (14, 0, 20) and (20, 0, 14), named
		// Waypoint_5 and Waypoint_6.
		for(int e = 0; e < 4; e++){
			float x = esquinas[e, 0], z = esquinas[e, 1];
			grupos[e] = new GameObject[]{
				NuevoWaypoint(grupo, ++n, new Vector3(x, 0, z)),
				NuevoWaypoint(grupo, ++n, new Vector3(x - Mathf.Sign(x) * 6, 0, z)),
				NuevoWaypoint(grupo, ++n, new Vector3(x, 0, z - Mathf.Sign(z) * 6))
			};
		}
		// The side and ring waypoints exist only under the Waypoints parent; only the corner
		// groups are returned.
		NuevoWaypoint(grupo, ++n, new Vector3(0, 0, 20));
		NuevoWaypoint(grupo, ++n, new Vector3(20, 0, 0));
		NuevoWaypoint(grupo, ++n, new Vector3(0, 0, -20));
		NuevoWaypoint(grupo, ++n, new Vector3(-20, 0, 0));
		NuevoWaypoint(grupo, ++n, new Vector3(-8, 0, 8));
		NuevoWaypoint(grupo, ++n, new Vector3(8, 0, 8));
		NuevoWaypoint(grupo, ++n, new Vector3(8, 0, -8));
		NuevoWaypoint(grupo, ++n, new Vector3(-8, 0, -8));
		
		// Paquete de abastecimiento delante del player: su trigger abre la tienda
		GameObject paquete = Objeto("PaqueteAbastecimiento", null, new Vector3(0, 0.5f, 4));
		paquete.layer = 8;
		paquete.AddComponent(typeof(Renderer));
		Caja(paquete, Vector3.zero, Vector3.one, true);
		paquete.AddComponent(typeof(PaqueteAbastecimiento));
		// The icon floats 1.5 above the box and is set to rotate about y with velocidad_rotacion
		// 90.
		GameObject icono = Objeto("IconoPaquete", paquete, new Vector3(0, 1.5f, 0));
		AutoRotacion giro_icono = (AutoRotacion)icono.AddComponent(typeof(AutoRotacion));
		giro_icono.velocidad_rotacion = 90;
		giro_icono.rotar_eje_y = true;
		
		// Decorado
		GameObject helicoptero = Objeto("Helicoptero", null, new Vector3(30, 25, 40));
		helicoptero.AddComponent(typeof(Renderer));
		Rotor rotor = (Rotor)Objeto("Rotor", helicoptero, new Vector3(0, 2, 0)).AddComponent(typeof(Rotor));
		rotor.velocidad_rotacion = 720;
		// The spotlight stands near corner 0 at (-18, 6, 18), with GiroPeriodico set to speed 2
		// and a maximum angle of 45.
		GameObject foco = Luz("Foco", new Vector3(-18, 6, 18), Quaternion.identity);
		GiroPeriodico giro_foco = (GiroPeriodico)foco.AddComponent(typeof(GiroPeriodico));
		giro_foco.velocidad_rotacion = 2;
		giro_foco.angulo_maximo = 45;
		// The sign stands at z 24, beyond the front edge of the waypoint square at z 20, and 3
		// units up.
		GameObject cartel = Objeto("CartelZombies", null, new Vector3(0, 3, 24));
		cartel.AddComponent(typeof(Renderer));
		cartel.AddComponent(typeof(MirarPlayer));
		Objeto("PolvoAmbiente", null, new Vector3(0, 1, 0)).AddComponent(typeof(SeguirPlayer));
		GameObject bandera = Objeto("Bandera", null, new Vector3(18, 0, 24));
		bandera.AddComponent(typeof(Renderer));
		// The flag gets a single 1 second "ondear" clip, and LoopAnimaciones is added after the
		// Animation it would use.
		Animaciones(bandera, 1, "ondear");
		bandera.AddComponent(typeof(LoopAnimaciones));
		return grupos;
	}
	
	private static GameObject NuevoWaypoint(GameObject grupo, int n, Vector3 posicion){
		GameObject waypoint = Objeto("Waypoint_" + n, grupo, posicion);
		// Every waypoint gets the tag "Waypoint", layer 8 and a Waypoint component, whatever group
		// it belongs to.
		waypoint.tag = "Waypoint";
		waypoint.layer = 8;
		waypoint.AddComponent(typeof(Waypoint));
		return waypoint;
	}
	
	private static void Pared(string nombre, Vector3 posicion, Vector3 tamano){
		GameObject pared = Objeto(nombre, null, posicion);
		pared.AddComponent(typeof(Renderer));
		// Walls use a solid box, not a trigger, so they block movement as well as sight.
		Caja(pared, Vector3.zero, tamano, false);
	}
	
	/// <summary>
	/// El player: su pivote esta en el centro del CharacterController (como el First Person Controller de Unity),
	/// asi que descansa en y = 1 con los pies en el suelo. El juego cuenta con ello: la claymore se coloca 0.8 por
	/// debajo del player, la torreta 0.55 por debajo (y dispara a la altura de su pivote) y el cuchillo lanza su rayo
	/// desde el pivote.
	/// </summary>
	private static GameObject CrearPlayer(){
		GameObject player = Objeto("Player", null, new Vector3(0, 1, 0));
		player.tag = "Player";
		player.layer = 9;
		// With height 2 and centre at zero, the capsule reaches from the pivot down 1 and up 1.
		CharacterController controller = (CharacterController)player.AddComponent(typeof(CharacterController));
		controller.height = 2;
		controller.radius = 0.5f;
		controller.center = Vector3.zero;
		// ConfiguracionArmas despierta antes que las armas (hijas del player): sus GunStatus copian el cargador ya ajustado
		ConfiguracionArmas script_configuracion = (ConfiguracionArmas)player.AddComponent(typeof(ConfiguracionArmas));
		// Components are added in this order. DamageManagerPlayer must exist before Hud runs,
		// because Hud looks it up on this object.
		ControlPlayer script_control = (ControlPlayer)player.AddComponent(typeof(ControlPlayer));
		script_control.speed = 5;
		DisparoSelectivo script_disparo = (DisparoSelectivo)player.AddComponent(typeof(DisparoSelectivo));
		script_disparo.velocidad_lanzamiento_granada = 15;
		DibujadorArmas script_dibujador = (DibujadorArmas)player.AddComponent(typeof(DibujadorArmas));
		DamageManagerPlayer script_damage = (DamageManagerPlayer)player.AddComponent(typeof(DamageManagerPlayer));
		script_damage.hp = 100;
		script_damage.hp_original = 100;
		script_damage.clip_impact = Clip("impacto_player", 0.3f);
		script_damage.clip_muerte = Clip("muerte_player", 1);
		// Both sensitivities are 6, and camara_player is set further down, once the camera exists.
		TouchLook script_touch_look = (TouchLook)player.AddComponent(typeof(TouchLook));
		script_touch_look.sensibilidad_x = 6;
		script_touch_look.sensibilidad_y = 6;
		// One MouseLook goes on the player and another on the camera below.
		player.AddComponent(typeof(MouseLook));
		FPCSoundMngr script_pasos = (FPCSoundMngr)player.AddComponent(typeof(FPCSoundMngr));
		player.AddComponent(typeof(Plataformas));
		player.AddComponent(typeof(SetLayer));
		
		// The step sound lives on its own child object, with a 0.4 second clip.
		script_pasos.sonido_efecto_andar = Sonido(Objeto("SonidoPasos", player), Clip("paso", 0.4f));
		// The death point is 0.7 below and 0.5 behind the pivot and rolled 80 degrees.
		// EfectoMuerteCamara moves the camera toward it with smooth 2 and a minimum distance of
		// 0.05.
		GameObject punto_muerte = Objeto("PuntoMuerteCamara", player, new Vector3(0, -0.7f, -0.5f));
		punto_muerte.transform.localRotation = Quaternion.Euler(-20, 0, 80);
		
		// RetrocesoCamara/Main Camera/Weapons/<arma>/PuntoDisparo
		GameObject retroceso_camara = Objeto("RetrocesoCamara", player, new Vector3(0, 0.6f, 0));
		GameObject camara = Objeto("Main Camera", retroceso_camara);
		camara.tag = "MainCamera";
		camara.AddComponent(typeof(Camera));
		camara.AddComponent(typeof(MouseLook));
		camara.AddComponent(typeof(AudioListener));
		EfectoMuerteCamara script_muerte = (EfectoMuerteCamara)camara.AddComponent(typeof(EfectoMuerteCamara));
		script_muerte.punto_objetivo_camara = punto_muerte.transform;
		script_muerte.smooth = 2;
		script_muerte.distancia_minima_punto = 0.05f;
		script_touch_look.camara_player = camara;
		GameObject weapons = Objeto("Weapons", camara);
		
		// These three arrays are index-aligned with NombresArmas; the same index selects the
		// weapon object, its GunStatus and its shot clip.
		GameObject[] armas = new GameObject[NombresArmas.Length];
		GunStatus[] estados = new GunStatus[NombresArmas.Length];
		AudioClip[] clips_armas = new AudioClip[NombresArmas.Length];
		for(int i = 0; i < NombresArmas.Length; i++){
			// Each weapon sits right of, below and in front of the camera at local (0.25, -0.25,
			// 0.5), and its PuntoDisparo is another 0.5 forward.
			armas[i] = Objeto(NombresArmas[i], weapons, new Vector3(0.25f, -0.25f, 0.5f));
			GameObject modelo = Objeto("Modelo", armas[i]);
			// Every weapon model, including the knife and claymore, gets the same three clips,
			// each 1 second long.
			Animaciones(modelo, 1, "recargar", "acuchillar", "colocar_claymore");
			Objeto("PuntoDisparo", armas[i], new Vector3(0, 0, 0.5f));
			estados[i] = (GunStatus)armas[i].AddComponent(typeof(GunStatus));
			estados[i].modelo_arma = modelo;
			// Clip names come from the weapon name in lowercase, for example
			// "disparo_francotirador" for index 5.
			clips_armas[i] = Clip("disparo_" + NombresArmas[i].ToLower(), 0.3f);
			// Index 6 gets the knife script with damage 50. Index 7 gets neither branch. Every
			// other index, including 8, gets sway and recoil.
			if(i == 6){
				Cuchillo script_cuchillo = (Cuchillo)armas[i].AddComponent(typeof(Cuchillo));
				script_cuchillo.player = player;
				script_cuchillo.damage = 50;
			}else if(i != 7){
				// Balanceo al andar y retroceso al disparar, sobre el mismo transform
				BalanceoArma balanceo = (BalanceoArma)armas[i].AddComponent(typeof(BalanceoArma));
				balanceo.max_desplazamiento_x = 2;
				balanceo.max_desplazamiento_y = 2;
				balanceo.velocidad_balanceo_x = 5;
				balanceo.velocidad_balanceo_y = 10;
				balanceo.velocidad_vuelta_origen = 2;
				RetrocesoArma retroceso = (RetrocesoArma)armas[i].AddComponent(typeof(RetrocesoArma));
				// The recoil bounds are plus and minus 0.005 on x and y, and -0.03 to 0 on z.
				retroceso.min_desplazamiento = new Vector3(-0.005f, -0.005f, -0.03f);
				retroceso.max_desplazamiento = new Vector3(0.005f, 0.005f, 0);
				retroceso.retroceso_eje_z = 0.02f;
			}
		}
		// DisparoSelectivo and DibujadorArmas receive the same array object, and the clip array
		// follows its indices. There is a single impact clip.
		script_disparo.array_armas = armas;
		script_disparo.array_clips_armas = clips_armas;
		script_disparo.array_clips_impactos = new AudioClip[]{ Clip("impacto_carne", 0.2f) };
		script_dibujador.array_armas = armas;
		script_configuracion.array_scripts_gun_status = estados;
		script_damage.weapons = weapons;
		return player;
	}
	
	/* POOL */
	private static void CrearPoolManager(){
		GameObject pool = Objeto("PoolManager", null);
		PoolManager s = (PoolManager)pool.AddComponent(typeof(PoolManager));
		// The limb prefab is built first because the same object is used both as prefab_miembro
		// and as ExplosionMiembros.miembro.
		GameObject miembro = PrefabFisico("Miembro", 0.3f, 3);
		
		// The enemy list holds a single prefab.
		s.prefab_enemy = new GameObject[]{ PrefabEnemigo() };
		s.prefab_enemy_boss = PrefabBoss();
		s.prefab_granada = PrefabFisico("Granada", 0.2f, 5);
		s.prefab_granada.AddComponent(typeof(Granada));
		s.prefab_bomba_zombie = PrefabFisico("BombaZombie", 0.2f, 5);
		s.prefab_bomba_zombie.AddComponent(typeof(BombaZombie));
		s.prefab_efecto_particulas_standard = PrefabEfecto("EfectoParticulasStandard", 1);
		s.prefab_efecto_sangre = PrefabEfecto("EfectoSangre", 1);
		s.prefab_efecto_sangre_1 = PrefabEfecto("EfectoSangre_1", 2);
		s.prefab_miembro = miembro;
		s.prefab_efecto_humo_arma = PrefabEfecto("EfectoHumoArma", 1);
		
		s.prefab_efecto_explosion = PrefabEfecto("EfectoExplosion", 2);
		// The explosion prefab gets an AudioSource with no clip. Its two explosion clips go to
		// ExplosionMiembros.array_sonidos instead.
		Sonido(s.prefab_efecto_explosion, null);
		Explosion explosion = (Explosion)s.prefab_efecto_explosion.AddComponent(typeof(Explosion));
		// The grenade explosion has radius 5 and damage 1000. The zombie bomb explosion below has
		// the same radius and smoke settings but damage 30.
		explosion.radio_explosion = 5;
		explosion.damage = 1000;
		explosion.efecto_humo = true;
		explosion.tiempo_aparicion_humo = 0.5f;
		ExplosionMiembros miembros = (ExplosionMiembros)s.prefab_efecto_explosion.AddComponent(typeof(ExplosionMiembros));
		miembros.fuerza_explosion = 800;
		miembros.radio_explosion = 5;
		miembros.miembro = miembro;
		miembros.array_sonidos = new AudioClip[]{ Clip("explosion_0", 1.5f), Clip("explosion_1", 1.5f) };
		
		s.prefab_efecto_explosion_bomba_zombie = PrefabEfecto("EfectoExplosionBombaZombie", 2);
		ExplosionBombaZombie explosion_bomba = (ExplosionBombaZombie)s.prefab_efecto_explosion_bomba_zombie.AddComponent(typeof(ExplosionBombaZombie));
		explosion_bomba.radio_explosion = 5;
		explosion_bomba.damage = 30;
		explosion_bomba.efecto_humo = true;
		explosion_bomba.tiempo_aparicion_humo = 0.5f;
		
		s.prefab_efecto_humo_explosion = PrefabEfecto("EfectoHumoExplosion", 3);
		s.prefab_destello_arma = PrefabEfecto("DestelloArma", 1);
		s.prefab_destello_arma_2 = PrefabEfecto("DestelloArma_2", 1);
		s.prefab_claymore = PrefabClaymore();
		s.prefab_torreta = PrefabTorreta();
		
		// Puntos de instanciacion: fuera de la vista, bajo el suelo y separados entre si
		GameObject[] puntos = new GameObject[16];
		string[] nombres = {"Enemys", "EnemysBoss", "Granadas", "BombasZombie", "EfectoParticulasStandard", "EfectoSangre", "EfectoSangre_1", "Miembros",
			"EfectoHumoArma", "EfectoExplosion", "EfectoExplosionBombaZombie", "EfectoHumoExplosion", "DestelloArma", "DestelloArma_2", "Claymore", "Torretas"};
		for(int i = 0; i < puntos.Length; i++){
			puntos[i] = Objeto("PuntoInstanciacion" + nombres[i], pool, new Vector3(-150 + i * 20, -50, -150));
		}
		s.punto_instanciacion_enemys = puntos[0];
		s.punto_instanciacion_enemys_boss = puntos[1];
		s.punto_instanciacion_granadas = puntos[2];
		s.punto_instanciacion_bombas_zombie = puntos[3];
		s.punto_instanciacion_efecto_particulas_standard = puntos[4];
		s.punto_instanciacion_efecto_sangre = puntos[5];
		s.punto_instanciacion_efecto_sangre_1 = puntos[6];
		s.punto_instanciacion_miembros = puntos[7];
		s.punto_instanciacion_efecto_humo_arma = puntos[8];
		s.punto_instanciacion_efecto_explosion = puntos[9];
		s.punto_instanciacion_efecto_explosion_bomba_zombie = puntos[10];
		s.punto_instanciacion_efecto_humo_explosion = puntos[11];
		s.punto_instanciacion_destello_arma = puntos[12];
		s.punto_instanciacion_destello_arma_2 = puntos[13];
		s.punto_instanciacion_claymore = puntos[14];
		s.punto_instanciacion_torretas = puntos[15];
	}
	
	// Zombie: pivote en los pies, CharacterController de 2 de alto y una cabeza aparte para los headshots
	private static GameObject PrefabEnemigo(){
		// The arguments are height 2, radius 0.5, turn speed 5 and melee damage 10, then one death
		// clip, two sound clips and eight animation clips.
		GameObject enemigo = PrefabZombie("Enemy", 2, 0.5f, 5, 10, "muerte_zombie", new string[]{"zombie_0", "zombie_1"},
			"walk", "crawl", "zombieRun", "hit1", "attack1", "attack2", "fallBack", "fallToFace");
		// La cabeza sobresale un poco del cuerpo (1.65 a 1.95 de alto) para que un disparo algo alto le de antes
		GameObject cabeza = Objeto("Cabeza", enemigo, new Vector3(0, 1.8f, 0));
		cabeza.tag = "CabezaEnemy";
		cabeza.layer = 8;
		DamageManagerIA damage = (DamageManagerIA)enemigo.GetComponent(typeof(DamageManagerIA));
		// The head box is 1.1 wide against the body's diameter of 1.0. The collider is stored on
		// DamageManagerIA, and CabezaZombie gets that DamageManagerIA back, so the two point at
		// each other.
		damage.cabeza_zombie = Caja(cabeza, Vector3.zero, new Vector3(1.1f, 0.3f, 1.1f), false);
		CabezaZombie script_cabeza = (CabezaZombie)cabeza.AddComponent(typeof(CabezaZombie));
		script_cabeza.script_damage_manager_ia_zombie_padre = damage;
		return enemigo;
	}
	
	// Zombie grande: mas alto y ancho, lanza bombas desde punto_disparo_boss
	private static GameObject PrefabBoss(){
		// The boss has height 3, radius 1, turn speed 3 and melee damage 30, with one sound clip
		// and four animation clips.
		GameObject boss = PrefabZombie("Enemy_Boss", 3, 1, 3, 30, "muerte_boss", new string[]{"boss_0"}, "walk", "death", "attack1", "attack2");
		((IAEnemy)boss.GetComponent(typeof(IAEnemy))).punto_disparo_boss = Objeto("PuntoDisparoBoss", boss, new Vector3(0, 2.5f, 1.5f));
		return boss;
	}
	
	// Lo comun de los zombies: controlador, IA, salud, respawn, sonidos y la malla que se apaga fuera de la vista
	private static GameObject PrefabZombie(string nombre, float alto, float radio, float giro, int damage_cuerpo_cuerpo, string clip_muerte, string[] sonidos_zombie, params string[] clips){
		// Everything is added to the object that Anfitrion.CrearPrefab returns. The tag "Enemy"
		// and layer 8 are common to both zombie kinds.
		GameObject zombie = Anfitrion.CrearPrefab(nombre);
		zombie.tag = "Enemy";
		zombie.layer = 8;
		CharacterController controller = (CharacterController)zombie.AddComponent(typeof(CharacterController));
		controller.height = alto;
		controller.radius = radio;
		// Centring the capsule at alto / 2 puts the pivot at the feet. For alto 2 the capsule
		// covers y 0 to 2, and for the boss y 0 to 3.
		controller.center = new Vector3(0, alto / 2, 0);
		zombie.AddComponent(typeof(Renderer));
		// Lengths scale with height. Animations last alto / 2 (1 and 1.5), the death clip alto - 1
		// (1 and 2) and the zombie sounds alto - 0.5 (1.5 and 2.5).
		Animation animaciones = Animaciones(zombie, alto / 2, clips);
		IAEnemy ia = (IAEnemy)zombie.AddComponent(typeof(IAEnemy));
		ia.distancia_minima_punto = 1.5f;
		ia.speed_rotation = giro;
		ia.damage_cuerpo_cuerpo = damage_cuerpo_cuerpo;
		// active_character starts false on the prefab.
		ia.active_character = false;
		DamageManagerIA damage = (DamageManagerIA)zombie.AddComponent(typeof(DamageManagerIA));
		damage.activar_efecto_sangre = true;
		damage.clip_impact = Clip("impacto_zombie", 0.3f);
		damage.clip_muerte = Clip(clip_muerte, alto - 1);
		((ObjetoTemporal)zombie.AddComponent(typeof(ObjetoTemporal))).Lifetime = 100000;
		SonidosZombies sonidos = (SonidosZombies)zombie.AddComponent(typeof(SonidosZombies));
		sonidos.array_efectos_zombie = new AudioSource[sonidos_zombie.Length];
		// One AudioSource per sound name is added to the zombie itself, next to any other source
		// on it.
		for(int i = 0; i < sonidos_zombie.Length; i++) sonidos.array_efectos_zombie[i] = Sonido(zombie, Clip(sonidos_zombie[i], alto - 0.5f));
		DesactivarElementosIA desactivar = (DesactivarElementosIA)zombie.AddComponent(typeof(DesactivarElementosIA));
		// The Malla child is empty when created; DesactivarElementosIA gets it along with the
		// Animation built above.
		desactivar.mesh_ia = Objeto("Malla", zombie);
		desactivar.animaciones = animaciones;
		return zombie;
	}
	
	// Mina: un trigger de 2 x 2 x 2 que salta con un "Enemy"
	private static GameObject PrefabClaymore(){
		GameObject claymore = Anfitrion.CrearPrefab("MinaClaymore");
		claymore.layer = 8;
		claymore.AddComponent(typeof(Renderer));
		// The trigger box is centred on the pivot, so it reaches 1 unit in every direction. The
		// claymore has Lifetime 100000, the same as the zombies.
		Caja(claymore, Vector3.zero, new Vector3(2, 2, 2), true);
		claymore.AddComponent(typeof(Claymore));
		((ObjetoTemporal)claymore.AddComponent(typeof(ObjetoTemporal))).Lifetime = 100000;
		return claymore;
	}
	
	// Torreta: dispara a lo que tiene delante a la altura de su pivote; un trigger a su alrededor deja recogerla
	private static GameObject PrefabTorreta(){
		GameObject torreta = Anfitrion.CrearPrefab("TorretaAutomatica");
		torreta.layer = 8;
		torreta.AddComponent(typeof(Renderer));
		Sonido(torreta, Clip("disparo_torreta", 0.2f));
		// The firing point is 0.2 up and 0.8 forward of the pivot. The duration indicator floats
		// 1.2 above it and carries MantenerRotacion.
		GameObject punto_disparo = Objeto("PuntoDisparoTorreta", torreta, new Vector3(0, 0.2f, 0.8f));
		GameObject indicador = Objeto("IndicadorDuracion", torreta, new Vector3(0, 1.2f, 0));
		indicador.AddComponent(typeof(MantenerRotacion));
		IATorreta ia = (IATorreta)torreta.AddComponent(typeof(IATorreta));
		ia.punto_disparo = punto_disparo;
		// The turret has ratio_fire 0.15 and damage_weapon 60.
		ia.ratio_fire = 0.15f;
		ia.damage_weapon = 60;
		// ObjetoTemporal is added before DuracionTorreta so it can be passed in as script_respawn.
		// Its Lifetime is set only after duracion_torreta, so it reads 60 + 1 = 61.
		ObjetoTemporal temporal = (ObjetoTemporal)torreta.AddComponent(typeof(ObjetoTemporal));
		DuracionTorreta duracion = (DuracionTorreta)torreta.AddComponent(typeof(DuracionTorreta));
		duracion.duracion_torreta = 60;
		duracion.script_respawn = temporal;
		duracion.indicador_duracion_torreta = indicador;
		// Un segundo mas que su duracion: la retira DuracionTorreta, que ademas devuelve la compra
		temporal.Lifetime = duracion.duracion_torreta + 1;
		
		GameObject detector = Objeto("DetectorPlayer", torreta, new Vector3(0, 0.5f, 0));
		detector.layer = 8;
		// The detector trigger is 3 by 2 by 3, centred 0.5 above the pivot, so it covers y -0.5 to
		// 1.5 and plus or minus 1.5 on x and z. DetectorPlayer gets the turret back.
		Caja(detector, Vector3.zero, new Vector3(3, 2, 3), true);
		DetectorPlayer script_detector = (DetectorPlayer)detector.AddComponent(typeof(DetectorPlayer));
		script_detector.Torreta = torreta;
		return torreta;
	}
	
	// Granadas, bombas y miembros: una caja solida con Rigidbody
	private static GameObject PrefabFisico(string nombre, float tamano, float vida){
		// Building on PrefabEfecto gives these prefabs a Renderer and a timed lifetime too. Here
		// they also get layer 8, a Rigidbody and a solid cube collider of side tamano.
		GameObject objeto = PrefabEfecto(nombre, vida);
		objeto.layer = 8;
		objeto.AddComponent(typeof(Rigidbody));
		Caja(objeto, Vector3.zero, new Vector3(tamano, tamano, tamano), false);
		return objeto;
	}
	
	// Efectos: solo se ven un rato y vuelven al pool
	private static GameObject PrefabEfecto(string nombre, float vida){
		// Every pooled prefab in this file goes through this method, and vida becomes the
		// ObjetoTemporal Lifetime.
		GameObject efecto = Anfitrion.CrearPrefab(nombre);
		efecto.AddComponent(typeof(Renderer));
		((ObjetoTemporal)efecto.AddComponent(typeof(ObjetoTemporal))).Lifetime = vida;
		return efecto;
	}

	/* AYUDANTES */
	// Busca por nombre entre los descendientes, activos o no
	private static GameObject Hijo(GameObject padre, string nombre){
		// Children are visited in order, and each one is searched fully before its next sibling. A
		// match deep under an earlier child therefore wins over a later direct child with the same
		// name. Returns null when nothing matches.
		foreach(Transform hijo in padre.transform){
			if(hijo.name == nombre) return hijo.gameObject;
			GameObject encontrado = Hijo(hijo.gameObject, nombre);
			if(encontrado != null) return encontrado;
		}
		return null;
	}
	
	// Un objeto nuevo en el origen de su padre (o del mundo)
	private static GameObject Objeto(string nombre, GameObject padre){
		GameObject go = new GameObject(nombre);
		// A new GameObject starts at the world origin. With a parent, the local position and
		// rotation are reset so it sits at the parent's origin wherever the parent is.
		if(padre != null){
			go.transform.parent = padre.transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
		}
		return go;
	}
	
	private static GameObject Objeto(string nombre, GameObject padre, Vector3 posicion){
		GameObject go = Objeto(nombre, padre);
		// With no parent, localPosition is the world position.
		go.transform.localPosition = posicion;
		return go;
	}
	
	// Un GUITexture en pixeles: posicion y escala a cero, todo el rectangulo en el pixelInset
	private static GUITexture Boton(string nombre, GameObject padre, float x, float y, float w, float h){
		GameObject go = Objeto(nombre, padre, Vector3.zero);
		// Zero position and scale make the legacy GUITexture draw only its pixelInset, measured in
		// screen pixels from the bottom left corner. Each button gets its own new 1 by 1 texture.
		go.transform.localScale = Vector3.zero;
		GUITexture textura = (GUITexture)go.AddComponent(typeof(GUITexture));
		textura.texture = new Texture2D(1, 1);
		textura.pixelInset = new Rect(x, y, w, h);
		return textura;
	}
	
	private static GUITexture Boton(string nombre, float x, float y, float w, float h){
		return Boton(nombre, null, x, y, w, h);
	}
	
	private static GUITexture Boton(string nombre, GameObject padre, Rect r){
		return Boton(nombre, padre, r.x, r.y, r.width, r.height);
	}
	
	private static GUITexture Boton(string nombre, Rect r){
		return Boton(nombre, null, r);
	}
	
	private static GUIText Texto(string nombre, GameObject padre, string texto, float x, float y, float w, float h){
		// Uses the same placement scheme as Boton, with the whole rectangle in pixelInset, and the
		// text is set right away.
		GameObject go = Objeto(nombre, padre, Vector3.zero);
		go.transform.localScale = Vector3.zero;
		GUIText guitext = (GUIText)go.AddComponent(typeof(GUIText));
		guitext.text = texto;
		guitext.pixelInset = new Rect(x, y, w, h);
		return guitext;
	}
	
	private static GUIText Texto(string nombre, string texto, float x, float y, float w, float h){
		return Texto(nombre, null, texto, x, y, w, h);
	}
	
	private static GUIText Texto(string nombre, GameObject padre, string texto, Rect r){
		return Texto(nombre, padre, texto, r.x, r.y, r.width, r.height);
	}
	
	private static GUIText Texto(string nombre, string texto, Rect r){
		return Texto(nombre, null, texto, r);
	}
	
	private static AudioClip Clip(string nombre, float s){
		// Every sound in this file comes from here, with the float stored as the clip length, for
		// example 60 for the menu music.
		return new AudioClip { name = nombre, length = s };
	}
	
	private static AudioSource Sonido(GameObject go, AudioClip clip){
		// playOnAwake is always turned off, so no source here plays on load unless the caller
		// turns it back on, as Presentacion does. A null clip is accepted, as the explosion prefab
		// uses.
		AudioSource fuente = (AudioSource)go.AddComponent(typeof(AudioSource));
		fuente.clip = clip;
		fuente.playOnAwake = false;
		return fuente;
	}
	
	// Un Animation con un clip de s segundos por cada nombre
	private static Animation Animaciones(GameObject go, float s, params string[] clips){
		Animation animacion = (Animation)go.AddComponent(typeof(Animation));
		// Each clip is registered under its own name, and all clips of one call share the length
		// s.
		foreach(string clip in clips) animacion.AddClip(new AnimationClip { name = clip, length = s }, clip);
		return animacion;
	}
	
	private static BoxCollider Caja(GameObject go, Vector3 centro, Vector3 tamano, bool disparador){
		// The centre is relative to the object. With disparador true the box becomes a trigger,
		// which reports overlaps without blocking movement. The collider is returned so
		// PrefabEnemigo can store it.
		BoxCollider caja = (BoxCollider)go.AddComponent(typeof(BoxCollider));
		caja.center = centro;
		caja.size = tamano;
		caja.isTrigger = disparador;
		return caja;
	}
	
	private static GameObject Luz(string nombre, Vector3 posicion, Quaternion rotacion){
		GameObject luz = Objeto(nombre, null, posicion);
		// The rotation is set in world space; the Light keeps its default settings.
		luz.transform.rotation = rotacion;
		luz.AddComponent(typeof(Light));
		return luz;
	}
}
