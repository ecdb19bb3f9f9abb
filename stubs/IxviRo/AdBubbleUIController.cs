// Stand-in for the ad SDK's AdBubbleUIController (see README): the bubble board's interface; Init has
// nothing to set up here.
using UnityEngine;

public class AdBubbleUIController : MonoBehaviour
{
    public void Init()
    {
    }
}
