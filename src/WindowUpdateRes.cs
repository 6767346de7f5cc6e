/*
 * Progress view for asset extraction and download. Init subscribes handlers to
 * AssetsUpdateManager's events, which drive one slider and a status text. The total field is
 * shared: it holds the file count during extraction and the byte size after updateSize. So the
 * ratio each handler computes depends on which event started the current phase. A version-update
 * event instantiates the version tips prefab from Resources, and error text goes to a separate
 * message label.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class WindowUpdateRes : MonoBehaviour {

	public Slider mSdr_value;
	public Text mTxt_value;
	public Text mTxt_msg;
	int total = 0;

	public GameObject obj_eventSys;
	float curSize = 0;
	Dictionary<string,AssetBundle> uiAssetBundle = new Dictionary<string, AssetBundle> ();

	public void Init(){
		addListeners ();
	}
	
	private void addListeners () {
		SingletonBehaviourTemp<AssetsUpdateManager>.Singleton.startExtractResource.addListener(startExtractResource);
		SingletonBehaviourTemp<AssetsUpdateManager>.Singleton.extractResource.addListener(extractResource);
		SingletonBehaviourTemp<AssetsUpdateManager>.Singleton.extractMapResource.addListener(extractMapResource);
		SingletonBehaviourTemp<AssetsUpdateManager>.Singleton.updateCheck.addListener(updateCheck);
		SingletonBehaviourTemp<AssetsUpdateManager>.Singleton.updateSize.addListener(updateSize);
		SingletonBehaviourTemp<AssetsUpdateManager>.Singleton.updateResource.addListener(updateResource);
		SingletonBehaviourTemp<AssetsUpdateManager>.Singleton.versionUpdate.addListener(VersionUpdate);
		SingletonBehaviourTemp<AssetsUpdateManager>.Singleton.errorTips.addListener(ErrorTips);
	}

	private void extractMapResource(string v){
		mTxt_value.text = v;
	}

	private void startExtractResource(int v){
		total = v;
		mSdr_value.value = 0;
		mTxt_value.text = string.Format("释放资源(此过程不耗流量):{0}/{1}",0,total);
	}

	private void extractResource(int v){
		// Files done over files in total: 30 of 120 fills a quarter of the slider.
		mSdr_value.value = (float)v/(float)total;
		mTxt_value.text = string.Format("释放资源(此过程不耗流量):{0}/{1}",v,total);
	}

	private void updateCheck(int v){
		// The check event's value is read as a percentage from 0 to 100.
		mSdr_value.value = v/100f;
		mTxt_value.text = "更新检测...";
	}

	private void updateSize(int v){
		// Bytes are converted to MB and floored at 0.01, so a tiny download does not read 0.00;
		// 524288 bytes shows as 0.50.
		float eSize = v/1024f/1024f;
		if(eSize < 0.01f)
		{
			eSize = 0.01f;
		}
		total = v;
		curSize = 0;
		mSdr_value.value = 0;
		mTxt_value.text = string.Format("下载中:{0}/{1}Mb",0,eSize.ToString("F2"));
	}

	private void updateResource(int v){
		// Each event adds a chunk to the running total, which updateSize resets for each download.
		curSize += v;
		// curSize is a float, so this divides as floats and gives a fraction of the download.
		mSdr_value.value = curSize/total;
		float doneMb = (curSize/1024f)/1024f;
		// The done size is floored at 0.01 for display, the same way as the total.
		if(doneMb < 0.01f)
		doneMb = 0.01f;
		
		float eSize = total/1024f/1024f;
		if(eSize < 0.01f)
		{
			eSize = 0.01f;
		}
		mTxt_value.text = string.Format("下载中:{0}/{1}Mb",doneMb.ToString("F2"),eSize.ToString("F2"));
	}

	private void VersionUpdate(int i){
		Instantiate(Resources.Load<GameObject>("UI/WindowVersionTips"));
	}

	private void ErrorTips(string str){
		mTxt_msg.text = str;
	}
}
