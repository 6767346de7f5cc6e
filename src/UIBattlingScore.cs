/*
 * Shows one score entry per camp, each cloned from one of two hidden templates: the player's own
 * camp uses the left template and every other camp the right one. SetInfo creates an entry the
 * first time it sees a camp, keyed by camp in scoreItems, and refreshes existing entries on later
 * calls.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIBattlingScore: UIInterfaceItem
{
    UIInterface ins_leftItem;
    UIInterface ins_rightItem;
    Dictionary<int,UIBattlingScoreItem> scoreItems=new Dictionary<int,UIBattlingScoreItem>();
    
    public UIBattlingScore(UIInterface ins):base(ins)
    {        
        ins_leftItem=getComponent<UIInterface>("ins_leftItem");
        ins_rightItem=getComponent<UIInterface>("ins_rightItem");
        ins_leftItem.gameObject.SetActive(false);
        ins_rightItem.gameObject.SetActive(false);
    }

    public void SetInfo(Message.ResUpdateBattleInfo res)
    {
        // The own camp is created before the main loop, so it takes the left template. If the
        // message lacks that camp, nothing is created here, and the check repeats on the next
        // call.
        int selfCamp=SingletonTemplate<MapPlayerCampTools>.Singleton.selfCamp;
        if(!scoreItems.ContainsKey(selfCamp))
        {
            
            foreach(var score in res.infos)
            {
                int camp=score.camp;
                if(camp==selfCamp)
                {
                    UIBattlingScoreItem item=CreateItem(ins_leftItem,score);
                    scoreItems.Add(camp,item);
                    break;
                }
            }
        }

        foreach(var score in res.infos)
        {
            int camp=score.camp;
            if(scoreItems.ContainsKey(camp))
            {
                scoreItems[camp].Init(score);
            }
            else
            {
                UIBattlingScoreItem item=CreateItem(ins_rightItem,score);
                scoreItems.Add(camp,item);
            }
        }
    }
    
    UIBattlingScoreItem CreateItem(UIInterface ins,object param)
    {
        UIInterface item=UnityEngine.GameObject.Instantiate(ins) as UIInterface;
        item.transform.SetParent(ins.transform.parent);
        item.transform.localPosition = Vector3.zero;
        item.transform.localEulerAngles=Vector3.zero;
        item.transform.localScale = Vector3.one;
        item.gameObject.SetActive(true);
        // Each new clone is placed before the earlier ones, so later camps sit ahead of the own
        // camp in sibling order.
        item.transform.SetAsFirstSibling();

        UIBattlingScoreItem uItem=new UIBattlingScoreItem(item);
        uItem.Init(param);
        return uItem;
    }

    public void Hide()
    {
       
        mInterface.gameObject.SetActive(false);
    }
}
