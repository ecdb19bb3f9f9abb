/*
 * Plays a sound and spawns the m_goalMiss prefab under the scene's "UI Root" when a Ball-tagged
 * collider enters this trigger, but only while the parent's AudioSource exists and is silent.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class GoalApproach : MonoBehaviour {
    public GameObject m_goalMiss;
    private UIRoot root;

    void Start() {
        root = GameObject.Find("UI Root").GetComponent<UIRoot>();
    }

    void OnTriggerEnter(Collider other) {

        if (other.CompareTag("Ball")) {
            if (transform.parent.audio != null) {
                if (!transform.parent.audio.isPlaying) {
                    this.audio.Play();
                    if (m_goalMiss != null) {
                        GameObject goalMissObj = Instantiate(m_goalMiss) as GameObject;
                        goalMissObj.transform.SetParent(root.transform);
                    }
                }
            }
        }
    }
}
