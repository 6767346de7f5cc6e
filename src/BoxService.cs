using Message;

/// <summary>
/// Time box service: the boxes' state from the server (event 400006 tells the main screen's dot and
/// WindowTimeBox whether one can be opened), the open request, and its reward in WindowBoxReward.
/// </summary>
public class BoxService : BaseService<BoxService>
{
    public override void initService()
    {
        base.initService();
        removeMsgReceiver<ResTimeBoxInfo>(resTimeBoxInfo);
        addMsgReceiver<ResTimeBoxInfo>(resTimeBoxInfo);
        removeMsgReceiver<ResOpenTimeBox>(resOpenTimeBox);
        addMsgReceiver<ResOpenTimeBox>(resOpenTimeBox);
    }

    private void resTimeBoxInfo(RMessage rMsg)
    {
        TimeBoxData data = SingletonTemplate<TimeBoxData>.Singleton;
        data.boxes = rMsg.deserialize<ResTimeBoxInfo>().boxes;
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(400006, data.haveBoxToOpen());
    }

    /// <summary>
    /// The box's items become the gift list that WindowBoxReward shows (refreshed by event 101043
    /// when it is open already).
    /// </summary>
    private void resOpenTimeBox(RMessage rMsg)
    {
        ResOpenTimeBox msg = rMsg.deserialize<ResOpenTimeBox>();
        PublicWindowManager.Singleton.giftList.Clear();
        PublicWindowManager.Singleton.giftList.AddRange(msg.items);
        if (WindowManager.Singleton.isWindowOpen(WindowType.WindowBoxReward))
            SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101043, null);
        else
            PublicWindowManager.Singleton.openBoxReward();
    }

    public void reqOpenTimeBox(int boxId)
    {
        ReqOpenTimeBox req = new ReqOpenTimeBox();
        req.boxId = boxId;
        sendMessage(req);
    }
}
