/*
 * Version prompt whose button, wired in Start, opens the package download page in the browser.
 */
using UnityEngine;
using UnityEngine.UI;

public class WindowVersionTips : MonoBehaviour {

	public Button btn_goto;
	
	// Use this for initialization
	void Start () {


		btn_goto.onClick.AddListener (OnClickGoto);
	}

	void OnClickGoto()
	{
		Application.OpenURL("http://www.downloads.example/Package/index");
	}

}
