// Stand-in replacement of the NGUI library (2.x API, global namespace): UITweener, TweenPosition
// and UIButtonTween. A tween runs frame by frame once Play is called (linear, over `duration`
// seconds of game time); a tween that a view carries stays still until then.
using UnityEngine;

public abstract class UITweener : IgnoreTimeScale
{
    public enum Style
    {
        Once,
        Loop,
        PingPong
    }

    public delegate void OnFinished(UITweener tween);

    public Style style = Style.Once;
    public float duration = 1f;
    public int tweenGroup;
    public GameObject eventReceiver;
    public string callWhenFinished;
    public OnFinished onFinished;

    private float mFactor;
    private float mDirection = 1f;
    private bool mPlaying;

    /// <summary>Where the tween stands, 0 (from) to 1 (to).</summary>
    public float tweenFactor
    {
        get { return mFactor; }
    }

    public bool isPlaying
    {
        get { return mPlaying; }
    }

    /// <summary>Plays toward `to` (forward) or back toward `from`, from where the tween stands.</summary>
    public void Play(bool forward)
    {
        mDirection = forward ? 1f : -1f;
        mPlaying = true;
        enabled = true;
    }

    /// <summary>Back to the start of the current direction, without moving.</summary>
    public void Reset()
    {
        mFactor = mDirection > 0f ? 0f : 1f;
    }

    private void Update()
    {
        if (!mPlaying)
            return;
        float step = duration > 0f ? Time.deltaTime / duration : 1f;
        mFactor += step * mDirection;
        bool finished = false;
        if (style == Style.Loop)
        {
            if (mFactor > 1f)
                mFactor -= Mathf.Floor(mFactor);
            else if (mFactor < 0f)
                mFactor += Mathf.Ceil(-mFactor);
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f)
            {
                mFactor = 2f - mFactor;
                mDirection = -mDirection;
            }
            else if (mFactor < 0f)
            {
                mFactor = -mFactor;
                mDirection = -mDirection;
            }
        }
        else if (mFactor >= 1f || mFactor <= 0f)
        {
            mFactor = Mathf.Clamp01(mFactor);
            finished = true;
        }
        OnUpdate(mFactor, finished);
        if (finished)
        {
            mPlaying = false;
            enabled = false;
            if (onFinished != null)
                onFinished(this);
            if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
                eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
        }
    }

    protected abstract void OnUpdate(float factor, bool isFinished);
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    public Vector3 position
    {
        get { return transform.localPosition; }
        set { transform.localPosition = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        position = from + (to - from) * factor;
    }

}

/// <summary>Plays the tweens of its target (its own object when not set) when Play is called.</summary>
public class UIButtonTween : MonoBehaviour
{
    public GameObject tweenTarget;
    public int tweenGroup;
    public bool includeChildren;

    public void Play(bool forward)
    {
        GameObject go = tweenTarget != null ? tweenTarget : gameObject;
        UITweener[] tweens = includeChildren ? go.GetComponentsInChildren<UITweener>(true) : go.GetComponents<UITweener>();
        foreach (UITweener tw in tweens)
        {
            if (tw.tweenGroup == tweenGroup)
                tw.Play(forward);
        }
    }
}
