using UnityEngine;

[RequireComponent(typeof(Collider))]
[RequireComponent(typeof(AudioSource))]

public class Goal : MonoBehaviour {

    // Delegates

    public delegate void CollisionHandler(GameObject o, Collider other);
    // Events

    public event CollisionHandler GoalAreaEnter;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// Listeners hear about every collider that enters, but the sound plays only for objects tagged
    /// Ball and is never restarted while it is already playing.
    /// </summary>
    void OnTriggerEnter(Collider other) {
        if (GoalAreaEnter != null)
            GoalAreaEnter(gameObject, other);
    
        if (other.CompareTag("Ball")) {
            if (!audio.isPlaying)
                audio.Play();
        }

    }
}
