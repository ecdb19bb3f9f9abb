// Stand-in for NGUI's UICenterOnChild (see README): CenterOn moves this object (the grid) so that the
// given child lands at the centre (x = 0 in the grid's parent).
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
    public void CenterOn(Transform target)
    {
        Vector3 p = transform.localPosition;
        p.x = -transform.InverseTransformPoint(target.position).x * transform.localScale.x;
        transform.localPosition = p;
    }
}
