using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Fades its Image's colour from "from" to "to" over duration seconds, after delay, when enabled;
/// the OnComplete callback runs once at the end.
/// </summary>
public class TweenImageColor : MonoBehaviour
{
    public Color from = Color.white;
    public Color to = Color.white;
    public float duration = 1f;
    public float delay;
    float mTime;
    bool mDone;
    UnityAction mOnComplete;

    public void OnComplete(UnityAction callback)
    {
        mOnComplete = callback;
    }

    void OnEnable()
    {
        mTime = 0f;
        mDone = false;
    }

    void Update()
    {
        if (mDone)
            return;
        mTime += Time.deltaTime;
        float t = duration > 0f ? Mathf.Clamp01((mTime - delay) / duration) : 1f;
        Image image = GetComponent<Image>();
        if (image != null)
            image.color = Color.Lerp(from, to, t);
        if (t >= 1f)
        {
            mDone = true;
            if (mOnComplete != null)
                mOnComplete();
        }
    }
}
