/*
 * Shows one battle report in a list cell: the hero's avatar from its hero table row, a win or loss
 * sprite, kill, assist and lock counts, the match type text from MapService and a relative date.
 * addListeners binds the widgets through initComponents. onShow reads the report from the first
 * data slot and fills every widget. onDestroy drops the widget references after the base cleanup.
 */
using UnityEngine.UI;

/// <summary>
/// 对战记录战绩cell
/// </summary>
public class CellFightRecordData : SampleUICell
{
    private Message.BattleReport data;
    private Image mImgHead;//英雄头像
    private Image mImgIsWin;//是否胜利
    private Text mTxtKill;//击杀数
    private Text mTxtHelp;//助攻数
    private Text mTxtLock;//锁定数
    private Text mTxtMatchType;//对战类型
    private Text mTxtTimeShow;//战绩日期
    
    public CellFightRecordData()
    {
    }


    /// <summary>
    /// Widgets are looked up by slot index 0 to 6, so a change in the cell's slot order would bind
    /// the wrong widget or the wrong type.
    /// </summary>
    private void initComponents()
    {
        mImgHead = this.getComponent<Image>(0);
        mImgIsWin = this.getComponent<Image>(1);
        mTxtKill = this.getComponent<Text>(2);
        mTxtHelp = this.getComponent<Text>(3);
        mTxtLock = this.getComponent<Text>(4);
        mTxtMatchType = this.getComponent<Text>(5);
        mTxtTimeShow = this.getComponent<Text>(6);
    }

    protected override void addListeners()
    {
        base.addListeners();
        initComponents();
    }


    protected override void onShow()
    {
        base.onShow();

        // Only a BattleReport in the first data slot replaces data; anything else leaves the field
        // holding whatever it had before.
        if (mDatas[0] != null && mDatas[0] is Message.BattleReport)
        {
            data = mDatas[0] as Message.BattleReport; 
        }
        Data.Beans.t_heroBean bean = BeanFactory.getHeroBean(data.heroId);
        SingletonTemplate<Res>.Singleton.SetImageSprite(mImgHead, bean.t_avatar);//头像
        // A win picks the first sprite name and a loss the second; both come from the same atlas
        // string form.
        string imgName = data.win ? "atlas_jiesuan;js_wenzi01" : "atlas_jiesuan;js_wenzi02";
        SingletonTemplate<Res>.Singleton.SetImageSprite(mImgIsWin, imgName);//是否胜利
        setText(mTxtKill,data.killCount.ToString());//击杀数
        setText(mTxtHelp,data.helpCount.ToString());//助攻数
        setText(mTxtLock,data.lockCount.ToString());//锁定数
        setText(mTxtMatchType, SingletonTemplate<MapService>.Singleton.getFightTypeChinese(data.type));//对战类型
        // The report time goes through TimeUtils.MinToDayAgo first, and MailService turns that
        // result into the shown date text.
        setText(mTxtTimeShow,SingletonTemplate<MailService>.Singleton.getDayAgoString(TimeUtils.MinToDayAgo(data.time)));
    }


    public override void onDestroy()
    {
        base.onDestroy();
        mImgHead = null;
        mImgIsWin = null;
        mTxtKill = null;
        mTxtHelp = null;
        mTxtLock = null;
        mTxtMatchType = null;
        mTxtTimeShow = null;
    }
}
