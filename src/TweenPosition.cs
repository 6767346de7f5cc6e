using UnityEngine;

/// <summary>
/// Moves its object's local position from "from" to "to" over duration seconds, after delay,
/// each time it is enabled.
/// </summary>
public class TweenPosition : MonoBehaviour
{
    public Vector3 from;
    public Vector3 to;
    public float duration = 1f;
    public float delay;
    float mTime;

    void OnEnable()
    {
        mTime = 0f;
        transform.localPosition = from;
    }

    void Update()
    {
        mTime += Time.deltaTime;
        float t = duration > 0f ? Mathf.Clamp01((mTime - delay) / duration) : 1f;
        transform.localPosition = Vector3.Lerp(from, to, t);
    }
}
