// Stand-in for NGUI's UILabel (see README): the text a label shows.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}
