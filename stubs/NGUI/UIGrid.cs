// Stand-in for NGUI's UIGrid (see README): Reposition lays the children out in a row, cellWidth apart.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 100f;

    public void Reposition()
    {
        int i = 0;
        foreach (Transform child in transform)
        {
            Vector3 p = child.localPosition;
            p.x = cellWidth * i++;
            child.localPosition = p;
        }
    }
}
