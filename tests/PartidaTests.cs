using System;
using System.Linq;
using UnityEngine;
using Xunit;
using D = Escenas.Disposicion;

/// <summary>
/// La partida (Escena_0) con sus scripts, movida por toques en sus botones y por frames.
/// </summary>
public class PartidaTests : PruebaPartida {

	// Los waypoints de la esquina 0, por donde salen los zombies con el player en el centro
	static readonly Vector3[] Esquina0 = { new Vector3(-20, 0, 20), new Vector3(-14, 0, 20), new Vector3(-20, 0, 14) };

	// Oleadas: el primer zombie sale a los 6 s por una esquina, uno por segundo; la oleada se completa al llegar
	// a sus bajas y lo anuncia
	[Fact]
	public void Oleada_saca_zombies_por_la_esquina_y_anuncia_que_se_completa(){
		Empezar();
		Assert.Equal(1, VariablesGlobales.numero_oleada);
		Esperar(5.9f);
		Assert.Empty(Zombies());
		Esperar(1.1f);
		GameObject[] zombies = Zombies();
		Assert.Equal(2, zombies.Length);
		// Con el player en el centro gana la esquina 0 (-20, 20): sus tres waypoints
		Assert.Contains(zombies[1].transform.position, Esquina0);
		Assert.Equal(650, Salud(zombies[1]));

		Logica.SetNumeroEnemigosTipo1Eliminados(20);
		Frame();
		Assert.Equal(2, VariablesGlobales.numero_oleada);
		Assert.True(Comp<GUIText>("GUITextMensaje").enabled);
		Assert.Equal("WAVE 1 COMPLETED", Texto("GUITextMensaje"));
		Esperar(1.1f);
		Assert.False(Comp<GUIText>("GUITextMensaje").enabled);
	}

	// IA: un zombie tras un muro va por los waypoints, al ver al player va a por el y le pega; suena
	[Fact]
	public void Zombie_rodea_el_muro_por_los_waypoints_ataca_y_suena(){
		Empezar();
		GameObject zombie = Zombie("Waypoint_15", 700);
		Frame();
		Assert.Equal(1, Veces("zombie_0") + Veces("zombie_1"));
		// Detras del muro (0, -12) no ve al player: va hacia el waypoint (8, -8) en lugar de ir derecho
		Esperar(1.5f);
		Assert.True(zombie.transform.position.x > 2, "x = " + zombie.transform.position.x);
		Esperar(5);
		Assert.True(Vector3.Distance(zombie.transform.position, Player.transform.position) < 2.5f);
		Assert.True(SaludPlayer.GetHp() < 100);
	}

	// IA (visibilidad): fuera de la camara el zombie apaga su malla y sus animaciones, y las enciende al verse
	[Fact]
	public void Zombie_fuera_de_la_camara_apaga_malla_y_animaciones(){
		Empezar();
		GameObject zombie = Zombie("Waypoint_15", 700);
		GameObject malla = Hijo(zombie, "Malla");
		Frame();
		Player.transform.rotation = Quaternion.Euler(0, 180, 0);
		Frame();
		Player.transform.rotation = Quaternion.identity;
		Frame();
		Assert.False(malla.activeSelf);
		Assert.False(zombie.GetComponent<Animation>().enabled);
		Player.transform.rotation = Quaternion.Euler(0, 180, 0);
		Frame();
		Assert.True(malla.activeSelf);
		Assert.True(zombie.GetComponent<Animation>().enabled);
	}

