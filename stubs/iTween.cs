// Stand-in for the iTween animation library (not served by any registry): a small working
// replacement, written from the game's calls. Each tween runs as a component on the object it
// moves, so the engine's frames drive it and it stops when that object is destroyed.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }
    public enum LoopType { pingPong }

    string kind;
    Vector3 from, to;
    float time, elapsed;
    bool pingPong, done;
    string oncomplete;
    GameObject oncompletetarget;
    object oncompleteparams;

    // Keys are read without regard to case.
    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
    public static void MoveTo(GameObject target, Vector3 position, float time) { Launch(target, "move", Hash("x", position.x, "y", position.y, "z", position.z, "time", time)); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
    public static void ScaleTo(GameObject target, Vector3 scale, float time) { Launch(target, "scale", Hash("x", scale.x, "y", scale.y, "z", scale.z, "time", time)); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
    public static void RotateTo(GameObject target, Vector3 rotation, float time) { Launch(target, "rotate", Hash("x", rotation.x, "y", rotation.y, "z", rotation.z, "time", time)); }

    // Goes linearly from where the object is to the target; axes not named stay as they are.
    static void Launch(GameObject target, string kind, Hashtable args)
    {
        // A new tween of the same kind replaces the one running on the object.
        foreach (var old in target.components.OfType<iTween>().Where(t => t.kind == kind && !t.done))
        {
            old.done = true;
            Destroy(old);
        }
        var tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.from = tween.Value;
        tween.to = tween.from;
        tween.to.x = Axis(args, "x", tween.from.x, kind);
        tween.to.y = Axis(args, "y", tween.from.y, kind);
        tween.to.z = Axis(args, "z", tween.from.z, kind);
        tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
        tween.pingPong = args.ContainsKey("looptype");
        tween.oncomplete = args["oncomplete"] as string;
        tween.oncompletetarget = args["oncompletetarget"] as GameObject ?? target;
        tween.oncompleteparams = args["oncompleteparams"];
    }

    // Angles take the shorter way round.
    static float Axis(Hashtable args, string axis, float current, string kind)
    {
        if (!args.ContainsKey(axis))
            return current;
        float value = Convert.ToSingle(args[axis]);
        if (kind != "rotate")
            return value;
        float delta = ((value - current) % 360f + 540f) % 360f - 180f;
        return current + delta;
    }

    Vector3 Value
    {
        get { return kind == "move" ? transform.position : kind == "scale" ? transform.localScale : transform.localEulerAngles; }
        set
        {
            if (kind == "move")
                transform.position = value;
            else if (kind == "scale")
                transform.localScale = value;
            else
                transform.localEulerAngles = value;
        }
    }

    void Update()
    {
        if (done)
            return;
        elapsed += Engine.deltaTime;
        if (elapsed < time - 1e-4f)
        {
            float k = elapsed / time;
            Value = new Vector3(from.x + (to.x - from.x) * k, from.y + (to.y - from.y) * k, from.z + (to.z - from.z) * k);
            return;
        }
        Value = to;
        // pingPong goes back and forth for ever and never completes.
        if (pingPong)
        {
            elapsed = 0f;
            var back = from;
            from = to;
            to = back;
            return;
        }
        done = true;
        Destroy(this);
        if (oncomplete != null && oncompletetarget)
            oncompletetarget.SendMessage(oncomplete, oncompleteparams);
    }
}
