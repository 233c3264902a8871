using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// La herramienta CrearWaypoints y los scripts del paquete de zombies (ZN_*), que no estan en
/// ninguna escena del juego: cada test los pone en objetos de una escena propia.
/// </summary>
public class PaqueteZombiesTests : Prueba {

	void Escena(Action constructor){
		Anfitrion.RegistrarEscena("Prueba", constructor);
		Cargar("Prueba");
	}

	static GameObject Prefab(string nombre, params string[] clips){
		GameObject prefab = Anfitrion.CrearPrefab(nombre);
		if(clips.Length > 0){
			Animation animacion = prefab.AddComponent<Animation>();
			foreach(string clip in clips) animacion.AddClip(new AnimationClip { name = clip, length = 1 }, clip);
		}
		return prefab;
	}

	static BoxCollider Caja(GameObject go, bool disparador){
		BoxCollider caja = go.AddComponent<BoxCollider>();
		caja.size = Vector3.one;
		caja.isTrigger = disparador;
		return caja;
	}

	static GameObject[] Llamados(string nombre){ return Anfitrion.ObjetosEscena().Where(o => o.name == nombre).ToArray(); }

	// CrearWaypoints: al empezar pone una rejilla de 10 x 10 copias del prefab, de -90 a 90 cada 20, a su altura
	[Fact]
	public void CrearWaypoints_pone_una_rejilla_de_10x10_waypoints(){
		Escena(delegate {
			GameObject prefab = Prefab("PrefabWaypoint");
			prefab.tag = "Waypoint";
			prefab.transform.position = new Vector3(0, 0.5f, 0);
			new GameObject("Herramienta").AddComponent<CrearWaypoints>().prefab_waypoint = prefab;
		});
		Frame();
		Frame();
		GameObject[] waypoints = Llamados("Waypoint");
		Assert.Equal(100, waypoints.Length);
		for(int x = -90; x <= 90; x += 20)
			for(int z = -90; z <= 90; z += 20)
				Assert.Single(waypoints, w => w.transform.position == new Vector3(x, 0.5f, z) && w.tag == "Waypoint");
	}

	// ZN_ZombieBasicBehavior: saca un modelo al azar como hijo y anda 3 s; cada explosion echa sangre y le quita
	// vida salvo en los 0.7 s tras la anterior, y la tercera lo mata (collider a cero y destruido); una barrera le
	// hace atacar
	[Fact]
	public void ZN_ZombieBasicBehavior_anda_sangra_con_explosiones_muere_a_la_tercera_y_ataca_barreras(){
		ZN_ZombieBasicBehavior zombie = null;
		GameObject explosion = null, barrera = null;
		Escena(delegate {
			string[] clips = {"idle", "shamble", "walk", "run", "fallToFace", "beginToCrawl", "crawl", "standUp", "fallBack", "hit1", "hit2", "attack1", "attack2"};
			GameObject go = new GameObject("ZombieZN");
			zombie = go.AddComponent<ZN_ZombieBasicBehavior>();
			zombie.myBoxCollider = Caja(go, true);
			zombie.createThis = new[]{ Prefab("ModeloA", clips), Prefab("ModeloB", clips) };
			zombie.blood = Prefab("Sangre");
			explosion = new GameObject("Explosion");
			explosion.tag = "explo";
			Caja(explosion, true);
			explosion.transform.position = new Vector3(0, 0, 50);
			barrera = new GameObject("Barrera");
			barrera.tag = "barrier";
			Caja(barrera, true);
			barrera.transform.position = new Vector3(0, 0, -50);
		});
		Frame();
		GameObject modelo = Assert.Single(zombie.transform.Cast<Transform>()).gameObject;
		Assert.StartsWith("Modelo", modelo.name);
		Esperar(1);
		Assert.Equal(1 + 1f / 30, zombie.transform.position.z, 2);
		Assert.True(modelo.GetComponent<Animation>().IsPlaying("walk"));

		Action explotar = delegate {
			explosion.transform.position = zombie.transform.position;
			Frame();
			explosion.transform.position = new Vector3(0, 0, 50);
			Frame();
		};
		explotar();
		Assert.Equal(2, zombie.HP);
		explotar();
		Assert.Equal(2, Llamados("Sangre(Clone)").Length);
		Assert.Equal(2, zombie.HP);
		Esperar(0.7f);
		explotar();
		Assert.Equal(1, zombie.HP);
		explotar();
		Assert.Equal(4, Llamados("Sangre(Clone)").Length);
		Assert.Equal(1, zombie.HP);
		Assert.Equal(7, zombie.zombieState);
		Frame();
		Assert.Equal(Vector3.zero, zombie.myBoxCollider.size);
		Esperar(1.3f);
		Assert.True(zombie == null);

		// Otro zombie contra una barrera: pasa a atacar
		Cargar("Prueba");
		Frame();
		barrera.transform.position = zombie.transform.position;
		Frame();
		Assert.Contains("Barrier found", Anfitrion.Log);
		Esperar(0.1f);
		Assert.Contains(zombie.zombieState, new[]{ 10, 11 });
	}

