/*
 * Singleton holding the logged-in player's profile, currencies and settings. Init fills it from
 * the server's ResPlayerInfo reply; after that, the setters update single values. Most setters
 * dispatch a GED event so listeners can refresh. The remaining methods answer queries about
 * currency, items, icons and the location string.
 */
using UnityEngine;
using Data.Beans;
using Data;
using Message;

public class PlayerInfo : SingletonTemplate<PlayerInfo>
{
    public int headId { get; private set; }                   //头像ID
    public string headUrl { get; private set; }               //头像URL
    public long roleId { get; private set; }                  //角色ID
    public string userId { get; private set; }                //player
    public string name { get; private set; }                  //角色名称
    public int level { get; private set; }                    //等级
    public int title { get; private set; }                    //称号

    public long diamond { get; private set; }                 //钻石 人民币购买
    public long gold { get; private set; }                    //游戏币 所有玩家都有
    public long rmb { get; private set; }                     //代币 游戏世界获得
    /// <summary>
    /// rune is filled from the mwsp field of the reply.
    /// </summary>
    public long rune { get; private set; }                     //代币 游戏世界获得

    public string token { get; private set; }                 //token
    public PlayerHero playerHero { get; private set; }                 //玩家英雄数据

    public int sex { get; private set; }
    public string signature { get; private set; }             //个性签名
    public string site { get; private set; }                  //所在地址
    public int rankValue { get; private set; }                  //职业水平

    public int exp { get; private set; }                      //经验值
    public byte[] voice { get; private set; }                 //声音数据
    public int headType { get; private set; }                 //0:系统头像 1:微信头像
    public int doubleGold { get; private set; }               //双倍金币
    public int doubleExp { get; private set; }                //双倍经验

    public int curServiceId { get; private set; }             //当前服务器ID
    public string curServiceName { get; private set; }        //当前服务器名称
    public int createTime { get; private set; }               //创建角色时间

    public bool isBind { get; private set; }                  //是否绑定手机
    public t_user_levelBean userLevelBean { get; private set; }//当前等级配置数据
    /// <summary>
    /// guideOver has a public setter, unlike the other properties, and SetGuideOver also sets it.
    /// </summary>
    public bool guideOver { get; set; }    //玩家是否完成   //是否完成引导

    /// <summary>
    /// Copies the reply field by field. sex and the double timers are not taken from it; they
    /// change only through setPlayerSex and setDoubleTime. Calling Init again replaces all the
    /// copied values and builds a new PlayerHero.
    /// </summary>
    public void Init(ResPlayerInfo info)
    {
        roleId = info.roleId;
        userId = info.userId;
        name = info.name;
        level = info.level;
        diamond = info.diamond;
        gold = info.gold;
        rmb = info.rmb;
        headId = info.headId;

        exp = info.exp;
        voice = info.voice;
        headUrl = info.headUrl;
        signature = info.sign;
        headType = info.headType;
        rune = info.mwsp;
        curServiceId = info.serverId;
        curServiceName = info.serverName;
        createTime = info.createTime;
        isBind = info.isBind;
        guideOver = info.guideOver;
        // The create-success event fires only when the reply flags a newly created role, before
        // the rest of Init has run.
        if (info.create)
        {
             SingletonTemplate<GED>.Singleton.ED.dispatchEvent(EventDefine.PLAYER_CREATE_SUCCESS, null);
        }
        // A head URL is queued for download under roleId only when one is present.
        if (!headUrl.isNullOrEmpty())
        {
            SingletonTemplate<HeadImgManager>.Singleton.addDataToList(roleId, headUrl);
        }
        playerHero = new PlayerHero();

        // The level config is looked up from the level just copied, so it stays in step with
        // level; setPlayerLevel refreshes it the same way.
        userLevelBean = BeanFactory.getUserLevelBean(level);
        // Any exception from this call is swallowed, so a failure here never stops Init from
        // finishing.
        try
        {
            SingletonTemplate<TalkingDataMrg>.Singleton.initTalkingData();
        }
        catch
        {
           
        }
        
        
    }

