public enum TaskUIState
{
    UNARRIVED = 0,
    UNRECEIVE = 1,
    RECEIVED = 2,
}
