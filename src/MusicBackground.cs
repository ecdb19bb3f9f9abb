/*
 * Keeps one background-music player alive across scene loads, reachable through GetInstance, and
 * clears that reference in OnDestroy.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class MusicBackground : MonoBehaviour
{
    private static MusicBackground s_instance;

    private void Awake()
    {
        // A newer copy removes its own component when the existing player is still playing or
        // audio is globally paused. Otherwise the newer copy takes over as the instance.
        if(s_instance != null)
        {
            if(s_instance.audio.isPlaying || AudioListener.pause == true)
            {
                Destroy(this);
                return;
            }
        }

        s_instance = this;
        audio.Play();
        DontDestroyOnLoad(gameObject);
    }

    public static MusicBackground GetInstance()
    {
        return s_instance;
    }

    private void OnDestroy()
    {
        if(this == s_instance)
        {
            s_instance = null;
        }
    }
}
