/// <summary>
/// Ids of the fixed chat tabs; they are also the keys of ChatService's world and team lists.
/// </summary>
public enum ChatTagType
{
    WORLD = 10000,
    TEAM = 20000,
}