    /// <summary>
    /// All four balances are replaced together, then a single PLAYER_GET__GOLD event is sent for
    /// the whole change.
    /// </summary>
    public void setPlayerGolds(long goldValue, long diamondValue, long rmbValue, long runeValue)
    {
        gold = goldValue;
        diamond = diamondValue;
        rmb = rmbValue;
        rune = runeValue;
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(EventDefine.PLAYER_GET__GOLD, null);
    }
    /// <summary>
    /// 设置绑定手机
    /// </summary>
    /// <param name="isbind"></param>
    public void setIsBind(bool isbind)
    {
        isBind = isbind;
    }
    /// <summary>
    /// 设置玩家Token
    /// </summary>
    /// <param name="token"></param>
    public void SetToken(string token) {
        this.token = token;
    }

    /// <summary>
    /// 设置玩家userId
    /// </summary>
    /// <param name="userId"></param>
    public void SetUserId(string userId) {
        this.userId = userId;
    }
    /// <summary>
    /// 设置玩家声音
    /// </summary>
    /// <param name="voice"></param>
    public void setVoice(byte[] voice)
    {
        this.voice = voice;
    }

    /// <summary>
    /// 设置玩家角色名
    /// </summary>
    /// <param name="newName"></param>
    public void setPlayerName(string newName)
    {
        name = newName;
        // Opens tip window 1001 for 2 s before notifying listeners of the data change.
        SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(1001, 2f);
		SingletonTemplate<GED>.Singleton.ED.dispatchEvent(EventDefine.PLAYER_DATA_CHANGE,null);
    }

    /// <summary>
    /// 设置玩家签名
    /// </summary>
    /// <param name="content"></param>
    public void setPlayerSignature(string content)
    {
        signature = content;
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(EventDefine.PLAYER_DATA_CHANGE, null);
    }

    /// <summary>
    /// 玩家升级触发
    /// </summary>
    /// <param name="level"></param>
    public void setPlayerLevel(int level)
    {
        this.level = level;
        // Listeners receive PLAYER_DATA_CHANGE first, then PLAYER_LEVEL_UP, and both see the new
        // level and config bean.
        userLevelBean = BeanFactory.getUserLevelBean(level);
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(EventDefine.PLAYER_DATA_CHANGE, null);
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(EventDefine.PLAYER_LEVEL_UP, null);
        // The PlayerPrefs flag is written once, the first time the level reaches 2 or more, and is
        // never cleared here.
        if(level >= 2 && !PlayerPrefs.HasKey("IsSendToPopoService"))
            PlayerPrefs.SetInt("IsSendToPopoService",1);
    }

    /// <summary>
    /// 玩家经验更新
    /// </summary>
    /// <param name="exp"></param>
    public void setPlayerExp(int exp)
    {
        this.exp = exp;
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(EventDefine.PLAYER_EXP_CHANGE, null);
    }

    /// <summary>
    /// 设置玩家性别
    /// </summary>
    /// <param name="sex"></param>
    public void setPlayerSex(int sex)
    {
        this.sex = sex;
       SingletonTemplate<GED>.Singleton.ED.dispatchEvent(EventDefine.PLAYER_DATA_CHANGE, null);
    }

    public void setHeadUrl(string url)
    {
        headUrl = url; 
        // A new URL is queued for download and also switches headType to 1. The new headType is
        // sent as the event payload.
        SingletonTemplate<HeadImgManager>.Singleton.addDataToList(roleId, headUrl);
        headType = 1;
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(EventDefine.PLAYER_HEAD_CHANGE, headType);
    }

    public void setLocalHead(int headId)
    {
        this.headId = headId;
        // Choosing a local head sets headType back to 0 but leaves headUrl as it was.
        headType = 0;
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(EventDefine.PLAYER_HEAD_CHANGE, headType);
    }


    /// <summary>
    /// Only the matching timer changes, but the change event fires for any type, including unknown
    /// ones.
    /// </summary>
    public void setDoubleTime(int type, int time) {
        if (type == DoubleType.EXP) {
            doubleExp = time;
        }
        else if(type == DoubleType.GOLD)
        {
            doubleGold = time;
        }
           SingletonTemplate<GED>.Singleton.ED.dispatchEvent(EventDefine.DOUBLE_TIME_CHANGE, null);
    }

    public void SetGuideOver()
    {
        guideOver = true;
    }

    public string getSexImgName(int sex) {
        string manIcon = BeanFactory.getGlobalBean(GlobalDefine.MALE_SYMBOL).t_string_param;
        string girlIcon = BeanFactory.getGlobalBean(GlobalDefine.FEMALE_SYMBOL).t_string_param;
        // Only 0 gives the male icon; 1 and any other value give the female icon.
        if (sex == 0) {
            return manIcon;
        }
        else if(sex == 1){
            return girlIcon;
        }
        return girlIcon;
    }

