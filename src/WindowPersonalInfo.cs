/*
 * A tabbed window showing one player's profile, with four tabs: personal, zone, heroes and fight
 * record. The window takes `roleId` from a `Hashtable` parameter. Tab changes flow through the
 * `tagIndex` property into `openChildWindowByIndex`, which skips tabs whose function switch is
 * off. Tabs 1, 3 and 4 request server data before opening their child window. On show, an HTTP
 * request asks whether the zone has updates, and the reply shows or hides a dot image.
 * Function-switch events re-run `updateFunc` to show or hide the tab buttons.
 */
using System.Collections;
using System.Linq;
using System.Text;
using Data;
using Data.Beans;
using Data.Containers;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Message;


public class WindowPersonalInfo : BaseUIWindow
{
    private Image mImgPoint;
    private XProperty<int> tagIndex;
    private long roleId;
    private GameObject objPerson;
    private GameObject objZone;
    private GameObject objHero;
    private GameObject objFight;

    public WindowPersonalInfo()
    {
    }

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mImgPoint = getComponent<Image>("imgPoint");
        // The update dot stays hidden until the zone HTTP reply returns exactly 1.
        mImgPoint.gameObject.SetActive(false);
        UGUITabGroup tg = getComponent<UGUITabGroup>("com_MainTag");
        tg.OnSelected(changeTagIndex);
        // Starts on tab 1, the personal tab.
        tagIndex = new XProperty<int>(1);
        objPerson = getGameobject("com_MainTag").transform.Find("Personal").gameObject;
        objZone = getGameobject("com_MainTag").transform.Find("Zone").gameObject;
        objHero = getGameobject("com_MainTag").transform.Find("Hero").gameObject;
        objFight = getGameobject("com_MainTag").transform.Find("FightRecord").gameObject;
        // `updateFunc` ignores its argument, so passing null applies the current function switches
        // to the tab buttons right away.
        updateFunc(null);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        tagIndex = null;
        mImgPoint = null;
        tagIndex = null;
        objPerson = null;
        objZone = null;
        objHero = null;
        objFight = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        SingletonTemplate<GED>.Singleton.ED.addListener(ED.FunctionStatueUpdata, updateFunc);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener(ED.FunctionStatueUpdata, updateFunc);
    }
    private void updateFunc(BaseEvent e)
    {
        objPerson.SetActive(SingletonTemplate<FunctionService>.Singleton.getFuncSwich((byte)funcIdType.Personal));
        objZone.SetActive(SingletonTemplate<FunctionService>.Singleton.getFuncSwich((byte)funcIdType.Zone));
        objHero.SetActive(SingletonTemplate<FunctionService>.Singleton.getFuncSwich((byte)funcIdType.Hero));
        objFight.SetActive(SingletonTemplate<FunctionService>.Singleton.getFuncSwich((byte)funcIdType.FightRecord));
    }
    protected override void onShow()
    {
        base.onShow();
        openPlayerPropertyWindow();
        Hashtable hash = null;
        if (mWinParam != null)
        {
            hash = mWinParam as Hashtable;
        }
        // `roleId` identifies the player being viewed; it is read from the "roleId" key and later
        // passed to the child windows.
        roleId = HashtableExtensions.HashToLong(hash, "roleId");
        bindProperty(tagIndex, openChildWindowByIndex);
        reqHttpZoneIsUpdate();
    }
    public override void onClose()
    {
        base.onClose();
        SingletonBehaviour<AudioManager>.Singleton.stopChatAudioPlay();

    }

    private void changeTagIndex(int index)
    {
        tagIndex.setProperty(index);
    }

    private void openChildWindowByIndex(int index)
    {
        // Closes the previous tab's child window while keeping `WindowPlayerMoneyData` open.
        hideSpecialChildWindowsBut(WinNames.WindowPlayerMoneyData);
        // Index 0 opens nothing.
        if (index == 0) return;
        if (!checkTagIsOpenFunc(index))
        {
            // A tab whose function is switched off passes on to the next index. For example, with
            // zone off, index 2 becomes 3 and opens heroes. If every tab from here on is off, the
            // index reaches 5, which `checkTagIsOpenFunc` accepts by default and the switch
            // ignores, so no tab opens.
            index += 1;
            openChildWindowByIndex(index);
            return;
        }
        switch (index)
        {
            case 1:
                // The child window opens only in the callback, after `resLookPlayerInfo` has been
                // filled for `WindowPlayerInfo` to bind to.
                SingletonTemplate<PlayerService>.Singleton.reqPlayerInfo(roleId, () =>
                {
                    openSpecialChildWindow(WinNames.WindowPlayerInfo);
                });
                break;

            case 2:
                // `WindowPlayerSpace` reads this `roleId` directly as its long window parameter,
                // so no request is made first.
                openSpecialChildWindow(WinNames.WindowPlayerSpace, roleId);
                break;
            case 3:
                SingletonTemplate<PlayerService>.Singleton.reqHeroReport(roleId, () => {
                    openSpecialChildWindow(WinNames.WindowOftenHero);
                });
                break;
            case 4:
                SingletonTemplate<PlayerService>.Singleton.reqBattleReport(roleId, () =>
                    {
                        openSpecialChildWindow(WinNames.WindowFightRecorded);
                    });
                break;
        }
    }


    private bool checkTagIsOpenFunc(int index)
    {
        switch (index)
        {
            case 1:
                return SingletonTemplate<FunctionService>.Singleton.getFuncSwich((byte)funcIdType.Personal);
            case 2:
                return SingletonTemplate<FunctionService>.Singleton.getFuncSwich((byte)funcIdType.Zone);
            case 3:
                return SingletonTemplate<FunctionService>.Singleton.getFuncSwich((byte)funcIdType.Hero);
            case 4:
                return SingletonTemplate<FunctionService>.Singleton.getFuncSwich((byte)funcIdType.FightRecord);
            default:
                return true;
        }
    }

    private void reqHttpZoneIsUpdate()
    {
        // Global entry 1057 supplies the URL prefix; without it, no request is sent and the dot
        // stays hidden.
        t_globalBean httpBean = BeanFactory.getGlobalBean(1057);
        if (httpBean == null)
        {
            return;
        }
        StringBuilder sb = new StringBuilder();
        sb.Append(httpBean.t_string_param);
        // The query uses the local player's own id and server, not the viewed `roleId`. For
        // example, prefix P, id 123 and server 7 give "Pid=123&serverid=7".
        sb.Append("id=");
        sb.Append(SingletonTemplate<PlayerInfo>.Singleton.roleId.ToString());
        sb.Append("&serverid=" + SingletonTemplate<PlayerInfo>.Singleton.curServiceId);
        SingletonTemplate<WWWLoader>.Singleton.addRequest(sb.ToString(), 5, httpCallBack, httpTimeOut, httpFail);
    }

    private void httpCallBack(WWW www)
    {
        // The window may be closed before the reply arrives; `clearComponents` nulls `mImgPoint`,
        // which makes this guard return.
        if (mImgPoint == null)
        {
            return;
        }
        if (www == null)
        {
            return;
        }
        if (www.text.isNullOrEmpty())
        {
            return;
        }
        string str = www.text;
        int num;
        // Only a reply that parses to exactly 1 shows the dot; any other number or non-numeric
        // text hides it.
        if (int.TryParse(str, out num))
        {
            mImgPoint.gameObject.SetActive(num == 1);
        }
        else
        {
            mImgPoint.gameObject.SetActive(false);
        }
    }
    private void httpTimeOut()
    {
        SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow((ushort)SYSTIP.Zone_Ip_Error);
        // The window may already be closed when the request times out.
        if (mImgPoint != null)
            mImgPoint.gameObject.SetActive(false);
    }
    private void httpFail()
    {
        // A failure is only logged, and the dot keeps its current state.
        Logger.err("请求个性空间失败");
    }
}
