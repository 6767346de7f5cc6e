using UnityEngine;

namespace Core.Utils
{
    /// <summary>
    /// Component GameManager puts on its object for engine event handling; the scripts give it
    /// nothing to do, so it holds no behaviour.
    /// </summary>
    public class EventHandle : MonoBehaviour
    {
    }
}
