/*
 * Renders one hero entry in a selectable list. onShow reads the hero data and a shared XProperty
 * from mDatas, and SetInfo draws the avatar and badges. A button click hands this cell to that
 * property so the owner can call Selected or CancelSelect.
 */
using UnityEngine;
using UnityEngine.UI;

public class CellHeroListItem : SampleUICell
{
    public ReadyCellHeroData readyCellHeroData { get; private set; }

    XProperty<CellHeroListItem> selectCallback;
    GameObject obj_select;
    bool isSelect = false;

    protected override void onShow()
    {
        base.onShow();
        // The creator fixes the mDatas order: slot 0 holds the hero data and slot 1 the shared
        // selection property. A wrong type in either slot yields null here because of the as cast.
        readyCellHeroData = mDatas[0] as ReadyCellHeroData;
        selectCallback = mDatas[1] as XProperty<CellHeroListItem>;
        SetInfo();
    }

    public void SetInfo()
    {
        Image image = getComponent<Image>("btn_hero");
        SingletonTemplate<Res>.Singleton.SetImageSprite(image, readyCellHeroData.bean.t_avatar);
        obj_select = getGameobject("obj_select");
        // Trial heroes show only the probation badge; otherwise the free badge follows
        // heroData.experiment.
        if (!readyCellHeroData.isProbation)
        {
            setGameobjectActive("obj_probation", false);
            setGameobjectActive("obj_free", readyCellHeroData.heroData.experiment);
        }
        else
        {
            setGameobjectActive("obj_free", false);
            setGameobjectActive("obj_probation", true);
        }
        obj_select.SetActive(isSelect);
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener("btn_hero", OnSelectHero);
    }

    void OnSelectHero()
    {
        selectCallback.setProperty(this);
    }

    public void CancelSelect()
    {
        isSelect = false;
        // obj_select is looked up in SetInfo, so this guard covers calls made before the cell was
        // first shown.
        if (obj_select)
        {
            obj_select.SetActive(isSelect);
        }
    }

    public void Selected()
    {
        isSelect = true;
        if (obj_select)
        {
            obj_select.SetActive(isSelect);
        }
    }
}
