using System.Linq;
using UnityEngine;
using Xunit;
using D = Escenas.Disposicion;

/// <summary>
/// Las reglas de la partida: tabla de oleadas y salida de zombies, precios y topes de la tienda, mejoras de las
/// armas, dano y recompensas, recarga, y el estado de la pausa.
/// </summary>
public class ReglasPartidaTests : PruebaPartida {

	// Tabla de oleadas: la oleada se completa justo al llegar a sus bajas de zombies y de jefes
	[Theory]
	[InlineData(2, 25, 0)]
	[InlineData(3, 30, 1)]
	[InlineData(4, 30, 0)]
	[InlineData(5, 30, 1)]
	[InlineData(6, 40, 0)]
	[InlineData(7, 40, 2)]
	[InlineData(8, 40, 0)]
	[InlineData(9, 40, 0)]
	public void Oleada_se_completa_con_sus_bajas(int oleada, int zombies, int jefes){
		Empezar();
		VariablesGlobales.numero_oleada = oleada;
		Logica.EstablecerParametrosSiguienteOleada();
		Bajas(zombies - 1, jefes);
		Assert.Equal(oleada, VariablesGlobales.numero_oleada);
		if(jefes > 0){
			Bajas(zombies, jefes - 1);
			Assert.Equal(oleada, VariablesGlobales.numero_oleada);
		}
		Bajas(zombies, jefes);
		Assert.Equal(oleada + 1, VariablesGlobales.numero_oleada);
		Assert.Equal("WAVE " + oleada + " COMPLETED", Texto("GUITextMensaje"));
	}

	// Desde la oleada 10: 40 zombies y de 0 a 2 jefes
	[Fact]
	public void Oleada_10_pide_40_zombies_y_de_0_a_2_jefes(){
		Empezar();
		VariablesGlobales.numero_oleada = 10;
		Logica.EstablecerParametrosSiguienteOleada();
		Bajas(39, 2);
		Assert.Equal(10, VariablesGlobales.numero_oleada);
		for(int jefes = 0; jefes <= 2 && VariablesGlobales.numero_oleada == 10; jefes++) Bajas(40, jefes);
		Assert.Equal(11, VariablesGlobales.numero_oleada);
	}

	void Bajas(int zombies, int jefes){
		Logica.SetNumeroEnemigosTipo1Eliminados(zombies);
		Logica.SetNumeroEnemigosTipo2Eliminados(jefes);
		Frame();
	}

	// Los zombies salen por la esquina mas lejana al player
	[Fact]
	public void Zombie_sale_por_la_esquina_mas_lejana(){
		Empezar();
		Player.transform.position = new Vector3(15, 1, 15);
		for(int i = 0; i < 200 && Zombies().Length == 0; i++) Frame();
		Vector3 salida = Assert.Single(Zombies()).transform.position;
		Assert.Contains(salida, new[]{ new Vector3(-20, 0, -20), new Vector3(-14, 0, -20), new Vector3(-20, 0, -14) });
	}

	// Acabada la tanda base (15 zombies en la oleada 1), cada baja saca otro solo mientras las bajas no pasen de
	// total - base = 5
	[Theory]
	[InlineData(4, 15)]
	[InlineData(5, 14)]
	public void Baja_repone_zombie_solo_hasta_total_menos_base(int bajas_previas, int quedan){
		Empezar();
		SaludPlayer.hp_original = SaludPlayer.hp = 1000000;
		Esperar(20.5f);
		Assert.Equal(15, Zombies().Length);
		Logica.SetNumeroEnemigosTipo1Eliminados(bajas_previas);
		Zombies()[0].GetComponent<DamageManagerIA>().ApplyDamage(100000, "cuerpo");
		Esperar(2.1f);
		Assert.Equal(bajas_previas + 1, Logica.GetNumeroEnemigosTipo1Eliminados());
		Assert.Equal(quedan, Zombies().Length);
	}

