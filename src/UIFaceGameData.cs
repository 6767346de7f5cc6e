/*
 * Fills the game stats panel from the ResLookPlayerInfo passed to Init, writing each value into a
 * text widget looked up by name. The win rate only gets a percent sign appended, so 55 shows as
 * 55%. The help value goes to txtSaveTeammate and ace goes to txtKillNum.
 */
using Data.Beans;
using Message;
using UnityEngine;

public class UIFaceGameData : UIInterfaceItem
{
	
	public UIFaceGameData(UIInterface ins):base(ins){
		
	}
	
	public override void Init(object param)
	{
		base.Init(param);
		setValue(param as ResLookPlayerInfo);
	}
	
	public void setValue(ResLookPlayerInfo res){

		setText("txtGameNum",res.totalCount.ToString());
		setText("txtWinRate",string.Format ("{0}%",res.winRate));
		setText("txtMvp",res.mvp.ToString());
		setText("txtSaveTeammate",res.help.ToString());
		setText("txtKillNum",res.ace.ToString());
	}
}
