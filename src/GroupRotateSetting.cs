/*
 * Sets the same local Euler angles on every transform in transRotates when SetAngle is called.
 */
using UnityEngine;

public class GroupRotateSetting : MonoBehaviour 
{
    public Transform[] transRotates;
    public void SetAngle(Vector3 angle)
    {
        //将对应的transform按传进来值改变
        foreach (var t in transRotates)
        {
            t.localEulerAngles = angle;
        }
    }
}