	// Tienda: granadas y claymores 2000 (llenan a 4 y 10, solo si hay menos), torreta 5000 (hasta 2 compradas),
	// ventajas 10000 (una vez, con su marca), municion gratis (cargador lleno y 20 cargadores); sin dinero, nada
	[Theory]
	[InlineData("Granadas", 2000, 3, 0, 4)]
	[InlineData("Granadas", 2000, 4, 2000, 4)]
	[InlineData("Granadas", 1999, 3, 1999, 3)]
	[InlineData("Claymores", 2000, 9, 0, 10)]
	[InlineData("Claymores", 2000, 10, 2000, 10)]
	[InlineData("Torretas", 5000, 1, 0, 2)]
	[InlineData("Torretas", 5000, 2, 5000, 2)]
	[InlineData("Ventaja_0", 10000, 0, 0, 1)]
	[InlineData("Ventaja_0", 10000, 1, 10000, 1)]
	[InlineData("Ventaja_1", 10000, 0, 0, 1)]
	[InlineData("Ventaja_2", 9999, 0, 9999, 0)]
	[InlineData("Municion", 0, 5, 0, 25)]
	public void Tienda_precios_y_topes(string cosa, int dinero, int tiene, int queda, int tendra){
		Empezar();
		VariablesGlobales.dinero = dinero;
		Poner(cosa, tiene);
		AbrirTienda();
		if(cosa.StartsWith("Ventaja")) Assert.Equal(tiene == 1, Obj("Marca" + cosa).activeSelf);
		Rect boton = cosa == "Granadas" ? D.EquipoGranadas : cosa == "Claymores" ? D.EquipoClaymores : cosa == "Torretas" ? D.EquipoTorretas
			: cosa == "Municion" ? D.EquipoMunicion : D.EquipoVentajas[cosa[8] - '0'];
		Tap(boton);
		Assert.Equal(queda, VariablesGlobales.dinero);
		Assert.Equal(tendra, Leer(cosa));
		if(cosa == "Torretas") Assert.Equal(tendra - tiene, Disparo.GetMunicionTorretas());
		if(cosa == "Municion") Assert.Equal(20, Arma("Fusil").GetCargadoresActuales());
	}

	void Poner(string cosa, int n){
		switch(cosa){
			case "Granadas": Disparo.SetMunicionGranadas(n); break;
			case "Claymores": Disparo.SetMunicionClaymores(n); break;
			case "Torretas": Disparo.SetTorretasCompradas(n); break;
			case "Ventaja_0": VariablesGlobales.ventaja_0_adquirida = n == 1; break;
			case "Ventaja_1": VariablesGlobales.ventaja_1_adquirida = n == 1; break;
			case "Ventaja_2": VariablesGlobales.ventaja_2_adquirida = n == 1; break;
			case "Municion": Arma("Fusil").SetBalasActualesEnCargador(n); Arma("Fusil").SetCargadoresActuales(3); break;
		}
	}

	int Leer(string cosa){
		switch(cosa){
			case "Granadas": return Disparo.GetMunicionGranadas();
			case "Claymores": return Disparo.GetMunicionClaymores();
			case "Torretas": return Disparo.GetTorretasCompradas();
			case "Ventaja_0": return VariablesGlobales.ventaja_0_adquirida ? 1 : 0;
			case "Ventaja_1": return VariablesGlobales.ventaja_1_adquirida ? 1 : 0;
			case "Ventaja_2": return VariablesGlobales.ventaja_2_adquirida ? 1 : 0;
			default: return Arma("Fusil").GetBalasActualesEnCargador();
		}
	}

	void AbrirTienda(){
		Player.transform.position = new Vector3(0, 1, 4);
		Frame();
		Assert.True(Obj("MenuEquipo").activeSelf);
	}

