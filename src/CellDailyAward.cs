/*
 * Shows one task reward as an icon and an amount. onShow takes the reward from the first cell
 * datum. initCell then picks the sprite by reward type: the money type's sprite, the item bean's
 * icon, a name read from global bean 1037, or a fixed exp sprite. It uses the image and text that
 * addListeners looks up by index.
 */
using UnityEngine.Events;
using UnityEngine.UI;

public class CellDailyAward : SampleUICell
{
    TaskAwardData data;

    Image mImgAward;
    Text mTxtNum;

    void initComponents()
    {
        mImgAward = this.getComponent<Image>(0);
        mTxtNum = this.getComponent<Text>(1);
    }

    protected override void addListeners()
    {
        base.addListeners();
        initComponents();
    }

    protected override void onShow()
    {
        base.onShow();
        // If the first datum is not a TaskAwardData, data keeps whatever it held before.
        if (mDatas != null && mDatas[0] is TaskAwardData)
        {
            data = mDatas[0] as TaskAwardData;
        }
        initCell();
    }

    /// <summary>
    /// 初始化cell
    /// </summary>
    private void initCell()
    {
        if (data.type == TaskAwardData.TaskAwardType.Money)
        {
            // data.id is read as a MoneyType value for money rewards and as an item id for item
            // rewards.
            string imgName = SingletonTemplate<PlayerInfo>.Singleton.getMoneyImgNameByType((MoneyType)data.id);
            SingletonTemplate<Res>.Singleton.SetImageSprite(mImgAward, imgName);
        }
        else if (data.type == TaskAwardData.TaskAwardType.Item)
        {
            var bean = BeanFactory.getItemBean(data.id);
            SingletonTemplate<Res>.Singleton.SetImageSprite(mImgAward, bean.t_icon);
        }
        else if (data.type == TaskAwardData.TaskAwardType.Point)
        {
            string atlasName = BeanFactory.getGlobalBean(1037).t_string_param;
            SingletonTemplate<Res>.Singleton.SetImageSprite(mImgAward, atlasName);
        }
        else if (data.type == TaskAwardData.TaskAwardType.Exp)
        {
            SingletonTemplate<Res>.Singleton.SetImageSprite(mImgAward, "atlas_public;exp");
        }
        // The amount is written for every type, even a type that matches no branch and leaves the
        // icon unchanged.
        setText(mTxtNum, data.num.ToString());
    }


    public override void onDestroy()
    {
        base.onDestroy();
        mImgAward = null;
        mTxtNum = null;
    }
}
