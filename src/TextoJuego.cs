/*
 * Keeps every user-facing text of the game in two languages and exposes the active one through
 * static string fields. Each array holds the Spanish text at index 0 and the English text at index
 * 1; the matching string field starts out as the Spanish entry and is reassigned from the arrays
 * by EstablecerIdioma, which picks the index from the device's system language. Other scripts read
 * the string fields, so they get the chosen language only if they read after that call.
 */
using System;
using UnityEngine;

/// <summary>
/// All members are static, so the texts can be read without this component being in any scene; no
/// member uses an instance.
/// </summary>
[Serializable]
public class TextoJuego : MonoBehaviour
{
    /// <summary>
    /// Index into every array below: 0 for Spanish, 1 for English. Stays 0 until EstablecerIdioma
    /// runs, matching the Spanish values the string fields start with. Writing it directly does not
    /// change the string fields; only EstablecerIdioma applies it.
    /// </summary>
    [NonSerialized]
    public static int indice_idioma;
    
    /// <summary>
    /// Every array needs at least two entries, since index 1 is read whenever the system language
    /// is not Spanish. To add a language, extend each array at the same index and change the index
    /// choice in EstablecerIdioma.
    /// </summary>
    [NonSerialized]
    public static string[] array_titulo_menu_principal = {"Drift EVO", "Drift EVO"};
    [NonSerialized]
    public static string[] array_resumen_prueba_gymcana = {"Resumen prueba Gymkhana", "Summary Gymkhana test"};
    [NonSerialized]
    public static string[] array_ajustes_control = {"Ajustes de Control", "Control settings"};
    [NonSerialized]
    public static string[] array_opciones = {"Opciones", "Options"};
    [NonSerialized]
    public static string[] array_opciones_carrera = {"Opciones de Carrera", "Race options"};
    [NonSerialized]
    public static string[] array_logros_y_estadisticas = {"Logros", "Achievements"};
    [NonSerialized]
    public static string[] array_configuracion_parrilla = {"Configuracion Parrilla", "Grid configuration"};
    [NonSerialized]
    public static string[] array_reglajes_caja_cambios = {"Reglajes Caja Cambios", "GearBox Setting"};
    [NonSerialized]
    public static string[] array_politica_de_privacidad = {"Politica de privacidad", "Privacy policy"};
    [NonSerialized]
    public static string[] array_boton_configuracion_parrilla = {"Editor pilotos mundial Rally", "Grid configuration"};
    [NonSerialized]
    public static string[] array_boton_reglajes_caja_cambios = {"Reglajes caja de cambios", "Gearbox setting"};
    [NonSerialized]
    public static string[] array_boton_salir = {"Salir", "Exit"};
    [NonSerialized]
    public static string[] array_boton_continuar = {"Continuar", "Continue"};
    [NonSerialized]
    public static string[] array_boton_guardar_configuracion = {"Guardar configuracion", "Save setting"};
    [NonSerialized]
    public static string[] array_boton_menu_principal = {"Menu Principal", "Main Menu"};
    [NonSerialized]
    public static string[] array_boton_comenzar_partida = {"Iniciar Drifting", "Start Drifting"};
    [NonSerialized]
    public static string[] array_velocidad_maxima = {"Velocidad maxima", "Top speed"};
    [NonSerialized]
    public static string[] array_caja_cambios = {"Caja Cambios", "Gear Box"};
    [NonSerialized]
    public static string[] array_potencia = {"Potencia", "Engine power"};
    [NonSerialized]
    public static string[] array_aerodinamica = {"Aerodinamica", "Aerodinamic"};
    [NonSerialized]
    public static string[] array_botones = {"Botones", "Buttons"};
    [NonSerialized]
    public static string[] array_acelerometro = {"Acelerometro", "Accelerometer"};
    [NonSerialized]
    public static string[] array_volante = {"Volante", "Steering wheel"};
    [NonSerialized]
    public static string[] array_final_carrera = {"Final!!", "Finish!!"};
    [NonSerialized]
    public static string[] array_cargando = {"Cargando...", "Loading..."};
    [NonSerialized]
    public static string[] array_presenta = {"Presenta", "Presents"};
    [NonSerialized]
    public static string[] array_experiencia = {"Experiencia", "EXP"};
    [NonSerialized]
    public static string[] array_experiencia_ganada = {"Experiencia ganada", "EXP won"};
    [NonSerialized]
    public static string[] array_experiencia_total = {"Experiencia total", "Total EXP"};
    [NonSerialized]
    public static string[] array_descalificado = {"Descalificado", "Disqualified"};
    [NonSerialized]
    public static string[] array_restaurar_configuracion = {"Restaurar", "Restore"};
    /// <summary>
    /// The Spanish entry contains a line break that the English entry lacks.
    /// </summary>
    [NonSerialized]
    public static string[] array_ayuda_direccion = {"Asistencia en la \ndireccion", "Steering Assist"};
    [NonSerialized]
    public static string[] array_marcha = {"Marcha", "Gear"};
    [NonSerialized]
    public static string[] array_tiempo = {"Tiempo", "Time"};
    [NonSerialized]
    public static string[] array_tiempo_limite = {"Tiempo limite", "Time limit"};
    /// <summary>
    /// Both entries are two-line messages whose second line gives the duration.
    /// </summary>
    [NonSerialized]
    public static string[] array_mensaje_powerup = {"POTENCIA DEL MOTOR + 50 CV\n30 Segundos", "POWER ENGINE + 50 HP\n30 Seconds"};
    [NonSerialized]
    public static string[] array_balizas = {"Balizas", "Beacons"};
    [NonSerialized]
    public static string[] array_completado = {"Completado", "Completed"};
    [NonSerialized]
    public static string[] array_boton_aceptar = {"Aceptar", "Accept"};
    [NonSerialized]
    public static string[] array_boton_mas_info = {"Mas info", "More info"};
    /// <summary>
    /// Built by concatenating pieces so each sentence part sits on its own line; the blank line
    /// comes from the double line break before the second sentence. All pieces are constants, so
    /// the result is one fixed string per language.
    /// </summary>
    [NonSerialized]
    public static string[] array_texto_aviso_cookies = {(("En esta aplicación se usan identificadores de dispositivo" + "\npara personalizar el contenido y los anuncios.") + "\n\nAdemás, compartimos estos identificadores y" + "\notra información sobre su dispositivo con nuestros" + "\npartners de publicidad."), (("In this application device identifiers" + "\nare used to personalize content and ads.") + "\n\nWe also share these identifiers and" + "\n other information on your device with our" + "\nadvertising partners.")};
    [NonSerialized]
    public static string[] array_carreras_disputadas = {"Numero Carreras", "Race number"};
    [NonSerialized]
    public static string[] array_carreras_con_tres_estrellas_conseguidas = {"3 Estrellas", "3 Stars"};
    [NonSerialized]
    public static string[] array_carreras_con_dos_estrellas_conseguidas = {"2 Estrellas", "2 Stars"};
    [NonSerialized]
    public static string[] array_carreras_con_una_estrellas_conseguidas = {"1 Estrellas", "1 Stars"};
    [NonSerialized]
    public static string[] array_carreras_con_cero_estrellas_conseguidas = {"0 Estrellas", "0 Stars"};
    [NonSerialized]
    public static string[] array_estrellas_totales_conseguidas = {"Total Estrellas", "Total Stars"};
    [NonSerialized]
    public static string[] array_categoria_piloto = {"Puntuacion del Piloto", "Pilot average"};
    
