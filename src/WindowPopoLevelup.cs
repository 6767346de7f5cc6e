using System.Collections.Generic;
using Data.Beans;
using UnityEngine;

/// <summary>
/// Bubble (bomb) levels (full scene): each bomb of t_bomb with its icon, name and the level the
/// player's heroes have it at (the server's); the one PopoLevelupData names as just levelled up is
/// marked.
/// </summary>
public class WindowPopoLevelup : BaseUIWindow
{
    SampleContainer mContainer;
    GameObject mCellPopo;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mContainer = getComponent<SampleContainer>(0);
        mCellPopo = getGameobject(1);
        mCellPopo.SetActive(false);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mContainer = null;
        mCellPopo = null;
    }

    protected override void onShow()
    {
        base.onShow();
        openPlayerPropertyWindow();
        List<SampleCell> cells = new List<SampleCell>();
        foreach (t_bombBean bean in GameDataManager.Instance.t_bombContainer.getList())
            cells.Add(SampleCell.create<CellPopo>(mCellPopo, this, null, bean));
        mContainer.setDatas(cells);
        mContainer.display();
    }

    class CellPopo : SampleUICell
    {
        protected override void onShow()
        {
            base.onShow();
            t_bombBean bean = mDatas[0] as t_bombBean;
            setImage("imgIcon", bean.t_icon);
            setText("txtName", bean.name);
            setText("txtLevel", string.Format(BeanFactory.getLanguageContent(1050), SingletonTemplate<PlayerInfo>.Singleton.playerHero.GetPopoLevel(bean.t_id)));
            setGameobjectActive("imgUp", bean.t_id == SingletonTemplate<PopoLevelupData>.Singleton.bombId);
        }
    }
}
