using Debug = UnityEngine.Debug;
using LostIslandMsg;

/// <summary>
/// An empty class with no members.
/// </summary>
public class GuideData 
{

}
