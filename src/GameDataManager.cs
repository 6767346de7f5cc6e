/*
 * Keeps one manager, made on the first read of Instance, with one container field per config
 * table. The containers exist from construction but hold no rows until loadAll runs, which calls
 * loadDataFromBin on each in field order; a table read before then is empty. Readers reach tables
 * through the public fields. LanguageContainer hands out the text container itself, so texts read
 * by either name come from the same loaded data.
 */
using Data.Containers;

/// <summary>
/// Holds one container a config table. loadAll reads every table (ConfLoader must be open).
/// </summary>
public class GameDataManager
{
    /// <summary>
    /// Set once by Instance and never cleared here, so the same manager and its loaded tables last
    /// for the whole run.
    /// </summary>
    private static GameDataManager mInstance;

    /// <summary>
    /// Creates the manager on the first read rather than when the type loads, so building all the
    /// containers waits until something first asks for a table.
    /// </summary>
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

    /// <summary>
    /// Each container is built empty with the manager; its rows appear only after loadAll, e.g.
    /// GameDataManager.Instance.t_heroContainer is usable once loadAll has returned. The fields are
    /// public and assignable, so callers get whatever object a field holds at that moment.
    /// </summary>
    public t_actionContainer t_actionContainer = new t_actionContainer();
    public t_attributeContainer t_attributeContainer = new t_attributeContainer();
    public t_bombContainer t_bombContainer = new t_bombContainer();
    public t_bomb_levelContainer t_bomb_levelContainer = new t_bomb_levelContainer();
    public t_bombUnlockContainer t_bombUnlockContainer = new t_bombUnlockContainer();
    public t_boxContainer t_boxContainer = new t_boxContainer();
    public t_buffContainer t_buffContainer = new t_buffContainer();
    public t_cardContainer t_cardContainer = new t_cardContainer();
    public t_ChallengeContainer t_ChallengeContainer = new t_ChallengeContainer();
    public t_channelContainer t_channelContainer = new t_channelContainer();
    public t_coinmallContainer t_coinmallContainer = new t_coinmallContainer();
    public t_decorateContainer t_decorateContainer = new t_decorateContainer();
    public t_equipContainer t_equipContainer = new t_equipContainer();
    public t_exchangeContainer t_exchangeContainer = new t_exchangeContainer();
    public t_friendinviteContainer t_friendinviteContainer = new t_friendinviteContainer();
    public t_globalContainer t_globalContainer = new t_globalContainer();
    public t_guideContainer t_guideContainer = new t_guideContainer();
    public t_head_portraitContainer t_head_portraitContainer = new t_head_portraitContainer();
    public t_heroContainer t_heroContainer = new t_heroContainer();
    public t_hero_levelContainer t_hero_levelContainer = new t_hero_levelContainer();
    public t_itemContainer t_itemContainer = new t_itemContainer();
    public t_ladderContainer t_ladderContainer = new t_ladderContainer();
    public t_mallContainer t_mallContainer = new t_mallContainer();
    public t_mapContainer t_mapContainer = new t_mapContainer();
    public t_mapObsContainer t_mapObsContainer = new t_mapObsContainer();
    public t_matchContainer t_matchContainer = new t_matchContainer();
    public t_newuersigninContainer t_newuersigninContainer = new t_newuersigninContainer();
    public t_rankContainer t_rankContainer = new t_rankContainer();
    public t_resourcesContainer t_resourcesContainer = new t_resourcesContainer();
    public t_RuneUnlockContainer t_RuneUnlockContainer = new t_RuneUnlockContainer();
    public t_runeContainer t_runeContainer = new t_runeContainer();
    public t_signinContainer t_signinContainer = new t_signinContainer();
    public t_signinboxContainer t_signinboxContainer = new t_signinboxContainer();
    public t_skillContainer t_skillContainer = new t_skillContainer();
    public t_skinContainer t_skinContainer = new t_skinContainer();
    public t_switchContainer t_switchContainer = new t_switchContainer();
    public t_taskContainer t_taskContainer = new t_taskContainer();
    public t_talkingdataContainer t_talkingdataContainer = new t_talkingdataContainer();
    /// <summary>
    /// Also exposed as LanguageContainer; both names refer to this one object.
    /// </summary>
    public t_textContainer t_textContainer = new t_textContainer();
    public t_user_levelContainer t_user_levelContainer = new t_user_levelContainer();
    public t_voiceContainer t_voiceContainer = new t_voiceContainer();
    public t_wingContainer t_wingContainer = new t_wingContainer();

    /// <summary>
    /// The language texts are the text table.
    /// </summary>
    public t_textContainer LanguageContainer
    {
        // Returns the field's current object, so it sees the text rows once loadAll has loaded
        // them into t_textContainer.
        get { return t_textContainer; }
    }

    /// <summary>
    /// Fills every container in turn; if one load throws, the exception leaves the sequence there
    /// and the tables after it stay unloaded.
    /// </summary>
    public void loadAll()
    {
        // Tables load in the order the fields are declared, so a new table needs both a field
        // above and its own line here.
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
        // Last load; when loadAll returns, every container above has been filled.
        t_wingContainer.loadDataFromBin();
    }
}
