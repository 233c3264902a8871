using UnityEngine;
using Xunit;
using D = Escenas.Disposicion;

/// <summary>
/// Las reglas de los menus: bloqueos por EXP, precio y topes de las mejoras, bandas de EXP y record de los resultados.
/// </summary>
public class ReglasMenusTests : Prueba {

	// Letrero de EXP del menu de armas: nunca en las armas 0, 1 y 6 en adelante; en las 2 a 5 hasta pasar su umbral
	[Theory]
	[InlineData(1, 0, null)]
	[InlineData(2, 10000, "UNLOCK 10000 EXP")]
	[InlineData(2, 10001, null)]
	[InlineData(3, 20000, "UNLOCK 20000 EXP")]
	[InlineData(3, 20001, null)]
	[InlineData(4, 30000, "UNLOCK 30000 EXP")]
	[InlineData(4, 30001, null)]
	[InlineData(5, 50000, "UNLOCK 50000 EXP")]
	[InlineData(5, 50001, null)]
	[InlineData(6, 0, null)]
	public void MenuArmas_letrero_de_EXP_por_arma(int arma, int exp, string letrero){
		PlayerPrefs.SetInt("EXP", exp);
		Cargar("Menu_Armas");
		for(int i = 0; i < arma; i++) Tap(D.ArmasFlechaDerecha);
		Assert.True(Obj("Modelo" + Escenas.NombresArmas[arma]).activeSelf);
		Assert.Equal(letrero != null, Obj("LetreroUnlock").activeSelf);
		if(letrero != null) Assert.Equal(letrero, Texto("LetreroUnlock"));
	}

	// Mejoras: 5000 por nivel, solo con 5000 o mas, y hasta el tope del arma (alcance del fusil: de 2 a 6, con las
	// barras de mas escondidas); los botones se apagan sin dinero
	[Theory]
	[InlineData(4999, 1, 2, 4999)]
	[InlineData(30000, 5, 6, 10000)]
	public void MenuArmas_mejora_cuesta_5000_y_para_en_el_tope(int dinero, int toques, int nivel, int queda){
		PlayerPrefs.SetInt("DineroMejorasArmas", dinero);
		Cargar("Menu_Armas");
		for(int i = 0; i < toques; i++) Tap(MenusTests.BotonMejorar(0));
		Assert.Equal(nivel, PlayerPrefs.GetInt("NumeroBarrasMejorasAlcance0"));
		Assert.Equal(queda, PlayerPrefs.GetInt("DineroMejorasArmas"));
		for(int i = 0; i < 6; i++) Assert.Equal(i < nivel ? Color.white : Color.black, Comp<GUITexture>("BarraAlcance_" + i).color);
		Assert.False(Obj("BarraAlcance_6").activeSelf);
		Assert.Equal(queda >= 5000 ? 0.7f : 0.3f, Comp<GUITexture>("BotonMejorarAlcance").color.a, 3);
	}

	// Desafios: el 1 pide mas de 30000 EXP y el 2 mas de 50000; su letrero se esconde con el mismo umbral
	[Theory]
	[InlineData(1, 30001, true)]
	[InlineData(2, 50000, false)]
	[InlineData(2, 50001, true)]
	public void MenuDesafios_bloqueo_por_EXP(int desafio, int exp, bool abre){
		PlayerPrefs.SetInt("EXP", exp);
		Cargar("Menu_Seleccion_Escena");
		Frame();
		Assert.Equal(!abre, Obj("LetreroUnlockEscena_" + desafio).activeSelf);
		Tap(D.Desafios[desafio]);
		Esperar(0.3f);
		Assert.Equal(abre ? "Escena_Precarga" : "Menu_Seleccion_Escena", Anfitrion.EscenaActual);
		Assert.Equal(abre ? desafio : 0, VariablesGlobales.desafio_activo);
	}

	// Resultados: EXP = oleada x 50 hasta la 5, x 100 de la 6 a la 10 y x 200 despues; dinero = 5 x EXP; el record
	// del desafio solo cambia si se supera
	[Theory]
	[InlineData(5, 8, 250, 8)]
	[InlineData(11, 3, 2200, 11)]
	public void Resultado_bandas_de_EXP_dinero_y_record(int oleada, int record, int exp, int record_final){
		VariablesGlobales.numero_oleada = oleada;
		VariablesGlobales.desafio_activo = 2;
		PlayerPrefs.SetInt("EXP", 100);
		PlayerPrefs.SetInt("Record_Escenario_2", record);
		Cargar("Escena_Resultado_Partida");
		Frame();
		Assert.Equal(100 + exp, PlayerPrefs.GetInt("EXP"));
		Assert.Equal(5 * exp, PlayerPrefs.GetInt("DineroMejorasArmas"));
		Assert.Equal(record_final, PlayerPrefs.GetInt("Record_Escenario_2"));
		Assert.Equal(record_final.ToString(), Texto("GUITextValorRecordOleada"));
		Assert.Equal(0, PlayerPrefs.GetInt("Record_Escenario_0"));
	}
}
