/*
 * Runs the in-game equipment shop: a touch that begins on a button pays for the item at once and
 * marks it pending, and the purchase takes effect only on a later frame when no finger is on the
 * screen. Update handles both phases through two else-if chains, while DesbloqueoArmasEXP decides
 * from saved experience which weapon slots can be bought and which lock labels show. SetActivar
 * opens or closes the menu object and refreshes the advantage marks. The player's DisparoSelectivo
 * component, found in Awake, receives refills and weapon changes. Money and advantage flags live
 * in VariablesGlobales, so other scripts see them at once.
 */
using System;
using UnityEngine;

[Serializable]
public class SeleccionarEquipo : MonoBehaviour
{
    /// <summary>
    /// Weapon buttons, indexed like the weapon numbers later passed to CambiarArma; the page arrows
    /// address entries 0 to 5 directly, so at least six are needed, and at most ten fit the two
    /// bool arrays sized in Awake.
    /// </summary>
    public GUITexture[] array_botones_armas_menu;
    public GUITexture boton_recarga_municion_menu;
    public GUITexture boton_granadas_menu;
    public GUITexture boton_torretas_menu;
    public GUITexture boton_claymores_menu;
    public GUITexture boton_ventaja_0_menu;
    public GUITexture boton_ventaja_1_menu;
    public GUITexture boton_ventaja_2_menu;
    /// <summary>
    /// Each arrow toggles between page 0 (buttons 0-2) and page 1 (buttons 3-5), so either arrow
    /// flips the page.
    /// </summary>
    public GUITexture boton_flecha_derecha;
    public GUITexture boton_flecha_izquierda;
    /// <summary>
    /// Lock labels shown over weapon slots 2 to 5 while the saved experience is too low for them;
    /// DesbloqueoArmasEXP sets them.
    /// </summary>
    public GameObject letrero_exp_arma_2;
    public GameObject letrero_exp_arma_3;
    public GameObject letrero_exp_arma_4;
    public GameObject letrero_exp_arma_5;
    /// <summary>
    /// Marks for advantages already bought, refreshed from VariablesGlobales each time the menu
    /// opens.
    /// </summary>
    public GameObject marca_ventaja_0;
    public GameObject marca_ventaja_1;
    public GameObject marca_ventaja_2;
    
    /// <summary>
    /// Pending flags, one per button; each is acted on and cleared in the release phase of Update.
    /// </summary>
    private bool[] array_botones_armas_menu_pulsado;
    private bool boton_recarga_municion_menu_pulsado;
    private bool boton_granadas_menu_pulsado;
    private bool boton_torretas_menu_pulsado;
    private bool boton_claymores_menu_pulsado;
    private bool boton_ventaja_0_pulsado;
    private bool boton_ventaja_1_pulsado;
    private bool boton_ventaja_2_pulsado;
    private bool boton_flecha_derecha_pulsado;
    private bool boton_flecha_izquierda_pulsado;
    /// <summary>
    /// Current weapon page, only ever 0 or 1: 0 shows buttons 0-2, 1 shows buttons 3-5.
    /// </summary>
    private int contador;
    /// <summary>
    /// Which weapon slots may be bought; DesbloqueoArmasEXP only ever sets entries to true.
    /// </summary>
    private bool[] array_armas_disponibles;
    private bool mostrar_menu;
    private GameObject player;
    public GameObject menu;
    private bool permitir_acceso_equipo;
    /// <summary>
    /// True while the menu is open; read through GetSeleccionandoEquipo.
    /// </summary>
    private bool seleccionando_equipo;
    private bool cargando_escena;
    private AudioSource efecto_sonido_boton;
    private Vector2 input_position;
    private DisparoSelectivo script_disparo_selectivo;
    /// <summary>
    /// Fetched again on every ammo refill, since the active weapon can change between refills.
    /// </summary>
    private GunStatus script_gun_status;
    
    public virtual bool GetSeleccionandoEquipo()
    {
        return seleccionando_equipo;
    }
    
    public virtual void Awake()
    {
        // Awake needs an object named Player with a DisparoSelectivo component in the scene;
        // without the object, the GetComponent call below throws.
        efecto_sonido_boton = (AudioSource)GetComponent(typeof(AudioSource));
        player = GameObject.Find("Player");
        script_disparo_selectivo = (DisparoSelectivo)player.GetComponent(typeof(DisparoSelectivo));
        // Ten slots each; indexes come from the weapon button array, which must not be longer.
        array_botones_armas_menu_pulsado = new bool[10];
        array_armas_disponibles = new bool[10];
        // contador is still 0 here, so the lock labels of the first page are set up.
        DesbloqueoArmasEXP();
    }
    
