/*
 * Shows the new level, passed as the window parameter, as digit sprites. A tap plays a scale
 * tween, and the window closes when the tween completes.
 */
using UnityEngine;
using UnityEngine.UI;

public class WindowPlayerLevelUp : BaseUIWindow
{
  

    protected override void cacheComponents()
    {
        base.cacheComponents();
    }

    protected override void clearComponents()
    {
        base.clearComponents();
    }

    protected override void addListeners()
    {
        base.addListeners();
    }

    protected override void onShow()
    {
        base.onShow();

        // mWinParam must hold a boxed int, as PlayerLevelUpData passes it. Level 7 shows
        // "zhsj-sz07" in the first image and hides the second. Level 12 shows "zhsj-sz01" and
        // "zhsj-sz02".
        int level = (int)mWinParam;

        string str = level.ToString();

        Image levelImg_1 = this.getComponent<Image>("img_level1");
        Image levelImg_2 = this.getComponent<Image>("img_level2");

        if (str.Length == 1)
        {
            setImage("img_level1", "zhsj-sz0" + str);

            levelImg_1.SetNativeSize();

            levelImg_2.gameObject.SetActive(false);
        }
        else
        {
            setImage("img_level1", "zhsj-sz0" + str[0]);
            setImage("img_level2", "zhsj-sz0" + str[1]);

            levelImg_1.SetNativeSize();
            levelImg_2.SetNativeSize();

            levelImg_2.gameObject.SetActive(true);
        }
        // The whole window is the tap target. Each tap fetches the obj_Root tween and registers
        // the close callback before playing it.
        UGUIEventLestener.Get(mInterface.gameObject).onClick = (GameObject go) =>
          {
              TweenStepScale tweenStepScale = this.getComponent<TweenStepScale>("obj_Root");
              tweenStepScale.OnComplete(() =>
              {
                  onClose();
              });
              tweenStepScale.PlayForward();
          };
    }
}
