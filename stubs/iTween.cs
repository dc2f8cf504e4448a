// Stand-in for the iTween tweening library, written from its callers: each static call adds one iTween
// component to the tweened object, which moves, rotates or scales it over "time" seconds (real time when
// "ignoretimescale" is true), sets the exact end value, sends "onComplete" by name to "onCompleteTarget"
// (default: the tweened object) and removes itself. Several tweens on one object run side by side.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear,
        easeInOutSine
    }

    enum Kind
    {
        Move,
        Rotate,
        Scale
    }

    Kind kind;
    bool isLocal;
    Vector3 from;
    Vector3 to;
    Quaternion endRotation;
    float duration;
    float elapsed;
    EaseType easeType;
    bool ignoreTimeScale;
    string onComplete;
    GameObject onCompleteTarget;

    /// <summary>
    /// Pairs of key and value, e.g. Hash("x", 1f, "time", 2f).
    /// </summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    /// <summary>
    /// Moves by the x/y/z amounts, in local space when isLocal, else in world space.
    /// </summary>
    public static void MoveAdd(GameObject target, Hashtable args)
    {
        iTween tween = Launch(target, args, Kind.Move);
        tween.from = tween.CurrentPosition();
        tween.to = new Vector3(tween.from.x + Number(args, "x", 0f), tween.from.y + Number(args, "y", 0f), tween.from.z + Number(args, "z", 0f));
    }

    /// <summary>
    /// Moves to "position", in local space when isLocal, else in world space.
    /// </summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = Launch(target, args, Kind.Move);
        tween.from = tween.CurrentPosition();
        tween.to = (Vector3)args["position"];
    }

    /// <summary>
    /// Turns to "rotation", given as euler angles, the shortest way on each axis.
    /// </summary>
    public static void RotateTo(GameObject target, Hashtable args)
    {
        iTween tween = Launch(target, args, Kind.Rotate);
        tween.from = tween.CurrentRotation().eulerAngles;
        Vector3 end = (Vector3)args["rotation"];
        tween.endRotation = Quaternion.Euler(end.x, end.y, end.z);
        tween.to = ShortestAngles(tween.from, end);
    }

    /// <summary>
    /// Starts at the given x/y/z euler angles and turns back to the current rotation.
    /// </summary>
    public static void RotateFrom(GameObject target, Hashtable args)
    {
        iTween tween = Launch(target, args, Kind.Rotate);
        tween.endRotation = tween.CurrentRotation();
        Vector3 current = tween.endRotation.eulerAngles;
        tween.from = new Vector3(Number(args, "x", current.x), Number(args, "y", current.y), Number(args, "z", current.z));
        tween.to = ShortestAngles(tween.from, current);
        tween.Apply(tween.from);
    }

    /// <summary>
    /// Starts at the given x/y/z local scale and returns to the current one.
    /// </summary>
    public static void ScaleFrom(GameObject target, Hashtable args)
    {
        iTween tween = Launch(target, args, Kind.Scale);
        tween.to = target.transform.localScale;
        tween.from = new Vector3(Number(args, "x", tween.to.x), Number(args, "y", tween.to.y), Number(args, "z", tween.to.z));
        tween.Apply(tween.from);
    }

    static iTween Launch(GameObject target, Hashtable args, Kind kind)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.isLocal = args.ContainsKey("isLocal") && Convert.ToBoolean(args["isLocal"]);
        tween.duration = Number(args, "time", 1f);
        tween.easeType = args.ContainsKey("easeType") ? (EaseType)args["easeType"] : EaseType.linear;
        tween.ignoreTimeScale = args.ContainsKey("ignoretimescale") && Convert.ToBoolean(args["ignoretimescale"]);
        tween.onComplete = args["onComplete"] as string;
        tween.onCompleteTarget = args.ContainsKey("onCompleteTarget") ? (GameObject)args["onCompleteTarget"] : target;
        return tween;
    }

    static float Number(Hashtable args, string key, float fallback)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
    }

    /// <summary>
    /// The end angles moved by whole turns so that each axis turns at most 180 degrees from the start.
    /// </summary>
    static Vector3 ShortestAngles(Vector3 start, Vector3 end)
    {
        return new Vector3(start.x + Wrap(end.x - start.x), start.y + Wrap(end.y - start.y), start.z + Wrap(end.z - start.z));
    }

    static float Wrap(float angle)
    {
        angle %= 360f;
        if (angle > 180f)
        {
            angle -= 360f;
        }
        else if (angle < -180f)
        {
            angle += 360f;
        }
        return angle;
    }

    void Update()
    {
        elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        if (elapsed >= duration)
        {
            if (kind == Kind.Rotate)
            {
                SetRotation(endRotation);
            }
            else
            {
                Apply(to);
            }
            Destroy(this);
            if (onComplete != null)
            {
                onCompleteTarget.SendMessage(onComplete);
            }
            return;
        }
        float t = elapsed / duration;
        if (easeType == EaseType.easeInOutSine)
        {
            t = (float)(0.5 * (1.0 - Math.Cos(Math.PI * t)));
        }
        Apply(Vector3.Lerp(from, to, t));
    }

    Vector3 CurrentPosition()
    {
        return isLocal ? transform.localPosition : transform.position;
    }

    Quaternion CurrentRotation()
    {
        return isLocal ? transform.localRotation : transform.rotation;
    }

    void SetRotation(Quaternion rotation)
    {
        if (isLocal)
        {
            transform.localRotation = rotation;
        }
        else
        {
            transform.rotation = rotation;
        }
    }

    void Apply(Vector3 value)
    {
        if (kind == Kind.Move)
        {
            if (isLocal)
            {
                transform.localPosition = value;
            }
            else
            {
                transform.position = value;
            }
        }
        else if (kind == Kind.Rotate)
        {
            SetRotation(Quaternion.Euler(value.x, value.y, value.z));
        }
        else
        {
            transform.localScale = value;
        }
    }
}
