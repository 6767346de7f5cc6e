// Stand-in for UnityEngine.Animator: a behaviour the code only switches on and off; no animation runs.
namespace UnityEngine
{
    public sealed class Animator : Behaviour
    {
    }
}
