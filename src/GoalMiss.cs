/*
 * Removes its object one second after Start, or immediately via AnimationFinished.
 */
using UnityEngine;

public class GoalMiss : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Destroy(gameObject, 1);
	}
    
    public void AnimationFinished() {
        Destroy(gameObject);
    }
}
