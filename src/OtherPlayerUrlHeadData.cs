/*
 * Pairs a role id with a loaded sprite.
 */
using UnityEngine;


public class OtherPlayerUrlHeadData 
{
    public long roleId;
    public Sprite sprite;
    public OtherPlayerUrlHeadData(long roleId, Sprite sprite)
    {
        this.roleId = roleId;
        this.sprite = sprite;
    }
}
