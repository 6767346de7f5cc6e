/// <summary>
/// Time box screen (full scene, from the main screen's box button): the money bar with this
/// screen's name. TimeBoxData holds no box data yet and no box message exists, so nothing else
/// is shown.
/// </summary>
public class WindowTimeBox : BaseUIWindow
{
    protected override void onShow()
    {
        base.onShow();
        openPlayerPropertyWindow();
    }
}
