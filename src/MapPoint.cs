/// <summary>
/// Holds a mutable integer grid coordinate that is compared by value through two Equals overloads,
/// and copied either into an existing point or as a new instance.
/// </summary>
public class MapPoint
{
    public int x;
    public int y;

    MapPoint() { }

    public MapPoint(int x, int y)
    {
        this.x = x; this.y = y;
    }

    public bool Equals(MapPoint point)
    {
        return (point.x == x) && (point.y == y);
    }

    public bool Equals(int x, int y)
    {
        return (this.x == x) && (this.y == y);
    }
    /// <summary>
    /// Overwrites this point's fields with the argument's values; the argument itself is left
    /// unchanged.
    /// </summary>
    public void CopyTo(MapPoint point)
    {
        x = point.x;
        y = point.y;
    }

    public static MapPoint Copy(MapPoint point)
    {
        return new MapPoint() { x = point.x, y = point.y };
    }

    /// <summary>
    /// Builds a new point on every read, so changing the returned point never alters later zero
    /// values.
    /// </summary>
    public static MapPoint zero
    {
        get
        {
            return new MapPoint(0, 0);
        }
    }

    public override string ToString()
    {
        return "x:" + x + ",y:" + y;
    }

}
