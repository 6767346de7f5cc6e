/// <summary>
/// Detail levels for effects; Low, value 0, is the only level.
/// </summary>
public enum EffectLodLevel
{
    Low,
}
