/*
 * Plays its AudioSource when a Ball-tagged collider hits it, unless the clip is already playing.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class Net : MonoBehaviour
{
    private void OnCollisionEnter(Collision collision)
    {
        if(collision.collider.CompareTag("Ball"))
        {
            if(!audio.isPlaying)
            {
                audio.Play();
            }
        }
    }
}
