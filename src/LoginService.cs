using System.Collections;
using Message;

/// <summary>
/// Connects to the chosen game server, logs in with the HTTP login's user id and token, and
/// creates the character; replies are pushed into the observables the login windows bind.
/// </summary>
public class LoginService : BaseService<LoginService>
{
    public XProperty<ResPlayerInfo> obs_resPlayerInfo = new XProperty<ResPlayerInfo>();
    public XProperty<ResCreateFail> obs_resCreateFail = new XProperty<ResCreateFail>();

    public override void initService()
    {
        base.initService();
        removeMsgReceiver<ResPlayerInfo>(resPlayerInfo);
        addMsgReceiver<ResPlayerInfo>(resPlayerInfo);
        removeMsgReceiver<ResCreateFail>(resCreateFail);
        addMsgReceiver<ResCreateFail>(resCreateFail);
        removeMsgReceiver<ResNeedCreateRole>(resNeedCreateRole);
        addMsgReceiver<ResNeedCreateRole>(resNeedCreateRole);
    }

    /// <summary>
    /// Connects to a server list entry ("ip" is "host:port"); WindowLoginScreen logs in on
    /// M_CONNECT_SUCCESS.
    /// </summary>
    public void connectServer(Hashtable service)
    {
        if (service == null || !NetworkManager.Singleton.connect(service.HashToString("ip")))
        {
            MessageUtils.sendToGameLogic((int)MHeroMsgID.M_CONNECT_FAILED, null);
        }
    }

    public void reqLogin(string userId, string token)
    {
        ReqLogin req = new ReqLogin();
        req.userId = userId;
        req.token = token;
        sendMessage(req);
    }

    public void reqCreate(string name, string userId)
    {
        ReqCreateRole req = new ReqCreateRole();
        req.name = name;
        req.userId = userId;
        sendMessage(req);
    }

    private void resPlayerInfo(RMessage rMsg)
    {
        obs_resPlayerInfo.setProperty(rMsg.deserialize<ResPlayerInfo>());
    }

    /// <summary>
    /// The account has no character on this server yet: the login window gives way to creation.
    /// </summary>
    private void resNeedCreateRole(RMessage rMsg)
    {
        SingletonTemplate<WindowManager>.Singleton.close(WinNames.WindowLogin);
        SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowCreateCharacter, null, UILayout.Center, UILayer.Popup);
    }

    private void resCreateFail(RMessage rMsg)
    {
        obs_resCreateFail.setProperty(rMsg.deserialize<ResCreateFail>());
    }
}
