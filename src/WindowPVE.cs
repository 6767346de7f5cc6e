using UnityEngine.UI;

/// <summary>
/// PVE entry (full scene), where robot and challenge battles come back to: the PVE gold still to
/// be won today (moneyCount, set by PlayerService from ResPveGoldRemain), the robot modes
/// (WindowModelSelect as PVE) and the challenges (WindowPVEChallenge).
/// </summary>
public class WindowPVE : BaseUIWindow
{
    public static int moneyCount;

    Text mTxtMoney;
    Button mBtnRobot;
    Button mBtnChallenge;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mTxtMoney = getComponent<Text>(0);
        mBtnRobot = getComponent<Button>(1);
        mBtnChallenge = getComponent<Button>(2);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mTxtMoney = null;
        mBtnRobot = null;
        mBtnChallenge = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnRobot, onBtnRobotClick);
        addButtonListener(mBtnChallenge, onBtnChallengeClick);
    }

    protected override void onShow()
    {
        base.onShow();
        openPlayerPropertyWindow();
        setText(mTxtMoney, moneyCount.ToString());
    }

    void onBtnRobotClick()
    {
        SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowModelSelect, WindowModelSelect.Type.PVE, UILayout.Center, UILayer.Popup);
    }

    void onBtnChallengeClick()
    {
        SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowPVEChallenge, null, UILayout.Center, UILayer.Popup);
    }
}
