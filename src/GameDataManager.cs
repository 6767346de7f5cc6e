using Data.Containers;

/// <summary>
/// Holds one container a config table. loadAll reads every table (ConfLoader must be open).
/// </summary>
public class GameDataManager
{
    private static GameDataManager mInstance;

    public static GameDataManager Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new GameDataManager();
            }
            return mInstance;
        }
    }

    public readonly t_actionContainer t_actionContainer = new t_actionContainer();
    public readonly t_attributeContainer t_attributeContainer = new t_attributeContainer();
    public readonly t_bombContainer t_bombContainer = new t_bombContainer();
    public readonly t_bomb_levelContainer t_bomb_levelContainer = new t_bomb_levelContainer();
    public readonly t_bombUnlockContainer t_bombUnlockContainer = new t_bombUnlockContainer();
    public readonly t_boxContainer t_boxContainer = new t_boxContainer();
    public readonly t_buffContainer t_buffContainer = new t_buffContainer();
    public readonly t_cardContainer t_cardContainer = new t_cardContainer();
    public readonly t_ChallengeContainer t_ChallengeContainer = new t_ChallengeContainer();
    public readonly t_channelContainer t_channelContainer = new t_channelContainer();
    public readonly t_coinmallContainer t_coinmallContainer = new t_coinmallContainer();
    public readonly t_decorateContainer t_decorateContainer = new t_decorateContainer();
    public readonly t_equipContainer t_equipContainer = new t_equipContainer();
    public readonly t_exchangeContainer t_exchangeContainer = new t_exchangeContainer();
    public readonly t_friendinviteContainer t_friendinviteContainer = new t_friendinviteContainer();
    public readonly t_globalContainer t_globalContainer = new t_globalContainer();
    public readonly t_guideContainer t_guideContainer = new t_guideContainer();
    public readonly t_head_portraitContainer t_head_portraitContainer = new t_head_portraitContainer();
    public readonly t_heroContainer t_heroContainer = new t_heroContainer();
    public readonly t_hero_levelContainer t_hero_levelContainer = new t_hero_levelContainer();
    public readonly t_itemContainer t_itemContainer = new t_itemContainer();
    public readonly t_ladderContainer t_ladderContainer = new t_ladderContainer();
    public readonly t_mallContainer t_mallContainer = new t_mallContainer();
    public readonly t_mapContainer t_mapContainer = new t_mapContainer();
    public readonly t_mapObsContainer t_mapObsContainer = new t_mapObsContainer();
    public readonly t_matchContainer t_matchContainer = new t_matchContainer();
    public readonly t_newuersigninContainer t_newuersigninContainer = new t_newuersigninContainer();
    public readonly t_rankContainer t_rankContainer = new t_rankContainer();
    public readonly t_resourcesContainer t_resourcesContainer = new t_resourcesContainer();
    public readonly t_RuneUnlockContainer t_RuneUnlockContainer = new t_RuneUnlockContainer();
    public readonly t_runeContainer t_runeContainer = new t_runeContainer();
    public readonly t_signinContainer t_signinContainer = new t_signinContainer();
    public readonly t_signinboxContainer t_signinboxContainer = new t_signinboxContainer();
    public readonly t_skillContainer t_skillContainer = new t_skillContainer();
    public readonly t_skinContainer t_skinContainer = new t_skinContainer();
    public readonly t_switchContainer t_switchContainer = new t_switchContainer();
    public readonly t_taskContainer t_taskContainer = new t_taskContainer();
    public readonly t_talkingdataContainer t_talkingdataContainer = new t_talkingdataContainer();
    public readonly t_textContainer t_textContainer = new t_textContainer();
    public readonly t_user_levelContainer t_user_levelContainer = new t_user_levelContainer();
    public readonly t_voiceContainer t_voiceContainer = new t_voiceContainer();
    public readonly t_wingContainer t_wingContainer = new t_wingContainer();

    /// <summary>
    /// The language texts are the text table.
    /// </summary>
    public t_textContainer LanguageContainer
    {
        get { return t_textContainer; }
    }

    public void loadAll()
    {
        t_actionContainer.loadDataFromBin();
        t_attributeContainer.loadDataFromBin();
        t_bombContainer.loadDataFromBin();
        t_bomb_levelContainer.loadDataFromBin();
        t_bombUnlockContainer.loadDataFromBin();
        t_boxContainer.loadDataFromBin();
        t_buffContainer.loadDataFromBin();
        t_cardContainer.loadDataFromBin();
        t_ChallengeContainer.loadDataFromBin();
        t_channelContainer.loadDataFromBin();
        t_coinmallContainer.loadDataFromBin();
        t_decorateContainer.loadDataFromBin();
        t_equipContainer.loadDataFromBin();
        t_exchangeContainer.loadDataFromBin();
        t_friendinviteContainer.loadDataFromBin();
        t_globalContainer.loadDataFromBin();
        t_guideContainer.loadDataFromBin();
        t_head_portraitContainer.loadDataFromBin();
        t_heroContainer.loadDataFromBin();
        t_hero_levelContainer.loadDataFromBin();
        t_itemContainer.loadDataFromBin();
        t_ladderContainer.loadDataFromBin();
        t_mallContainer.loadDataFromBin();
        t_mapContainer.loadDataFromBin();
        t_mapObsContainer.loadDataFromBin();
        t_matchContainer.loadDataFromBin();
        t_newuersigninContainer.loadDataFromBin();
        t_rankContainer.loadDataFromBin();
        t_resourcesContainer.loadDataFromBin();
        t_RuneUnlockContainer.loadDataFromBin();
        t_runeContainer.loadDataFromBin();
        t_signinContainer.loadDataFromBin();
        t_signinboxContainer.loadDataFromBin();
        t_skillContainer.loadDataFromBin();
        t_skinContainer.loadDataFromBin();
        t_switchContainer.loadDataFromBin();
        t_taskContainer.loadDataFromBin();
        t_talkingdataContainer.loadDataFromBin();
        t_textContainer.loadDataFromBin();
        t_user_levelContainer.loadDataFromBin();
        t_voiceContainer.loadDataFromBin();
        t_wingContainer.loadDataFromBin();
    }
}
