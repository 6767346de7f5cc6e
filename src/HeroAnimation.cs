using UnityEngine;

/// <summary>
/// The animation component on a hero model: plays action clips by id (t_action ids), keeps the
/// current clip and its speed, and holds the point wings are attached to.
/// </summary>
public class HeroAnimation : MonoBehaviour
{
    public Transform wingPoint;
    public long roleId;

    public int currentAnimId { get; private set; }
    public float currentSpeed { get; private set; }

    public void Play(int animId, float speed, bool loop)
    {
        currentAnimId = animId;
        currentSpeed = speed;
    }

    public void setCurtActionSpeed(float speed)
    {
        currentSpeed = speed;
    }
}
