// Stand-in for NGUI's UIRoot (see README): the top object of the interface; only its transform is used.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
}
