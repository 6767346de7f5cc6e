/// <summary>
/// A window shown inside another one through openSpecialChildWindow (tabs, sub-pages); it is
/// opened, hidden and closed by its parent. Showing it runs onDisplay, hiding it onDesappear.
/// </summary>
public class BaseUIChildWindow : BaseUIWindow
{
    protected override void onShow()
    {
        base.onShow();
        onDisplay();
    }

    public virtual void onDisplay()
    {
        mWinPrefab.SetActive(true);
    }

    public virtual void onDesappear()
    {
        mWinPrefab.SetActive(false);
    }
}
