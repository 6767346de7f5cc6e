/*
 * Lets the player write a post of text with inline expression tags plus up to eight images, and
 * uploads it as a web form. A hidden template item is cloned into ImageItem slots. GetImage and
 * OnCloseItem keep the shown slots at the front of items so that hidden ones are reused. Images
 * come from the album SDK through the AlbumResp event, or from a local file in the Windows editor,
 * and expressions come through SelectBiaoQingResp. OnClickBuild posts the form, and on success a
 * follow-up request is sent, PostCommunityMood is dispatched and the window closes.
 */
using Data;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WindowBuildMood : BaseUIWindow
{
    private InputField com_InputField;

    /// <summary>
    /// Preview text that mirrors the input field through InputValueChange.
    /// </summary>
    private InlieText txt_content;
    /// <summary>
    /// Slots in display order. The first curCount entries hold shown images, and the rest are
    /// hidden and ready for reuse.
    /// </summary>
    private List<ImageItem> items;
    /// <summary>
    /// Template item; each slot is a clone of it.
    /// </summary>
    private UIInterface ins;

    /// <summary>
    /// Number of images currently attached, from 0 to 8.
    /// </summary>
    private int curCount;

    private Transform btn_add;

    /// <summary>
    /// Wraps one cloned image slot. Its index is fixed when the slot is created and stays unique,
    /// so OnCloseItem can find the slot after items has been reordered.
    /// </summary>
    private class ImageItem : UIInterfaceItem
    {
        private RawImage rawImage;
        private int index;

        private Action<int> onClose;

        public byte[] imgData { get; private set; }

        public int Index { get { return index; } }

        public ImageItem(UIInterface ins,int index,Action<int> callback) : base(ins)
        {
            rawImage = this.getComponent<RawImage>("img_pic");
            addButtonListener("btn_close", OnClickClose);
            this.index = index;
            onClose = callback;
        }

        public void SetData(byte[] data,Texture2D tex)
        {
            imgData = data;
            rawImage.texture = tex;
            Show();
        }


        private void Hide()
        {
            imgData = null;
            mInterface.gameObject.SetActive(false);
            rawImage.texture = null;
        }

        private void Show()
        {
            mInterface.gameObject.SetActive(true);
        }

        private void OnClickClose()
        {
            // Hide clears imgData first, so once the owner is notified this slot is skipped by the
            // upload loops.
            Hide();
            onClose(index);
        }
    }
	

	public WindowBuildMood()
	{
	}

    protected override void cacheComponents()
    {
        base.cacheComponents();
        
        com_InputField = getComponent<InputField>("com_InputField");
        ins = getComponent<UIInterface>("com_item");
        btn_add = getComponent<Transform>("btn_add");
        txt_content = getComponent<InlieText>("txtContent");
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        com_InputField = null;
        items.Clear();
        items = null;
        ins = null;
        btn_add = null;
        curCount = 0;
        txt_content = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener("btn_close", OnClickClose);
        addButtonListener("btnRight", OnClickBuild);
        addButtonListener("btnLeft", OnClickAddBq);
        addButtonListener("btn_add", OnClickAddImage);
        SingletonTemplate<GED>.Singleton.ED.addListener(ED_type.AlbumResp, SelectImageCallback);
        SingletonTemplate<GED>.Singleton.ED.addListener(ED_type.SelectBiaoQingResp, SetBQCallback);

        com_InputField.onValueChanged.AddListener(InputValueChange);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener(ED_type.AlbumResp, SelectImageCallback);
        SingletonTemplate<GED>.Singleton.ED.removeListener(ED_type.SelectBiaoQingResp, SetBQCallback);
    }

    protected override void onShow()
    {
        base.onShow();
        items = new List<ImageItem>();
        SetCountDesc();
        txt_content.gameObject.SetActive(true);
        SpriteGraphic sg = txt_content.transform.GetComponentInChildren<SpriteGraphic>();
        // Turning the SpriteGraphic off and on again runs its disable and enable handlers each
        // time the window is shown.
        sg.enabled = false;
        sg.enabled = true;
    }

    public override void onClose()
    {
        base.onClose();
    }

    private ImageItem GetImage()
    {
        // A new clone is made only when every slot is in use. Example: three slots, one closed,
        // gives curCount 2; the next call raises it to 3, which is not above items.Count, so the
        // hidden slot at items[2] is reused.
        curCount += 1;
        if(curCount > items.Count)
        {
            ImageItem item = new ImageItem(CreateItem(), curCount - 1, OnCloseItem);
            items.Add(item);
        }

        // Keeps the add button after the image slots among its siblings.
        btn_add.SetAsLastSibling();
        // At the eighth image the add button is hidden, which stops further additions.
        if(curCount == 8)
        {
            btn_add.gameObject.SetActive(false);
        }
        SetCountDesc();
        return items[curCount - 1];
    }

    private UIInterface CreateItem()
    {
        UIInterface i = GameObject.Instantiate(ins);
        i.transform.setParentReset(ins.transform);
        return i;
    }

    private void OnCloseItem(int index)
    {
        // Moving the closed slot to the end keeps shown slots first and lets GetImage reuse it.
        // Example: [A,B,C] with B closed becomes [A,C,B] and curCount drops from 3 to 2.
        ImageItem item = items.Find(x => x.Index == index);
        items.Remove(item);
        items.Add(item);
        curCount -= 1;
        if (!btn_add.gameObject.activeSelf)
        {
            btn_add.gameObject.SetActive(true);
        }
        SetCountDesc();
    }

    private void SetCountDesc()
    {
        // Shows how many images can still be added, e.g. 3 attached gives 5, through language
        // entry 1072.
        int count = 8 - curCount;
        setText("txt_picCount", string.Format(BeanFactory.getLanguageContent(1072, new object[0]), count));
    }

    private void InputValueChange(string value)
    {
        // The preview is rebuilt from the raw input by StringExtension.EmojijointRegex, with 40
        // passed as its second argument.
        txt_content.text = StringExtension.EmojijointRegex(value, 40);
    }

    private void SetBQCallback(BaseEvent e)
    {
        string id = e.Data as string;
        // The selected id is appended as a "<id/>" tag. Setting the field's text also fires
        // onValueChanged, so the preview updates too.
        id = "<" + id + "/>";
        com_InputField.text += id;
    }

    private void OnClickClose()
    {
        onClose();
    }

    private void OnClickBuild()
    {
        int count = 0;
        // The loop stops at the first attached image, so count ends at 0 or 1 and only says
        // whether any image exists.
        foreach(ImageItem item in items)
        {
            if (item.imgData == null)
            {
                continue;
            }
            count += 1;
            break;
        }
        string text = com_InputField.text;
        // A post with neither text nor images is refused with tip 1073.
        if (string.IsNullOrEmpty(text) && count == 0)
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(1073, 2f);
            return;
        }
        WWWForm form = new WWWForm();
        form.AddField("id", PlayerInfo.Singleton.roleId.ToString());
        form.AddField("text", com_InputField.text);
        count = 0;
        foreach (ImageItem item in items)
        {
            if (item.imgData == null)
            {
                continue;
            }
            count += 1;
            // Attached images are numbered from 1 in list order. For example, two images give
            // fields img1 and img2 and imgLength 2.
            form.AddBinaryData("img" + count, item.imgData, "image/png");
        }
        form.AddField("imgLength", count);
        form.AddField("serverid", SingletonTemplate<PlayerInfo>.Singleton.curServiceId);

        // The upload address is taken from global entry 1052. The wait overlay opened here is
        // closed by both the success and the error callback.
        HttpRequest.Singleton.RequestWebForm(BeanFactory.getGlobalBean(1052).t_string_param, form, OnWebRequst, OnWebErrorRequst);
        SingletonBehaviour<WaitData>.Singleton.OpenWait();
    }

    private void OnClickAddBq()
    {
        SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowChatBiaoqing, new Vector3(-45f,70f));
    }

    private void OnClickAddImage()
    {
        //获取相册图片
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            string path = "E:\\Work\\SolriMex\\美术资源\\炸弹人\\切图\\22铭文背包效果图\\铭文05.jpg";
            byte[] data = System.IO.File.ReadAllBytes(path);
            // LoadImage replaces the 128x128 starting size with the decoded image's size.
            Texture2D tex = new Texture2D(128, 128);
            tex.LoadImage(data);
            tex.Apply();
            SetLoadImageData(tex, data);
        }
        else
        {
            // Outside the Windows editor, the picked image arrives later through the AlbumResp
            // event handled by SelectImageCallback.
            SDKHandler.Get.OpenAlbumFull();
        }
    }

    private void OnWebRequst(WWW www)
    {
        SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(1074, 2f);
        SingletonBehaviour<WaitData>.Singleton.CloseWait();
        // After a successful upload a second request, with no callback, goes to the address in
        // global entry 1053 with num=1 and the current server id.
        string url = BeanFactory.getGlobalBean(1053).t_string_param + "?num=1&serverid=" + SingletonTemplate<PlayerInfo>.Singleton.curServiceId;
        SingletonTemplate<HttpRequest>.Singleton.RequestNoCallback(url);
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(ED_type.PostCommunityMood,null);
        onClose();
    }

    private void OnWebErrorRequst(string error)
    {
        // The error text is appended to language entry 1075 in a pop window whose confirm action
        // is empty.
        SingletonTemplate<PublicWindowManager>.Singleton.openPopWindow(BeanFactory.getLanguageContent(1075,new object[0]) + error, 
            () => { }, null, "确定", "取消", "提示");
        SingletonBehaviour<WaitData>.Singleton.CloseWait();
    }

    private void SelectImageCallback(BaseEvent e)
    {
        // The album event carries a Hashtable with the raw bytes under "data" and the texture
        // under "tex".
        Hashtable param = e.Data as Hashtable;
        byte[] imgData = param.HashToObject<byte[]>("data");
        Texture2D tex = param.HashToObject<Texture2D>("tex");

        SetLoadImageData(tex, imgData);
    }

    private void SetLoadImageData(Texture2D tex,byte[] data)
    {
        // GetImage takes or creates the next slot and updates the count and add button before the
        // data is set.
        ImageItem imageItem = GetImage();
        imageItem.SetData(data, tex);
    }
}
