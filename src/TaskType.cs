public enum TaskType
{
    /// <summary>
    /// Starts at 1; 0 names no task type.
    /// </summary>
    Growup = 1,
    Daily = 2,
    Activity = 3,
    NewUser = 4,
}