	// ZN_ZombieCreator saca un prefab al azar cada 0.2 s (tras 1 s) a +-5 en x, y 9 de golpe con espacio;
	// ZN_destroyThisTimed los destruye a su tiempo
	[Fact]
	public void ZN_ZombieCreator_saca_zombies_y_ZN_destroyThisTimed_los_destruye(){
		Escena(delegate {
			GameObject prefab = Prefab("Creado");
			prefab.AddComponent<ZN_destroyThisTimed>().destroyTime = 0.5f;
			GameObject creador = new GameObject("Creador");
			creador.transform.position = new Vector3(10, 0, 20);
			creador.AddComponent<ZN_ZombieCreator>().createThis = new[]{ prefab };
		});
		Esperar(0.9f);
		Assert.Empty(Llamados("Creado(Clone)"));
		Esperar(0.4f);
		GameObject[] creados = Llamados("Creado(Clone)");
		Assert.Equal(2, creados.Length);
		Assert.All(creados, c => Assert.InRange(c.transform.position.x, 5, 15));
		Assert.All(creados, c => Assert.Equal(20, c.transform.position.z));
		Anfitrion.PulsarTecla("space");
		Frame();
		Assert.Equal(11, Llamados("Creado(Clone)").Length);
		Assert.Equal(9, Llamados("Creado(Clone)").Count(c => c.transform.position.z > 20));
		Esperar(0.5f);
		Assert.DoesNotContain(creados[0], Anfitrion.ObjetosEscena());
	}

	// ZN_Raycast lleva su marca a donde apunta el raton y con el boton dispara (bala y explosion) cada 0.1 s;
	// ZN_LookatTarget mira a su objetivo; ZN_GetRandomTexture pone una de sus texturas; ZN_KicsitMozgatoBasz tiembla
	// sin alejarse
	[Fact]
	public void ZN_Raycast_LookatTarget_GetRandomTexture_y_KicsitMozgatoBasz(){
		GameObject marca = null, mirador = null, tembloroso = null;
		Texture[] texturas = { new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1) };
		Escena(delegate {
			GameObject camara = new GameObject("Camara");
			camara.tag = "MainCamera";
			camara.AddComponent<Camera>();
			camara.transform.position = new Vector3(0, 10, 0);
			camara.transform.rotation = Quaternion.Euler(90, 0, 0);
			GameObject suelo = new GameObject("Suelo");
			Caja(suelo, false).size = new Vector3(100, 1, 100);
			suelo.transform.position = new Vector3(0, -0.5f, 0);
			marca = new GameObject("Marca");
			ZN_Raycast rayo = new GameObject("Rayo").AddComponent<ZN_Raycast>();
			rayo.moveThis = marca;
			rayo.createThis = new[]{ Prefab("Bala") };
			rayo.explosion = Prefab("Boom");

			GameObject objetivo = new GameObject("Objetivo");
			objetivo.transform.position = new Vector3(5, 0, 5);
			mirador = new GameObject("Mirador");
			mirador.AddComponent<ZN_LookatTarget>().lookatTarget = objetivo;
			mirador.AddComponent<Renderer>();
			mirador.AddComponent<ZN_GetRandomTexture>().textures = texturas;
			tembloroso = new GameObject("Tembloroso");
			tembloroso.transform.position = new Vector3(3, 0, 7);
			tembloroso.AddComponent<ZN_KicsitMozgatoBasz>();
		});
		Assert.Contains(mirador.GetComponent<Renderer>().material.mainTexture, texturas);
		// El raton 100 px a la derecha del centro: 100 / focal (360 / tan 30) = 0.16 del camino de 10 hasta el suelo
		Anfitrion.EstablecerRaton(new Vector3(740, 360, 0), false);
		Frame();
		Cerca(new Vector3(10 * 100 * Mathf.Tan(30 * Mathf.Deg2Rad) / 360, 0, 0), marca.transform.position);
		Assert.Empty(Llamados("Bala(Clone)"));
		Anfitrion.EstablecerRaton(new Vector3(740, 360, 0), true);
		Esperar(0.5f);
		Assert.InRange(Llamados("Bala(Clone)").Length, 4, 5);
		Assert.Equal(Llamados("Bala(Clone)").Length, Llamados("Boom(Clone)").Length);
		Assert.All(Llamados("Boom(Clone)"), b => Cerca(marca.transform.position, b.transform.position));

		Cerca(new Vector3(1, 0, 1).normalized, mirador.transform.forward);
		Esperar(2);
		Assert.InRange(tembloroso.transform.position.x, 3, 3.01f);
		Assert.InRange(tembloroso.transform.position.z, 7, 7.007f);
		Assert.NotEqual(new Vector3(3, 0, 7), tembloroso.transform.position);
	}
}
