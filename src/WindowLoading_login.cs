/*
 * Login loading window whose lifecycle overrides only call into BaseUIWindow, adding no behaviour
 * of their own.
 */
using UnityEngine;
using UnityEngine.UI;

public class WindowLoading_login : BaseUIWindow {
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
	}
}
