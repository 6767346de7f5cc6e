/*
 * A chat row for text messages. onShow stores the TextData from the first data item, and setData
 * fills the date line, name, content, sex icon and head image. The head source depends on the
 * sender: the local player, a friend, or another player with a URL head or a table head. Clicking
 * the head builds a ChatTagData from the sender's fields and opens the chat head popup with it and
 * the clicked object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI; 
using Message;

public class CellUIChatWord : SampleUICell
{
    public class TextData
    {
        public ChatWordCellData wordData;
        public ChatPlayerData playerData;
        public long time;
        public bool isMe;
    }

    #region variable
    Image mImgTouxiang;
    Text mTxtHistory;
    Text mTxtName;
    Image mWaiKuang;
    AutoContentSize autoSetImg;
    Image imgSex;
    InlieText txtContent;
    Button btnHead;
    #endregion
    TextData wordData;
    bool isMe;

    public CellUIChatWord() : base()
	{
	}

    private void initComponents()
    {
        mImgTouxiang = getComponent<Image>(0);
        // Index 0 is read as both the head Image and its Button, and index 4 holds both the inline
        // text and its size fitter.
        btnHead = getComponent<Button>(0);
        mTxtHistory = getComponent<Text>(1);
        mTxtName = getComponent<Text>(2);
        mWaiKuang = getComponent<Image>(3);
        txtContent = getComponent<InlieText>(4);
        imgSex = getComponent<Image>(5);
        autoSetImg = getComponent<AutoContentSize>(4);
    }

    protected override void addListeners()
    {
        base.addListeners();
        initComponents();
        addButtonListener(btnHead, OpenChatHeadPop);
    }

    private void OpenChatHeadPop()
    {
        // Relies on onShow having set wordData; the popup gets a tag rebuilt from the sender's
        // fields.
        Hashtable ht = new Hashtable();
        ChatTagData tag = new ChatTagData(wordData.playerData.roldId, wordData.playerData.name, wordData.playerData.headId, 1, wordData.playerData.rankValue, wordData.playerData.headUrl, wordData.playerData.headType);
        ht.Add("data", tag);
        ht.Add("obj", btnHead.gameObject);
        // The popup receives the table under the keys "data" and "obj".
        SingletonTemplate<WindowManager>.Singleton.repeatOpen(WinNames.WindowChatHeadPop, ht);
    }

    protected override void onShow()
    {
        base.onShow();
        // Horizontal fit is reset to PreferredSize on every show, so the bubble width follows the
        // text.
        autoSetImg.horizontalFit = UnityEngine.UI.ContentSizeFitter.FitMode.PreferredSize;
        if (mDatas != null)
        {
            if (mDatas[0] is TextData)
            {
                wordData = mDatas[0] as TextData; 
            }
        }

        setData(wordData);
    }

    private void setData(TextData data)
    {
        isMe = data.isMe;
        // A time of 0 or below hides the date line; a positive time is turned into a DateTime and
        // its month and day are formatted into language entry 1112.
        mTxtHistory.gameObject.SetActive(wordData.time >0);
        if (wordData.time >0)
        {
            System.DateTime time = TimeUtils.OnePointTime(wordData.time);
            setText(mTxtHistory, string.Format(BeanFactory.getLanguageContent(1112), time.Month, time.Day)); 
        }
        setText(mTxtName, data.playerData.name);
        // Content of three characters or fewer gets four spaces appended, and this changes the
        // TextData itself. For example "hi" becomes "hi    " with length 6, so showing the same
        // data again adds nothing more.
        if (data.wordData.content.Length <=3)
        {
            data.wordData.content =data.wordData.content + "    ";
        }
        txtContent.text = data.wordData.content.EmojijointRegex(60);
        SingletonTemplate<Res>.Singleton.SetImageSprite(imgSex, SingletonTemplate<PlayerInfo>.Singleton.getSexImgName(data.playerData.sex));
        // The local player's head comes from the head table when headType is 0 and from
        // HeadImgManager's own URL head otherwise. The return skips the friend lookup below.
        if (isMe)
        {
            if (data.playerData.headType == 0)
            {
                Data.Beans.t_head_portraitBean headBean = BeanFactory.getHeadBean(data.playerData.headId);
                SingletonTemplate<Res>.Singleton.SetImageSprite(mImgTouxiang, headBean.t_icon);
            }else{
                mImgTouxiang.sprite = SingletonTemplate<HeadImgManager>.Singleton.getSelfUrlHead();
            }
            return;
        }
        // Friends go through setFriendHead for any headType; other players use setOtherPlayerHead
        // only for headType 1 and the head table otherwise.
        if (SingletonTemplate<FriendService>.Singleton.getPlayerIsMyFriend(data.playerData.roldId))
        {  
            SingletonTemplate<Res>.Singleton.setFriendHead(mImgTouxiang, data.playerData.roldId, data.playerData.headId,data.playerData.headUrl,data.playerData.headType);
        }
        else
        {
            if (data.playerData.headType == 1)
            {
                SingletonTemplate<Res>.Singleton.setOtherPlayerHead(mImgTouxiang, data.playerData.roldId,data.playerData.headId, data.playerData.headUrl,data.playerData.headType);
            }
            else
            {
                Data.Beans.t_head_portraitBean headBean = BeanFactory.getHeadBean(data.playerData.headId);
                SingletonTemplate<Res>.Singleton.SetImageSprite(mImgTouxiang, headBean.t_icon);
            }
        }
    }

    public override void onDestroy()
    {
        base.onDestroy(); 
        mImgTouxiang = null;
        mTxtHistory = null;
        mTxtName = null;
        mWaiKuang = null;
        txtContent = null;
        btnHead = null;
        autoSetImg = null;
    }
}
