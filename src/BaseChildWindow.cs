/*
 * Shows a child window by running the base show logic and then activating its prefab; the
 * overridable disappear hook deactivates that prefab.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BaseChildWindow : BaseWindow
{
	public BaseChildWindow(string name, string prefabPath) : base(name, prefabPath)
	{

	}

	protected override void onShow()
	{
		base.onShow();
		onDisplay();
	}

	public virtual void onDisplay()
	{
		mWinPrefab.SetActive(true);
	}

	public virtual void onDesappear()
	{
        mWinPrefab.SetActive(false);
	}

}
