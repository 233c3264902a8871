/*
 * Keeps an enemy's integer hp and runs its death sequence. Awake looks up the PoolManager and
 * GameLogic objects by name, and Start adds the audio sources, so both must run before damage
 * arrives. ApplyDamage lowers hp and, the first time it reaches zero, starts the Dead coroutine.
 * Dead plays effects, pays money by object name and hit zone, waits, then respawns the object and
 * updates the GameLogic kill counts. The muriendo flag spans that coroutine so overlapping hits
 * cannot start a second death.
 */
using System;
using UnityEngine;

[Serializable]
public class DamageManagerIA : MonoBehaviour
{
	public bool activar_efecto_sangre;

	public bool activar_efecto_explosion;

	public AudioClip clip_impact;

	public AudioClip clip_muerte;

	public Collider cabeza_zombie;

	private AudioSource sound_impact;

	private AudioSource sound_muerte;

	public int hp;

	private ObjetoTemporal ScriptRespawnEnemy;

	private PoolManager ScriptPoolManager;

	private GameLogic ScriptGameLogic;

	private IAEnemy ScriptIAEnemy;

	private GUIPartida script_gui_partida;

	/// <summary>
	/// True from the start of Dead until its last line, and guards against starting Dead twice.
	/// </summary>
	private bool muriendo;

	public virtual int GetHp()
	{
		return hp;
	}

	public virtual void SetHp(int valor)
	{
		hp = valor;
	}

	public virtual void Awake()
	{
		ScriptPoolManager = (PoolManager)GameObject.Find("PoolManager").GetComponent(typeof(PoolManager));
		ScriptGameLogic = (GameLogic)GameObject.Find("GameLogic").GetComponent(typeof(GameLogic));
		script_gui_partida = (GUIPartida)GameObject.Find("GameLogic").GetComponent(typeof(GUIPartida));
		ScriptIAEnemy = (IAEnemy)GetComponent(typeof(IAEnemy));
	}

	public virtual void Start()
	{
		if (clip_muerte)
		{
			sound_muerte = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
			sound_muerte.rolloffMode = AudioRolloffMode.Linear;
			sound_muerte.volume = 1f;
			sound_muerte.clip = clip_muerte;
			sound_muerte.loop = false;
			sound_muerte.playOnAwake = false;
		}
		if (clip_impact)
		{
			sound_impact = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
			sound_impact.rolloffMode = AudioRolloffMode.Linear;
			sound_impact.volume = 0.8f;
			sound_impact.clip = clip_impact;
			sound_impact.loop = false;
		}
		ScriptRespawnEnemy = (ObjetoTemporal)GetComponent(typeof(ObjetoTemporal));
	}

	public virtual void ApplyDamage(float damage, string zona)
	{
		// Only enemies in IA_Modo_0 react to hits, and never the object named Enemy_Boss.
		if (ScriptIAEnemy && ScriptIAEnemy.GetTipoIA() == TipoIA.IA_Modo_0 && gameObject.name != "Enemy_Boss")
		{
			StartCoroutine(ScriptIAEnemy.RecibiendoDamage());
		}
		// Fractional damage is truncated: hp 100 and damage 33.7 give 66.
		hp = (int)(hp - damage);
		if (hp <= 0)
		{
			hp = 0;
			// Hits during the death coroutine keep hp at 0 without restarting Dead.
			if (!muriendo)
			{
				StartCoroutine(Dead(zona));
			}
		}
	}

	public virtual System.Collections.IEnumerator Dead(string zona)
	{
		muriendo = true;
		if (activar_efecto_sangre)
		{
			ScriptPoolManager.ActivarEfectoSangre(gameObject);
		}
		if (activar_efecto_explosion)
		{
			ScriptPoolManager.ActivarEfectoExplosion(gameObject);
		}
		if (gameObject.name == "Enemy")
		{
			((Collider)GetComponent(typeof(Collider))).enabled = false;
			if (cabeza_zombie)
			{
				((Collider)cabeza_zombie.GetComponent(typeof(Collider))).enabled = false;
			}
			sound_muerte.PlayOneShot(clip_muerte);
			ScriptIAEnemy.cambiarEstado("muerto");
			// The int overload excludes the upper bound, so this is 0 or 1, a coin flip between
			// the two fall animations.
			int numero_aleatorio = UnityEngine.Random.Range(0, 2);
			if (numero_aleatorio == 0)
			{
				animation.CrossFade("fallBack");
			}
			else
			{
				animation.CrossFade("fallToFace");
			}
			// A hit zone of cabeza pays 200 and shows a headshot message instead of 100.
			if (zona == "cabeza")
			{
				VariablesGlobales.dinero += 200;
				VariablesGlobales.numero_total_enemigos_tipo_1_eliminados++;
				script_gui_partida.MostrarNuevoMensaje("Headshot\n+200", 1f);
			}
			else
			{
				VariablesGlobales.dinero += 100;
				VariablesGlobales.numero_total_enemigos_tipo_1_eliminados++;
				script_gui_partida.MostrarNuevoMensaje("+100", 1f);
			}
			// Values run 0 to 3. One time in four the extra blood effect plays and the respawn
			// follows at once; otherwise it waits 2 seconds.
			numero_aleatorio = UnityEngine.Random.Range(0, 4);
			if (numero_aleatorio == 0)
			{
				ScriptPoolManager.ActivarEfectoSangre1(gameObject);
			}
			else
			{
				yield return new WaitForSeconds(2f);
			}
		}
		else if (gameObject.name == "Enemy_Boss")
		{
			((Collider)GetComponent(typeof(Collider))).enabled = false;
			sound_muerte.PlayOneShot(clip_muerte);
			VariablesGlobales.dinero += 500;
			VariablesGlobales.numero_total_enemigos_tipo_2_eliminados++;
			ScriptIAEnemy.cambiarEstado("muerto");
			animation.CrossFade("death");
			script_gui_partida.MostrarNuevoMensaje("+500", 1f);
			yield return new WaitForSeconds(4f);
		}
		// Reached for every name, with no wait at all if the name is neither Enemy nor Enemy_Boss.
		ScriptRespawnEnemy.Respawn();
		if (gameObject.name == "Enemy")
		{
			ScriptGameLogic.SetNumeroEnemigosTipo1Eliminados(ScriptGameLogic.GetNumeroEnemigosTipo1Eliminados() + 1);
			ScriptGameLogic.ActivarNuevoEnemyTipo1();
		}
		else
		{
			if (gameObject.name == "Enemy_Boss")
			{
				ScriptGameLogic.SetNumeroEnemigosTipo2Eliminados(ScriptGameLogic.GetNumeroEnemigosTipo2Eliminados() + 1);
			}
		}
		// Cleared so a respawned, reused object can die again.
		muriendo = false;
	}
}