    /// <summary>
    /// C# runs static initializers in textual order, so the arrays above are already filled when
    /// these fields read index 0; moving a string field above its array would make it read a null
    /// array and fail type initialization.
    /// </summary>
    [NonSerialized]
    public static string titulo_menu_principal = array_titulo_menu_principal[0];
    [NonSerialized]
    public static string resumen_prueba_gymcana = array_resumen_prueba_gymcana[0];
    [NonSerialized]
    public static string ajustes_control = array_ajustes_control[0];
    [NonSerialized]
    public static string opciones = array_opciones[0];
    [NonSerialized]
    public static string opciones_carrera = array_opciones_carrera[0];
    [NonSerialized]
    public static string logros_y_estadisticas = array_logros_y_estadisticas[0];
    [NonSerialized]
    public static string configuracion_parrilla = array_configuracion_parrilla[0];
    [NonSerialized]
    public static string reglajes_caja_cambios = array_reglajes_caja_cambios[0];
    [NonSerialized]
    public static string politica_de_privacidad = array_politica_de_privacidad[0];
    [NonSerialized]
    public static string boton_configuracion_parrilla = array_boton_configuracion_parrilla[0];
    [NonSerialized]
    public static string boton_reglajes_caja_cambios = array_boton_reglajes_caja_cambios[0];
    [NonSerialized]
    public static string boton_salir = array_boton_salir[0];
    [NonSerialized]
    public static string boton_continuar = array_boton_continuar[0];
    [NonSerialized]
    public static string boton_guardar_configuracion = array_boton_guardar_configuracion[0];
    [NonSerialized]
    public static string boton_menu_principal = array_boton_menu_principal[0];
    [NonSerialized]
    public static string boton_comenzar_partida = array_boton_comenzar_partida[0];
    [NonSerialized]
    public static string velocidad_maxima = array_velocidad_maxima[0];
    [NonSerialized]
    public static string caja_cambios = array_caja_cambios[0];
    [NonSerialized]
    public static string potencia = array_potencia[0];
    [NonSerialized]
    public static string aerodinamica = array_aerodinamica[0];
    [NonSerialized]
    public static string botones = array_botones[0];
    [NonSerialized]
    public static string acelerometro = array_acelerometro[0];
    [NonSerialized]
    public static string volante = array_volante[0];
    [NonSerialized]
    public static string final_carrera = array_final_carrera[0];
    [NonSerialized]
    public static string cargando = array_cargando[0];
    [NonSerialized]
    public static string presenta = array_presenta[0];
    [NonSerialized]
    public static string experiencia = array_experiencia[0];
    [NonSerialized]
    public static string experiencia_ganada = array_experiencia_ganada[0];
    [NonSerialized]
    public static string experiencia_total = array_experiencia_total[0];
    [NonSerialized]
    public static string descalificado = array_descalificado[0];
    [NonSerialized]
    public static string restaurar_configuracion = array_restaurar_configuracion[0];
    [NonSerialized]
    public static string ayuda_direccion = array_ayuda_direccion[0];
    [NonSerialized]
    public static string marcha = array_marcha[0];
    [NonSerialized]
    public static string tiempo = array_tiempo[0];
    [NonSerialized]
    public static string tiempo_limite = array_tiempo_limite[0];
    [NonSerialized]
    public static string mensaje_powerup = array_mensaje_powerup[0];
    [NonSerialized]
    public static string balizas = array_balizas[0];
    [NonSerialized]
    public static string completado = array_completado[0];
    [NonSerialized]
    public static string boton_aceptar = array_boton_aceptar[0];
    [NonSerialized]
    public static string boton_mas_info = array_boton_mas_info[0];
    [NonSerialized]
    public static string texto_aviso_cookies = array_texto_aviso_cookies[0];
    [NonSerialized]
    public static string carreras_disputadas = array_carreras_disputadas[0];
    [NonSerialized]
    public static string carreras_con_tres_estrellas_conseguidas = array_carreras_con_tres_estrellas_conseguidas[0];
    [NonSerialized]
    public static string carreras_con_dos_estrellas_conseguidas = array_carreras_con_dos_estrellas_conseguidas[0];
    [NonSerialized]
    public static string carreras_con_una_estrellas_conseguidas = array_carreras_con_una_estrellas_conseguidas[0];
    [NonSerialized]
    public static string carreras_con_cero_estrellas_conseguidas = array_carreras_con_cero_estrellas_conseguidas[0];
    [NonSerialized]
    public static string estrellas_totales_conseguidas = array_estrellas_totales_conseguidas[0];
    /// <summary>
    /// Last field; any new text needs an array above, a field here and a line in EstablecerIdioma,
    /// or it stays Spanish on every device.
    /// </summary>
    [NonSerialized]
    public static string categoria_piloto = array_categoria_piloto[0];
    
