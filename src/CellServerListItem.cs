/*
 * Server-list cell that shows one server entry taken from the first element of its data array: a
 * state sprite chosen by the entry's serviceState, and its name. Clicking passes the entry's whole
 * hashtable to the login display and closes the server list window.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class CellServerListItem : SampleUICell
{
    private Image mImgState;
    private Text mTxtName;
    private Button mBtnCell;
    public Hashtable data;

    protected override void onShow()
    {
        base.onShow();

        if (mDatas == null) 
            return;
        // Only mDatas[0] is read, cast to a Hashtable.
        InitItem(mDatas[0] as Hashtable);
    }

    protected override void addListeners()
    {
        base.addListeners();
        // Components are fetched here so that mBtnCell is set before the click listener is
        // attached to it.
        initComponents();
        addButtonListener(mBtnCell, onBtnCellClick);
    }

    private void onBtnCellClick()
    {
        SingletonTemplate<ServiceListManager>.Singleton.LoginShowService.setProperty(data);
        SingletonTemplate<WindowManager>.Singleton.close(WinNames.WindowServerList);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
    }

    private void InitItem(Hashtable hash)
    {
        // The entry is kept so the click handler can pass the same hashtable on.
        data = hash;
        int state = hash.HashToInt("serviceState");
        SingletonTemplate<Res>.Singleton.SetImageSprite(mImgState,SingletonTemplate<ServiceListManager>.Singleton.getServiceStateImgName(state));
        setText(mTxtName,hash.HashToString("name"));
    }

    private void initComponents()
    {
        // Child components are looked up by index: 0 is the state image, 1 the name text, 2 the
        // button.
        mImgState = getComponent<Image>(0);
        mTxtName = getComponent<Text>(1);
        mBtnCell = getComponent<Button>(2);
    }

    public override void onDestroy()
    {
        base.onDestroy();

        mImgState = null;
        mTxtName = null;
        mBtnCell = null;
    }
}
