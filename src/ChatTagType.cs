public enum ChatTagType
{
    WORLD = 1,
}