    /// <summary>
    /// Chooses the language from Application.systemLanguage: only Spanish gives index 0, and every
    /// other language, including Unknown, falls back to English. It then copies the matching entry
    /// of each array into its field. Strings other scripts copied before the call keep their old
    /// text, since reassigning a static field does not change earlier copies of the reference.
    /// </summary>
    public static void EstablecerIdioma()
    {
        // Example: a Catalan or Basque device is not SystemLanguage.Spanish, so it gets the
        // English texts.
        if(Application.systemLanguage == SystemLanguage.Spanish)
        {
            indice_idioma = 0;
        }
        else
        {
            indice_idioma = 1;
        }
        // Each line pairs one field with its array; a field without a line here keeps the Spanish
        // text it was initialized with.
        titulo_menu_principal = array_titulo_menu_principal[indice_idioma];
        resumen_prueba_gymcana = array_resumen_prueba_gymcana[indice_idioma];
        ajustes_control = array_ajustes_control[indice_idioma];
        opciones = array_opciones[indice_idioma];
        opciones_carrera = array_opciones_carrera[indice_idioma];
        logros_y_estadisticas = array_logros_y_estadisticas[indice_idioma];
        configuracion_parrilla = array_configuracion_parrilla[indice_idioma];
        reglajes_caja_cambios = array_reglajes_caja_cambios[indice_idioma];
        politica_de_privacidad = array_politica_de_privacidad[indice_idioma];
        boton_configuracion_parrilla = array_boton_configuracion_parrilla[indice_idioma];
        boton_reglajes_caja_cambios = array_boton_reglajes_caja_cambios[indice_idioma];
        boton_salir = array_boton_salir[indice_idioma];
        boton_continuar = array_boton_continuar[indice_idioma];
        boton_guardar_configuracion = array_boton_guardar_configuracion[indice_idioma];
        boton_menu_principal = array_boton_menu_principal[indice_idioma];
        boton_comenzar_partida = array_boton_comenzar_partida[indice_idioma];
        velocidad_maxima = array_velocidad_maxima[indice_idioma];
        caja_cambios = array_caja_cambios[indice_idioma];
        potencia = array_potencia[indice_idioma];
        aerodinamica = array_aerodinamica[indice_idioma];
        botones = array_botones[indice_idioma];
        acelerometro = array_acelerometro[indice_idioma];
        volante = array_volante[indice_idioma];
        final_carrera = array_final_carrera[indice_idioma];
        cargando = array_cargando[indice_idioma];
        presenta = array_presenta[indice_idioma];
        experiencia = array_experiencia[indice_idioma];
        experiencia_ganada = array_experiencia_ganada[indice_idioma];
        experiencia_total = array_experiencia_total[indice_idioma];
        descalificado = array_descalificado[indice_idioma];
        restaurar_configuracion = array_restaurar_configuracion[indice_idioma];
        ayuda_direccion = array_ayuda_direccion[indice_idioma];
        marcha = array_marcha[indice_idioma];
        tiempo = array_tiempo[indice_idioma];
        tiempo_limite = array_tiempo_limite[indice_idioma];
        mensaje_powerup = array_mensaje_powerup[indice_idioma];
        balizas = array_balizas[indice_idioma];
        completado = array_completado[indice_idioma];
        boton_aceptar = array_boton_aceptar[indice_idioma];
        boton_mas_info = array_boton_mas_info[indice_idioma];
        // The consent notice follows the same rule as every other text: English unless the system
        // language is Spanish.
        texto_aviso_cookies = array_texto_aviso_cookies[indice_idioma];
        carreras_disputadas = array_carreras_disputadas[indice_idioma];
        carreras_con_tres_estrellas_conseguidas = array_carreras_con_tres_estrellas_conseguidas[indice_idioma];
        carreras_con_dos_estrellas_conseguidas = array_carreras_con_dos_estrellas_conseguidas[indice_idioma];
        carreras_con_una_estrellas_conseguidas = array_carreras_con_una_estrellas_conseguidas[indice_idioma];
        carreras_con_cero_estrellas_conseguidas = array_carreras_con_cero_estrellas_conseguidas[indice_idioma];
        estrellas_totales_conseguidas = array_estrellas_totales_conseguidas[indice_idioma];
        // The method can be called again at any time; it recomputes the index and rewrites every
        // field, so repeated calls give the same result for the same system language.
        categoria_piloto = array_categoria_piloto[indice_idioma];
    }
}
