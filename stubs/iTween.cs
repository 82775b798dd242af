// Stand-in for the iTween tweening plug-in: MoveTo, RotateTo and ScaleTo move a GameObject's
// position, Euler rotation or scale from where it is to the target over "time" seconds of scaled
// time, linearly on the engine's frames, ending exactly on the target. Every ease type runs
// linearly. Not iTween's code.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutBounce }

    string kind;
    Vector3 from, to;
    float duration, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Add(target, "position", args);
    public static void RotateTo(GameObject target, Hashtable args) => Add(target, "rotation", args);
    public static void ScaleTo(GameObject target, Hashtable args) => Add(target, "scale", args);

    static void Add(GameObject target, string kind, Hashtable args)
    {
        var tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.from = tween.Value;
        tween.to = (Vector3)args[kind];
        tween.duration = Convert.ToSingle(args["time"]);
    }

    Vector3 Value
    {
        get => kind == "position" ? transform.position : kind == "rotation" ? transform.eulerAngles : transform.localScale;
        set
        {
            if (kind == "position") transform.position = value;
            else if (kind == "rotation") transform.eulerAngles = value;
            else transform.localScale = value;
        }
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = duration <= 0 || elapsed / duration > 0.9999f ? 1 : elapsed / duration;
        Value = t >= 1 ? to : new Vector3(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z + (to.z - from.z) * t);
        if (t >= 1) Destroy(this);
    }
}
