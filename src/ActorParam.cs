/*
 * Carries spawn data into Actor.initialize: position, facing, optional waypoints and owner
 * details, with factories that set only the first three.
 */
using UnityEngine;

public class ActorParam {
	public bool IsMainPlayer;
	public Vector3 ParamVec3;	
	public Vector3 ParamDir3;	
	public System.Collections.Generic.List<Vector3> WayPoints;
    public long OwnerID;
    public int skinId;

    public static ActorParam create(Vector3 vec3, Vector3 forward, 
		System.Collections.Generic.List<Vector3> wayPoints = null)
    {
        return new ActorParam{ParamVec3=vec3, ParamDir3=forward, WayPoints=wayPoints};
    }
}

public class NetPlayerParam : ActorParam
{

    public static NetPlayerParam create(Vector3 vec3, Vector3 forward)
    {
        // Same as the base factory but never sets waypoints.
        return new NetPlayerParam { ParamVec3 = vec3, ParamDir3 = forward };
    }
}
