/*
 * Detail tab of the battle result. It clones a left row template for each member of the player's
 * camp and a right row template for each member of every other camp. Each row is filled with a
 * name, four per-role counts and the hero avatar. A row shows an add-friend button only in the
 * listed player-versus-player fight types, and only for other players who are not already friends.
 * Pressing it hides the button and sends a friend request.
 */
using DG.Tweening;
using Data.Beans;
using Message;
using UnityEngine;
using UnityEngine.UI;

public class WindowJiesuanDetail : BaseUIChildWindow {
	private UIInterface ins_leftItem;
	private UIInterface ins_rightItem;
	
	private ResMapBattleInfo info;

	protected override void cacheComponents() {
		base.cacheComponents();

		ins_leftItem = getComponent<UIInterface>("ins_leftItem");
		ins_rightItem = getComponent<UIInterface>("ins_rightItem");
	}
	
	protected override void clearComponents() {
		base.clearComponents();
		
		ins_leftItem = null;
		ins_rightItem = null;
		info = null;
	}
	
	protected override void addListeners() {
		base.addListeners();
	}

	
	protected override void onShow() {
		base.onShow();
		// Shown again by its tab with the same result, the rows built at the first show stay.
		if (info == mWinParam)
		{
			// Returning early here also keeps the rows from being cloned a second time.
			return;
		}
		info = mWinParam as ResMapBattleInfo;
		SetInfo();
	}
	
	public override void onClose() {
		base.onClose();
	}
	
	private void SetInfo()
	{
		// The templates stay hidden; only their clones are shown.
		ins_leftItem.gameObject.SetActive(false);
		ins_rightItem.gameObject.SetActive(false);
		foreach (BattleRoleInfo bInfo in info.selfCamp.members)
		{
			CreateItem(ins_leftItem, bInfo);
		}
		
		foreach (BattleCampInfo camp in info.otherCamps)
		{
			foreach (BattleRoleInfo bInfo in camp.members)
			{
				CreateItem(ins_rightItem, bInfo);
			}
		}

	}
	
	private void CreateItem(UIInterface ins, BattleRoleInfo bInfo )
	{
		UIInterface obj = GameObject.Instantiate(ins);
		WindowJiesuanDetailItem item = new WindowJiesuanDetailItem(obj);
		item.Init(bInfo);
		
		obj.gameObject.SetActive(true);
		// Clones join the template's parent with rotation, scale and position reset, so they sit
		// beside the template in the same container.
		obj.transform.SetParent(ins.transform.parent);
		obj.transform.localEulerAngles = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		obj.transform.localPosition = Vector3.zero;
	}

}

public class WindowJiesuanDetailItem : UIInterfaceItem
{
	private long roleId;
	public WindowJiesuanDetailItem(UIInterface ins):base(ins)
	{
		// The listener is attached once per row at construction; the click uses the roleId that
		// Init stores.
		addButtonListener("btn_addFriend", OnClickFirendBtn);
		
	}

	public override void Init (object param)
	{
		BattleRoleInfo bInfo = param as BattleRoleInfo;
		
		Text txt_name = getComponent<Text>("txt_name");
		Text txt_score1 = getComponent<Text>("txt_score1");
		Text txt_score2 = getComponent<Text>("txt_score2");
		Text txt_score3 = getComponent<Text>("txt_score3");
		Text txt_score4 = getComponent<Text>("txt_score4");
		
		setText("txt_name", bInfo.name);
		setText("txt_score1", bInfo.touchCount.ToString());
		setText("txt_score2", bInfo.helpCount.ToString());
		setText("txt_score3", bInfo.lockCount.ToString());
		setText("txt_score4", bInfo.unLockCount.ToString());
		
		
		roleId = bInfo.roleId;
		
		//设置Btn是否显示
		bool isShow = true;
		// The fight type comes from FightService's stored battle info, which the result window
		// clears in its removeListeners.
		int type = SingletonTemplate<FightService>.Singleton.mapBattleInfo.getProperty().type;
		ReqFightType reqFightType = (ReqFightType)type;
		// Solo, Team, ChaosFight, KOF and Rank show the button for anyone except the local player
		// who is not already a friend; every other type hides it.
		switch (reqFightType)
		{
		case ReqFightType.Solo:
		case ReqFightType.Team:
		case ReqFightType.ChaosFight:
		case ReqFightType.KOF:
		case ReqFightType.Rank:
			if (roleId == SingletonTemplate<PlayerInfo>.Singleton.roleId)
			{
				isShow = false;
			}
			else
			{
				isShow = !SingletonTemplate<FriendService>.Singleton.getPlayerIsMyFriend(roleId);
			}
			break;
		default:
			isShow = false;
			break;
		}
		getGameobject("btn_addFriend").SetActive(isShow);
		
		
		t_heroBean heroBean = BeanFactory.getHeroBean(bInfo.heroId);
		setImage("img_headhead", heroBean.t_avatar);
	}

	private void OnClickFirendBtn()
	{
		// The button is hidden at once so the row cannot send the request again; the request
		// carries an empty string as its second argument.
		getGameobject("btn_addFriend").SetActive(false);
		SingletonTemplate<FriendService>.Singleton.reqAddFriend(roleId, string.Empty);
	}
}
