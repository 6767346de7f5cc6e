/*
 * On entry, opens the team-fight window on the popup layer, passing the entry argument through.
 */
using UnityEngine;

public class GameBuildTeam : GameBaseState
{
	public GameBuildTeam()
	{
	}

	public override void onEnter(object obj)
	{
		base.onEnter(obj);
		SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowTeamFight, obj, UILayout.Center, UILayer.Popup); 
	}
}
