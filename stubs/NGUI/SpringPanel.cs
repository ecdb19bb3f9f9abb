// Stand-in for NGUI's SpringPanel (see README): Begin springs an object's local position to a target over
// frames in unscaled time, then snaps and stops.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
    public Vector3 target;
    public float strength = 10f;

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel spring = go.GetComponent<SpringPanel>();
        if (spring == null)
            spring = go.AddComponent<SpringPanel>();
        spring.target = pos;
        spring.strength = strength;
        spring.enabled = true;
        return spring;
    }

    private void Update()
    {
        Vector3 p = Vector3.Lerp(transform.localPosition, target, 1f - Mathf.Exp(-strength * Time.unscaledDeltaTime));
        if (Vector3.Distance(p, target) < 0.01f)
        {
            p = target;
            enabled = false;
        }
        transform.localPosition = p;
    }
}