	// Disparo: gasta balas al ritmo del arma, suena, da al zombie bajo la mira (roja), marca el impacto, retrocede
	// el arma; recargar toma un cargador
	[Fact]
	public void Disparo_gasta_balas_da_al_zombie_marca_el_impacto_retrocede_y_recarga(){
		Empezar();
		GameObject zombie = Zombie(0, 10, 100000);
		Frame();
		Assert.Equal(Color.red, Comp<GUITexture>("Mira").color);
		Assert.True(Obj("Fusil").activeSelf);
		Assert.False(Obj("Escopeta").activeSelf);
		Vector3 reposo = Obj("Fusil").transform.localPosition;

		Hold(D.PartidaDisparo, 0.5f);
		// Ratio 0.12 s a 30 frames por segundo: un disparo cada 4 frames, 4 en los 16 frames del dedo
		Assert.Equal(21, Arma("Fusil").GetBalasActualesEnCargador());
		Assert.Equal(4, Veces("disparo_fusil"));
		Assert.Equal(4, Veces("impacto_carne"));
		Assert.Equal(100000 - 4 * 100, Salud(zombie));
		Assert.True(Obj("CrucetaImpacto").activeSelf);
		Assert.NotEqual(reposo, Obj("Fusil").transform.localPosition);

		Tap(D.PartidaRecargar);
		Esperar(0.8f);
		Assert.Equal(21, Arma("Fusil").GetBalasActualesEnCargador());
		Esperar(0.3f);
		Assert.Equal(25, Arma("Fusil").GetBalasActualesEnCargador());
		Assert.Equal(19, Arma("Fusil").GetCargadoresActuales());

		// Un arma sin modelo no tiene animacion que esperar: recarga enseguida y puede volver a recargar
		Arma("Fusil").modelo_arma = null;
		Arma("Fusil").SetBalasActualesEnCargador(5);
		Tap(D.PartidaRecargar);
		Assert.Equal(25, Arma("Fusil").GetBalasActualesEnCargador());
		Arma("Fusil").SetBalasActualesEnCargador(5);
		Tap(D.PartidaRecargar);
		Assert.Equal(17, Arma("Fusil").GetCargadoresActuales());
	}

	// Muerte y recompensa: un headshot mata y paga 200, el muerto ya no recibe disparos, vuelve al pool y sale otro
	[Fact]
	public void Headshot_mata_paga_200_devuelve_el_zombie_al_pool_y_saca_otro(){
		Empezar();
		Zombie(0, 6, 100000);
		MirarArriba();
		Tap(D.PartidaDisparo);
		Assert.Equal(200, VariablesGlobales.dinero);
		Assert.Equal("Headshot\n+200", Texto("GUITextMensaje"));
		Assert.Equal(1, VariablesGlobales.numero_total_enemigos_tipo_1_eliminados);
		Assert.Equal(1, Veces("muerte_zombie"));
		// Muerto ya no se le puede dar: otro disparo no paga
		Tap(D.PartidaDisparo);
		Assert.Equal(200, VariablesGlobales.dinero);
		// Vuelve al pool (enseguida o a los 2 s), cuenta la baja y GameLogic saca otro por la esquina con la salud de
		// la oleada
		GameObject otro = null;
		for(int i = 0; i < 70 && otro == null; i++){ Frame(); otro = Zombies().FirstOrDefault(z => Salud(z) == 650); }
		Assert.NotNull(otro);
		Assert.Single(Zombies());
		Assert.Equal(1, Logica.GetNumeroEnemigosTipo1Eliminados());
		Assert.Contains(Esquina0, w => Vector3.Distance(w, otro.transform.position) < 1);
	}

	// Granadas: se lanza una hacia delante, explota al caer, mata al zombie cercano, esparce miembros y suena;
	// la siguiente espera un segundo
	[Fact]
	public void Granada_explota_al_caer_mata_al_zombie_y_esparce_miembros(){
		Empezar();
		// Los miembros que las explosiones del pool sacan al crearse vuelven a los 3 s
		Esperar(3.2f);
		Zombie(0, 9, 700);
		int explosiones = Veces("explosion_0") + Veces("explosion_1");
		Tap(D.PartidaGranadas);
		Tap(D.PartidaGranadas);
		Assert.Equal(3, Disparo.GetMunicionGranadas());
		Assert.Single(Clones("Granada"));
		Esperar(0.3f);
		GameObject explosion = Assert.Single(Clones("EfectoExplosion("));
		Assert.Empty(Clones("Granada"));
		Assert.Equal(1, VariablesGlobales.numero_total_enemigos_tipo_1_eliminados);
		Assert.Equal(100, VariablesGlobales.dinero);
		Assert.Equal(explosiones + 1, Veces("explosion_0") + Veces("explosion_1"));
		Assert.Equal(5, Clones("Miembro").Length);
		Esperar(0.5f);
		Tap(D.PartidaGranadas);
		Assert.Equal(2, Disparo.GetMunicionGranadas());
	}

