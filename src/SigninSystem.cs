/*
 * Holds the sign-in state shared by the sign-in windows and cells. This covers the month's daily
 * entries, the current month and day, the ids of cumulative boxes claimed this month, and the
 * new-player entries. The fields are public, and within this class only changeSignState modifies a
 * list. The queries combine those lists with the sign-in tables to produce counts, pop-up
 * decisions and claimable flags.
 */
using Message;
using System;
using System.Collections.Generic;
using Data.Containers;
using Data.Beans;
using System.Linq;
using Data;
using UnityEngine.Events;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class SigninSystem : SingletonTemplate<SigninSystem>
{
    public List<SignInfo> signList;
    public int curMonth;
    public int curDay;
    //本月已领取奖励列表  
    public List<int> curMonthAward;
    public List<NewPlayerSignInfo> newuserSignList; 
    public SigninSystem()
    {
        signList = new List<SignInfo>();
        curMonthAward = new List<int>();
        newuserSignList = new List<NewPlayerSignInfo>();
    }

    /// <summary>
    /// Only state 1 entries are counted; for example, 10 signed entries and 3 in state 2 give 10.
    /// </summary>
    public int getSignedDayNum()
    {
        int ret = 0;
        foreach (SignInfo info in signList)
        {
            if (info.state == 1)
            {
                ret++;
            }
        }
        return ret;
    }

    //取得每日签到完成度
    public float getDailySignRate()
    {   
        // The divisor is fixed at 25, not taken from signList.Count, so 5 signed days give 0.2 and
        // more than 25 give a value above 1.
        return (float)getSignedDayNum()/ (float)25;
    }

    public void addPopWindow()
    {   
        foreach (SignInfo info in signList)
        {
            t_signinBean bean = BeanFactory.getSignBean(info.id);
            // The loop stops at the first entry whose table day equals curDay, and the pop-up is
            // queued only if that entry is still in state 0.
            if (bean != null && bean.t_day == curDay)
            {
                if (info.state == 0)
                {//签到列表内有今日签到，而且 未签到的
                    TodayPopWindowManager.Singleton.addPopWindow(WinNames.WindowSigninToday);
                }
                break;
            }
        }
    }

    public bool todayIsSigned()
    {
        foreach (SignInfo info in signList)
        {
            t_signinBean bean = BeanFactory.getSignBean(info.id);
            if (bean != null && bean.t_day == curDay)
            {
                if (info.state == 1)
                {
                    return true;
                }
                // If today's entry is in any state other than 1, the result is false, and it is
                // also false when no entry matches curDay.
                return false;
            }
        }
        return false;
    }

    public bool getSignListIsCanRepairSign()
    {
        foreach (SignInfo info in signList)
        {
            if (info.state == 2)
            {
                return true;
            }
        }
        return false;
    }


    public List<t_signinboxBean> getThisMonthBox()
    {
        List<t_signinboxBean> beans = new List<t_signinboxBean>();
        foreach (t_signinboxBean bean in GameDataManager.Instance.t_signinboxContainer.getList())
        {
            if (bean.t_month == curMonth)
            {
                beans.Add(bean);
            }
        }
        // The sort is by ascending t_day, so the last element has the highest day requirement,
        // which getMaxDailySigninAward relies on.
        beans.Sort(sortDailySigninBox);
        return beans;
    }

    public t_signinboxBean getMaxDailySigninAward()
    { 
        // The list is built and sorted twice here, and at least one box row must exist for
        // curMonth.
        return getThisMonthBox()[getThisMonthBox().Count-1];
    }

    private int sortDailySigninBox(t_signinboxBean bean1, t_signinboxBean bean2)
    {
        if(bean1.t_day < bean2.t_day)
        {
            return -1;
        }
        return 1;
    }

    public bool MaxDailySigninAwardIsGet()
    {
        int maxId = getMaxDailySigninAward().t_id;
        if (curMonthAward.Contains(maxId))
        {
            return true;
        }
        return false;
    }

    public bool getTodaySigninIsHaveCanGetBox()
    {
        List<t_signinboxBean> boxBean =getThisMonthBox();
        int curSignday = getSignedDayNum();
        bool ret = false;
        foreach (t_signinboxBean info in boxBean)
        {
            // The result is true as soon as any box has its day requirement met and its id missing
            // from curMonthAward.
            if (curSignday >= info.t_day && !curMonthAward.Contains(info.t_id))
            {
                ret = true;
                break;
            }
        }
        return ret;
    }
    #region/*新人签到*/

    public int getNewuserSigninLastState()
    {
        foreach (NewPlayerSignInfo info in newuserSignList)
        {
            // Id 7 is the entry that WindowNewUserSignin shows apart from the list; a missing id 7
            // entry reads as state 0.
            if (info.id == 7)
            {
                return info.state;
            }
        }
        return 0;
    }
    

    /// <summary>
    /// The parameter hides the curDay field, so the caller's day number is matched against the
    /// new-player entry ids.
    /// </summary>
    public void addNewuserSigninPopWindow(int curDay)
    {
        foreach (NewPlayerSignInfo info in newuserSignList)
        {
            if (info.id == curDay)
            {
                if (info.state != 2)//该奖励未领取
                {
                    TodayPopWindowManager.Singleton.addPopWindow(WinNames.WindowNewUserSignin);
                }
                break;
            }
        }
    }

    public void changeSignState(int id)
    {
        foreach (NewPlayerSignInfo info in newuserSignList)
        {
            //该奖励标为已领取
            if (info.id == id)
            {
                info.state = 2;
                break;
            }
        }
    }

    public bool getNewsignIsHaveCanGet()
    {
        foreach (NewPlayerSignInfo info in newuserSignList)
        {
            if(info.state == 1)
            {
                return true;
            }
        }
        return false;
    }

    #endregion
}
