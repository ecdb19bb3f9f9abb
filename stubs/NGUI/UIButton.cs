// Stand-in for NGUI's UIButton (see README): the sprite shown when the button is idle.
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public string normalSprite;
}