	// Claymores: se pone a los pies del player tras su animacion; un zombie que la pisa la hace explotar
	[Fact]
	public void Claymore_se_coloca_y_explota_cuando_un_zombie_la_pisa(){
		Empezar();
		Tap(D.PartidaClaymores);
		Esperar(1);
		Assert.Equal(5, Disparo.GetMunicionClaymores());
		Assert.Equal(1, Veces("disparo_claymore"));
		GameObject mina = Assert.Single(Clones("MinaClaymore"));
		Cerca(new Vector3(0, 0.2f, 0), mina.transform.position);
		// El player se aparta hacia atras y el zombie llega por delante, pasando por la mina
		Hold(160, 90, 0.6f);
		Zombie(0, 6, 700);
		Esperar(2);
		Assert.False(mina.activeSelf);
		Assert.Equal(1, VariablesGlobales.numero_total_enemigos_tipo_1_eliminados);
		Assert.Equal(100, VariablesGlobales.dinero);

		// Una mina sin modelo se pone sin animacion que esperar, y se vuelve al arma
		Arma("Claymore").modelo_arma = null;
		Tap(D.PartidaClaymores);
		Assert.Equal(4, Disparo.GetMunicionClaymores());
		Assert.Equal(0, Disparo.GetNumeroArmaActiva());
	}

	// Cuchillo: saca el cuchillo el tiempo de su animacion, dana al zombie de delante y vuelve al arma
	[Fact]
	public void Cuchillo_dana_al_zombie_de_delante_y_vuelve_al_fusil(){
		Empezar();
		Zombie(0, 1.6f, 700);
		Tap(D.PartidaCuchillo);
		Assert.Equal(6, Disparo.GetNumeroArmaActiva());
		Assert.True(Obj("Cuchillo").activeSelf);
		Assert.False(Obj("Fusil").activeSelf);
		Esperar(1);
		Assert.Equal(1, VariablesGlobales.numero_total_enemigos_tipo_1_eliminados);
		Assert.Equal(100, VariablesGlobales.dinero);
		Assert.Equal(0, Disparo.GetNumeroArmaActiva());
		Assert.True(Obj("Fusil").activeSelf);

		// Un cuchillo sin modelo no tiene animacion que esperar: vuelve enseguida al fusil
		Arma("Cuchillo").modelo_arma = null;
		Tap(D.PartidaCuchillo);
		Assert.Equal(0, Disparo.GetNumeroArmaActiva());
	}

	// Torretas: se pone delante, dispara sola al zombie en su linea, su barra de duracion baja, y se recoge
	[Fact]
	public void Torreta_se_coloca_dispara_sola_baja_su_barra_y_se_recoge(){
		Empezar();
		// Mirando a +x, lejos del paquete de abastecimiento que taparia su linea de tiro
		Player.transform.rotation = Quaternion.Euler(0, 90, 0);
		Disparo.SetMunicionTorretas(1);
		Tap(D.PartidaTorreta);
		GameObject torreta = Assert.Single(Clones("TorretaAutomatica"));
		Cerca(new Vector3(1.5f, 0.45f, 0), torreta.transform.position);
		Assert.Equal(0, Disparo.GetMunicionTorretas());
		GameObject zombie = Zombie(10, 0, 100000);
		Esperar(1);
		Assert.True(Veces("disparo_torreta") >= 6);
		Assert.True(Salud(zombie) <= 100000 - 6 * 60);
		Assert.Equal(0.59f, Hijo(torreta, "IndicadorDuracion").transform.localScale.x, 2);
		Assert.True(Obj("HUDRecogerTorreta").activeSelf);

		Tap(D.PartidaTorreta);
		Assert.False(torreta.activeSelf);
		Assert.Equal(1, Disparo.GetMunicionTorretas());
		Assert.False(Obj("HUDRecogerTorreta").activeSelf);

		// Puesta otra vez: con el zombie 3 s en su linea de tiro y luego fuera, sigue disparando unos 4 s mas
		Tap(D.PartidaTorreta);
		Colocar(zombie, 10, 0);
		Esperar(3);
		Colocar(zombie, -10, 10);
		int disparos = Veces("disparo_torreta");
		Esperar(3.5f);
		Assert.True(Veces("disparo_torreta") >= disparos + 20);
		Esperar(1);
		disparos = Veces("disparo_torreta");
		Esperar(1);
		Assert.Equal(disparos, Veces("disparo_torreta"));
	}

