/*
 * Shows a grid of head images the player can pick from and applies the choice. The choice is held
 * in the shared `HeadImgManager.onChooseHeadId`: 0 means nothing is chosen, -1 means the player's
 * own uploaded image, and any other value is a table head id. `initWin` builds one cell per table
 * head, adds an own-image cell when one exists, and always ends with a cell carrying id 0 that
 * uses a fixed atlas sprite. When an album photo arrives, it is checked and saved locally, then
 * the grid is rebuilt and the choice is set to -1. The confirm button then either uploads the own
 * image or sends the table id, and closes the window.
 */
using System.Collections;
using System.Collections.Generic;
using Data;
using Data.Beans;
using Data.Containers;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Message;

public class WindowChangeHead : BaseUIWindow
{
    private Button mBtnClose;
    private Button mBtnSure;
    private SampleContainer mContainerGridVertical;
    private GameObject mCellHead;
    
    private byte[] headBytes;
    
    public WindowChangeHead()
    {
    }

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mBtnClose = getComponent<Button>("com_Btn_close");
        mBtnSure = getComponent<Button>("com_Btn_sure");
        mContainerGridVertical = getComponent<SampleContainer>("com_container_gridVertical");
        mCellHead = getGameobject("com_item_head");
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mBtnClose = null;
        mBtnSure = null;
        mContainerGridVertical = null;
        mCellHead = null;
        // Resets the shared choice to 0 when the window is torn down, so the next opening starts
        // with nothing chosen and confirm shows the no-selection tip.
        SingletonTemplate<HeadImgManager>.Singleton.onChooseHeadId.setProperty(0);
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnClose, onClose);
        addButtonListener(mBtnSure, onBtnSureClick);
        // Album results and head updates arrive as global events; both listeners are removed again
        // in `removeListeners`.
        SingletonTemplate<GED>.Singleton.ED.addListener(ED.PhotoFromAlbumChoosePhoto, choosePhotoCallBack);
        SingletonTemplate<GED>.Singleton.ED.addListener(ED.UpdateHead, updateWindow);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener(ED.PhotoFromAlbumChoosePhoto, choosePhotoCallBack);
        SingletonTemplate<GED>.Singleton.ED.removeListener(ED.UpdateHead, updateWindow);
    }

    private void onBtnSureClick()
    {
        // The checks order matters: 0 is rejected first, -1 is sent as image bytes over HTTP, and
        // any other id goes to `PlayerService` as a table head.
        if (SingletonTemplate<HeadImgManager>.Singleton.onChooseHeadId.getProperty() == 0)
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow((ushort)SYSTIP.ChangeHeadIsNoSelectIcon);
            return;
        }
        if (SingletonTemplate<HeadImgManager>.Singleton.onChooseHeadId.getProperty() == -1)
        {
            //自定义头像
            SingletonTemplate<HttpReq>.Singleton.reqPushHeadIcon(SingletonTemplate<HeadImgManager>.Singleton.getSelfUrlHeadBytes());
        }
        else
        {
            //选择默认头像
            SingletonTemplate<PlayerService>.Singleton.reqLocalHead(SingletonTemplate<HeadImgManager>.Singleton.onChooseHeadId.getProperty());
        }
        onClose();
		
    }

    protected override void onShow()
    {
        base.onShow();
        initWin();
    }

    private void updateWindow(BaseEvent e)
    {
        // The event data must be a boxed long role id; the grid is rebuilt only when it is the
        // local player's own id.
        long roleId = (long)e.Data;
        if (roleId == SingletonTemplate<PlayerInfo>.Singleton.roleId)
        {
            initWin();
        }
    }

    private void initWin()
    {
        List<t_head_portraitBean> heads = GameDataManager.Instance.t_head_portraitContainer.getList();
        //system
        List<SampleCell> cells = new List<SampleCell>();
        foreach (t_head_portraitBean beans in heads)
        {
            // Table rows whose `t_id` is 0 are skipped, so no table cell can carry the "nothing
            // chosen" id 0.
            if (beans.t_id == 0)
            {
                continue;
            }
            HeadData data = new HeadData(beans.t_icon, HeadType.Local, beans.t_id);

            SampleCell cell = SampleCell.create<CellPushHead>(
                mCellHead,
                this,
                null,
                new object[] { data });
            
            cells.Add(cell);
        }
        //self
        if (SingletonTemplate<HeadImgManager>.Singleton.getSelfUrlHead() != null)
        {
            HeadData selfData = new HeadData(SingletonTemplate<PlayerInfo>.Singleton.headUrl, HeadType.Self, -1);

            SampleCell selfCell = SampleCell.create<CellPushHead>(
                mCellHead,
                this,
                null,
                new object[] { selfData });

            cells.Add(selfCell);
        }
        // This cell is always added last and carries id 0 with `HeadType.Self`.
        HeadData albumData = new HeadData("atlas_userInfo;sctx-jh01", HeadType.Self, 0);
        
        SampleCell albumCell = SampleCell.create<CellPushHead>(
                   mCellHead,
                   this,
                   null,
                   new object[] { albumData });

        cells.Add(albumCell);


        
        mContainerGridVertical.setDatas(cells);
        mContainerGridVertical.display();
        // `mCellHead` is the template that every cell is created from; it is hidden after the
        // container has displayed the clones.
        mCellHead.SetActive(false);
    }

    private void choosePhotoCallBack(BaseEvent e)
    {
        if (e != null)
        {
            // The photo bytes come from the "data" key of a `Hashtable` event payload.
            Hashtable hash = e.Data as Hashtable;
            headBytes = HashtableExtensions.HashToObject<byte[]>(hash, "data");
            // An empty format string from `GetImageFormat` means the bytes are not a supported
            // image; nothing is saved and the choice is left unchanged.
            string format = Tools.GetImageFormat(headBytes);
            if (format.isNullOrEmpty())
            {
                SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow((ushort)SYSTIP.ChangeHeadNoSupport);
                return;
            }
            //自定义头像保存至本地
            SingletonTemplate<HeadImgManager>.Singleton.loadToLoacl(SingletonTemplate<PlayerInfo>.Singleton.roleId, headBytes);
            // The grid is rebuilt after the bytes are saved, so the own-image cell is added when
            // `HeadImgManager` now reports a URL head. The choice is set to -1 after the rebuild.
            initWin();
            SingletonTemplate<HeadImgManager>.Singleton.onChooseHeadId.setProperty(-1);
        }
        else
        {
            // A null event is treated as a failed photo read.
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow((ushort)SYSTIP.ChangeHeadReadPhotoError);
        }

    }
}
