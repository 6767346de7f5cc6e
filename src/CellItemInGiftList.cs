/*
 * Shows one received entry in the item-gain popup. addListeners caches four child components by
 * path, and onShow hands the cell's first datum to initCell when it is a ShowItem. initCell picks
 * the icon, background and name by the entry's numeric type, looking modelId up in the matching
 * config table. onDestroy drops the cached references.
 */
using Data.Beans;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 礼物弹出的每一个物品
/// </summary>
public class CellItemInGiftList : SampleUICell
{
    private Image mImgItemBg;

    private Image mImgItemIcon;

    private Text mTxtNum;

    private Text mTxtName;

    protected override void addListeners()
    {
        base.addListeners();
        // Components are cached here, the only place initComponents is called.
        initComponents();
    }

    private void initComponents()
    {
        // These paths name children of the cell prefab; a changed hierarchy must keep the same
        // names.
        this.mImgItemBg = this.getComponent<Image>("imgBg");
        this.mImgItemIcon = this.getComponent<Image>("imgIcon");
        this.mTxtNum = this.getComponent<Text>("txtNum");
        this.mTxtName = this.getComponent<Text>("txtName");
    }

    protected override void onShow()
    {
        base.onShow();
        // A first datum of any other type leaves the cell showing what it had before.
        if (mDatas != null && mDatas[0] is Message.ResBagAddItemShow.ShowItem)
        {
            initCell(mDatas[0] as Message.ResBagAddItemShow.ShowItem);
        }
    }

    //type--物品类型 0--道具 1--经验 2--货币 3--英雄 4--皮肤 5--装修 6炸弹 7翅膀 8符文
    private void initCell(Message.ResBagAddItemShow.ShowItem info)
    {
        switch (info.type)
        {
            case 0:
                // Only the item case checks for a missing config row; on a missing row it logs and
                // returns before the count is written.
                t_itemBean itemInfo = BeanFactory.getItemBean(info.modelId);
                if (itemInfo == null)
                {
                    Logger.err("道具id为空:" + info.modelId);
                    return;
                }
                
                // The item and rune cases are the only ones that set the background sprite from
                // config.
                Res.Singleton.SetImageSprite(this.mImgItemBg, itemInfo.t_bg_icon);
                Res.Singleton.SetImageSprite(this.mImgItemIcon, itemInfo.t_icon);
                this.setText(mTxtName, itemInfo.t_name);
                break;
            case 1:
                // Experience uses a fixed sprite from the public atlas and a literal name, so
                // modelId plays no part here.
                Res.Singleton.SetImageSprite(this.mImgItemIcon, "atlas_public;exp");
                this.setText(mTxtName, "EXP");
                break;
            case 2:
                // For currency entries modelId holds a MoneyType value rather than a config id;
                // casting it selects the sprite and name through PlayerInfo.
                Res.Singleton.SetImageSprite(this.mImgItemIcon, PlayerInfo.Singleton.getMoneyImgNameByType((MoneyType)info.modelId));
                this.setText(mTxtName, PlayerInfo.Singleton.getMoneyStringNameByType((MoneyType)info.modelId));
                break;
            case 3:
                t_heroBean heroInfo = BeanFactory.getHeroBean(info.modelId);
                Res.Singleton.SetImageSprite(this.mImgItemIcon, heroInfo.t_avatar);
                this.setText(mTxtName, heroInfo.t_name);
                break;
            case 4:
                t_skinBean skinInfo = BeanFactory.getSkinBean(info.modelId);
                Res.Singleton.SetImageSprite(this.mImgItemIcon, skinInfo.t_avatar);
                this.setText(mTxtName, skinInfo.t_name);
                break;
            case 5:
                t_decorateBean decorateInfo = BeanFactory.getDecorateBean(info.modelId);
                Res.Singleton.SetImageSprite(this.mImgItemIcon, decorateInfo.t_icon);
                this.setText(mTxtName, decorateInfo.t_name);
                break;
            case 6:
                t_bombBean bombInfo = BeanFactory.getBombBean(info.modelId);
                Res.Singleton.SetImageSprite(this.mImgItemIcon, bombInfo.t_icon);
                // The bomb table exposes its display name as name rather than t_name.
                this.setText(mTxtName, bombInfo.name);
                break;
            case 7:
                t_wingBean wingBean = BeanFactory.getWingBean(info.modelId);
                Res.Singleton.SetImageSprite(this.mImgItemIcon, wingBean.t_icon);
                this.setText(mTxtName, wingBean.t_name);
                break;

            case 8:
                t_runeBean runeInfo = BeanFactory.getRuneBean(info.modelId);
                // For runes t_icon1 is the item icon and t_icon2 goes on the background image.
                Res.Singleton.SetImageSprite(this.mImgItemIcon, runeInfo.t_icon1);
                Res.Singleton.SetImageSprite(this.mImgItemBg, runeInfo.t_icon2);
                this.setText(mTxtName, runeInfo.t_name);
                break;

            default:
                break;
        }
        // Reached after every case except the item case's early return, including unknown types,
        // which then show only the number.
        this.setText(mTxtNum, info.count.ToString());
    }

    public override void onDestroy()
    {
        base.onDestroy();
        mImgItemBg = null;
        mImgItemIcon = null;
        mTxtNum = null;
        mTxtName = null;
    }
}