    /// <summary>
    /// 通过IP获取地址
    /// </summary>
    /// <returns></returns>
    public string getPlayerSiteByIp()
    {
        // The location string is used only when it splits into exactly four comma-separated parts.
        // Parts 2 and 3 are then joined with a dot, so "a,b,c,d" gives "c.d". Any other shape
        // gives language entry 1000.
        string lostation = SDKHandler.Get.playerLoactionInfo;
        if (string.IsNullOrEmpty(SDKHandler.Get.playerLoactionInfo))
        {
            return BeanFactory.getLanguageContent(1000);
        }
        string[] info = lostation.split(',');
        if (info.Length != 4)
        {
            return BeanFactory.getLanguageContent(1000);
        }
        return info[2] + "." + info[3];
    }
    /// <summary>
    /// 检查玩家当前的钱是否满足要求
    /// </summary>
    /// <param name="type"></param>
    /// <param name="targetValue"></param>
    /// <returns></returns>
    public bool getPlayerMoneyIsEnough(MoneyType type, int targetValue)
    {
        // An unknown money type counts as not enough.
        switch (type)
        {
            case MoneyType.gold:
                return gold >= targetValue;
               
            case MoneyType.rmb:
                return rmb >= targetValue;
               
            case MoneyType.diamond:
                return diamond >= targetValue;
               
            case MoneyType.rune:
                return rune >= targetValue;
              
        }
        return false;
    }
    /// <summary>
    /// 获取玩家是否有某个商城物品
    /// </summary>
    /// <param name="mallId"></param>
    /// <returns></returns>
    public bool getPlayerIsHaveMallStoreItem(int mallId)
    {

        // The mall entry's item type decides which ownership check runs on playerHero. Any type
        // outside the four cases counts as not owned.
        t_mallBean mallBean = BeanFactory.getMallBean(mallId);
        switch (mallBean.t_item_type)
        {
            case g_mall_item_type.HERO:
                int hero_item_id = mallBean.t_item_id;
              
                return playerHero.HasHero(hero_item_id);

            case g_mall_item_type.HERO_SKIN:
                int skin_item_id = mallBean.t_item_id;
                t_skinBean hskinbean = BeanFactory.getSkinBean(skin_item_id);
                int herid = hskinbean.t_heroId;
                return playerHero.HasHeroSkin(skin_item_id);

            case g_mall_item_type.DECORT:
                int decort_id = mallBean.t_item_id;
                return playerHero.HasDecorate(decort_id);

            case g_mall_item_type.WING:
                int wing_id = mallBean.t_item_id;
                return playerHero.HasWing(wing_id);
        }
        return false;

    }

    /// <summary>
    /// 获取某个钱币的atlas
    /// </summary>
    /// <returns></returns>
    public string getMoneyImgNameByType(MoneyType type)
    {
        // Each currency has its own fixed image key; unknown types fall back to the gold key.
        switch (type)
        {
            case MoneyType.gold:
               return  "atlas_public;m0";
               
            case MoneyType.diamond:

                return "atlas_public;m1";
                
            case MoneyType.rmb:
                return  "atlas_public;m2";
               
            case MoneyType.rune:
                return  "atlas_public;m3";
                
        }
        return "atlas_public;m0";
    }

    public string getMoneyStringNameByType(MoneyType type)
    {
        // Language ids: gold 262, diamond 263, rmb 261, rune 264. Unknown types fall back to the
        // gold text.
        switch (type)
        {
            case MoneyType.gold:
                return BeanFactory.getLanguageContent(262) ;
               
            case MoneyType.diamond:
                return BeanFactory.getLanguageContent(263);

            case MoneyType.rmb:
                return BeanFactory.getLanguageContent(261);
               
            case MoneyType.rune:
                return BeanFactory.getLanguageContent(264);
               
        }
        return BeanFactory.getLanguageContent(262);
    }

    public long getMoneyCountByType(MoneyType type)
    {
       long  value = 0;
        // An unknown type returns 0.
        switch (type)
        {
            case MoneyType.diamond:
                value = diamond;
                break;
            case MoneyType.gold:
                 value = gold;
                break;
            case MoneyType.rmb:
               value = rmb;
                break;
            case MoneyType.rune:
                value = rune;
                break;
        }
        return value;
    }
}
