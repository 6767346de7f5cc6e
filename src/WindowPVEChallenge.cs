/*
 * Lists every t_Challenge id as a numbered row and starts the chosen challenge on click.
 * cacheComponents picks the close button, container and row template by index, and onShow rebuilds
 * all rows each time the window shows. Each CellChallenge keeps its id for its start button.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Challenge list of the PVE screen: one row per t_Challenge id, whose button starts that challenge
/// through ChallengeService.
/// </summary>
public class WindowPVEChallenge : BaseUIWindow
{
    Button mBtnClose;
    SampleContainer mContainer;
    GameObject mCellChallenge;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mBtnClose = getComponent<Button>(0);
        mContainer = getComponent<SampleContainer>(1);
        mCellChallenge = getGameobject(2);
        // The template itself stays hidden; it is only handed to SampleCell.create as the row to
        // build from.
        mCellChallenge.SetActive(false);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mBtnClose = null;
        mContainer = null;
        mCellChallenge = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnClose, onClose);
    }

    protected override void onShow()
    {
        base.onShow();
        List<SampleCell> cells = new List<SampleCell>();
        int index = 0;
        // Rows follow the order getMap().Keys yields, and the shown number is a 1-based count, not
        // the id: ids 5, 9 and 12 show as 1, 2 and 3.
        foreach (int id in GameDataManager.Instance.t_ChallengeContainer.getMap().Keys)
            cells.Add(SampleCell.create<CellChallenge>(mCellChallenge, this, null, id, ++index));
        mContainer.setDatas(cells);
        mContainer.display();
    }

    /// <summary>
    /// One challenge: its number in the list and the start button.
    /// </summary>
    class CellChallenge : SampleUICell
    {
        int challengeId;

        protected override void addListeners()
        {
            base.addListeners();
            addButtonListener("btnStart", onBtnStartClick);
        }

        protected override void onShow()
        {
            base.onShow();
            // mDatas holds the extra create arguments in order: [0] the id and [1] the shown
            // number.
            challengeId = (int)mDatas[0];
            setText("txtIndex", mDatas[1].ToString());
        }

        void onBtnStartClick()
        {
            SingletonTemplate<ChallengeService>.Singleton.reqStartChallenge(challengeId);
        }
    }
}
