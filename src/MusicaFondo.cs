/*
 * Keeps a single background music player across scene loads and mutes or unmutes it each frame
 * from the global menu-music flag. On Awake it marks itself persistent, destroys itself when more
 * than one object carries its tag, and picks up its audio source.
 */
using UnityEngine;
using System;

public class MusicaFondo : MonoBehaviour
{
    public AudioClip sound_clip;
    private AudioSource sound_source;

    public virtual void Awake()
    {
        UnityEngine.Object.DontDestroyOnLoad(gameObject);
        GameObject[] objetos_scene = GameObject.FindGameObjectsWithTag("ObjetoMusicaFondo");
        if(objetos_scene.Length > 1)
        {
            UnityEngine.Object.Destroy(gameObject);
        }
        // Reuses an existing AudioSource rather than adding a second one; a new one is given the
        // clip and started here.
        if(!(AudioSource)GetComponent(typeof(AudioSource)))
        {
            sound_source = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
            sound_source.clip = sound_clip;
            sound_source.Play();
        }
        else
        {
            sound_source = (AudioSource)gameObject.GetComponent(typeof(AudioSource));
        }
    }

    public virtual void Update()
    {
        if(VariablesGlobales.reproducir_musica_menus)
        {
            // GameLogic disables this source when a match starts, so it is re-enabled here before
            // unmuting.
            if(!sound_source.enabled)
            {
                sound_source.enabled = true;
            }
            sound_source.mute = false;
        }
        else
        {
            sound_source.mute = true;
        }
    }
}
