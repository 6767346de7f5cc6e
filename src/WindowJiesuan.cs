/*
 * Battle result window. onShow takes the ResMapBattleInfo passed as the window parameter and shows
 * win or lose, the map name, the camp scores, and the local player's own counts and item rewards.
 * It then opens the outline child window. Two tab buttons swap between the outline and detail
 * child windows, and both get the same result object. The restart and return buttons read the
 * fight type from FightService's stored battle info, which removeListeners clears when the window
 * is torn down.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Message;
using Data.Beans;

public class WindowJiesuan : BaseUIWindow {
	ResMapBattleInfo info;
	UIInterface rewardItem;
	
	protected override void cacheComponents() {
		base.cacheComponents();

		// The reward template is hidden, and CreateRewardItem clones it once per reward.
		rewardItem = getComponent<UIInterface>("ins_item");
		rewardItem.gameObject.SetActive(false);
	}
	
	protected override void clearComponents() {
		base.clearComponents();
		info = null;
		rewardItem = null;
	}
	
	protected override void addListeners() {
		base.addListeners();
		addButtonListener("btn_returnHall", OnClickReturnHall);
		addButtonListener("btn_jiesuaType1", OnClickjJesuaType1);
		addButtonListener("btn_jiesuaType2", OnClickjJesuaType2);
		addButtonListener("btn_share", OnClickShare);
		addButtonListener("btn_resrart", OnClickResrart);
	}
	
	protected override void removeListeners() {
		base.removeListeners();
		// Clears the shared battle info that the restart, return and detail-row code read, so it
		// must happen only after they are done, when listeners are removed.
		SingletonTemplate<FightService>.Singleton.mapBattleInfo.clearProperty();
	}
	
	protected override void onShow() {
		base.onShow();
		info = mWinParam as ResMapBattleInfo;
		SetInfo();
	}

	/// <summary>
	/// 设置战场结算信息
	/// </summary>
	private void SetInfo() {
		setGameobjectActive("txt_state_win", info.isWin);
		setGameobjectActive("txt_state_lose", !info.isWin);
		setText("txt_mapName", SingletonBehaviourTemp<MapLoder>.Singleton.mapName);
		setText("txt_score", GetScore());
		SetBattleData();
		openSpecialChildWindow(WinNames.WindowJiesuanOutline, info);
	}

	string GetScore()
	{
		// The self camp's score comes first, then each other camp's score, joined with colons;
		// scores 5, 3 and 2 give the text "5:3:2".
		string str = info.selfCamp.score.ToString();
		foreach(var v in info.otherCamps)
		{
			str += ":" + v.score;
		}
		return str;
	}
 
	private void SetBattleData()
	{
		// The local player's entry in their own camp, matched by roleId.
		BattleRoleInfo selfInfo = GetSelfInfo();

		setText("txt_killCount", selfInfo.touchCount.ToString());// 击杀
		setText("txt_rescueCount", selfInfo.helpCount.ToString());// 解救
		setText("txt_besiegeCount", selfInfo.lockCount.ToString());// 围困
		setText("txt_beSavedCount", selfInfo.unLockCount.ToString());// 被拯救
		setText("txt_firePowerCount", selfInfo.busyCount.ToString());	// 火力全开
		
		getGameobject("obj_battleData").SetActive(true);
		
		// The reward panel shows only when there is at least one reward.
		getGameobject("obj_reward").SetActive(selfInfo.reward.Count != 0);
		foreach (BattleRoleInfo.BattleItemInfo itemInfo in selfInfo.reward)
		{
			BattleRewardItem item = CreateRewardItem();
			item.SetInfo(itemInfo);
		}
		if (selfInfo.reward.Count == 0)
		{
			// With no rewards, the button tween's delay is cut by the battle-data tween's delay;
			// delays of 1.0 and 0.5 leave the buttons with 0.5.
			TweenPosition tweenShow = getComponent<TweenPosition>("obj_battleData");
			TweenPosition tweenBtn = getComponent<TweenPosition>("obj_optButton");
			tweenBtn.delay -= tweenShow.delay;
		}
		getGameobject("obj_optButton").SetActive(true);
	}

	private BattleRewardItem CreateRewardItem()
	{
		UIInterface ins = GameObject.Instantiate(rewardItem);
		// Clones are placed beside the template.
		ins.transform.setParentReset(rewardItem.transform, true);
		ins.gameObject.SetActive(true);
		return new BattleRewardItem(ins);
	}
	
	private BattleRoleInfo GetSelfInfo()
	{
		BattleCampInfo campInfo = info.selfCamp;
		long roleId = SingletonTemplate<PlayerInfo>.Singleton.roleId;
		// Returns the first member of the self camp whose roleId equals the local player's, or
		// null if none matches.
		foreach (BattleRoleInfo v in campInfo.members)
		{
			if (roleId == v.roleId)
			{
				return v;
			}
		}
		return null;
	}
	
	private void OnClickResrart()
	{
		// 重赛
		int type = SingletonTemplate<FightService>.Singleton.mapBattleInfo.getProperty().type;
		ReqFightType reqFightType = (ReqFightType)type;
		// Team restarts the team, Challenge restarts the same challenge by its id, GuideMap
		// rematches as Random, and every other type rematches with its own type.
		switch (reqFightType)
		{
			case ReqFightType.Team:
				SingletonTemplate<TeamService>.Singleton.reqStartTeam(true);
				break;
			case ReqFightType.Challenge:
				SingletonTemplate<ChallengeService>.Singleton.reqStartChallenge(info.challengeId);
				break;
			case ReqFightType.GuideMap:
				SingletonTemplate<MapService>.Singleton.reqMatch(ReqFightType.Random);
				break;
			default:
				SingletonTemplate<MapService>.Singleton.reqMatch(reqFightType);
				break;
		}
	}
	
	
	private void OnClickShare()
	{
		SingletonTemplate<PublicWindowManager>.Singleton.openShareWindow();
	}
	
	private void OnClickjJesuaType2()
	{
		getGameobject("btn_jiesuaType1").SetActive(true);
		getGameobject("btn_jiesuaType2").SetActive(false);
		// Outline tab: the detail button comes back, the detail view is hidden, and the outline
		// reopens with the same result.
		hideSpecialChildWindow(WinNames.WindowJiesuanDetail);
		openSpecialChildWindow(WinNames.WindowJiesuanOutline, info);
	}
	
	private void OnClickjJesuaType1()
	{
		getGameobject("btn_jiesuaType1").SetActive(false);
		getGameobject("btn_jiesuaType2").SetActive(true);
		// Detail tab: the mirror of the outline handler, swapping which button is visible.
		hideSpecialChildWindow(WinNames.WindowJiesuanOutline);
		openSpecialChildWindow(WinNames.WindowJiesuanDetail, info);
	}

	private void OnClickReturnHall()
	{
		int type = SingletonTemplate<FightService>.Singleton.mapBattleInfo.getProperty().type;
		ReqFightType reqFightType = (ReqFightType)type;
		// Robot modes and Challenge reload UIScene through the loading flow, naming WindowPVE as
		// the window to open; all other types load UIScene in the Main state.
		switch (reqFightType)
		{
			case ReqFightType.SoloRobot:
			case ReqFightType.TeamRobot:
			case ReqFightType.ChaosFightRobot:
			case ReqFightType.Challenge:
			{
				Hashtable hash =  new Hashtable();
				hash.Add("ui", WinNames.WindowPVE);
				SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam ("UIScene", GameManager.GameState.UIScene, hash);
			}	
				break;
			default:
				SingletonBehaviour<GameManager>.Singleton.loadScene ("UIScene", GameManager.GameState.Main);
				break;
		}
	}

	private class BattleRewardItem : UIInterfaceItem
	{
		public BattleRewardItem(UIInterface ins) : base(ins)
		{
			
		}
		
		public void SetInfo(BattleRoleInfo.BattleItemInfo info)
		{		
			// Icon and name come from the item table entry for itemId, and the count comes from
			// the reward itself.
			t_itemBean itemBean = BeanFactory.getItemBean(info.itemId);

			setImage("img_icon", itemBean.t_icon);
			setText("txt_count", info.count.ToString());
			setText("txt_name", itemBean.t_name);
		}
	}
}
