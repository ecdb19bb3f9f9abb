// Stand-in for the ad SDK's BackgroundController (see README): the cross-promotion backdrop, shown or not.
using UnityEngine;

public class BackgroundController : MonoBehaviour
{
    public bool isActive;

    public void FadeIn(float time, float alpha)
    {
        isActive = true;
    }

    public void FadeOut(float time)
    {
        isActive = false;
    }
}
