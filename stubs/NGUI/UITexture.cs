// Stand-in for NGUI's UITexture (see README): the texture a widget shows.
using UnityEngine;

public class UITexture : MonoBehaviour
{
    public Texture mainTexture;
}
