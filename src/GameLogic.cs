/*
 * Runs a wave-based match. Start silences the menu music, resets global money, wave, kill totals
 * and upgrades, sets the wave's enemy totals, and starts two coroutines that spawn regular enemies
 * and bosses through the pool manager at the map corner farthest from the player. Kill counters
 * are written from outside through the setters, and Update compares them with the wave totals.
 * When both match, it announces the wave, advances the global wave number, clears the counters and
 * restarts spawning 20 seconds later. FinalizarPartida shows game over once and then loads the
 * results scene.
 */
using UnityEngine;
using System.Collections;
using System;

public class GameLogic : MonoBehaviour
{
    /// <summary>
    /// Found on the object named "PoolManager"; every spawn in this class goes through it.
    /// </summary>
    private PoolManager ScriptPoolManager;
    /// <summary>
    /// Waypoints for the four map corners. Element 0 of each array is the point measured against
    /// the player, and any element can be picked to spawn at, so each array needs at least one
    /// entry.
    /// </summary>
    public GameObject[] array_waypoints_enemy_esquina_0;
    public GameObject[] array_waypoints_enemy_esquina_1;
    public GameObject[] array_waypoints_enemy_esquina_2;
    public GameObject[] array_waypoints_enemy_esquina_3;
    /// <summary>
    /// Last spawn point chosen; both spawning coroutines share and overwrite it.
    /// </summary>
    private GameObject punto;
    public GameObject punto_activar_helicopteros;
    private float mayor_distancia_player;
    private float distancia_waypoint_al_player;
    /// <summary>
    /// Kept between calls, so the previous winning corner is reused when no corner is farther than
    /// zero from the player.
    /// </summary>
    private int indice_esquina_mas_alejada;
    private GameObject Player;
    /// <summary>
    /// Set on the first FinalizarPartida call so the game-over sequence runs only once.
    /// </summary>
    private bool partida_finalizada;
    /// <summary>
    /// Size of the timed batch of regular enemies for the wave: 15 up to wave 3, 25 after that.
    /// </summary>
    private int numero_base_enemigos_tipo_1;
    /// <summary>
    /// Wave totals set by EstablecerParametrosSiguienteOleada; the wave ends when the kill counters
    /// equal these exactly.
    /// </summary>
    private int numero_total_enemigos_tipo_1;
    private int numero_total_enemigos_tipo_2;
    private int numero_enemigos_tipo_1_en_escena;
    private int numero_enemigos_tipo_2_en_escena;
    /// <summary>
    /// Kills in the current wave, written through the setters and reset to zero between waves.
    /// </summary>
    private int numero_enemigos_tipo_1_eliminados;
    private int numero_enemigos_tipo_2_eliminados;
    /// <summary>
    /// Turns true after the last enemy of the timed batch is activated; from then on
    /// ActivarNuevoEnemyTipo1 caps further spawns.
    /// </summary>
    private bool enemigos_base_tipo_1_activados;
    private AudioSource musica_menu;
    private GUIPartida script_gui_partida;

    /// <summary>
    /// The counter is replaced, not incremented, so callers pass the new count.
    /// </summary>
    public virtual void SetNumeroEnemigosTipo1Eliminados(int n)
    {
        numero_enemigos_tipo_1_eliminados = n;
    }

    public virtual void SetNumeroEnemigosTipo2Eliminados(int n)
    {
        numero_enemigos_tipo_2_eliminados = n;
    }

    public virtual int GetNumeroEnemigosTipo1Eliminados()
    {
        return numero_enemigos_tipo_1_eliminados;
    }

    public virtual int GetNumeroEnemigosTipo2Eliminados()
    {
        return numero_enemigos_tipo_2_eliminados;
    }

    public virtual void Awake()
    {
        // Resolved in Awake so both references are ready before Start and Update use them;
        // GUIPartida must sit on this same object.
        ScriptPoolManager = (PoolManager)GameObject.Find("PoolManager").GetComponent(typeof(PoolManager));
        script_gui_partida = (GUIPartida)GetComponent(typeof(GUIPartida));
    }

