/// <summary>
/// Voice ids of the UI sounds played through BaseWindow.playUIAudio.
/// </summary>
public static class UIResConfigType
{
    public const int Sound_countDown = 2001;
    public const int Sound_Start = 2003;
    public const int Sound_ReadyToFight = 2006;
    public const int Sound_Choose = 2010;
}