    public virtual void Update()
    {
        // Keeps the flag false when the menu object was deactivated by something other than
        // SetActivar.
        if(menu.activeInHierarchy == false)
        {
            seleccionando_equipo = false;
        }
        int toque;
        int boton_arma;
        // Only touches that begin this frame are tested; each is matched against the buttons in a
        // fixed priority order and the first hit wins, except that the weapon buttons are all
        // checked together in one loop at the end.
        for(toque = 0; toque < Input.touchCount; toque++)
        {
            if(Input.GetTouch(toque).phase == TouchPhase.Began)
            {
                input_position = Input.GetTouch(toque).position;
                // Each check also requires the button's object to be active in the hierarchy, so a
                // button switched off, such as those of the hidden weapon page, ignores touches.
                // The ammo refill costs nothing.
                if(boton_recarga_municion_menu.HitTest(input_position) && boton_recarga_municion_menu.gameObject.activeInHierarchy == true)
                {
                    boton_recarga_municion_menu_pulsado =  true;
                }
                else
                {
                    // Grenades cost 2000, only while fewer than 4 are held. Example: with 2500
                    // money and 1 grenade, money drops to 500 now and the count becomes 4 on
                    // release.
                    if(boton_granadas_menu.HitTest(input_position) && boton_granadas_menu.gameObject.activeInHierarchy == true && VariablesGlobales.dinero >= 2000 && script_disparo_selectivo.GetMunicionGranadas() < 4 && boton_granadas_menu_pulsado == false)
                    {
                        boton_granadas_menu_pulsado =  true;
                        // Money is taken here, at touch start. The refill itself happens later,
                        // when every finger has lifted; until then the button cannot be bought again.
                        VariablesGlobales.dinero -= 2000;
                    }
                    else
                    {
                        // Claymores cost 2000, only while fewer than 10 are held; refilled to 10
                        // on release.
                        if(boton_claymores_menu.HitTest(input_position) && boton_claymores_menu.gameObject.activeInHierarchy == true && VariablesGlobales.dinero >= 2000 && script_disparo_selectivo.GetMunicionClaymores() < 10 && boton_claymores_menu_pulsado == false)
                        {
                            boton_claymores_menu_pulsado =  true;
                            VariablesGlobales.dinero -= 2000;
                        }
                        else
                        {
                            // Turrets cost 5000, at most two bought in total; the bought count
                            // rises only on release, so until then the pending flag is what stops
                            // a third purchase.
                            if(boton_torretas_menu.HitTest(input_position) && boton_torretas_menu.gameObject.activeInHierarchy == true && VariablesGlobales.dinero >= 5000 && script_disparo_selectivo.GetTorretasCompradas() < 2 && boton_torretas_menu_pulsado == false)
                            {
                                boton_torretas_menu_pulsado =  true;
                                VariablesGlobales.dinero -= 5000;
                            }
                            else
                            {
                                // Advantages cost 10000 each and, unlike the other items, are
                                // marked acquired right here; the release step only clears the
                                // pending flag.
                                if(boton_ventaja_0_menu.HitTest(input_position) && boton_ventaja_0_menu.gameObject.activeInHierarchy == true && VariablesGlobales.dinero >= 10000 && VariablesGlobales.ventaja_0_adquirida == false)
                                {
                                    boton_ventaja_0_pulsado =  true;
                                    VariablesGlobales.ventaja_0_adquirida = true;
                                    VariablesGlobales.dinero -= 10000;
                                }
                                else
                                {
                                    if(boton_ventaja_1_menu.HitTest(input_position) && boton_ventaja_1_menu.gameObject.activeInHierarchy == true && VariablesGlobales.dinero >= 10000 && VariablesGlobales.ventaja_1_adquirida == false)
                                    {
                                        boton_ventaja_1_pulsado =  true;
                                        VariablesGlobales.ventaja_1_adquirida = true;
                                        VariablesGlobales.dinero -= 10000;
                                    }
                                    else
                                    {
                                        if(boton_ventaja_2_menu.HitTest(input_position) && boton_ventaja_2_menu.gameObject.activeInHierarchy == true && VariablesGlobales.dinero >= 10000 && VariablesGlobales.ventaja_2_adquirida == false)
                                        {
                                            boton_ventaja_2_pulsado =  true;
                                            VariablesGlobales.ventaja_2_adquirida = true;
                                            VariablesGlobales.dinero -= 10000;
                                        }
                                        else
                                        {
                                            // Arrows cost nothing and change the page only on
                                            // release.
                                            if(boton_flecha_derecha.HitTest(input_position) && boton_flecha_derecha.gameObject.activeInHierarchy == true)
                                            {
                                                boton_flecha_derecha_pulsado =  true;
                                            }
                                            else
                                            {
                                                if(boton_flecha_izquierda.HitTest(input_position) && boton_flecha_izquierda.gameObject.activeInHierarchy == true)
                                                {
                                                    boton_flecha_izquierda_pulsado =  true;
                                                }
                                                else
                                                {
                                                    // Weapons cost 5000, only for slots unlocked by
                                                    // experience; every weapon button is tested rather
                                                    // than stopping at the first hit.
                                                    for(boton_arma = 0; boton_arma < array_botones_armas_menu.Length; boton_arma++)
                                                    {
                                                        if(array_botones_armas_menu[boton_arma].HitTest(input_position) && array_botones_armas_menu[boton_arma].gameObject.activeInHierarchy == true && array_armas_disponibles[boton_arma] && VariablesGlobales.dinero >= 5000 && array_botones_armas_menu_pulsado[boton_arma] == false)
                                                        {
                                                            VariablesGlobales.dinero -= 5000;
                                                            array_botones_armas_menu_pulsado[boton_arma] =  true;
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
            }
        }
        int numero_arma;
        // Release phase, run on any frame with no touches. Being an else-if chain, it applies one
        // kind of pending action per frame; several pending ones are applied on following
        // touch-free frames in this order.
        if(Input.touchCount == 0)
        {
            if(boton_recarga_municion_menu_pulsado)
            {
                boton_recarga_municion_menu_pulsado =  false;
                // Reload refills the active weapon's magazine to its capacity and sets both
                // magazine counts to 20.
                script_gun_status = script_disparo_selectivo.GetGunStatusArmaActiva();
                script_gun_status.SetBalasTotalesPorCargador(script_gun_status.GetBalasTotalesPorCargador());
                script_gun_status.SetBalasActualesEnCargador(script_gun_status.GetBalasTotalesPorCargador());
                script_gun_status.SetCargadoresTotales(20);
                script_gun_status.SetCargadoresActuales(20);
            }
            else
            {
                if(boton_granadas_menu_pulsado)
                {
                    boton_granadas_menu_pulsado =  false;
                    script_disparo_selectivo.SetMunicionGranadas(4);
                }
                else
                {
                    if(boton_claymores_menu_pulsado)
                    {
                        boton_claymores_menu_pulsado =  false;
                        script_disparo_selectivo.SetMunicionClaymores(10);
                    }
                    else
                    {
                        if(boton_torretas_menu_pulsado)
                        {
                            boton_torretas_menu_pulsado =  false;
                            // Adds one turret to use and one to the bought total that caps
                            // purchases at two.
                            script_disparo_selectivo.SetMunicionTorretas(script_disparo_selectivo.GetMunicionTorretas() + 1);
                            script_disparo_selectivo.SetTorretasCompradas(script_disparo_selectivo.GetTorretasCompradas() + 1);
                        }
                        else
                        {
                            if(boton_ventaja_0_pulsado)
                            {
                                boton_ventaja_0_pulsado =  false;
                            }
                            else
                            {
                                if(boton_ventaja_1_pulsado)
                                {
                                    boton_ventaja_1_pulsado =  false;
                                }
                                else
                                {
                                    if(boton_ventaja_2_pulsado)
                                    {
                                        boton_ventaja_2_pulsado =  false;
                                    }
                                    else
                                    {
                                        if(boton_flecha_derecha_pulsado)
                                        {
                                            boton_flecha_derecha_pulsado =  false;
                                            // Right arrow: 0 becomes 1 and shows buttons 3-5; 1
                                            // becomes 2, wraps to 0 and shows buttons 0-2.
                                            contador++;
                                            if(contador > 1)
                                            {
                                                contador = 0;
                                                array_botones_armas_menu[0].gameObject.SetActive(true);
                                                array_botones_armas_menu[1].gameObject.SetActive(true);
                                                array_botones_armas_menu[2].gameObject.SetActive(true);
                                                array_botones_armas_menu[3].gameObject.SetActive(false);
                                                array_botones_armas_menu[4].gameObject.SetActive(false);
                                                array_botones_armas_menu[5].gameObject.SetActive(false);
                                            }
                                            else
                                            {
                                                array_botones_armas_menu[0].gameObject.SetActive(false);
                                                array_botones_armas_menu[1].gameObject.SetActive(false);
                                                array_botones_armas_menu[2].gameObject.SetActive(false);
                                                array_botones_armas_menu[3].gameObject.SetActive(true);
                                                array_botones_armas_menu[4].gameObject.SetActive(true);
                                                array_botones_armas_menu[5].gameObject.SetActive(true);
                                            }
                                            // Refresh lock labels for the page now shown.
                                            DesbloqueoArmasEXP();
                                        }
                                        else
                                        {
                                            if(boton_flecha_izquierda_pulsado)
                                            {
                                                boton_flecha_izquierda_pulsado =  false;
                                                // Left arrow: 1 becomes 0 and shows buttons 0-2; 0
                                                // becomes -1, wraps to 1 and shows buttons 3-5. With
                                                // two pages this has the same effect as the right
                                                // arrow.
                                                contador--;
                                                if(contador < 0)
                                                {
                                                    contador = 1;
                                                    array_botones_armas_menu[0].gameObject.SetActive(false);
                                                    array_botones_armas_menu[1].gameObject.SetActive(false);
                                                    array_botones_armas_menu[2].gameObject.SetActive(false);
                                                    array_botones_armas_menu[3].gameObject.SetActive(true);
                                                    array_botones_armas_menu[4].gameObject.SetActive(true);
                                                    array_botones_armas_menu[5].gameObject.SetActive(true);
                                                }
                                                else
                                                {
                                                    array_botones_armas_menu[0].gameObject.SetActive(true);
                                                    array_botones_armas_menu[1].gameObject.SetActive(true);
                                                    array_botones_armas_menu[2].gameObject.SetActive(true);
                                                    array_botones_armas_menu[3].gameObject.SetActive(false);
                                                    array_botones_armas_menu[4].gameObject.SetActive(false);
                                                    array_botones_armas_menu[5].gameObject.SetActive(false);
                                                }
                                                DesbloqueoArmasEXP();
                                            }
                                            else
                                            {
                                                // All pending weapons are handled in this one frame,
                                                // in index order, so if two were bought the higher
                                                // index is the last one passed to CambiarArma.
                                                for(numero_arma = 0; numero_arma < array_botones_armas_menu_pulsado.Length; numero_arma++)
                                                {
                                                    if(array_botones_armas_menu_pulsado[numero_arma])
                                                    {
                                                        array_botones_armas_menu_pulsado[numero_arma] =  false;
                                                        script_disparo_selectivo.CambiarArma(numero_arma);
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
        }
    }
    
    /// <summary>
    /// Sets each advantage mark's visibility from its global flag, hiding marks for advantages not
    /// yet bought.
    /// </summary>
    public virtual void MarcasVentajasAdquiridas()
    {
        if(VariablesGlobales.ventaja_0_adquirida)
        {
            marca_ventaja_0.SetActive(true);
        }
        else
        {
            marca_ventaja_0.SetActive(false);
        }
        if(VariablesGlobales.ventaja_1_adquirida)
        {
            marca_ventaja_1.SetActive(true);
        }
        else
        {
            marca_ventaja_1.SetActive(false);
        }
        if(VariablesGlobales.ventaja_2_adquirida)
        {
            marca_ventaja_2.SetActive(true);
        }
        else
        {
            marca_ventaja_2.SetActive(false);
        }
    }
    
    public virtual void DesbloqueoArmasEXP()
    {
        // Slots 0 and 1 are always available; higher slots need the saved EXP value to exceed a
        // threshold strictly, and a missing key reads as 0, leaving only 0 and 1. Example: EXP
        // 25000 unlocks slots 2 and 3 but not 4 or 5; EXP exactly 30000 still leaves slot 4
        // locked.
        array_armas_disponibles[0] =  true;
        array_armas_disponibles[1] =  true;
        if(PlayerPrefs.GetInt("EXP") > 10000)
        {
            array_armas_disponibles[2] =  true;
        }
        if(PlayerPrefs.GetInt("EXP") > 20000)
        {
            array_armas_disponibles[3] =  true;
        }
        if(PlayerPrefs.GetInt("EXP") > 30000)
        {
            array_armas_disponibles[4] =  true;
        }
        if(PlayerPrefs.GetInt("EXP") > 50000)
        {
            array_armas_disponibles[5] =  true;
        }
        // Hide the labels of the other page first, then show this page's labels for slots still
        // locked.
        if(contador == 0)
        {
            letrero_exp_arma_3.SetActive(false);
            letrero_exp_arma_4.SetActive(false);
            letrero_exp_arma_5.SetActive(false);
        }
        else
        {
            letrero_exp_arma_2.SetActive(false);
        }
        if(array_armas_disponibles[2] == false && contador == 0)
        {
            letrero_exp_arma_2.SetActive(true);
        }
        if(array_armas_disponibles[3] == false && contador == 1)
        {
            letrero_exp_arma_3.SetActive(true);
        }
        if(array_armas_disponibles[4] == false && contador == 1)
        {
            letrero_exp_arma_4.SetActive(true);
        }
        if(array_armas_disponibles[5] == false && contador == 1)
        {
            letrero_exp_arma_5.SetActive(true);
        }
    }
    
    /// <summary>
    /// Opening also refreshes the advantage marks; the page and the pending flags are left as they
    /// were.
    /// </summary>
    public virtual void SetActivar(bool activar)
    {
        if(activar)
        {
            seleccionando_equipo =  true;
            menu.SetActive(true);
            MarcasVentajasAdquiridas();
        }
        else
        {
            seleccionando_equipo =  false;
            menu.SetActive(false);
        }
    }
}
