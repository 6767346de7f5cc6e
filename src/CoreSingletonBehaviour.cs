namespace Core.Singleton
{
    /// <summary>
    /// The name some files use for the game's SingletonBehaviour (Core.Singleton.SingletonBehaviour&lt;T&gt;):
    /// the same singleton, reached through the inherited Singleton.
    /// </summary>
    public class SingletonBehaviour<T> : global::SingletonBehaviour<T> where T : BaseBehaviour
    {
    }
}