	// Armas de la tienda: 5000 cada una; la 2 pide mas de 10000 EXP, la 3 mas de 20000, la 4 mas de 30000 y la 5 mas
	// de 50000, con su letrero mientras no; las 3 a 5 estan en la segunda pagina
	[Theory]
	[InlineData(1, 0, 4999, 4999, 0)]
	[InlineData(1, 0, 5000, 0, 1)]
	[InlineData(2, 10000, 5000, 5000, 0)]
	[InlineData(2, 10001, 5000, 0, 2)]
	[InlineData(3, 20000, 5000, 5000, 0)]
	[InlineData(3, 20001, 5000, 0, 3)]
	[InlineData(4, 30000, 5000, 5000, 0)]
	[InlineData(4, 30001, 5000, 0, 4)]
	[InlineData(5, 50000, 5000, 5000, 0)]
	[InlineData(5, 50001, 5000, 0, 5)]
	public void Tienda_armas_cuestan_5000_y_piden_EXP(int arma, int exp, int dinero, int queda, int activa){
		PlayerPrefs.SetInt("EXP", exp);
		Empezar();
		VariablesGlobales.dinero = dinero;
		AbrirTienda();
		if(arma >= 3) Tap(D.EquipoFlechaDerecha);
		Assert.True(Obj("BotonArma_" + arma).activeSelf);
		if(arma >= 2) Assert.Equal(activa == 0, Obj("LetreroExpArma_" + arma).activeSelf);
		Tap(D.EquipoArmas[arma % 3]);
		Assert.Equal(queda, VariablesGlobales.dinero);
		Assert.Equal(activa, Disparo.GetNumeroArmaActiva());
		Assert.True(Obj(Escenas.NombresArmas[activa]).activeSelf);
	}

	// Mejoras guardadas por arma: alcance 30 + 5 por nivel, retroceso fijo 0.01, ratio 0.12 - 0.002 por nivel, dano
	// 100 + 10, cargador 25 + 2 (el cargador empieza lleno), manejo = nivel de "NumeroBarrasMejorasManejo"
	[Fact]
	public void ConfiguracionArmas_aplica_las_mejoras_guardadas_de_cada_arma(){
		PlayerPrefs.SetInt("NumeroBarrasMejorasAlcance5", 3);
		PlayerPrefs.SetInt("NumeroBarrasMejorasRetroceso5", 7);
		PlayerPrefs.SetInt("NumeroBarrasMejorasRatio5", 10);
		PlayerPrefs.SetInt("NumeroBarrasMejorasDamage5", 4);
		PlayerPrefs.SetInt("NumeroBarrasMejorasCargadores5", 2);
		PlayerPrefs.SetInt("NumeroBarrasMejorasManejo5", 7);
		Empezar();
		GunStatus francotirador = Arma("Francotirador");
		Assert.Equal(45, francotirador.GetAlcance());
		Assert.Equal(0.01f, francotirador.GetRetroceso());
		Assert.Equal(0.1f, francotirador.GetRatio(), 4);
		Assert.Equal(140, francotirador.GetDamage());
		Assert.Equal(29, francotirador.GetBalasTotalesPorCargador());
		Assert.Equal(29, francotirador.GetBalasActualesEnCargador());
		Assert.Equal(20, francotirador.GetCargadoresActuales());
		Assert.Equal(7, francotirador.GetPeso());
		GunStatus fusil = Arma("Fusil");
		Assert.Equal(30, fusil.GetAlcance());
		Assert.Equal(0.12f, fusil.GetRatio(), 4);
		Assert.Equal(100, fusil.GetDamage());
		Assert.Equal(25, fusil.GetBalasActualesEnCargador());
		Assert.Equal(0, fusil.GetPeso());
	}

	// Recompensas: cuerpo 100 al morir (cada disparo quita el dano del arma), jefe 500; cada muerte cuenta en su tipo
	[Theory]
	[InlineData("cuerpo", 100, 100, "+100")]
	[InlineData("cuerpo", 150, 0, null)]
	[InlineData("jefe", 100, 500, "+500")]
	public void Recompensa_por_cuerpo_y_jefe(string blanco, int salud, int dinero, string mensaje){
		Empezar();
		GameObject enemigo;
		if(blanco == "jefe"){
			Pool.ActivarEnemyBoss(GameObject.Find("Waypoint_1"), salud);
			enemigo = Clones("Enemy_Boss").Single();
			Colocar(enemigo, 0, 8);
		}else{
			enemigo = Zombie(0, 6, salud);
		}
		Tap(D.PartidaDisparo);
		Assert.Equal(dinero, VariablesGlobales.dinero);
		Assert.Equal(mensaje != null, Comp<GUIText>("GUITextMensaje").enabled);
		if(mensaje != null) Assert.Equal(mensaje, Texto("GUITextMensaje"));
		else Assert.Equal(50, Salud(enemigo));
		Assert.Equal(dinero == 100 ? 1 : 0, VariablesGlobales.numero_total_enemigos_tipo_1_eliminados);
		Assert.Equal(dinero == 500 ? 1 : 0, VariablesGlobales.numero_total_enemigos_tipo_2_eliminados);
	}

