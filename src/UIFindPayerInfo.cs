/*
 * Panel showing a searched player's summary from a ResSimpleInfo, with close and add-friend
 * buttons. SetInfo must be called before the buttons are used, because it stores the roleId and
 * close callback they rely on.
 */
using Message;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIFindPayerInfo : UIInterfaceItem
{
    Action onClose = null;
    long roleId;

    public UIFindPayerInfo(UIInterface ins) : base(ins)
    {
        addButtonListener("btn_closePlayerInfo", () =>
        {
            // Hides the panel first, then calls the callback from SetInfo if one was given.
            SetActive(false);
            if (onClose != null)
            {
                onClose();
            }
        });

        addButtonListener("btn_addFriend", AddFriend);
    }

    public void SetInfo(ResSimpleInfo res, Action onClose)
    {
        this.onClose = onClose;
        roleId = res.roleId;
        setText("txt_level", "Lv." + res.level);
        setText("txt_findPlayerName", res.name);
        // Falls back to language entry 1126 when the response has no region.
        string region = BeanFactory.getLanguageContent(1126);
        if (!string.IsNullOrEmpty(res.region))
        {
            region = res.region;
        }
        setText("txt_pos", region);
        setImage("img_sex", PlayerInfo.Singleton.getSexImgName(res.sex));
        Res.Singleton.setHead(getComponent<Image>("img_head"), roleId, res.headId, res.headUrl, res.headType);
        // Add-friend is shown only for someone who is neither a friend nor the player. For
        // example, finding your own roleId hides it.
        bool canAddFriend = !FriendService.Singleton.getPlayerIsMyFriend(roleId) && !(PlayerInfo.Singleton.roleId == roleId);
        getGameobject("btn_addFriend").SetActive(canAddFriend);
    }

    void AddFriend()
    {
        // Hides the button at once, so it cannot be tapped again while the request is sent.
        getGameobject("btn_addFriend").SetActive(false);
        FriendService.Singleton.reqAddFriend(roleId, string.Empty);
    }
}