    public virtual void Start()
    {
        GameObject objeto_musica = GameObject.FindGameObjectWithTag("ObjetoMusicaFondo");
        // The background music source is only disabled when an object with that tag exists.
        if(objeto_musica)
        {
            musica_menu = (AudioSource)objeto_musica.GetComponent(typeof(AudioSource));
            musica_menu.enabled = false;
        }
        // MusicaFondo reads this flag each frame and keeps its source muted while it is false.
        VariablesGlobales.reproducir_musica_menus = false;
        VariablesGlobales.dinero = 0;
        VariablesGlobales.numero_oleada = 1;
        VariablesGlobales.numero_total_enemigos_tipo_1_eliminados = 0;
        VariablesGlobales.numero_total_enemigos_tipo_2_eliminados = 0;
        VariablesGlobales.ventaja_0_adquirida = false;
        VariablesGlobales.ventaja_1_adquirida = false;
        VariablesGlobales.ventaja_2_adquirida = false;
        // The corner search measures from this object, so it must be found before the spawning
        // coroutines run.
        Player = GameObject.FindGameObjectWithTag("Player");
        // The wave totals must be set before the coroutines start, because ActivarTitanes bounds
        // its loop by the boss total.
        EstablecerParametrosSiguienteOleada();
        StartCoroutine(ActivarNumeroBaseEnemigosTipo1());
        StartCoroutine(ActivarTitanes());
    }

    public virtual void Update()
    {
        // Equality is exact, so wave 3 ends only at 30 regular and 1 boss kill. Clearing the
        // counters below keeps this from firing again on the next frame.
        if(numero_enemigos_tipo_1_eliminados == numero_total_enemigos_tipo_1 && numero_enemigos_tipo_2_eliminados == numero_total_enemigos_tipo_2)
        {
            // The message is built before the increment, so it shows the number of the wave just
            // finished.
            script_gui_partida.MostrarNuevoMensaje((("WAVE " + VariablesGlobales.numero_oleada) + " COMPLETED"), 1f);
            // Advanced before the 20-second wait so ActivarSiguienteOleada sets up the totals for
            // the new wave.
            VariablesGlobales.numero_oleada++;
            ResetearParametros();
            StartCoroutine(ActivarSiguienteOleada(20f));
        }
    }

    public virtual System.Collections.IEnumerator FinalizarPartida()
    {
        if(!partida_finalizada)
        {
            {
                partida_finalizada = true;
                script_gui_partida.MostrarNuevoMensaje("GAME OVER", 1f);
                // Leaves the message on screen for 3 seconds before the results scene replaces
                // this one.
                yield return new WaitForSeconds(3f);
                Application.LoadLevel("Escena_Resultado_Partida");
            }
        }
    }

    public virtual void ResetearParametros()
    {
        numero_enemigos_tipo_1_eliminados = 0;
        numero_enemigos_tipo_2_eliminados = 0;
        // Clearing this lets the next wave's timed batch spawn without the cap in
        // ActivarNuevoEnemyTipo1.
        enemigos_base_tipo_1_activados = false;
    }

    /// <summary>
    /// t is the pause in seconds before the next wave's totals are set and both spawning coroutines
    /// start again.
    /// </summary>
    public virtual System.Collections.IEnumerator ActivarSiguienteOleada(float t)
    {
        {
            yield return new WaitForSeconds(t);
            EstablecerParametrosSiguienteOleada();
            StartCoroutine(ActivarNumeroBaseEnemigosTipo1());
            StartCoroutine(ActivarTitanes());
        }
    }

