/*
 * Shows the latest chat messages in a small scrolling panel and opens the full chat window when
 * clicked. The constructor caches four hidden cell templates and the template text's size limits,
 * then gates the panel on a function switch. Init stores the panel type and builds one cell per
 * entry of ChatService.chatDataListInMainScene, each sized by measuring its text. addListenGED and
 * updatePrivateChat take an optional BaseEvent; the first rebuilds the list and the second
 * refreshes the unread private-chat marker.
 */
using Com.Proto;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UIChatCompent : UIInterfaceItem
{
    private SampleContainer SampleContainer;
    private GameObject cellWord;
    private GameObject cellPrivate;
    private GameObject cellTeam;
    private GameObject cellSystem;
    private Text txtWordCompent;
    /// <summary>
    /// Maximum text area taken from AutoContentSize on the template text; every message is measured
    /// against it.
    /// </summary>
    private Vector2 extents;
    /// <summary>
    /// Template cell size; its width is reused for every cell and only the height varies.
    /// </summary>
    private Vector2 cellWordV2;
    private UIChatCompentType type;
    private GameObject objPoint;

    public UIChatCompent(UIInterface ins, BaseUIWindow window) : base(ins, window)
    {
        this.SampleContainer = this.getComponent<SampleContainer>("ContainerGridVertical");
        cellWord = getGameobject("cellWord");
        cellPrivate = getGameobject("cellPrivate");
        cellTeam = getGameobject("cellTeam");
        cellSystem = getGameobject("cellSystem");
        objPoint = getGameobject("objPoint");
        // The world template's text component is used to measure all messages, whatever template
        // the cell later uses.
        txtWordCompent = cellWord.getComponent<UIInterface>().getComponent<Text>(0);
        extents = txtWordCompent.GetComponent<AutoContentSize>().limitSize;
        cellWordV2 = (cellWord.transform as RectTransform).sizeDelta;

        // Templates stay inactive; cells are built from them and never shown directly.
        cellWord.SetActive(false);
        cellPrivate.SetActive(false);
        cellTeam.SetActive(false);
        cellSystem.SetActive(false);
        objPoint.SetActive(false);

        checkChatFuncIsOpen();
    }

    public void checkChatFuncIsOpen(BaseEvent e = null)
    {
        // When switch 106 is off, switch type 0 hides the whole panel, while any other type keeps
        // it visible with a button that only shows tip 1170 for two seconds. When the switch is
        // on, the button opens the chat window.
        if (!SingletonTemplate<FunctionService>.Singleton.getFuncSwich(106))
        {
            if (SingletonTemplate<FunctionService>.Singleton.getFuncSwichType(106) == 0)
            {
                mInterface.gameObject.SetActive(false);
            }
            else
            {
                mInterface.gameObject.SetActive(true);
                addButtonListener("btnOpenChat", delegate ()
                {
                    SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(1170, 2f);
                }, true);
            }
        }
        else
        {
            mInterface.gameObject.SetActive(true);
            addButtonListener("btnOpenChat", onBtnOpenChatWin, true);
        }
    }

    private void onBtnOpenChatWin()
    {
        // Tag 10000 maps to the world chat and tag 20000 to the team chat; the tag and the chat type
        // must change together.
        int tag = (type == UIChatCompentType.MainScene ? 10000 : 20000);
        SingletonTemplate<ChatService>.Singleton.setIndexForTag(tag);
        Message.ChatType chatType = (tag == 10000 ? Message.ChatType.WORLD : Message.ChatType.TEAM);
        SingletonTemplate<ChatService>.Singleton.chatType.setProperty(chatType);
        // The window opens only when it is not already open; the tag and chat type are updated
        // either way.
        if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen(WinNames.WindowMainChat))
            SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowMainChat, null, UILayout.Center, UILayer.Popup);
    }

    public void addListenGED(BaseEvent e = null)
    {
        init();
    }

    public void updatePrivateChat(BaseEvent e = null)
    {
        objPoint.SetActive(isHavePrivataChat());
    }

    private void init()
    {
        objPoint.SetActive(isHavePrivataChat());
        // With no messages the container is left untouched, so any previously displayed cells
        // remain.
        if (SingletonTemplate<ChatService>.Singleton.chatDataListInMainScene.Count == 0)
        {
            return;
        }
        List<SampleCell> cells = new List<SampleCell>();
        foreach (var item in SingletonTemplate<ChatService>.Singleton.chatDataListInMainScene)
        {
            var cell = creatCell(item);
            cells.Add(cell);
        }
        this.SampleContainer.setDatas(cells);
        // Scrolls to the last cell before display so the entry at the end of the list is in view.
        this.SampleContainer.goToIndex(cells.Count - 1);
        this.SampleContainer.display();
    }

    private SampleCell creatCell(Message.ResChatInfoRes data)
    {
        SampleCell cell = null;
        Vector2 v2 = Vector2.zero;
        // Height is the measured text height within extents plus 30 of padding; for example, text
        // measured at 48 high gives a cell of cellWordV2.x by 78. This check reads data.data.type,
        // while the template choice below reads data.type, a separate field.
        if (data.data.type == Message.ChatCellType.SYSTEM)
        {
            string sysDataStr = BeanFactory.getLanguageContent(1167) + data.data.systemData;
            var textSize = sysDataStr.PrecomputationStringWidthAndHeight(txtWordCompent, extents);
            float hi = textSize.y;
            v2 = new Vector2(cellWordV2.x, hi + 30);
        }
        else
        {
            string playerDataWordContent = data.data.playerData.name + data.data.word.content;
            var textSize = playerDataWordContent.PrecomputationStringWidthAndHeight(txtWordCompent, extents);
            float hi = textSize.y;
            v2 = new Vector2(cellWordV2.x, hi + 30);
        }
        // System, private and team messages get their own templates; every other chat type, such
        // as world, uses cellWord.
        if (data.type == Message.ChatType.SysTem)
        {
            cell = SampleCell.create<CellChatDataInMainScene>(cellSystem, baseWindow, v2, data);
        }
        else if (data.type == Message.ChatType.PRIVATE)
        {
            cell = SampleCell.create<CellChatDataInMainScene>(cellPrivate, baseWindow, v2, data);
        }
        else if (data.type == Message.ChatType.TEAM)
        {
            cell = SampleCell.create<CellChatDataInMainScene>(cellTeam, baseWindow, v2, data);
        }
        else
        {
            cell = SampleCell.create<CellChatDataInMainScene>(cellWord, baseWindow, v2, data);
        }
        return cell;
    }

    //是否有私聊的消息
    private bool isHavePrivataChat()
    {
        // True as soon as any conversation in unReadChatMap has at least one unread entry; an
        // empty map gives false.
        foreach (List<Message.ChatCellData> datas in SingletonTemplate<ChatService>.Singleton.unReadChatMap.Values)
        {
            if (datas.Count > 0)
                return true;
        }
        return false;
    }

    public override void Init(object param)
    {
        base.Init(param);
        // param must be a boxed UIChatCompentType or the cast throws; the type it sets decides
        // which chat onBtnOpenChatWin selects.
        type = (UIChatCompentType)param;
        init();
    }
}

/// <summary>
/// MainScene makes the open-chat button select world chat; MainCity selects team chat.
/// </summary>
public enum UIChatCompentType
{
    MainScene,
    MainCity
}
