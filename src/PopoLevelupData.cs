/// <summary>
/// Per-login data of the popo level-up, released by GameManager.ClearSingletonData.
/// </summary>
public class PopoLevelupData : SingletonTemplate<PopoLevelupData>
{
}
