/*
 * Renders one row of a ranking list from a RankerInfo and opens a chat popup for that player on
 * click. addListeners binds the child components by index before attaching the click handler.
 * onShow fills the row from mDatas[0], and checkRank turns the rank number into one or two digit
 * sprites through getRankImgName. The info field, set in onShow, is shared with onBtnCell, so a
 * click reads whatever row data was shown last.
 */
using Com.Proto;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class CellRanking : SampleUICell
{
    private Image mImgRank;
    private Image mImgRank1;
    private Image mImgHead;
    private Text mTxtName;
    private Image mImgSex;
    private Text mTxtStr1;
    private Text mTxtStr2;
    private Button btnCell;
    /// <summary>
    /// Row data cached by onShow; onBtnCell reads it, so it is null until the cell has been shown.
    /// </summary>
    private RankerInfo info;
    private int tag;

    /// <summary>
    /// Fetches children by position in the cell's component list, so indices 0 to 7 must match the
    /// order set up on the cell object; reordering there binds the wrong widget.
    /// </summary>
    private void initCompent()
    {
        mImgRank = this.getComponent<Image>(0);
        mImgRank1 = this.getComponent<Image>(1);
        mImgHead = this.getComponent<Image>(2);
        mTxtName = this.getComponent<Text>(3);
        mImgSex = this.getComponent<Image>(4);
        mTxtStr1 = this.getComponent<Text>(5);
        mTxtStr2 = this.getComponent<Text>(6);
        btnCell = this.getComponent<Button>(7);
    }

    protected override void addListeners()
    {
        base.addListeners();
        // Components are resolved here, ahead of addButtonListener, because btnCell is still null
        // until initCompent runs.
        initCompent();
        addButtonListener(btnCell, onBtnCell);
    }

    private void onBtnCell()
    {
        // A click on the player's own row does nothing.
        if (info.roleId == SingletonTemplate<PlayerInfo>.Singleton.roleId)
            return;
        Hashtable ht = new Hashtable();
        int isNoDefaultHead = info.headUrl.isNullOrEmpty() ? 0 : 1; //0：玩家默认头像， 1：自定义玩家头像
        ChatTagData data = new ChatTagData(info.roleId, info.name, info.headId, 1, 1, info.headUrl, isNoDefaultHead);
        ht.Add("data", data);
        // The popup gets the chat tag data under "data" and the head image's GameObject under
        // "obj".
        ht.Add("obj", this.mImgHead.gameObject);
        SingletonTemplate<WindowManager>.Singleton.repeatOpen(WinNames.WindowChatHeadPop, ht, UILayout.Center, UILayer.Popup);
    }

    protected override void onShow()
    {
        base.onShow();
        // WindowRankingList.initWindow creates each cell with one RankerInfo as its data, which is
        // read back here as the first data entry.
        info = mDatas[0] as RankerInfo;    
        checkRank(info.rankId); 
        if (info.headUrl.isNullOrEmpty())
        {
            var headBean = BeanFactory.getHeadBean(info.headId);
            SingletonTemplate<Res>.Singleton.SetImageSprite(mImgHead, headBean.t_icon);
        }
        else
        {
            SingletonTemplate<Res>.Singleton.setOtherPlayerHead(mImgHead, info.roleId, info.headId, info.headUrl, 1);
        }
        
        setText(mTxtName, info.name);
        SingletonTemplate<Res>.Singleton.SetImageSprite(mImgSex, SingletonTemplate<PlayerInfo>.Singleton.getSexImgName(info.sex));
        // args holds two values joined by an underscore; the first goes to mTxtStr1 and the second
        // to mTxtStr2.
        string[] strs = info.args.split('_');
        setText(mTxtStr1, strs[0]);
        setText(mTxtStr2, strs[1]);
    }
   
    /// <summary>
    /// Example: rank 2 is one digit in the 1 to 3 range, so the alternate sprite for 2 goes to
    /// mImgRank and mImgRank1 is hidden. Rank 7 uses the plain digit sprite. Rank 15 shows the
    /// plain 1 on mImgRank and the plain 5 on the now active mImgRank1.
    /// </summary>
    private void checkRank(int rank)
    {
        string str = rank.ToString();
        char[] chars = str.ToCharArray();
        int count = chars.Length;
        // The second digit image is visible only for two-digit ranks.
        mImgRank1.gameObject.SetActive(count == 2);
        if (count == 1)
        {
            int unitNum = int.Parse(chars[0].ToString());
            string strName = string.Empty;
            if (unitNum == 1 || unitNum == 2 || unitNum == 3)
            {
                strName = getRankImgName(unitNum, true);
            }
            else
            {
                strName = getRankImgName(unitNum, false);
            }
            SingletonTemplate<Res>.Singleton.SetImageSprite(mImgRank, strName);
        }
        else
        {
            int tensUnit = int.Parse(chars[0].ToString());
            int unitUnit = int.Parse(chars[1].ToString());
            string strName = getRankImgName(tensUnit, false);
            string strName1 = getRankImgName(unitUnit, false);
            SingletonTemplate<Res>.Singleton.SetImageSprite(mImgRank, strName);
            SingletonTemplate<Res>.Singleton.SetImageSprite(mImgRank1, strName1);
        }
    }

    /// <summary>
    /// Maps a single digit to a sprite name. isThr picks an alternate sprite only for 1, 2 and 3,
    /// and any value outside 0 to 9 yields an empty string.
    /// </summary>
    private string getRankImgName(int rank, bool isThr)
    {
        switch (rank)
        {
            case 0:
                return "atlas_ranking;phb_sz00";
            case 1:
                return isThr ? "atlas_ranking;phb_s01" : "atlas_ranking;phb_sz01";
            case 2:
                return isThr ? "atlas_ranking;phb_s02" : "atlas_ranking;phb_sz02";
            case 3:
                return isThr ? "atlas_ranking;phb_s03" : "atlas_ranking;phb_sz03";
            case 4:
                return "atlas_ranking;phb_sz04";
            case 5:
                return "atlas_ranking;phb_sz05";
            case 6:
                return "atlas_ranking;phb_sz06";
            case 7:
                return "atlas_ranking;phb_sz07";
            case 8:
                return "atlas_ranking;phb_sz08";
            case 9:
                return "atlas_ranking;phb_sz09";
            default:
                break;
        }
        return string.Empty;
    }

    public override void onDestroy()
    {
        base.onDestroy();
        // References are dropped after the base cleanup so the destroyed widgets are no longer
        // held by this object.
        mImgRank = null;
        mImgRank1 = null;
        mImgHead = null;
        mTxtName = null;
        mImgSex = null;
        mTxtStr1 = null;
        mTxtStr2 = null;
        btnCell = null;
    }
}
