/*
 * Shows the local player's head, name, level, experience bar and double-gold / double-exp badges,
 * and opens the personal-info scene when tapped. The constructor subscribes five handlers on the
 * GED dispatcher, and removeListener detaches the same five pairs, so it has to be called when the
 * item is torn down. Init caches the remaining widgets and draws the first state. Each handler
 * later redraws only its own part.
 */
using System.Collections;
using Data;
using UnityEngine;
using UnityEngine.UI;
using Data.Beans;

public class UIFacePlayerInfo : UIInterfaceItem
{
    private Image imgHead;

    private GameObject objDoubleGold;
    private GameObject objDoubleExp;

    private Image imgExp;
    private Text txtExp;

    public UIFacePlayerInfo(UIInterface ins) : base(ins)
    {
        // These handlers use fields that Init assigns, so events arriving before Init runs would
        // find those fields unset.
        SingletonTemplate<GED>.Singleton.ED.addListener(ED_type.Refresh_Head, setHeadData);
        SingletonTemplate<GED>.Singleton.ED.addListener(ED_type.DoubleBuff, setDoubleBuff);
        SingletonTemplate<GED>.Singleton.ED.addListener(ED_type.NameChanged,setName);
        SingletonTemplate<GED>.Singleton.ED.addListener(ED_type.downLoadheadIconRefush, updateDownLoadHead);
        SingletonTemplate<GED>.Singleton.ED.addListener(ED_type.PlayerExp, setPlayerExpPro);

        // The whole item root is the button that leads to the personal info screen.
        addButtonListener(mInterface.GetComponent<Button>(), onBtnPlayerInfo);
    }

    public void removeListener() {
        SingletonTemplate<GED>.Singleton.ED.removeListener(ED_type.Refresh_Head, setHeadData);
        SingletonTemplate<GED>.Singleton.ED.removeListener(ED_type.DoubleBuff, setDoubleBuff);
        SingletonTemplate<GED>.Singleton.ED.removeListener(ED_type.NameChanged, setName);
        SingletonTemplate<GED>.Singleton.ED.removeListener(ED_type.downLoadheadIconRefush, updateDownLoadHead);
        SingletonTemplate<GED>.Singleton.ED.removeListener(ED_type.PlayerExp, setPlayerExpPro);
    }

    public override void Init(object param = null)
    {
        base.Init(param);
        setName();
        setHead(SingletonTemplate<PlayerInfo>.Singleton.headType);

        objDoubleGold = getGameobject("imgDoubleGold");
        objDoubleExp = getGameobject("imgDoubleExp");

        imgExp = this.getComponent<Image>("imgExpPro");
        txtExp = this.getComponent<Text>("txtExpPro");
        setPlayerExpPro();
        setDoubleBuff(null);
    }

    private void setPlayerExpPro(BaseEvent e = null) {
        t_user_levelBean bean = BeanFactory.getUserLevelBean(SingletonTemplate<PlayerInfo>.Singleton.level);
        int exp = SingletonTemplate<PlayerInfo>.Singleton.exp;
        // A t_exp of -1 marks a level with no next threshold and shows a full bar at 100%.
        // Otherwise, for example, exp 250 with t_exp 1000 gives 0.25, a quarter-filled bar and
        // "25.0%".
        int maxExp = bean.t_exp;
        if(maxExp == -1) {
            imgExp.fillAmount = 1;
            txtExp.text = "100%";
            return;
        }
        float percent = (float)exp / maxExp;
        imgExp.fillAmount = percent;
        txtExp.text = percent.ToString("0.0%");
    }

    private void setName(BaseEvent e = null) {
        setText("txt_playerName", SingletonTemplate<PlayerInfo>.Singleton.name);
        // Level text uses language entry 1071 as a format string with the level as its argument.
        setText("txt_level", string.Format(BeanFactory.getLanguageContent(1071,new object[0]), SingletonTemplate<PlayerInfo>.Singleton.level));
    }

    private void setHead(int type) {
        // Type 0 draws the table icon for headId, and does nothing if the row is missing. Any
        // other type uses the downloaded URL head sprite from HeadImgManager.
        if (type == 0)
        {
            t_head_portraitBean bean = BeanFactory.getHeadBean(SingletonTemplate<PlayerInfo>.Singleton.headId);
            if (bean == null) {
                return;
            }
            setImage("img_headPic", bean.t_icon);
        }
        else
        {
            imgHead = this.getComponent<Image>("img_headPic");
            imgHead.sprite = SingletonTemplate<HeadImgManager>.Singleton.getSelfUrlHead();
        }
    }

    private void setHeadData(BaseEvent e)
    {
        if (e != null)
        {
            int type = (int)e.Data;
            setHead(type);
        }
    }

    private void updateDownLoadHead(BaseEvent e)
    {
        if (e == null)
        {
            return;
        }
        // e.Data must be a boxed long roleId. Only a download for the local player triggers a
        // redraw, using the stored headType.
        long roleId = (long)e.Data;
        if(SingletonTemplate<PlayerInfo>.Singleton.roleId == roleId)
        {
            setHead(SingletonTemplate<PlayerInfo>.Singleton.headType);
        }
    }

    private void setDoubleBuff(BaseEvent e)
    {
        // Each badge is visible while its counter is above zero.
        objDoubleExp.SetActive(SingletonTemplate<PlayerInfo>.Singleton.doubleExp > 0);
        objDoubleGold.SetActive(SingletonTemplate<PlayerInfo>.Singleton.doubleGold> 0);
    }

    private void onBtnPlayerInfo() {
        // The scene loader gets "ui" naming the window to open and "param" holding the roleId to
        // view plus the window to return to.
        Hashtable param = new Hashtable();
        param.Add("ui", WinNames.WindowPersonalInfo);
        Hashtable windowParam = new Hashtable();
        windowParam.Add("roleId", SingletonTemplate<PlayerInfo>.Singleton.roleId);
        windowParam.Add("lastWindow", WinNames.WindowMainScrene);
        param.Add("param", windowParam);
        SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, param);
    }
}