	// Tienda: andar hasta el paquete la abre; mientras, los toques compran y no disparan; al salir se cierra
	[Fact]
	public void Tienda_se_abre_en_el_paquete_compra_claymores_y_se_cierra_al_salir(){
		Empezar();
		VariablesGlobales.dinero = 2000;
		Hold(160, 230, 0.7f);
		Assert.True(Obj("MenuEquipo").activeSelf);
		Assert.True(Comp<SeleccionarEquipo>("GameLogic").GetSeleccionandoEquipo());
		Tap(D.EquipoClaymores);
		Assert.Equal(0, VariablesGlobales.dinero);
		Assert.Equal(10, Disparo.GetMunicionClaymores());
		Tap(D.PartidaDisparo);
		Assert.Equal(25, Arma("Fusil").GetBalasActualesEnCargador());

		// Un segundo dedo en las granadas o en la torreta antes de levantar el primero no cobra otra vez
		Disparo.SetMunicionGranadas(2);
		VariablesGlobales.dinero = 14000;
		Func<int, Rect, TouchPhase, Touch> dedo = (id, r, fase) => new Touch { fingerId = id, position = r.center, phase = fase };
		Anfitrion.EstablecerToques(dedo(0, D.EquipoGranadas, TouchPhase.Began), dedo(1, D.EquipoTorretas, TouchPhase.Began));
		Anfitrion.EjecutarFrame();
		Anfitrion.EstablecerToques(dedo(0, D.EquipoGranadas, TouchPhase.Stationary), dedo(1, D.EquipoTorretas, TouchPhase.Stationary),
			dedo(2, D.EquipoGranadas, TouchPhase.Began), dedo(3, D.EquipoTorretas, TouchPhase.Began));
		Anfitrion.EjecutarFrame();
		Anfitrion.EstablecerToques(dedo(0, D.EquipoGranadas, TouchPhase.Ended), dedo(1, D.EquipoTorretas, TouchPhase.Ended),
			dedo(2, D.EquipoGranadas, TouchPhase.Ended), dedo(3, D.EquipoTorretas, TouchPhase.Ended));
		Anfitrion.EjecutarFrame();
		Esperar(0.1f);
		Assert.Equal(7000, VariablesGlobales.dinero);
		Assert.Equal(4, Disparo.GetMunicionGranadas());
		Assert.Equal(1, Disparo.GetMunicionTorretas());

		Hold(160, 90, 0.7f);
		Assert.False(Obj("MenuEquipo").activeSelf);
		Assert.False(Comp<SeleccionarEquipo>("GameLogic").GetSeleccionandoEquipo());
	}

	// Moverse: el joystick mueve al player por el suelo a su velocidad, suenan los pasos y el arma se balancea
	[Fact]
	public void Joystick_mueve_al_player_con_pasos_y_balanceo_del_arma(){
		Empezar();
		Vector3 reposo = Obj("Fusil").transform.localPosition;
		Hold(160, 230, 0.5f);
		Vector3 p = Player.transform.position;
		Assert.InRange(p.z, 2.3f, 2.8f);
		Assert.Equal(0, p.x, 3);
		Assert.Equal(1, p.y, 2);
		Assert.True(Veces("paso") >= 1);
		Assert.NotEqual(reposo, Obj("Fusil").transform.localPosition);
		Hold(90, 160, 0.5f);
		Assert.InRange(Player.transform.position.x, -2.8f, -2.3f);
		Esperar(0.5f);
		Assert.InRange(Player.transform.position.x, -2.8f, -2.3f);
	}

	// Mirar: deslizar en la zona de la camara gira al player (sin limite) y cabecea la camara (hasta 45 grados);
	// Plataformas deja solo el control tactil
	[Fact]
	public void Deslizar_gira_al_player_y_cabecea_la_camara_hasta_45_grados(){
		Empezar();
		Assert.False(Player.GetComponent<MouseLook>().enabled);
		Assert.False(Camera.main.GetComponent<MouseLook>().enabled);
		Assert.True(Player.GetComponent<TouchLook>().enabled);
		// 225 px x sensibilidad 6 x 1/30 s x factor 1 (132 dpi) = 45 grados
		Swipe(700, 400, 925, 400, 0.5f);
		Assert.Equal(45, Player.transform.eulerAngles.y, 1);
		Swipe(900, 260, 900, 560, 0.5f);
		Assert.Equal(315, Camera.main.transform.localEulerAngles.x, 1);
		Assert.Equal(45, Player.transform.eulerAngles.y, 1);

		// Una pantalla que no da sus dpi (0) gira con el factor de referencia 1
		Anfitrion.EstablecerPantalla(1280, 720, 0);
		Empezar();
		Swipe(700, 400, 925, 400, 0.5f);
		Assert.Equal(45, Player.transform.eulerAngles.y, 1);
	}

