/// <summary>
/// A component of a pooled object (MonoObjectPool) told when the object is taken from the pool and
/// when it goes back.
/// </summary>
public interface IRecyclable
{
    void onSpawn();

    void onRecycle();
}
