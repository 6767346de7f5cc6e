/*
 * Fills one camp's score entry: the background image is reset only when the camp differs from the
 * cached one (initially -1), while the score text is set on every Init.
 */
using UnityEngine;

public class UIBattlingScoreItem : UIInterfaceItem
{
    int camp=-1;
    public UIBattlingScoreItem(UIInterface ins):base(ins)
    {
        
    }

    public override void Init(object param)
    {
        var info=param as Message.ResUpdateBattleInfo.ScoreInfo;
        
        if(camp!=info.camp)
        {
            camp=info.camp;
            
            setImage("img_bg",SingletonTemplate<MapPlayerCampTools>.Singleton.GetCampScoreUIName(camp));
        }
        setText("txt_score",info.score.ToString());
    }
}
