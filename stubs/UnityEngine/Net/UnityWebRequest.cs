// Stand-in for UnityEngine.Networking: the game's scripts import the namespace but call nothing in it.
namespace UnityEngine.Networking
{
    public class UnityWebRequest { }
}
