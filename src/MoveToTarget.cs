/*
 * Moves this object's transform from where it stood at Init to a target transform at roughly
 * constant speed. It then disables itself and calls the optional callback with the stored param.
 */
using System;
using UnityEngine;

//移动到对应物体上
public class MoveToTarget : MonoBehaviour 
{
    Action<object> onComplete;
    Transform target;
    float time;
    object param;
    float startTime;
    Vector3 startPos;
    bool isMove;

    public void Init( Transform target,float speed,object param, Action<object> onComplete = null)
    {
        isMove = true;
        enabled = true;
        this.onComplete = onComplete;
        this.target = target;
        this.param = param;

        startPos = transform.position;
        float dis = Vector3.Distance(target.position, startPos);
        // Duration is distance over speed, e.g. 10 units at speed 5 takes 2 seconds; zero distance
        // finishes at once.
        time = dis / speed;
        if (time == 0)
        {
            MoveComplete();
        }
        startTime = UnityEngine.Time.time;
    }

    void LateUpdate()
    {
        if (!isMove)
        {
            return;
        }
        float p = (UnityEngine.Time.time - startTime) / time;
        // Lerps toward the target's current position each frame, so a moving target is followed.
        transform.position = Vector3.Lerp(startPos, target.position, p);
        if (p >= 1)
        {
            MoveComplete();
        }
    }

    void MoveComplete()
    {
        // Disabled on completion; Init enables it again.
        enabled = false;
        isMove = false;
        if (onComplete != null)
        {
            onComplete(param);
        }
    }
}
