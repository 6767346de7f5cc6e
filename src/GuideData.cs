/*
 * Empty class with no fields or methods.
 */
using Debug = UnityEngine.Debug;

public class GuideData 
{

}
