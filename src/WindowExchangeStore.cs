/*
 * A store window for exchanging items paid with two debris items. It shows the bag counts of both,
 * a tab group that writes the chosen tab into the mIndex property, a grid of CellExchangItem cells
 * built from MallStoreService for that tab, and a model preview. Binding mIndex in onShow lets
 * creatItemList rebuild the grid when the tab changes. BOX_UPDATE_CELL rebuilds it for the current
 * tab, and two other events refresh the debris counts. Clicking a cell raises STORE_UPDATE_PREF
 * with its exchange row, which initModel turns into a hero or skin preview.
 */
using UnityEngine;
using UnityEngine.UI;
using Message;
using System.Collections.Generic;

public class WindowExchangeStore : BaseUIWindow
{
    #region variable
    private Text mTxtHeroDebris;
    private Text mTxtSkinDebris;
    private Button mBtnClose;

    #region model
    SampleContainer mContainerGridVertical;
    GameObject mCellItem;
    #endregion

    UIModelPreview modelShow;
    #endregion

    /// <summary>
    /// Bag item ids whose counts fill the two debris labels.
    /// </summary>
    private const int heroDebrisId = 2001;
    private const int skinDebrisId = 2002;
     
    /// <summary>
    /// LH为1，SKIN为2
    /// </summary>
    private XProperty<int> mIndex;

    public WindowExchangeStore() : base()
	{
	}

    protected override void cacheComponents()
    {
        base.cacheComponents();
        // mIndex is created before the tab group is hooked up, so setIndex always has a property
        // to write; it starts at tab 1.
        mIndex = new XProperty<int>(1); 

        mTxtHeroDebris = getComponent<Text>(0);
        mTxtSkinDebris = getComponent<Text>(1);
        mBtnClose = getComponent<Button>(2);

        UGUITabGroup tab = getComponent<UGUITabGroup>(3);
        // A tab selection only sets mIndex; the binding made in onShow does the rebuild.
        tab.OnSelected(setIndex);

        UIInterface itf = getComponent<UIInterface>(4);
        modelShow = new UIModelPreview(itf);

        mContainerGridVertical = getComponent<SampleContainer>(5);
        mCellItem = getGameobject(6);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mTxtHeroDebris = null;
        mTxtSkinDebris = null;
        mBtnClose = null;
        mContainerGridVertical = null;
        mCellItem = null;
        mIndex = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnClose, onClose);
        SingletonTemplate<GED>.Singleton.ED.addListener(GameEvent.STORE_UPDATE_HERO_DEBRIS, setDebrisNum);
        SingletonTemplate<GED>.Singleton.ED.addListener(GameEvent.BOX_UPDATE_CELL_PREF, setDebrisNum);
        SingletonTemplate<GED>.Singleton.ED.addListener(GameEvent.STORE_UPDATE_PREF, initModel);
        SingletonTemplate<GED>.Singleton.ED.addListener(GameEvent.BOX_UPDATE_CELL, resWind);

    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener(GameEvent.STORE_UPDATE_HERO_DEBRIS, setDebrisNum);
        SingletonTemplate<GED>.Singleton.ED.removeListener(GameEvent.BOX_UPDATE_CELL_PREF, setDebrisNum);
        SingletonTemplate<GED>.Singleton.ED.removeListener(GameEvent.STORE_UPDATE_PREF, initModel);
        SingletonTemplate<GED>.Singleton.ED.removeListener(GameEvent.BOX_UPDATE_CELL, resWind);
    }

    private void setIndex(int index)
    {
       mIndex.setProperty(index);
    }

    protected override void onShow()
    {
        base.onShow();
        setDebrisNum(null);

        // creatItemList is tied to mIndex here and receives the tab index as its argument.
        this.bindProperty(mIndex, creatItemList);

        // A null event makes initModel show the default hero.
        initModel(null);
    }

    private void setDebrisNum(BaseEvent e)
    {
        int heroNum = SingletonTemplate<BagService>.Singleton.getItemNum(heroDebrisId);
        int skinNum = SingletonTemplate<BagService>.Singleton.getItemNum(skinDebrisId);
        
        setText(mTxtHeroDebris, heroNum.ToString());
        setText(mTxtSkinDebris, skinNum.ToString());
    }

    private void resWind(BaseEvent e)
    {
        // Rebuilds the current tab's list without changing mIndex.
        creatItemList(mIndex.getProperty());
    }

    private void creatItemList(int index)
    {
        List<MallItemInfo> itemList = SingletonTemplate<MallStoreService>.Singleton.getExStoreItemListByIndex(index);
        // An empty list returns before touching the grid, so the cells shown before stay in place.
        if (itemList.Count == 0)
        { 
            return;
        }
        List<SampleCell> items = new List<SampleCell>();

        foreach (MallItemInfo data in itemList)
        {
            // Each cell is made from the mCellItem template with the MallItemInfo as its data.
            SampleCell cell = SampleCell.create<CellExchangItem>(mCellItem, this, null, data);
            items.Add(cell);
        }

        // The template is hidden so only the created cells appear in the grid.
        mCellItem.SetActive(false);
        mContainerGridVertical.setDatas(items);
        mContainerGridVertical.display();
    }

    private void initModel(BaseEvent e)
    {
        //初始化英雄
        if (e == null)
        { 
            // The default hero id comes from t_int_param of the global SKIN row.
            Data.Beans.t_globalBean globalBean = BeanFactory.getGlobalBean(GlobalBean.SKIN);
            int heroId = globalBean.t_int_param;

            setHeroModel(heroId);
            return;
        }

        Data.Beans.t_exchangeBean data = e.Data as Data.Beans.t_exchangeBean;

        int itemId = data.t_item_id;

        // Main type 1 previews a hero by item id. Type 2 is a skin: the model and name use the
        // skin id, while head and skills use the owning hero id from HeroSkinTools. Any other type
        // leaves the preview unchanged.
        switch (data.t_main_type)
        {
            case 1:
                setHeroModel(itemId);
                break;
            case 2:

                modelShow.ShowHeroModel(itemId);

                int heroId = HeroSkinTools.GetSkinHeroId(itemId);
                modelShow.SetHeroDefHead(heroId);  
                modelShow.SetHeroName(itemId);
                modelShow.SetHeroSkill(heroId);
                break;

        }
    }

    /// <summary>
    /// Shows the hero's default model, skills, name and head, all keyed by the hero id.
    /// </summary>
    private void setHeroModel(int heroId)
    {
        modelShow.ShowHeroDefaultModel(heroId);
        modelShow.SetHeroSkill(heroId);
        modelShow.SetHeroDefName(heroId);
        modelShow.SetHeroDefHead(heroId);
    }
}
