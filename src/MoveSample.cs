/*
 * Moves this object's x to 2 over one second with a cubic ease-out after a 0.1 second delay. It
 * then ping-pongs back and forth for as long as iTween runs it.
 */
using UnityEngine;

public class MoveSample : MonoBehaviour
{
    void Start ()
    {
        iTween.MoveTo(gameObject,
                             iTween.Hash("x",
                                         2,
                                         "time",
                                         1,
                                         "loopType",
                                         iTween.LoopType.pingPong,
                                         "easeType",
                                         iTween.EaseType.easeOutCubic,
                                         "delay",
                                         0.1f));
    }
}