	// Golpe de zombie: con la ventaja 2, el 80 % de 10
	[Fact]
	public void Golpe_de_zombie_quita_8_con_la_ventaja_2(){
		Empezar();
		VariablesGlobales.ventaja_2_adquirida = true;
		Zombie(0, 1.8f, 700);
		Esperar(1.1f);
		Assert.Equal(92, SaludPlayer.GetHp(), 3);
	}

	// Recarga: tras la animacion (1 s, o 1/1.5 s con la ventaja 1) llena el cargador y gasta uno; sin cargadores de
	// repuesto no cambia nada; con el cargador lleno no gasta
	[Theory]
	[InlineData(5, 3, true, 0.8f, 25, 2)]
	[InlineData(5, 0, false, 1.1f, 5, 0)]
	[InlineData(25, 3, false, 1.1f, 25, 3)]
	public void Recarga_segun_cargadores(int balas, int cargadores, bool ventaja_1, float espera, int balas_final, int cargadores_final){
		Empezar();
		VariablesGlobales.ventaja_1_adquirida = ventaja_1;
		Arma("Fusil").SetBalasActualesEnCargador(balas);
		Arma("Fusil").SetCargadoresActuales(cargadores);
		Tap(D.PartidaRecargar);
		Esperar(espera - 0.1f);
		Assert.Equal(balas_final, Arma("Fusil").GetBalasActualesEnCargador());
		Assert.Equal(cargadores_final, Arma("Fusil").GetCargadoresActuales());
	}

	// Disparar con el cargador vacio no dispara y recarga solo si quedan cargadores
	[Theory]
	[InlineData(3, 25)]
	[InlineData(0, 0)]
	public void Disparar_sin_balas_recarga_si_hay_cargadores(int cargadores, int balas_final){
		Empezar();
		Arma("Fusil").SetBalasActualesEnCargador(0);
		Arma("Fusil").SetCargadoresActuales(cargadores);
		Tap(D.PartidaDisparo);
		Esperar(1);
		Assert.Equal(0, Veces("disparo_fusil"));
		Assert.Equal(balas_final, Arma("Fusil").GetBalasActualesEnCargador());
	}

	// Pausa: tiempo y volumen a 0, solo los botones de continuar y menu (con fondo oscuro), controles y scripts del
	// player apagados, y la partida quieta; continuar lo deja todo como estaba
	[Fact]
	public void Pausa_para_todo_y_continuar_lo_repone(){
		Empezar();
		Tap(D.PartidaPausa);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Assert.False(Obj("BotonPausa").activeSelf);
		Assert.True(Obj("BotonContinuarPartida").activeSelf);
		Assert.True(Obj("BotonMenuPrincipal").activeSelf);
		Assert.True(Obj("FondoOscuro").activeSelf);
		Assert.False(Obj("Controles").activeSelf);
		Assert.False(Player.GetComponent<ControlPlayer>().enabled);
		Assert.False(Disparo.enabled);
		Assert.False(Player.GetComponent<TouchLook>().enabled);
		float t = Time.time;
		Esperar(7);
		Assert.Equal(t, Time.time);
		Assert.Empty(Zombies());

		Tap(D.PartidaContinuar);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		Assert.True(Obj("BotonPausa").activeSelf);
		Assert.False(Obj("BotonContinuarPartida").activeSelf);
		Assert.False(Obj("BotonMenuPrincipal").activeSelf);
		Assert.False(Obj("FondoOscuro").activeSelf);
		Assert.True(Obj("Controles").activeSelf);
		Assert.True(Player.GetComponent<ControlPlayer>().enabled);
		Assert.True(Disparo.enabled);
		Assert.True(Player.GetComponent<TouchLook>().enabled);
		Tap(D.PartidaDisparo);
		Assert.Equal(1, Veces("disparo_fusil"));
	}
}
