using UnityEngine;



/// <summary>
/// 游戏引导
/// </summary>
public class GameIntroState : GameBaseState {


	public GameIntroState () {

	}

	/// <summary>
	/// 初始化进入引导页
	/// </summary>
	/// <param name="obj">引导页回调.</param>	
	public override void onEnter (object obj)
	{
		//开始加载进度条
        SingletonBehaviour<GameManager>.Singleton.changeState(GameManager.GameState.UpdateRes, null);
	}
}
