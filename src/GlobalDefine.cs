/// <summary>
/// Ids of global table rows (t_global) read by the camera and the player info.
/// </summary>
public class GlobalDefine
{
    public const int CAMERA_OFFECT_ANGLE = 1001;
    public const int CAMERA_OFFECT_Z = 1002;
    public const int CAMERA_OFFECT_Y = 1004;
    public const int CAMERA_START_MAX_HIGHT = 1005;
    public const int CAMERA_START_ANGLE_ = 1006;
    public const int CAMERA_START_MOVE_SPEED_ = 1007;
    public const int MALE_SYMBOL = 1008;
    public const int FEMALE_SYMBOL = 1009;
}
