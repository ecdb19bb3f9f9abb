// Stand-in for NGUI's UISprite (see README): the sprite's name and tint.
using UnityEngine;

public class UISprite : MonoBehaviour
{
    public string spriteName;
    public Color color = Color.white;
}
