/// <summary>
/// A task's state as the task lists show it; TaskSystem.sortList puts lower values first, so
/// tasks waiting to be claimed come before unfinished ones, and claimed ones last.
/// </summary>
public enum TaskUIState
{
    UNRECEIVE = 0,
    UNARRIVED = 1,
    RECEIVED = 2,
}
