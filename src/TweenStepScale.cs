using System;
using UnityEngine;

/// <summary>
/// Scales its object through a row of scales, stepTime seconds from one to the next, when played
/// forward, then calls the completion callback once.
/// </summary>
public class TweenStepScale : MonoBehaviour
{
    public Vector3[] steps = { Vector3.one, new Vector3(1.2f, 1.2f, 1.2f), Vector3.zero };
    public float stepTime = 0.1f;
    Action onComplete;
    bool playing;
    float time;

    public void OnComplete(Action callback)
    {
        onComplete = callback;
    }

    public void PlayForward()
    {
        time = 0f;
        playing = true;
        if (steps.Length > 0) transform.localScale = steps[0];
    }

    void Update()
    {
        if (!playing)
        {
            return;
        }
        time += Time.deltaTime;
        int last = steps.Length - 1;
        float pos = stepTime > 0f ? time / stepTime : last;
        if (last <= 0 || pos >= last)
        {
            if (last >= 0) transform.localScale = steps[last];
            playing = false;
            Action callback = onComplete;
            onComplete = null;
            if (callback != null) callback();
            return;
        }
        int i = (int)pos;
        transform.localScale = Vector3.Lerp(steps[i], steps[i + 1], pos - i);
    }
}
