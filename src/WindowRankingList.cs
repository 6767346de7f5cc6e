/*
 * Ranking window with two tab levels: a main tab picks a rank group and a sub tab picks one rank
 * inside it. Tab selections write mainTag and subTag. In onShow, mainTag is bound to reqRank,
 * which rebuilds the sub tabs and sets subTag, and subTag is bound to reqRankBySubTag, which asks
 * RankService for the rank and then fills the list in initWindow. Rows are CellRanking cells built
 * from a hidden template, and the player's own place is shown in mTxtMyRank.
 */
using Data.Beans;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class WindowRankingList : BaseUIWindow
{
    private Text mTxtMyRank;
    private UIInterface mIns_titile;
    private Button mBtnHelp;
    private UGUITabGroup mCom_MainTag;
    private UGUITabGroup mCom_SubTag;
    private UIInterface mCellRankingTag;
    private SampleContainer mContainerGridHorizon;
    private GameObject mCellRanking;
    /// <summary>
    /// Zero-based main tab index; rank group ids in the table are this value plus 1.
    /// </summary>
    private XProperty<int> mainTag;
    /// <summary>
    /// Holds a rank table id, not a position: setSub writes the first bean's t_id, and the same
    /// value keys rankingData.dicRank and is sent to reqGetRank.
    /// </summary>
    private XProperty<int> subTag;
    /// <summary>
    /// Pool of cloned sub tabs, reused across main tabs and hidden when a group has fewer entries.
    /// </summary>
    private List<UIInterface> subTabList = new List<UIInterface>();

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mainTag = new XProperty<int>(0);
        subTag = new XProperty<int>(1);
        mTxtMyRank = this.getComponent<Text>("txtMyRank");
        mIns_titile = this.getComponent<UIInterface>("ins_titile");
        mBtnHelp = this.getComponent<Button>("btnHelp");
        mCom_MainTag = this.getComponent<UGUITabGroup>("com_MainTag");
        mCom_MainTag.OnSelected(setIndex);
        mCom_SubTag = getGameobject("com_SubTag").getOrAddComponent<UGUITabGroup>();
        mCom_SubTag.OnSelected(OnSelectSubTab);
        mCellRankingTag = this.getComponent<UIInterface>("cellRankingTag");
        mContainerGridHorizon = this.getComponent<SampleContainer>("ContainerGridHorizon");
        mCellRanking = getGameobject("cellRanking");
        // The row template stays hidden; CellRanking cells are created from it.
        mCellRanking.SetActive(false);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        // Clears the pool list only; the cloned tab objects themselves are not destroyed here.
        subTabList.Clear();
        mainTag = null;
        mTxtMyRank = null;
        mIns_titile = null;
        mBtnHelp = null;
        mCom_MainTag = null;
        mCom_SubTag = null;
        mCellRankingTag = null;
        mContainerGridHorizon = null;
        mCellRanking = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnHelp, onBtnHelpClick);
    }

    private void setIndex(int index)
    {
        mainTag.setProperty(index);
    }

    private void OnSelectSubTab(int index)
    {
        subTag.setProperty(index);
    }

    private void onBtnHelpClick()
    {
        SingletonTemplate<PublicWindowManager>.Singleton.openHelpExplainWin(4, 5);
    }

    protected override void onShow()
    {
        base.onShow();
        // The main tag is bound before the sub tag, because reqRank resets subTag, which then
        // triggers reqRankBySubTag.
        this.bindProperty(mainTag, reqRank);
        this.bindProperty(subTag, reqRankBySubTag);
    }

    private void reqRank(int index)
    {
        setSub();
    }

    private void setTitle(int beanId)
    {
        var rankBean = BeanFactory.getRankBean(beanId);
        // t_tiele holds two column titles separated by ';', written to txtStr1 and txtStr2.
        string[] titles = rankBean.t_tiele.split(';');
        mIns_titile.setText("txtStr1", titles[0]);
        mIns_titile.setText("txtStr2", titles[1]);
    }

    private void setSub()
    {
        // Example: main tab 0 selects group 1. Its beans are sorted by t_subTag, the first one's
        // id becomes the default sub tag and sets the title, and each bean fills a pooled tab or a
        // new clone.
        int mainId = mainTag.getProperty() + 1;
        List<t_rankBean> beans = getRankBeanByMainTag(mainId);
        int count = beans.Count;
        int defaultIndex = 0;
        for (int i = 0; i < count; i++)
        {
            var bean = beans[i];
            if (i == 0)
            {
                defaultIndex = bean.t_id;
                setTitle(bean.t_id);
            }
            if (subTabList.Count <= i)
            {
                var sub = creatSubTag(bean.t_name, bean.t_id, i);
                // Hidden again after every clone, keeping the template itself out of the tab row.
                mCellRankingTag.gameObject.SetActive(false);
                subTabList.Add(sub);
            }
            else
            {
                SetSubTabInfo(subTabList[i], bean.t_name, bean.t_id, i);
            }          
        }
        // Setting subTag here fires reqRankBySubTag through the binding made in onShow.
        subTag.setProperty(defaultIndex);
        // Example: a group of 3 shown after a group of 5 leaves tabs 3 and 4 hidden.
        int extraCount = subTabList.Count - count;
        if (extraCount <= 0)
            return;
        for (int i = 0; i < extraCount; i++)
        {
            subTabList[count + i].gameObject.SetActive(false);
        }
    }

    private UIInterface creatSubTag(string name, int intParam, int index)
    {
        UIInterface ins = UnityEngine.Object.Instantiate(mCellRankingTag);
        Tools.SetParent(ins.transform, mCellRankingTag.transform.parent);
        UGUITab tab = ins.GetComponent<UGUITab>();
        // The clone starts off and joins the sub tab group before SetSubTabInfo turns on only the
        // first tab.
        tab.isOn = false;
        tab.group = mCom_SubTag;
        SetSubTabInfo(ins, name, intParam, index);
        return ins;
    }

    private void SetSubTabInfo(UIInterface ins, string name, int intParam, int index)
    {
        ins.gameObject.SetActive(true);
        ins.setText("txtName", name);
        ins.setText("txtName1", name);
        UGUITab tab = ins.GetComponent<UGUITab>();
        // intParam carries the rank bean id for this tab; isOn is set only for position 0.
        tab.intParam = intParam;
        tab.isOn = index == 0;
    }

    private void reqRankBySubTag(int index)
    {
        // initWindow runs as the callback once RankService has the data.
        SingletonTemplate<RankService>.Singleton.reqGetRank(index, initWindow);
    }

    private void initWindow()
    {
        RankingData rankingData = null;
        // Looks up the group with the same plus-one offset as setSub; a missing group returns
        // without touching the list.
        if (SingletonTemplate<RankService>.Singleton.dicAllRank.ContainsKey(mainTag.getProperty() + 1))
        {
            rankingData = SingletonTemplate<RankService>.Singleton.dicAllRank[mainTag.getProperty() + 1];
        }
        if (rankingData == null) return;
        List<Com.Proto.RankerInfo> rankInfos = null;
        if (rankingData.dicRank.ContainsKey(subTag.getProperty()))
        {
            rankInfos = rankingData.dicRank[subTag.getProperty()];
        }
        else
        {
            // A missing sub rank shows an empty list and the not-ranked text rather than leaving
            // the old rows.
            rankInfos = new List<Com.Proto.RankerInfo>();
        }
        List<SampleCell> cells = new List<SampleCell>();
        foreach (var item in rankInfos)
        {
            // Each RankerInfo becomes the cell's data, read back by CellRanking.onShow.
            SampleCell cell = SampleCell.create<CellRanking>(mCellRanking, this, null, item);
            cells.Add(cell);
        }
        mContainerGridHorizon.setDatas(cells);
        mContainerGridHorizon.display();
        // Deactivated again after display, keeping the template hidden.
        mCellRanking.SetActive(false);
        setSelfRank(rankInfos);
    }

    private void setSelfRank(List<Com.Proto.RankerInfo> list)
    {
        int selfRank = getSelfRank(list);
        string str = BeanFactory.getLanguageContent(1171);
        // A self rank of 0 means the player is not on the list; the format string then gets
        // language entry 1172 instead of a number.
        if (selfRank == 0)
        {
            setText(mTxtMyRank,
                string.Format(str, BeanFactory.getLanguageContent(1172))
                );
        }
        else
        {
            setText(mTxtMyRank,
                string.Format(str, selfRank)
                );
        }
    }

    //找到自己的排名
    private int getSelfRank(List<Com.Proto.RankerInfo> list)
    {
        // Linear search by roleId; returns the entry's rankId, or 0 when the player is absent.
        foreach (Com.Proto.RankerInfo info in list)
        {
            if (info.roleId == SingletonTemplate<PlayerInfo>.Singleton.roleId)
                return info.rankId;
        }
        return 0;
    }

    //找到组
    private List<t_rankBean> getRankBeanByMainTag(int mainTag)
    {
        // Filters the whole rank table by t_group and returns a new sorted list on each call.
        List<t_rankBean> beans = new List<t_rankBean>();
        var rankBeans = GameDataManager.Instance.t_rankContainer.getList();
        foreach (var item in rankBeans)
        {
            if (item.t_group == mainTag)
            {
                beans.Add(item);
            }
        }
        beans.Sort(sortBean);
        return beans;
    }

    private int sortBean(t_rankBean bean1, t_rankBean bean2)
    { 
        // Orders by t_subTag ascending.
        if (bean1.t_subTag < bean2.t_subTag)
            return -1;
        return 1;
    }

    //找到子Tag
    private int getRankBeanIdBySubTag(int sub)
    {
        // Returns sub when it matches an id in the current main group, otherwise 0.
        List<t_rankBean> beans = getRankBeanByMainTag(mainTag.getProperty() + 1);
        foreach (var item in beans)
        {
            if (item.t_id == sub)
                return item.t_id;
        }
        return 0;
    }
}

