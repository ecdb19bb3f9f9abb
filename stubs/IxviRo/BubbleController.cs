// Stand-in for the ad SDK's BubbleController (see README): a cross-promotion bubble's ad, url and state.
using UnityEngine;

public class BubbleController : MonoBehaviour
{
    public Sprite adSprite;
    public string url;
    public bool docked;
    public bool _rotate;
    public float finalScale;
    public Vector3 _velocity;

    public void FadeDestroy(float time)
    {
        Destroy(gameObject, time);
    }
}
