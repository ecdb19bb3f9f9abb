/*
 * Wraps an object's required Animation and AudioSource: callers poll IsPlaying, trigger the sound,
 * and call Finished to hide the object and notify IntroFinished subscribers.
 */
using UnityEngine;

[RequireComponent(typeof(Animation))]
[RequireComponent(typeof(AudioSource))]
public class GameIntro : MonoBehaviour {

    public delegate void IntroFinishedHandler();

    public event IntroFinishedHandler IntroFinished;

    public void Finished() {
        gameObject.SetActive(false);

        if (IntroFinished != null)
            IntroFinished();
    }

    public bool IsPlaying() {
        return this.animation.isPlaying;
    }

    public void PlaySound() {
        this.audio.Play();
    }
}
