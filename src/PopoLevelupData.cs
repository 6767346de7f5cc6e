/// <summary>
/// Per-login data of the popo level-up, released by GameManager.ClearSingletonData: the bomb that
/// last levelled up and its new level, filled by BombService, which opens WindowPopoLevelup.
/// </summary>
public class PopoLevelupData : SingletonTemplate<PopoLevelupData>
{
    public int bombId;
    public int level;

    public void SetData(int bombId, int level)
    {
        this.bombId = bombId;
        this.level = level;
        SingletonTemplate<WindowManager>.Singleton.openFullScene(WinNames.WindowPopoLevelup);
    }
}
