/*
 * Shared entry points for notice, tip, popup, input, explanation, reward and share windows. Each
 * method packs its arguments, mostly into a Hashtable, and hands them to WindowManager with a
 * fixed layout and layer. Overloads taking int ids first resolve text through
 * BeanFactory.getLanguageContent and then call the string version. Most methods skip opening when
 * the window is already open; tip and explanation windows go through repeatOpen instead. Roll
 * notices are queued in msgQueue rather than passed as window data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine;
using Data.Beans;
using Message;

public class PublicWindowManager : SingletonTemplate<PublicWindowManager>
{
    public Queue<Hashtable> msgQueue; //跑马灯系统消息列队集合
    public List<ResBagAddItemShow.ShowItem> giftList;   //活动赠送道具列表集合
    /// <summary>
    /// Both collections are created here, so the singleton never exposes them as null.
    /// </summary>
    public PublicWindowManager()
    {
        msgQueue = new Queue<Hashtable>();
        giftList = new List<ResBagAddItemShow.ShowItem>();
    }
    public void openRollNoticeWin(string content, int spend)
    {
        Hashtable hash = new Hashtable();
        hash.Add("content", content);
        // The speed is raised to at least 10: a value of 4 becomes 10, while 15 stays 15.
        spend = spend < 10 ? 10 : spend;
        hash.Add("spend", spend);
        // The message is queued every time. The notifier window is opened only when it isn't open
        // yet, and it is given no data of its own.
        msgQueue.Enqueue(hash);
        if (WindowManager.Singleton.isWindowOpen(WindowType.WindowRollNotifier))
            return;
        else
            WindowManager.Singleton.open(WindowType.WindowRollNotifier, null, UILayout.Center, UILayer.Notice);
    }
    public void openUpTipWindow(string content)
    {
        // Builds the same hash openTipWindow(content) builds with its default time of 2.
        Hashtable hash = TemplateFactory.creatTipHashByType(content, 2);
        // repeatOpen is used here instead of the isWindowOpen check that other methods make.
        WindowManager.Singleton.repeatOpen(WindowType.WindowTipNotifier, hash, UILayout.Center, UILayer.Notice);
    }
    public void openTipWindow(string content, float time = 2)
    {
        Hashtable hash = TemplateFactory.creatTipHashByType(content, time);
        WindowManager.Singleton.repeatOpen(WindowType.WindowTipNotifier, hash, UILayout.Center, UILayer.Notice);
    }
    public void openTipWindow(int contentId, float time = 2)
    {
        // The language text replaces the id, then the string overload builds and opens the tip.
        string content = BeanFactory.getLanguageContent(contentId);
        openTipWindow(content, time);
    }
    public void openPopWindow(string content, UnityAction yesCallBack, UnityAction noCallBack = null, string leftTxt = "确定", string rihgtTxt = "取消", string title = "提示")
    {
        // The hash is built before any existing popup is closed.
        Hashtable hash = TemplateFactory.creatPopWindowHash(title, content, leftTxt, rihgtTxt, yesCallBack, noCallBack);
        // A popup already open is closed first, so the new content and its callbacks replace it.
        if (WindowManager.Singleton.isWindowOpen(WindowType.WindowPopup))
            WindowManager.Singleton.close(WindowType.WindowPopup);
        WindowManager.Singleton.open(WindowType.WindowPopup, hash, UILayout.Center, UILayer.Popup);
    }
    /// <summary>
    /// 弹出框(通过多语言id取文本)
    /// </summary>
    /// <param name="contentId">弹出框内容</param>
    /// <param name="yesCallBack">点击确定按钮回调</param>
    /// <param name="noCallBack">点击取消按钮回调</param>
    /// <param name="leftTxtid">确定置文本多语言id</param>
    /// <param name="rihgtTxtid">取消按钮文本多语言id</param>
    /// <param name="titleid">标题文本多语言id</param>
    public void openPopWindow(int contentId, UnityAction yesCallBack, UnityAction noCallBack = null, int leftTxtid = 946, int rihgtTxtid = 947, int titleid = 948)
    {
        // By default, the ids 946, 947 and 948 supply the confirm label, cancel label and title,
        // each resolved through the language table like the content.
        string content = BeanFactory.getLanguageContent(contentId);
        string leftTxt = BeanFactory.getLanguageContent(leftTxtid);
        string rihgtTxt = BeanFactory.getLanguageContent(rihgtTxtid);
        string title = BeanFactory.getLanguageContent(titleid);
        openPopWindow(content, yesCallBack, noCallBack, leftTxt, rihgtTxt, title);
    }
    
    public void openInputWindow(InputWindowType type, UnityAction<string> yesCallBack, UnityAction noCallBack = null, string leftTxt = "取消", string rihgtTxt = "确定")
    {
        // The type is stored as an int under "Type". The defaults put "取消" on the left button, the
        // reverse of openPopWindow's defaults.
        Hashtable hash = new Hashtable();
        hash.Add("YES", yesCallBack);
        hash.Add("NO", noCallBack);
        hash.Add("Type",(int)type);
        hash.Add("leftBtnTxt",leftTxt);
        hash.Add("rightBtnTxt",rihgtTxt);
        // This closes an open input window instead of reopening it with the new settings.
        if (WindowManager.Singleton.isWindowOpen(WindowType.WindowInputAction))
            WindowManager.Singleton.close(WindowType.WindowInputAction);
        else
            WindowManager.Singleton.open(WindowType.WindowInputAction, hash, UILayout.Center, UILayer.Popup);
    }
    /// <summary>
    /// 技能技巧和物品说明
    /// </summary>
    /// <param name="type">技能或者物品</param>
    /// <param name="id">Id</param>
    /// <param name="targetObj">窗口位置放置参考对象</param>
    public void openItemExlpain(PublicSkillItemExplain type, int id, GameObject targetObj)
    {
        // TemplateFactory builds the hash from the kind, the id and the anchor object, and
        // repeatOpen shows it.
        Hashtable hash = TemplateFactory.creatItemExplainHash(type, id, targetObj);
        WindowManager.Singleton.repeatOpen(WindowType.WindowSkillItemExplain, hash, UILayout.Center, UILayer.Popup);
    }
    /// <summary>
    /// 货币钻石说明
    /// </summary>
    /// <param name="type">类型</param>
    /// <param name="targetObj">窗口位置放置参考对象</param>
    public void openMontyExlpain(MoneyType type, GameObject targetObj)
    {
        Hashtable hash = new Hashtable();
        hash.Add("obj", targetObj);
        // Here "Type" holds the MoneyType enum value itself rather than an int, unlike the input
        // window's "Type".
        hash.Add("Type", type);
        WindowManager.Singleton.repeatOpen(WindowType.WindowMoneyItemExplain, hash, UILayout.Center, UILayer.Popup);
    }
    /// <summary>
    /// 帮助说明
    /// </summary>
    /// <param name="title">标题</param>
    /// <param name="content">内容</param>
    public void openHelpExplainWin(string title, string content)
    {
        Hashtable hash = new Hashtable();
        hash.Add("title", title);
        hash.Add("content", content);
        // When the help window is already open, this returns and the new title and content are not
        // shown.
        if (WindowManager.Singleton.isWindowOpen(WindowType.WindowHelpExplain)) return;
        WindowManager.Singleton.open(WindowType.WindowHelpExplain, hash, UILayout.Center, UILayer.Popup);
    }

    public void openHelpExplainWin(int titleID, int contentID)
    {
        // Same as the string overload, but the title and content come from language ids.
        Hashtable hash = new Hashtable();
        string title = BeanFactory.getLanguageContent(titleID);
        string content = BeanFactory.getLanguageContent(contentID);
        hash.Add("title", title);
        hash.Add("content", content);
        if (WindowManager.Singleton.isWindowOpen(WindowType.WindowHelpExplain)) return;
        WindowManager.Singleton.open(WindowType.WindowHelpExplain, hash, UILayout.Center, UILayer.Popup);
    }
    /// <summary>
    /// 道具赠送页面
    /// </summary>
    public void openGiftItemListShow()
    {
        // The gift window receives no data from here.
        if (WindowManager.Singleton.isWindowOpen(WindowType.WindowGetItemListShow)) return;
        WindowManager.Singleton.open(WindowType.WindowGetItemListShow, null, UILayout.Center, UILayer.Popup);
    }

    public void openBoxReward()
    {
        if (WindowManager.Singleton.isWindowOpen(WindowType.WindowBoxReward)) return;
        WindowManager.Singleton.open(WindowType.WindowBoxReward, null, UILayout.Center, UILayer.Popup);
    }

	public void openGetHeroOrSkinShow (int id, HeroSkinShow type , int time = -1)
	{
		Hashtable hash = new Hashtable();
		// The type is stored as an int, and time keeps its default of -1 unless the caller passes
		// one.
		hash.Add ("id",id);
		hash.Add ("type",(int)type);
		hash.Add("time",time);

		if (WindowManager.Singleton.isWindowOpen (WindowType.WindowGetHeroSkinShow))
			return;

		WindowManager.Singleton.open (WindowType.WindowGetHeroSkinShow,hash,UILayout.Center,UILayer.Popup);
	}

    public void openShareWindow()
    {
        bool isShareButtonShow = true;
        // The share button is shown only when the current QuickSDK channel has a channel bean with
        // t_share equal to 1. A missing bean hides it. The bool itself is the window data.
        int channeType = quicksdk.QuickSDK.getInstance().channelType();
        t_channelBean channelBean = BeanFactory.getChannelBean(channeType);
        if (channelBean == null)
        {
            isShareButtonShow = false;
        }
        else
        {
            isShareButtonShow = channelBean.t_share == 1;
        }
        if (WindowManager.Singleton.isWindowOpen(WindowType.WindowShareUI)) return;
        WindowManager.Singleton.open(WindowType.WindowShareUI, isShareButtonShow, UILayout.Center, UILayer.Popup);
    }

    /// <summary>
    /// 打开服务器数据等待遮罩.
    /// </summary>
    public void openServiceDataWindow() {
        // The WaitData component is found or created on demand by SingletonBehaviour the first
        // time it is used.
        SingletonBehaviour<WaitData>.Singleton.OpenWait();
    }

    /// <summary>
    /// 关闭服务器数据等待遮罩.
    /// </summary>
    public void closeServiceDataWindow() {
        SingletonBehaviour<WaitData>.Singleton.CloseWait();
    }
}
