/*
 * Shows the player's own role id and an invite count, then fills a vertical reward list with one
 * cell per friend-invite entry of type 1. The list rows are built by copying the "cellInviteAward"
 * template, which is hidden once the rows exist. setInviteNum takes an event argument, so it can
 * be called directly or from an event, and it refreshes only the count text.
 */
using System;
using UnityEngine;
using Data.Beans;
using System.Collections.Generic;

public class UIInviteMyCodeInfo : UIInterfaceItem
{
    public UIInviteMyCodeInfo(UIInterface ins, BaseWindow window) : base(ins, window) { }

    public override void Init(System.Object param)
    {
        base.Init(param);

        setText("txtMyId", SingletonTemplate<PlayerInfo>.Singleton.roleId.ToString());
        // Passing null is fine here because setInviteNum reads only the service's count and never
        // touches its argument.
        setInviteNum(null);

        getGameobject("btnInviteOther").gameObject.SetActive(false);

        // List
        GameObject cell = getGameobject("cellInviteAward");

        SampleContainer sampleContainer = this.getComponent<SampleContainer>("ContainerVertical");
        List<SampleCell> datas = new List<SampleCell>();
        List<t_friendinviteBean> list = BeanFactory.getFriendInviteListByType(1);
        foreach (t_friendinviteBean bean in list)
        {
            SampleCell sampleCell = SampleCell.create<CellFriendInviteAward>(cell, baseWindow, null, bean);
            datas.Add(sampleCell);
        }

        sampleContainer.setDatas(datas);
        sampleContainer.display();

        // The template is hidden only after every row has been created from it, so it does not
        // show up as an extra empty row.
        cell.SetActive(false);

    }

    public void setInviteNum(BaseEvent e)
    {
        setText("txtInviterNum", string.Format(BeanFactory.getLanguageContent(1127), SingletonTemplate<FriendService>.Singleton.inviteNum.ToString()));
    }

    void inviteOther()
    {
        // This check keeps a second share window from opening while one is already shown.
        if (SingletonTemplate<WindowManager>.Singleton.isWindowOpen(WinNames.WindowShareUI) == false)
        {
            SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowShareUI);
        }
    }
}
