/// <summary>
/// An actor's equipment (wing, decoration); battle heroes get theirs from the map role, so it only
/// records whether it belongs to the local player.
/// </summary>
public class EquipManager
{
    private bool mIsMainPlayer;

    public EquipManager(bool isMainPlayer)
    {
        mIsMainPlayer = isMainPlayer;
    }
}
