/*
 * Lists the viewed player's battle reports as vertical rows. The list is driven by
 * `PlayerService.resBattleReportInfo`, which the personal-info window fills by requesting the
 * report before it opens this child window.
 */
using System.Collections.Generic;
using Message;
using Data;
using Data.Beans;
using Data.Containers;


public class WindowFightRecorded : BaseUIChildWindow
{
    private SampleContainer mContainerVertical;
    private UnityEngine.GameObject mCellFightRecordData;

    public WindowFightRecorded()
    {
    }

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mContainerVertical = getComponent<SampleContainer>("com_container_battleRecord");
        mCellFightRecordData = getGameobject("com_item_battleRecord");
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mContainerVertical = null;
        mCellFightRecordData = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
    }

    protected override void onShow()
    {
        base.onShow();
        // Binds the list to the battle-report response property, so `initWin` receives each
        // `ResBattleReport` through the binding.
        bindProperty(SingletonTemplate<PlayerService>.Singleton.resBattleReportInfo, initWin);
    }

    private void initWin(ResBattleReport res)
    {
        List<BattleReport> reports = res.report;
        // With no reports the template is hidden, the container emptied and a tip is shown.
        if (reports.Count == 0)
        {
			// The template row is hidden here too, so it never shows among the rows.
			mCellFightRecordData.SetActive(false);
            mContainerVertical.setDatas(new List<SampleCell>());
            mContainerVertical.display();
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow((ushort)SYSTIP.WindowFightRecordedNoRecord);
            return;
        }
        List<SampleCell> cells = new List<SampleCell>();
        foreach(BattleReport report in reports)
        {
            // Each row is cloned from the template and gets its `BattleReport` as its only init
            // argument.
            SampleCell cell =
                SampleCell.create<CellFightRecordData>(mCellFightRecordData,
                    this,
                    null,
                    new object[] { report });
            cells.Add(cell);
        }
        mContainerVertical.setDatas(cells);
        mContainerVertical.display();
		mCellFightRecordData.SetActive(false);
    }
}
