/*
 * End-of-battle banner. onShow shows the win or lose prefab and plays a sound, based on the battle
 * result. After 3 seconds it reloads UIScene in the BattleJiesuan state, naming the result window
 * and passing the same result on as its parameter.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Message;

public class WindowPlayEnd : BaseUIWindow {

	ResMapBattleInfo jiesuanInfo;

	protected override void cacheComponents() {
		base.cacheComponents();


	}

	protected override void clearComponents() {
		base.clearComponents();

	}

	protected override void addListeners() {
		base.addListeners();
	
	}
	
	protected override void onShow() {
		base.onShow();


		jiesuanInfo = mWinParam as ResMapBattleInfo;

		// The timer is scheduled before the banner loads, so the 3 seconds count from the start of
		// onShow.
		delayCall (3f, ShowJiesuan);
		if (jiesuanInfo.isWin) {
			LoadPlayEndUI("UIPlayWin");
			playVoice(02012); //胜利
		} else {
			LoadPlayEndUI("UIPlayLose");
			playVoice (02004);//失败
		}
	
	}
	
	
	private void LoadPlayEndUI(string uiname)
	{
		GameObject PlayEndUI = SingletonTemplate<Res>.Singleton.InstantiateModel(uiname);
		// The banner is placed under the window's root at a zero anchored position and unit scale.
		PlayEndUI.transform.SetParent(mInterface.transform);
		PlayEndUI.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
		PlayEndUI.transform.localScale = Vector3.one;
		PlayEndUI.gameObject.SetActive(true);
	}

	void playVoice(int id)
	{
		// Background music stops before each UI sound.
		SingletonBehaviour<AudioManager>.Singleton.stopBgmVoice ();
		playUIAudio (id);
	}

	public override void onClose() {
		base.onClose();
	}

	private void ShowJiesuan()
	{
		Hashtable hash = new Hashtable ();
		hash.Add("ui", WinNames.WindowJiesuan);
		hash.Add("param", jiesuanInfo);
		SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam ("UIScene", GameManager.GameState.BattleJiesuan, hash);

	}
}
