using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Login screen's second panel: the chosen server (ServiceListManager.LoginShowService), a button
/// opening the server list and the enter button, which remembers the server and connects to it;
/// WindowLoginScreen logs in once the connection succeeds.
/// </summary>
public class UIEnterGame : UIInterfaceItem
{
    Image mImgState;
    Text mTxtServiceName;
    Button mBtnServiceList;
    Button mBtnEnter;
    Hashtable service;

    public UIEnterGame(UIInterface ins, BaseWindow window) : base(ins, window)
    {
        mImgState = getComponent<Image>("imgState");
        mTxtServiceName = getComponent<Text>("txtServiceName");
        mBtnServiceList = getComponent<Button>("btnServiceList");
        mBtnEnter = getComponent<Button>("btnEnter");
        addButtonListener(mBtnServiceList, onBtnServiceListClick);
        addButtonListener(mBtnEnter, onBtnEnterClick);
    }

    public override void Init(object param = null)
    {
        setService(null);
    }

    public void setService(Hashtable data)
    {
        service = data;
        setText(mTxtServiceName, SingletonTemplate<ServiceListManager>.Singleton.getLoginShowServiceName());
        setImage(mImgState, SingletonTemplate<ServiceListManager>.Singleton.getLoginShowServiceStateImgName());
    }

    void onBtnServiceListClick()
    {
        if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen(WinNames.WindowServerList))
            SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowServerList, null, UILayout.Center, UILayer.Popup);
    }

    void onBtnEnterClick()
    {
        if (service == null)
            return;
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101004, null);
        SingletonTemplate<LoginService>.Singleton.connectServer(service);
    }
}
