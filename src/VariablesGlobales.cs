/*
 * Holds game-wide state in static fields shared by all scripts without needing an instance: money,
 * enemy and kill counts, wave and challenge numbers, advantage flags, a menu-music switch and a
 * version string.
 */
using System;
using UnityEngine;

[Serializable]
public class VariablesGlobales : MonoBehaviour
{
    [NonSerialized]
    public static int dinero;
    
    [NonSerialized]
    public static int enemigos_en_escena;
    
    [NonSerialized]
    public static int numero_total_enemigos_tipo_1_eliminados;
    
    [NonSerialized]
    public static int numero_total_enemigos_tipo_2_eliminados;
    
    [NonSerialized]
    public static int numero_total_enemigos_tipo_3_eliminados;
    
    [NonSerialized]
    public static int numero_oleada;
    
    [NonSerialized]
    public static int desafio_activo;
    
    [NonSerialized]
    public static int enemigos_eliminados;
    
    /// <summary>
    /// Set by the equipment menu after paying; that menu never resets them.
    /// </summary>
    [NonSerialized]
    public static bool ventaja_0_adquirida;
    
    [NonSerialized]
    public static bool ventaja_1_adquirida;
    
    [NonSerialized]
    public static bool ventaja_2_adquirida;
    
    [NonSerialized]
    public static bool reproducir_musica_menus = true;
    
    [NonSerialized]
    public static string version;
}
