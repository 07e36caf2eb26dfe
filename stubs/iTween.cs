// Stand-in for iTween, the tween plug-in: the tweens the pages ask for. Each one ends with the
// object at its layout place, where it already stands here; the motion between is the renderer's.
using System.Collections;
using UnityEngine;

public class iTween
{
    public enum EaseType { linear, easeOutSine, easeOutBack }

    /// <summary>
    /// The tween's settings from name/value pairs.
    /// </summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveFrom(GameObject target, Hashtable args)
    {
    }

    public static void ScaleFrom(GameObject target, Hashtable args)
    {
    }

    public static void PunchScale(GameObject target, Hashtable args)
    {
    }
}