	// Dano al player: un golpe baja la salud, la barra y enciende el flash rojo; a los 4 s se cura; sin salud
	// muere: pantalla de muerte, controles fuera, camara al suelo y resultados a los 3 s
	[Fact]
	public void Player_recibe_dano_se_cura_y_al_morir_acaba_la_partida(){
		Empezar();
		Zombie(0, 1.8f, 100);
		Esperar(1.1f);
		Assert.Equal(90, SaludPlayer.GetHp());
		Assert.Equal(90, Comp<GUITexture>("BarraSalud").pixelInset.width);
		Assert.True(Comp<GUITexture>("GUIDamage").color.a > 0.9f);
		Assert.Equal(1, Veces("impacto_player"));
		// Se aparta 2 m (el golpe que el zombie ya esta dando no llega) y lo mata
		Hold(160, 90, 0.4f);
		Tap(D.PartidaDisparo);
		Assert.Equal(100, VariablesGlobales.dinero);
		// Se cura a los 4 s del golpe
		Esperar(3.2f);
		Assert.Equal(90, SaludPlayer.GetHp());
		Esperar(0.4f);
		Assert.True(SaludPlayer.GetHp() >= 100);
		Assert.Equal(0, Comp<GUITexture>("GUIDamage").color.a);

		// Un player con 5 de 5 de salud (la regeneracion no pasa de hp_original)
		SaludPlayer.hp_original = SaludPlayer.hp = 5;
		Zombie(Player.transform.position.x, Player.transform.position.z + 1.8f, 100);
		Esperar(1.1f);
		Assert.Equal(0, SaludPlayer.GetHp());
		Assert.True(Obj("GUIMuertePlayer").activeSelf);
		Assert.False(Disparo.enabled);
		Assert.False(Player.GetComponent<ControlPlayer>().enabled);
		Assert.False(Obj("Weapons").activeSelf);
		Assert.Equal("GAME OVER", Texto("GUITextMensaje"));
		int golpes = Veces("impacto_player");
		float altura = Camera.main.transform.position.y;
		Esperar(0.5f);
		Assert.True(Camera.main.transform.position.y < altura);
		Esperar(2.4f);
		// Muerto, los golpes del zombie ya no le llegan
		Assert.Equal(golpes, Veces("impacto_player"));
		Esperar(0.1f);
		Assert.Equal("Escena_Resultado_Partida", Anfitrion.EscenaActual);
	}

	// Jefe: ataca de cerca, lanza una bomba desde su punto de disparo que explota al tocar y hiere al player
	[Fact]
	public void Jefe_lanza_una_bomba_que_explota_y_hiere_al_player(){
		Empezar();
		Pool.ActivarEnemyBoss(GameObject.Find("Waypoint_1"), 20000);
		GameObject jefe = Assert.Single(Clones("Enemy_Boss"));
		Colocar(jefe, 0, 3.5f);
		GameObject bomba = null;
		for(int i = 0; i < 60 && bomba == null; i++){ Frame(); bomba = Clones("BombaZombie").FirstOrDefault(); }
		Assert.NotNull(bomba);
		// Golpe cuerpo a cuerpo del jefe (30) al soltar la bomba
		Assert.Equal(70, SaludPlayer.GetHp());
		// El player se pone donde caera la bomba: tiro parabolico desde su salida
		Vector3 v = bomba.GetComponent<Rigidbody>().velocity;
		float t = (v.y + Mathf.Sqrt(v.y * v.y + 2 * 9.81f * bomba.transform.position.y)) / 9.81f;
		Player.transform.position = bomba.transform.position + new Vector3(v.x * t, 1 - bomba.transform.position.y, v.z * t);
		Esperar(1);
		Assert.False(bomba.activeSelf);
		Assert.Single(Clones("EfectoExplosionBombaZombie"));
		Assert.Equal(40, SaludPlayer.GetHp());
	}

