/*
 * Shows a player's zone in two web views, one for their own posts and one for hot posts. The
 * buttons shown depend on whether the viewed player is the local player, a friend, or a hidden
 * lover. `roleId` comes as a boxed long window parameter. `resFriends` and `resHot` make each web
 * view load its URL only on the first visit to its tab per opening, and `onClose` resets them. The
 * web views are also hidden and shown natively when the window disappears and reappears.
 */
using System.Text;
using Data;
using UnityEngine;
using UnityEngine.UI;
using Data.Beans;
using Data.Containers;

public class WindowPlayerSpace : BaseUIChildWindow
{
	UIWebview webview_friends;
	UIWebview webview_hot;
    long roleId;
    /// <summary>
    /// Set once the friends web view has loaded. It is reset by `onClose`, or by a mood rebuild
    /// while the view is inactive, so the next tab visit loads again.
    /// </summary>
    bool resFriends;
    bool resHot;

    public WindowPlayerSpace()
    {
    }

    protected override void cacheComponents()
    {
        base.cacheComponents();
		webview_friends = getComponent<UIWebview>("com_webview_friends");
		webview_hot = getComponent<UIWebview>("com_webview_hot");
    }

    protected override void clearComponents()
    {
        base.clearComponents();
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener("btnEditorMood", EditorMood);
        addButtonListener("btnAddFriends", AddFriends);
        addButtonListener("btnFollow", Follow);

        SingletonTemplate<GED>.Singleton.ED.addListener(ED.BuildMoodFinished, BuildMoodFinished);
    }
    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener(ED.BuildMoodFinished, BuildMoodFinished);
    }
    protected override void onShow()
    {
        base.onShow();
        // Throws unless the parameter is a boxed long; `WindowPersonalInfo` passes one.
        roleId = (long)mWinParam;
        UGUITabGroup tg = getComponent<UGUITabGroup>("com_tab");
        tg.OnSelected(TabChangeEvent);
        SetInfo();
    }

    public override void onClose()
    {
        base.onClose();
        // Sends a close notice (global entry 1058, using the local player's id and server) with no
        // callbacks, so the reply is ignored.
        closeWindowHttp();
		webview_friends.Close();
		webview_hot.Close();
		webview_friends = null;
		webview_hot = null;
        resFriends = false;
        resHot = false;
    }

    private void closeWindowHttp()
    {
        t_globalBean httpBean = BeanFactory.getGlobalBean(1058);
        if (httpBean == null)
        {
            return;
        }
        StringBuilder sb = new StringBuilder();
        sb.Append(httpBean.t_string_param);
        sb.Append("id=");
        sb.Append(SingletonTemplate<PlayerInfo>.Singleton.roleId.ToString());
        sb.Append("&serverid=" + SingletonTemplate<PlayerInfo>.Singleton.curServiceId);
        SingletonTemplate<WWWLoader>.Singleton.addRequest(sb.ToString(), 5, null, null, null);
    }

	public override void onDesappear ()
	{
		base.onDesappear ();
		// Only views flagged active by `TabChangeEvent` are hidden or shown, so an inactive tab's
		// page stays hidden when the window reappears.
		if(webview_friends.isActive){
			webview_friends.HideView (null);
		}
		if(webview_hot.isActive){
			webview_hot.HideView (null);
		}
	}
	public override void onDisplay ()
	{
		base.onDisplay ();
		if(webview_friends.isActive){
			webview_friends.ShowView (null);
		}
		if(webview_hot.isActive){
			webview_hot.ShowView (null);
		}
	}
	void SetInfo()
    {
        // For the local player only the edit-mood button shows. For another player, follow and
        // add-friend show depending on the current relationship.
        bool isSelf = SingletonTemplate<PlayerInfo>.Singleton.roleId == roleId;
        getGameobject("obj_other").SetActive(!isSelf);
        getGameobject("btnEditorMood").SetActive(isSelf);
        if(!isSelf){
            bool isMyFriend = SingletonTemplate<FriendService>.Singleton.getPlayerIsMyFriend(roleId);
            bool isMyLover = SingletonTemplate<FriendService>.Singleton.getPlayerIsMyHidden(roleId);
            getGameobject("btnFollow").SetActive(!isMyLover);
            getGameobject("btnAlreadyFollow").SetActive(isMyLover);
            getGameobject("btnAddFriends").SetActive(!isMyFriend);
        }
    }


    void BuildMoodFinished(BaseEvent e)
    {
		// While the friends view is inactive, clearing `resFriends` makes the next visit to tab 0
		// load the page again instead of reloading now.
		if(!webview_friends.isActive){
			resFriends = false;
			return;
		}
		// For example, `roleId` 42 gives "42/uid/42", which is appended to global entry 1056.
		string path = roleId+"/uid/"+roleId;
		webview_friends.OpenWebview(BeanFactory.getGlobalBean(1056).t_string_param + path);
    }
    void EditorMood()
    {
        SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowBuildMood, null, UILayout.Center, UILayer.Popup);
    }
    void AddFriends()
    {
        // The button is hidden before the request, so a second tap cannot resend it.
        getGameobject("btnAddFriends").SetActive(false);
        SingletonTemplate<FriendService>.Singleton.reqAddFriend(roleId, string.Empty);
    }
    void Follow()
    {
        getGameobject("btnFollow").SetActive(false);
        // After following, the already-followed marker is shown only when the player is not a
        // friend.
        getGameobject("btnAlreadyFollow").SetActive(!SingletonTemplate<FriendService>.Singleton.getPlayerIsMyFriend(roleId));
        SingletonTemplate<FriendService>.Singleton.reqAddHiddenLover(roleId, 1);
    }

	void TabChangeEvent(int index)
	{
		string url = "";
		//self
		if(roleId == SingletonTemplate<PlayerInfo>.Singleton.roleId){
			// The URL depends on whose zone this is. Own zone: entry 1050 plus "?id=42". Another
			// player's: entry 1059 plus "42/uid/7", where 7 is the local player's id.
			url = BeanFactory.getGlobalBean(1050).t_string_param + "?id="+roleId;
		}else{
			url = BeanFactory.getGlobalBean(1059).t_string_param + roleId+"/uid/"+SingletonTemplate<PlayerInfo>.Singleton.roleId;
		}
		switch(index){
		//我的动态
		case 0:
				webview_friends.gameObject.SetActive(true);
				webview_hot.gameObject.SetActive(false);
				// Both the GameObject and the web view's own active flag are switched; `isActive`
				// is what `onDesappear`, `onDisplay` and `BuildMoodFinished` check.
				webview_friends.SetActive(true);
				webview_hot.SetActive(false);
				if(!resFriends){
					webview_friends.OpenWebview(url);
					resFriends = true;
				}
				break;
		//热门动态
		case 1:
				webview_friends.gameObject.SetActive(false);
				webview_hot.gameObject.SetActive(true);
				webview_friends.SetActive(false);
				webview_hot.SetActive(true);
				if(!resHot){
					// The hot tab uses the same URL with "&hot=1" appended, and only on its first
					// load.
					url = url + "&hot=1";
					webview_hot.OpenWebview(url);
					resHot = true;
				}
				break;
		}
	}
}
