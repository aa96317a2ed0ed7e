// Stand-in for NGUI's tweeners (TweenScale, TweenPosition, TweenAlpha): each moves its value from
// `from` to `to` over `duration` after `delay`, frame by frame, and when done sends callWhenFinished
// to eventReceiver. An enabled tween plays forward from where it stands. Not NGUI's code.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public float delay;
    public GameObject eventReceiver;
    public string callWhenFinished;

    float mFactor;
    int mDirection = 1;
    float mStartTime = -1f;

    public void PlayForward()
    {
        Play(1);
    }

    public void PlayReverse()
    {
        Play(-1);
    }

    void Play(int direction)
    {
        mDirection = direction;
        mStartTime = -1f;
        enabled = true;
    }

    // Back to the start of the current direction.
    public void ResetToBeginning()
    {
        mFactor = mDirection > 0 ? 0f : 1f;
        mStartTime = -1f;
        Sample(mFactor);
    }

    void Update()
    {
        if (mStartTime < 0f) mStartTime = Time.time + delay;
        if (Time.time < mStartTime) return;

        mFactor = Mathf.Clamp01(mFactor + mDirection * Time.deltaTime / duration);
        Sample(mFactor);
        if (mFactor == (mDirection > 0 ? 1f : 0f))
        {
            enabled = false;
            if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished)) eventReceiver.SendMessage(callWhenFinished, this);
        }
    }

    protected abstract void Sample(float factor);
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;

    protected override void Sample(float factor)
    {
        transform.localScale = Vector3.Lerp(from, to, factor);
    }

    // Tweens the object's scale from where it is to the given one.
    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale tween = go.GetComponent<TweenScale>();
        if (tween == null) tween = go.AddComponent<TweenScale>();
        tween.from = go.transform.localScale;
        tween.to = scale;
        tween.duration = duration;
        tween.PlayForward();
        tween.ResetToBeginning();
        return tween;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;

    protected override void Sample(float factor)
    {
        transform.localPosition = Vector3.Lerp(from, to, factor);
    }
}

// Sets the alpha of the object's widget, where it has one.
public class TweenAlpha : UITweener
{
    public float from = 1f, to = 1f;
    public float value = 1f;

    protected override void Sample(float factor)
    {
        value = Mathf.Lerp(from, to, factor);
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null) widget.alpha = value;
    }
}
