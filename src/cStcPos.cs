/// <summary>
/// A position as the server sends it (map cells, z downwards); converts to and from Message.Vec3.
/// </summary>
public class cStcPos
{
    public float x;
    public float y;
    public float z;

    public static implicit operator cStcPos(Message.Vec3 v)
    {
        if (v == null)
            return null;
        return new cStcPos { x = v.x, y = v.y, z = v.z };
    }

    public static implicit operator Message.Vec3(cStcPos p)
    {
        if (p == null)
            return null;
        return new Message.Vec3 { x = p.x, y = p.y, z = p.z };
    }
}