	// Pausa: el boton de pausa para el juego; el de menu principal vuelve por el intersticial al menu
	[Fact]
	public void Pausa_y_menu_principal_vuelven_por_el_intersticial_con_el_juego_en_marcha(){
		Empezar();
		Tap(D.PartidaPausa);
		Assert.Equal(0, Time.timeScale);
		Tap(D.PartidaMenuPrincipal);
		Assert.Equal("Escena_Intermedia_Intersticial", Anfitrion.EscenaActual);
		Assert.True(VariablesGlobales.reproducir_musica_menus);
		Esperar(2.1f);
		Assert.Equal("Menu_Principal", Anfitrion.EscenaActual);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
	}

	// HUD: dinero y municion al dia, minimapa arriba a la izquierda siguiendo al player, y los FPS
	[Fact]
	public void HUD_muestra_dinero_municion_minimapa_y_fps(){
		Empezar();
		VariablesGlobales.dinero = 300;
		Tap(D.PartidaDisparo);
		Assert.Equal("MONEY: 300$", Texto("GUITextDinero"));
		Assert.Equal("24 / 20", Texto("GUITextMunicion"));
		Cerca(new Rect(12.8f, 464, 192, 192), Comp<Camera>("CamaraMiniMapa").pixelRect);
		Cerca(new Rect(8, 459.2f, 201.6f, 201.6f), Comp<GUITexture>("FondoMiniMapa").pixelInset);
		Player.transform.position = new Vector3(5, 1, 7);
		Esperar(0.5f);
		Cerca(new Vector3(5, 50, 7), Obj("ObjetoMinimapPlayer").transform.position);
		Assert.Contains("30.00", Anfitrion.Etiquetas);
	}

	// Decorado: cada script del escenario hace lo suyo
	[Fact]
	public void Decorado_gira_sigue_mira_suena_y_configura_la_escena(){
		RenderSettings.fog = false;
		Empezar();
		Assert.False(Obj("HUDRecogerTorreta").activeSelf);							// AutoDesactivar
		Assert.Equal(WrapMode.Loop, Comp<Animation>("Bandera").wrapMode);				// LoopAnimaciones
		Assert.Equal(9, Obj("Main Camera").layer);										// SetLayer
		Assert.Equal(9, Obj("PuntoDisparo").layer);
		Assert.True(RenderSettings.fog);												// ConfiguracionRenderSetting
		Assert.Equal(FogMode.Linear, RenderSettings.fogMode);
		Assert.Equal(0.8f, Comp<Light>("Luz_1").intensity);
		Anfitrion.EstablecerEje("Horizontal", 0.5f);
		Anfitrion.EstablecerRaton(Vector3.zero, true);
		Player.transform.position = new Vector3(10, 1, 0);
		Esperar(1);
		InputManager entrada = Comp<InputManager>("GameLogic");						// InputManager
		Assert.Equal(0.5f, entrada.GetInputEjeHorizontal());
		Assert.True(entrada.GetInputBotonDisparo());
		Assert.Equal(Grados(90 * Time.time), Obj("IconoPaquete").transform.localEulerAngles.y, 1);		// AutoRotacion
		Assert.Equal(Grados(720 * Time.time), Obj("Rotor").transform.localEulerAngles.y, 1);			// Rotor
		Assert.Equal(Grados(Mathf.Sin(Time.time * 2) * 45), Obj("Foco").transform.localEulerAngles.y, 1);	// GiroPeriodico
		Assert.Equal(Quaternion.LookRotation(new Vector3(10, 0, -24)).eulerAngles.y, Obj("CartelZombies").transform.eulerAngles.y, 1);	// MirarPlayer
		Assert.Equal(0, Obj("CartelZombies").transform.eulerAngles.x, 1);
		Assert.True(Obj("PolvoAmbiente").transform.position.x > 9);					// SeguirPlayer
		Assert.NotNull(GameObject.Find("MensajeInicio"));								// AutoDestruir: a los 5 s
		Esperar(4.2f);
		Assert.Null(GameObject.Find("MensajeInicio"));
		Assert.Equal(1, Veces("zombies_lejos_0") + Veces("zombies_lejos_1"));			// SonidosAmbientalesZombies
	}
}
