// Stand-in replacement of iTween (global namespace): MoveTo, ScaleTo and ScaleFrom. A tween is a
// component on the moved object that runs linearly frame by frame over its time (game time), then
// sends its "oncomplete" message with "oncompleteparams" to "oncompletetarget" (the moved object
// by default) and removes itself. A new tween of the same kind on an object first puts the object
// at the end of the old one.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public static class Defaults
    {
        /// <summary>Whether positions are local (to the parent) unless the tween says "islocal".</summary>
        public static bool isLocal;
        public static float time = 1f;
        public static float delay;
    }

    private enum Kind
    {
        Move,
        Scale
    }

    private Kind mKind;
    private bool mLocal;
    private Vector3 mFrom;
    private Vector3 mTo;
    private float mTime;
    private float mDelay;
    private float mElapsed;
    private bool mDone;
    private string mOnComplete;
    private object mOnCompleteParams;
    private GameObject mOnCompleteTarget;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable ht = new Hashtable(args.Length / 2);
        // An odd trailing argument is silently dropped here; iTween instead logs an error and
        // returns null for an odd count.
        for (int i = 0; i + 1 < args.Length; i += 2)
            ht[args[i]] = args[i + 1];
        return ht;
    }

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        MoveTo(target, Hash("position", position, "time", time));
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tw = Launch(target, Kind.Move, args);
        if (tw == null)
            return;
        tw.mFrom = tw.Current();
        tw.mTo = ReadVector(args, "position", tw.mFrom, tw.mLocal);
    }

    public static void ScaleTo(GameObject target, Vector3 scale, float time)
    {
        ScaleTo(target, Hash("scale", scale, "time", time));
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        iTween tw = Launch(target, Kind.Scale, args);
        if (tw == null)
            return;
        tw.mFrom = target.transform.localScale;
        tw.mTo = ReadVector(args, "scale", tw.mFrom, true);
    }

    /// <summary>The object jumps to the scale and returns to its present scale over the time.</summary>
    public static void ScaleFrom(GameObject target, Vector3 scale, float time)
    {
        ScaleFrom(target, Hash("scale", scale, "time", time));
    }

    public static void ScaleFrom(GameObject target, Hashtable args)
    {
        iTween tw = Launch(target, Kind.Scale, args);
        if (tw == null)
            return;
        tw.mTo = target.transform.localScale;
        tw.mFrom = ReadVector(args, "scale", tw.mTo, true);
        target.transform.localScale = tw.mFrom;
    }

    private static iTween Launch(GameObject target, Kind kind, Hashtable args)
    {
        if (target == null)
            return null;
        foreach (iTween old in target.GetComponents<iTween>())
        {
            if (old.mKind == kind && !old.mDone)
            {
                old.Apply(old.mTo);
                old.mDone = true;
                DestroyImmediate(old);
            }
        }
        iTween tw = target.AddComponent<iTween>();
        tw.mKind = kind;
        tw.mLocal = args.ContainsKey("islocal") ? Convert.ToBoolean(args["islocal"]) : Defaults.isLocal;
        tw.mTime = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : Defaults.time;
        tw.mDelay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : Defaults.delay;
        tw.mOnComplete = args["oncomplete"] as string;
        tw.mOnCompleteParams = args["oncompleteparams"];
        tw.mOnCompleteTarget = args["oncompletetarget"] as GameObject;
        return tw;
    }

    private static Vector3 ReadVector(Hashtable args, string key, Vector3 fallback, bool local)
    {
        object v = args[key];
        if (v is Vector3)
            return (Vector3)v;
        if (v is Vector2)
            return (Vector2)v;
        if (v is Transform)
            return local ? ((Transform)v).localPosition : ((Transform)v).position;
        return fallback;
    }

    private Vector3 Current()
    {
        if (mKind == Kind.Scale)
            return transform.localScale;
        return mLocal ? transform.localPosition : transform.position;
    }

    private void Apply(Vector3 v)
    {
        if (mKind == Kind.Scale)
            transform.localScale = v;
        else if (mLocal)
            transform.localPosition = v;
        else
            transform.position = v;
    }

    private void Update()
    {
        if (mDone)
            return;
        mElapsed += Time.deltaTime;
        if (mElapsed < mDelay)
            return;
        float t = mTime > 0f ? (mElapsed - mDelay) / mTime : 1f;
        if (t < 1f)
        {
            // The step is always linear, and no "easetype" key is read; iTween eases with
            // easeOutExpo by default, so midway positions differ from the real library.
            Apply(mFrom + (mTo - mFrom) * t);
            return;
        }
        Apply(mTo);
        mDone = true;
        Destroy(this);
        if (!string.IsNullOrEmpty(mOnComplete))
        {
            GameObject receiver = mOnCompleteTarget != null ? mOnCompleteTarget : gameObject;
            receiver.SendMessage(mOnComplete, mOnCompleteParams, SendMessageOptions.DontRequireReceiver);
        }
    }
}
