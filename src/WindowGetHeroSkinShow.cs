/*
 * Fills an icon, name and time label from the hero or skin bean chosen by the Hashtable parameter,
 * then plays a UI sound. Any type value other than Hero is read as a skin id.
 */
using System.Collections;
using Data.Beans;
using UnityEngine.UI;

/// <summary>
/// Shows a hero or skin just got, as PublicWindowManager.openGetHeroOrSkinShow opens it: "id",
/// "type" (HeroSkinShow) and "time" (-1 for a permanent one, else its limited time).
/// </summary>
public class WindowGetHeroSkinShow : BaseUIWindow
{
    Image mImgIcon;
    Text mTxtName;
    Text mTxtTime;
    Button mBtnClose;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mImgIcon = getComponent<Image>(0);
        mTxtName = getComponent<Text>(1);
        mTxtTime = getComponent<Text>(2);
        mBtnClose = getComponent<Button>(3);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mImgIcon = null;
        mTxtName = null;
        mTxtTime = null;
        mBtnClose = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtnClose, onClose);
    }

    protected override void onShow()
    {
        base.onShow();
        Hashtable hash = mWinParam as Hashtable;
        int id = hash.HashToInt("id");
        int time = hash.HashToInt("time");
        // The int under "type" is cast to HeroSkinShow, and only Hero takes this branch.
        if ((HeroSkinShow)hash.HashToInt("type") == HeroSkinShow.Hero)
        {
            t_heroBean hero = BeanFactory.getHeroBean(id);
            // An id with no hero bean leaves the icon and name as they were, while the time label
            // and sound still apply.
            if (hero != null)
            {
                setImage(mImgIcon, hero.t_avatar);
                setText(mTxtName, hero.t_name);
            }
        }
        else
        {
            t_skinBean skin = BeanFactory.getSkinBean(id);
            // The same holds for a skin id with no bean.
            if (skin != null)
            {
                setImage(mImgIcon, skin.t_avatar);
                setText(mTxtName, skin.t_name);
            }
        }
        // Only a positive time shows the label, so -1 for a permanent item and 0 both hide it. For
        // example, time 7 shows "7".
        mTxtTime.gameObject.SetActive(time > 0);
        setText(mTxtTime, time.ToString());
        playUIAudio(2008);
    }
}
