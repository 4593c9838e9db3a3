// Stand-in for the iTween tweening library: MoveTo, RotateTo and ScaleTo with linear easing on
// scaled time. A tween is a component on its target; when it ends it sends onComplete.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutExpo, easeOutBounce }
    public enum LoopType { none, loop, pingPong }

    public string kind;
    public Vector3 from, to;
    public float time, elapsed;
    Hashtable args;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", args);
    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, "rotate", args);
    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args);

    /// <summary>A new tween of the same kind on an object replaces the old one.</summary>
    static void Launch(GameObject target, string kind, Hashtable args)
    {
        foreach (var old in target.GetComponents<iTween>())
            if (old.kind == kind) Destroy(old);
        var tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.time = Convert.ToSingle(args["time"] ?? 1f);
        tween.from = tween.Value;
        // Move and scale here read only the position or scale key, and rotate reads only x, y and
        // z; iTween also takes per-axis keys for move and scale and a rotation vector for rotate.
        tween.to = kind == "move" ? (Vector3)args["position"] : kind == "scale" ? (Vector3)args["scale"]
            : new Vector3(Axis("x", tween.from.x), Axis("y", tween.from.y), Axis("z", tween.from.z));
        float Axis(string key, float current) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : current;
    }

    bool IsLocal => args["islocal"] is bool local && local;

    Vector3 Value
    {
        get => kind == "move" ? (IsLocal ? transform.localPosition : transform.position)
            : kind == "scale" ? transform.localScale : transform.eulerAngles;
        set
        {
            if (kind == "move" && IsLocal) transform.localPosition = value;
            else if (kind == "move") transform.position = value;
            else if (kind == "scale") transform.localScale = value;
            else transform.eulerAngles = value;
        }
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        Value = Vector3.Lerp(from, to, Math.Min(elapsed / time, 1));
        if (elapsed < time) return;
        // A loop looptype ends the tween here just as none does, whereas iTween restarts a looping
        // tween from its start.
        if (args["looptype"] is LoopType loop && loop == LoopType.pingPong)
        {
            (from, to, elapsed) = (to, from, 0);
            return;
        }
        Destroy(this);
        if (args["oncomplete"] is string message)
            ((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage(message);
    }
}
