/*
 * Shows the viewed player's most-used heroes as a horizontal list. The list is driven by
 * `PlayerService.resHeroReportInfo`, which the personal-info window requests before it opens this
 * child window.
 */
using System.Collections.Generic;
using Message;
using UnityEngine.UI;
using Data;
using Data.Beans;
using Data.Containers;


public class WindowOftenHero : BaseUIChildWindow
{
    private SampleContainer mContainerHorizon;
    private UnityEngine.GameObject mCellOftenHero;

    public WindowOftenHero()
    {
    }

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mContainerHorizon = getComponent<SampleContainer>("com_container_spaceHero");
        mCellOftenHero = getGameobject("com_item_spaceHero");
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mContainerHorizon = null;
        mCellOftenHero = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
    }

    protected override void onShow()
    {
        base.onShow();
        bindProperty(SingletonTemplate<PlayerService>.Singleton.resHeroReportInfo, initWindow);
    }

    private void initWindow(ResHeroReport res)
    {
        List<MostUsedHero> heros = res.mostUsedHero;
        // An empty list only hides the template; the container keeps whatever cells it already
        // had.
        if (heros.Count == 0)
        {
			mCellOftenHero.SetActive(false);
            return;
        }
        List<SampleCell> cells = new List<SampleCell>();
        for (int i = 0; i < heros.Count; i++)
        {
            // Passes a 1-based rank with each hero, so the first entry gets 1 and the third gets
            // 3.
            int index = i + 1;
            SampleCell cell =
                SampleCell.create<CellOftenHero>(mCellOftenHero,
                this,
                null,
                new object[] { heros[i], index });
            cells.Add(cell);
        }
        mContainerHorizon.setDatas(cells);
        mContainerHorizon.display();
		mCellOftenHero.SetActive(false);
    }

}
