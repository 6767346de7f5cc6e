/*
 * Shows one most-used hero in a list cell, with rank, name, games played and win rate, plus a
 * rotatable 3D preview of the hero's default skin. initComponents binds the widgets, hooks a drag
 * handler on the raw image and registers a destroy callback that frees the preview. onShow reads
 * the hero record and rank from the data slots, fills the texts and builds the model through
 * setModel. Dragging then spins the model around its vertical axis through the heroAnim reference
 * that setModel stores.
 */
using UnityEngine.UI;

/// <summary>
/// 常用英雄cell
/// </summary>
public class CellOftenHero : SampleUICell
{
    private Message.MostUsedHero data;
    private RawImage mRaw_hero;
    private Text mTxtIndex;//排名
    private Text mTxtHeroName;//英雄名称
    private Text mTxtAllGameCount;//参赛局数
    private Text mTxtWinRate;//胜率
    private string index;
    private HeroAnimation heroAnim;
    private float heroRotateRota = 1f;
    public CellOftenHero()
    {
    }


    private void initComponents()
    {
        // The callback runs when the cell's GameObject is destroyed, so the preview view is
        // released even though onDestroy itself does not release it.
        GameObjectExtension.getOrAddComponent<GameObjectDestroyNotify>(mInterface.gameObject).AddDestryCallback(OnDestroy);
        
        mRaw_hero = this.getComponent<RawImage>(0);
        mRaw_hero.gameObject.SetActive(true);
        mTxtIndex = this.getComponent<Text>(1);
        mTxtHeroName = this.getComponent<Text>(2);
        mTxtAllGameCount = this.getComponent<Text>(3);
        mTxtWinRate = this.getComponent<Text>(4);
        // Scales drag distance by screen width. At 1270 px wide the factor is 0.8, so a 100 px
        // drag turns the model 80 degrees. At 2540 px wide it is 0.4.
        heroRotateRota = 1270f / UnityEngine.Screen.width * 0.8f;
        mRaw_hero.raycastTarget=true;
        // raycastTarget has to be on for the raw image to receive the pointer events that feed
        // this drag handler.
        UGUIEventLestener.Get(mRaw_hero.gameObject).onDrag =new Vector2Delegate(ClickHero);


    }

    private void ClickHero(UnityEngine.Vector2 vc2) 
    {
        // heroAnim is set only after setModel gets a model back, so drags before that do nothing.
        if (heroAnim == null)
        {
            return;
        }
        // A drag to the right (positive x) lowers the Y angle, turning the model the other way.
        float rota = vc2.x * heroRotateRota;
        heroAnim.transform.localEulerAngles += new UnityEngine.Vector3 (0,-rota ,0);
    }

    protected override void addListeners()
    {
        base.addListeners();
        initComponents();
    }


    protected override void onShow()
    {
        base.onShow();

        if (mDatas != null && mDatas[0] is Message.MostUsedHero)
        {
            data = mDatas[0] as Message.MostUsedHero;
            // The second data slot carries the rank, which is shown as text.
            index = mDatas[1].ToString();

        }
        Data.Beans.t_heroBean bean = BeanFactory.getHeroBean(data.heroId);
        setText(mTxtHeroName,bean.t_name);//英雄名称
        setModel(data.heroId);
        setText(mTxtIndex,index);//排名
        setText(mTxtAllGameCount,string.Format(BeanFactory.getLanguageContent(1060),data.totalCount));//参赛局数
        // Win rate as a whole percent: 7 wins out of 10 games gives 0.7, printed as 70%.
        string rateStr = ((double)data.winCount / (double)data.totalCount).ToString("0%");
        setText(mTxtWinRate,string.Format(BeanFactory.getLanguageContent(1061),rateStr));//胜率
    }
    
    
    
    /// <summary>
    /// Puts the hero's default skin into the raw image through PreviewManager and loops that skin's
    /// ready animation; if no view comes back, heroAnim keeps its old value.
    /// </summary>
    private void setModel(int heroId)
    {
        int skinId = HeroSkinTools.GetHeroNormalSkinId(heroId);
        string modelName = HeroSkinTools.GetHeroSkinModelName(skinId);
        var hero = SingletonBehaviourTemp<PreviewManager>.Singleton.SetView(mRaw_hero, modelName, PreviewManager.Type.Hero);
        if (hero == null)
            return;
        heroAnim = hero.getComponent<HeroAnimation>();
        int animId = HeroSkinTools.GetHeroSkinReadyAnimId(skinId);//idle_id
        heroAnim.Play(animId, 1, true);
       
        //先把模型移动到屏幕外，再延迟移动到原来的地方，预防增大系数后移动开销导致图片闪烁
        UnityEngine.Vector3 temp = hero.transform.position;
        hero.transform.position = new UnityEngine.Vector3(-100000, -100000, 0);
        // The lambda captures this hero and its original position, so the restore targets this
        // model 0.1 seconds later.
        CoroutineManager.Singleton.delayedCall(0.1f, () => { hero.transform.position = temp; });
    }


    public override void onDestroy()
    {
        base.onDestroy();
        mRaw_hero = null;
        mTxtIndex = null;
        mTxtHeroName = null;
        mTxtAllGameCount = null;
        mTxtWinRate = null;
    }

    /// <summary>
    /// Registered as the destroy callback in initComponents; it removes the preview view bound to
    /// the raw image.
    /// </summary>
    private void OnDestroy()
    {
        SingletonBehaviourTemp<PreviewManager>.Singleton.RemoveView(mRaw_hero);      
    }
}
