/*
 * Renders one skin entry with its avatar, background and probation badge. Clicks are reported
 * through the XProperty passed in mDatas[1], and the owning list then marks the cell with Selected
 * or CancelSelect.
 */
using UnityEngine;
using UnityEngine.UI;

public class CellSkinListItem : SampleUICell
{
    public ReadyCellSkinData readyCellSkinData { get; private set; }

    XProperty<CellSkinListItem> selectCallback;

    GameObject obj_select;

    bool isSelect = false;

    protected override void onShow()
    {
        base.onShow();
        readyCellSkinData = mDatas[0] as ReadyCellSkinData;
        selectCallback = mDatas[1] as XProperty<CellSkinListItem>;
        SetInfo();
    }

    public void SetInfo()
    {
        Image image = getComponent<Image>("btn_skin");
        SingletonTemplate<Res>.Singleton.SetImageSprite(image, readyCellSkinData.bean.t_avatar);
        obj_select = getGameobject("obj_select");
        // Unlike the hero cell, only the probation badge depends on isProbation, and no free badge
        // is set.
        setGameobjectActive("obj_probation", readyCellSkinData.isProbation);
        setImage("img_bg", (readyCellSkinData.bean.t_bg_icon));
        obj_select.SetActive(isSelect);
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener("btn_skin", OnSelectSkin);
    }

    void OnSelectSkin()
    {
        selectCallback.setProperty(this);
    }

    public void CancelSelect()
    {
        // Only the flag and the highlight change and the callback is not fired, so the owner must
        // track which cell is current.
        isSelect = false;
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

    /// <summary>
    /// Resets the selection flag and hides the highlight before the base teardown runs.
    /// </summary>
    public override void onDestroy()
    {
        isSelect = false;
        if (obj_select)
        {
            obj_select.SetActive(false);
        }
        base.onDestroy();
    }
}