    /// <summary>
    /// Maps the global wave number to the wave's totals, with waves 1 to 9 fixed; wave 7, for
    /// example, gets 40 regular enemies and 2 bosses. A wave number below 1 matches no branch and
    /// keeps the previous totals.
    /// </summary>
    public virtual void EstablecerParametrosSiguienteOleada()
    {
        if(VariablesGlobales.numero_oleada == 1)
        {
            numero_total_enemigos_tipo_1 = 20;
            numero_total_enemigos_tipo_2 = 0;
        }
        else
        {
            if(VariablesGlobales.numero_oleada == 2)
            {
                numero_total_enemigos_tipo_1 = 25;
                numero_total_enemigos_tipo_2 = 0;
            }
            else
            {
                if(VariablesGlobales.numero_oleada == 3)
                {
                    numero_total_enemigos_tipo_1 = 30;
                    numero_total_enemigos_tipo_2 = 1;
                }
                else
                {
                    if(VariablesGlobales.numero_oleada == 4)
                    {
                        numero_total_enemigos_tipo_1 = 30;
                        numero_total_enemigos_tipo_2 = 0;
                    }
                    else
                    {
                        if(VariablesGlobales.numero_oleada == 5)
                        {
                            numero_total_enemigos_tipo_1 = 30;
                            numero_total_enemigos_tipo_2 = 1;
                        }
                        else
                        {
                            if(VariablesGlobales.numero_oleada == 6)
                            {
                                numero_total_enemigos_tipo_1 = 40;
                                numero_total_enemigos_tipo_2 = 0;
                            }
                            else
                            {
                                if(VariablesGlobales.numero_oleada == 7)
                                {
                                    numero_total_enemigos_tipo_1 = 40;
                                    numero_total_enemigos_tipo_2 = 2;
                                }
                                else
                                {
                                    if(VariablesGlobales.numero_oleada == 8)
                                    {
                                        numero_total_enemigos_tipo_1 = 40;
                                        numero_total_enemigos_tipo_2 = 0;
                                    }
                                    else
                                    {
                                        if(VariablesGlobales.numero_oleada == 9)
                                        {
                                            numero_total_enemigos_tipo_1 = 40;
                                            numero_total_enemigos_tipo_2 = 0;
                                        }
                                        else
                                        {
                                            if(VariablesGlobales.numero_oleada > 9)
                                            {
                                                numero_total_enemigos_tipo_1 = 40;
                                                // The integer overload of Random.Range excludes the
                                                // upper bound, so waves above 9 get 0, 1 or 2
                                                // bosses.
                                                numero_total_enemigos_tipo_2 = UnityEngine.Random.Range(0, 3);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// After 5 seconds, activates the timed batch one enemy per second, so wave 2 makes 15 calls
    /// over about 15 seconds.
    /// </summary>
    public virtual System.Collections.IEnumerator ActivarNumeroBaseEnemigosTipo1()
    {
        {
            yield return new WaitForSeconds(5f);
            if(VariablesGlobales.numero_oleada <= 3)
            {
                numero_base_enemigos_tipo_1 = 15;
            }
            else
            {
                if(VariablesGlobales.numero_oleada > 3)
                {
                    numero_base_enemigos_tipo_1 = 25;
                }
            }
            {
                int i = 0;
                for(; i < numero_base_enemigos_tipo_1; i++)
                {
                    {
                        yield return new WaitForSeconds(1f);
                        ActivarNuevoEnemyTipo1();
                        // i reaches numero_base_enemigos_tipo_1 - 1 only on the last pass, so the
                        // flag is set after the final call.
                        if(i == (numero_base_enemigos_tipo_1 - 1))
                        {
                            enemigos_base_tipo_1_activados = true;
                        }
                    }
                }
            }
        }
    }

    public virtual void ActivarNuevoEnemyTipo1()
    {
        // Before the batch completes, every call spawns. After it, a call spawns only while kills
        // stay at or below total minus batch size. In wave 4 that is 30 - 25 = 5, so spawning
        // stops once 6 regular enemies are dead.
        if(numero_enemigos_tipo_1_eliminados <= (numero_total_enemigos_tipo_1 - numero_base_enemigos_tipo_1) || !enemigos_base_tipo_1_activados)
        {
            punto = CalcularWaypointEsquinaMayorDistanciaPlayer();
            // The second argument grows by 50 per wave, for example 750 in wave 3.
            ScriptPoolManager.ActivarEnemy(punto, 600 + (VariablesGlobales.numero_oleada * 50));
        }
    }

    /// <summary>
    /// Spawns one boss every 5 seconds until the wave's boss total is reached. With a total of 0,
    /// the loop body never runs.
    /// </summary>
    public virtual System.Collections.IEnumerator ActivarTitanes()
    {
        {
            {
                int i = 0;
                for(; i < numero_total_enemigos_tipo_2; i++)
                {
                    {
                        yield return new WaitForSeconds(5f);
                        punto = CalcularWaypointEsquinaMayorDistanciaPlayer();
                        // The second argument is 10000 plus 1000 per wave, for example 13000 in
                        // wave 3.
                        ScriptPoolManager.ActivarEnemyBoss(punto, 10000 + (VariablesGlobales.numero_oleada * 1000));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Measures the player's distance to element 0 of each corner array, keeps the farthest corner,
    /// and returns a random waypoint from that corner's array.
    /// </summary>
    public virtual GameObject CalcularWaypointEsquinaMayorDistanciaPlayer()
    {
        // Reset on each call so a distance from an earlier call cannot beat the current corners.
        mayor_distancia_player = 0;
        GameObject resultado = null;
        {
            int esquina = 0;
            for(; esquina < 4; esquina++)
            {
                if(esquina == 0)
                {
                    distancia_waypoint_al_player = Vector3.Distance(Player.transform.position, array_waypoints_enemy_esquina_0[0].transform.position);
                }
                else
                {
                    if(esquina == 1)
                    {
                        distancia_waypoint_al_player = Vector3.Distance(Player.transform.position, array_waypoints_enemy_esquina_1[0].transform.position);
                    }
                    else
                    {
                        if(esquina == 2)
                        {
                            distancia_waypoint_al_player = Vector3.Distance(Player.transform.position, array_waypoints_enemy_esquina_2[0].transform.position);
                        }
                        else
                        {
                            if(esquina == 3)
                            {
                                distancia_waypoint_al_player = Vector3.Distance(Player.transform.position, array_waypoints_enemy_esquina_3[0].transform.position);
                            }
                        }
                    }
                }
                // Only a strictly larger distance replaces the best, so a tie keeps the
                // lower-numbered corner.
                if(distancia_waypoint_al_player > mayor_distancia_player)
                {
                    indice_esquina_mas_alejada = esquina;
                    mayor_distancia_player = distancia_waypoint_al_player;
                }
            }
        }
        if(indice_esquina_mas_alejada == 0)
        {
            // The integer Random.Range excludes Length, so any index from 0 to Length - 1 can be
            // picked.
            resultado = array_waypoints_enemy_esquina_0[UnityEngine.Random.Range(0, array_waypoints_enemy_esquina_0.Length)];
        }
        else
        {
            if(indice_esquina_mas_alejada == 1)
            {
                resultado = array_waypoints_enemy_esquina_1[UnityEngine.Random.Range(0, array_waypoints_enemy_esquina_1.Length)];
            }
            else
            {
                if(indice_esquina_mas_alejada == 2)
                {
                    resultado = array_waypoints_enemy_esquina_2[UnityEngine.Random.Range(0, array_waypoints_enemy_esquina_2.Length)];
                }
                else
                {
                    if(indice_esquina_mas_alejada == 3)
                    {
                        resultado = array_waypoints_enemy_esquina_3[UnityEngine.Random.Range(0, array_waypoints_enemy_esquina_3.Length)];
                    }
                }
            }
        }
        return resultado;
    }
}
