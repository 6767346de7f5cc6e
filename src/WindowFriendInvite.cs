/// <summary>
/// Friend invitation: the player's own invite code and rewards (UIInviteMyCodeInfo) and the
/// inviter entry with its rewards (UIInviteReferrerInfo), refreshed by FriendService's invite
/// replies.
/// </summary>
public class WindowFriendInvite : BaseUIWindow
{
    UIInviteMyCodeInfo myCodeInfo;
    UIInviteReferrerInfo referrerInfo;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        // Both panels are found by object name and are given this window. The listeners below call
        // their methods, so both must exist before addListeners runs.
        myCodeInfo = new UIInviteMyCodeInfo(getComponent<UIInterface>("ins_MyCodeInfo"), this);
        referrerInfo = new UIInviteReferrerInfo(getComponent<UIInterface>("ins_ReferrerInfo"), this);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        myCodeInfo = null;
        referrerInfo = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener("btnClose", onClose);
        GED.Singleton.ED.addListener(101058, myCodeInfo.setInviteNum);
        GED.Singleton.ED.addListener(101060, referrerInfo.setReferrerState);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        // Removal passes the same method groups as addListeners. Delegates for the same method on
        // the same panel compare equal, so exactly the handlers added there are taken off.
        GED.Singleton.ED.removeListener(101058, myCodeInfo.setInviteNum);
        GED.Singleton.ED.removeListener(101060, referrerInfo.setReferrerState);
    }

    protected override void onShow()
    {
        base.onShow();
        // Both panels start again from a null argument each time the window shows.
        myCodeInfo.Init(null);
        referrerInfo.Init(null);
    }
}
