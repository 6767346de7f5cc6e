/*
 * Character creation window. The confirm button sends the typed name together with PlayerInfo's
 * userId through LoginService. Listeners on LoginService's observables handle the reply: player
 * data initialises PlayerInfo and loads the main UI scene, and a creation failure is only logged.
 * Subscriptions are added in addListeners and removed in removeListeners.
 */
using UnityEngine;
using UnityEngine.UI;
using Message;

public class WindowCreateCharacter : BaseUIWindow
{
    private Button mBtn_sure;
    private InputField mInput_name;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mBtn_sure = this.getComponent<Button>(0);
        mInput_name = this.getComponent<InputField>(1);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mBtn_sure = null;
        mInput_name = null;
    }

    protected override void onShow()
    {
        base.onShow();
    }

    protected override void addListeners()
    {
        base.addListeners();
        this.addButtonListener(mBtn_sure, this.onBtn_sureClick);
        // Both observers are removed in removeListeners, so replies are handled only while the
        // window is live.
        SingletonTemplate<LoginService>.Singleton.obs_resPlayerInfo.addListener(resPlayerInfo);
        SingletonTemplate<LoginService>.Singleton.obs_resCreateFail.addListener(resCreateFail);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<LoginService>.Singleton.obs_resPlayerInfo.removeListener(resPlayerInfo);
        SingletonTemplate<LoginService>.Singleton.obs_resCreateFail.removeListener(resCreateFail);
    }

    //返回玩家数据，进入主界面
    private void resPlayerInfo(ResPlayerInfo res) {
        SingletonTemplate<PlayerInfo>.Singleton.Init(res);
        SingletonBehaviour<GameManager>.Singleton.loadScene("UIScene", GameManager.GameState.Main);
    }

    //角色创建失败
    private void resCreateFail(ResCreateFail res) {
        Logger.err("角色创建失败!");
    }

    public override void onUpdate(float deltaTime)
    {
        base.onUpdate(deltaTime);
    }

    /// <summary>
    /// An empty name is logged and no request is sent. Any other text, including whitespace, is
    /// sent unchanged.
    /// </summary>
    private void onBtn_sureClick() {
        string playerName = mInput_name.text;
        if (string.IsNullOrEmpty(playerName))
        {
            Logger.err("玩家名字不能为空!");
            return;
        }
        SingletonTemplate<LoginService>.Singleton.reqCreate(playerName, SingletonTemplate<PlayerInfo>.Singleton.userId);
    }
}
