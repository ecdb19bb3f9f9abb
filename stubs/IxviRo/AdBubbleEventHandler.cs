// Stand-in for the ad SDK's AdBubbleEventHandler (see README): a click on a bubble opens its url.
using UnityEngine;

public class AdBubbleEventHandler : MonoBehaviour
{
    public void OnClick()
    {
        BubbleController bubble = GetComponent<BubbleController>();
        if (bubble != null && !string.IsNullOrEmpty(bubble.url))
            Application.OpenURL(bubble.url);
    }
}
