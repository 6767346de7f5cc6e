using System.Collections.Generic;

/// <summary>
/// A dictionary whose get answers default (null) for a missing key; Container is the dictionary.
/// </summary>
public class Map<K, V>
{
    public Dictionary<K, V> Container = new Dictionary<K, V>();

    public V get(K key)
    {
        V value;
        Container.TryGetValue(key, out value);
        return value;
    }

    /// <summary>Adds or replaces.</summary>
    public void add(K key, V value)
    {
        Container[key] = value;
    }

    public bool remove(K key)
    {
        return Container.Remove(key);
    }

    public bool ContainsKey(K key)
    {
        return Container.ContainsKey(key);
    }
}
