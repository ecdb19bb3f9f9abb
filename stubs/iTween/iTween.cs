// Stand-in for the iTween tweening library (see README): MoveTo, ScaleFrom and RotateBy add a tween to the
// object that runs on the engine's clock, sets the final value and removes itself unless it loops.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { easeOutExpo, easeOutElastic, easeOutCubic, easeInOutBack, linear }

    public enum LoopType { none, pingPong }

    private enum Kind { Move, Scale, Rotate }

    private Kind m_kind;
    private Vector3 m_from;
    private Vector3 m_to;
    private Quaternion m_startRotation;
    private float m_time;
    private float m_delay;
    private float m_elapsed;
    private bool m_reverse;
    private EaseType m_ease;
    private LoopType m_loop;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        // A trailing key with no value is dropped, while iTween's Hash logs an error and returns
        // null for an odd count.
        for (int i = 0; i + 1 < args.Length; i += 2)
            table[args[i]] = args[i + 1];
        return table;
    }

    /// <summary>Moves to "position" (world space), or to "x"/"y"/"z" on those axes.</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Move);
    }

    /// <summary>Sets the scale to "scale" and tweens back to the current one.</summary>
    public static void ScaleFrom(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Scale);
    }

    /// <summary>Rotates by "amount" (or "x"/"y"/"z"), in turns, about the local axes.</summary>
    public static void RotateBy(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Rotate);
    }

    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>())
            Destroy(tween);
    }

    private static void Launch(GameObject target, Hashtable table, Kind kind)
    {
        Hashtable args = new Hashtable();
        foreach (DictionaryEntry entry in table)
            args[entry.Key.ToString().ToLowerInvariant()] = entry.Value;

        Transform tf = target.transform;
        // Earlier tweens on the object keep running alongside this one, while iTween's conflict
        // check stops older tweens of the same kind.
        iTween tween = target.AddComponent<iTween>();
        tween.m_kind = kind;
        tween.m_startRotation = tf.localRotation;
        if (kind == Kind.Move)
        {
            // The start is taken at launch, while iTween reads it when the delay ends, so a move
            // made during the delay is undone here.
            tween.m_from = tf.position;
            tween.m_to = Read(args, "position", tf.position);
        }
        else if (kind == Kind.Scale)
        {
            tween.m_to = tf.localScale;
            tween.m_from = Read(args, "scale", tf.localScale);
            tf.localScale = tween.m_from;
        }
        else
        {
            tween.m_to = Read(args, "amount", Vector3.zero) * 360f;
        }
        tween.m_time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
        tween.m_delay = args.Contains("delay") ? Convert.ToSingle(args["delay"]) : 0f;
        tween.m_ease = args.Contains("easetype") ? Parse(args["easetype"], EaseType.linear) : EaseType.easeOutExpo;
        tween.m_loop = Parse(args["looptype"], LoopType.none);
    }

    private static Vector3 Read(Hashtable args, string key, Vector3 value)
    {
        if (args.Contains(key))
            value = (Vector3)args[key];
        if (args.Contains("x"))
            value.x = Convert.ToSingle(args["x"]);
        if (args.Contains("y"))
            value.y = Convert.ToSingle(args["y"]);
        if (args.Contains("z"))
            value.z = Convert.ToSingle(args["z"]);
        return value;
    }

    private static T Parse<T>(object value, T fallback) where T : struct
    {
        if (value is T)
            return (T)value;
        T parsed;
        return value != null && Enum.TryParse(value.ToString(), true, out parsed) ? parsed : fallback;
    }

    private static float Ease(EaseType ease, float t)
    {
        if (t <= 0f || t >= 1f)
            return Mathf.Clamp01(t);
        switch (ease)
        {
            case EaseType.easeOutExpo:
                return 1f - Mathf.Pow(2f, -10f * t);
            case EaseType.easeOutElastic:
                return Mathf.Pow(2f, -10f * t) * Mathf.Sin((t * 10f - 0.75f) * 2f * Mathf.PI / 3f) + 1f;
            case EaseType.easeOutCubic:
                return 1f - Mathf.Pow(1f - t, 3f);
            case EaseType.easeInOutBack:
                const float s = 1.70158f * 1.525f;
                t *= 2f;
                if (t < 1f)
                    return t * t * ((s + 1f) * t - s) / 2f;
                t -= 2f;
                return (t * t * ((s + 1f) * t + s) + 2f) / 2f;
            default:
                return t;
        }
    }

    private void Update()
    {
        if (m_delay > 0f)
        {
            m_delay -= Time.deltaTime;
            return;
        }
        m_elapsed += Time.deltaTime;
        float t = m_time > 0f ? Mathf.Clamp01(m_elapsed / m_time) : 1f;
        Vector3 v = m_from + (m_to - m_from) * Ease(m_ease, m_reverse ? 1f - t : t);
        if (m_kind == Kind.Move)
            transform.position = v;
        else if (m_kind == Kind.Scale)
            transform.localScale = v;
        else
            transform.localRotation = m_startRotation * Quaternion.Euler(v);
        if (t < 1f)
            return;
        if (m_loop == LoopType.none)
            Destroy(this);
        m_elapsed = 0f;
        m_reverse = m_loop == LoopType.pingPong && !m_reverse;
    }
}
