/*
 * Queues the windows to show on login and opens them one at a time. addPopWindow enqueues the
 * names of registered windows, and openPopWindow dequeues and opens the next one. closePopWindow
 * continues with the next entry while any remain.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>    
/// 操作步骤：
/// 需要弹窗的条件进入游戏时就调用addPopWindow（"窗口名"）
/// 最后不需要弹窗时（无弹窗时，最后一个弹窗关闭时）调用open进行弹窗操作*必须调用
/// </summary>
public class TodayPopWindowManager : SingletonTemplate<TodayPopWindowManager>
{
    public Queue<string> popWindows = new Queue<string>();

    /// <summary>
    /// 添加每日弹窗
    /// </summary>
    /// <param name="windowName">添加的窗口名</param>
    public void addPopWindow(string windowName)
    {
        BaseWindow window = WindowManager.Singleton.getWindow(windowName);
        if (window != null)
        {
            popWindows.Enqueue(windowName);
        }
        else
        {

            Logger.err("添加登录弹窗失败,窗口名:[" + windowName + "]未注册!");
            return ;
        }

        // Queuing the sign-in window also queues the activity window right after it when function
        // switch 116 is on.
        if (windowName == WinNames.WindowSigninToday && FunctionService.Singleton.getFuncSwich(116))
        {
            addPopWindow(WinNames.WindowActivity);
        }
    }

    /// <summary>
    /// 开启
    /// </summary>
    public void openPopWindow()
    {
        //在组队状态下 不接受弹窗
        if (TeamService.Singleton.isHaveTeam())
        {
            // While the player is in a team nothing is dequeued, so the entries wait for a later
            // call.
            return;
        }

        if (popWindows.Count == 0)
            return;
        string name = popWindows.Dequeue();
        // The name has already been dequeued at this check, so a window that is already open is
        // dropped from the queue, not retried.
        if (WindowManager.Singleton.isWindowOpen(name))
            return;
        //活动弹窗放到web层
        if (name.Equals(WinNames.WindowActivity))
            WindowManager.Singleton.open(name, null, UILayout.Center, UILayer.Web);
        else
            WindowManager.Singleton.open(name, null, UILayout.Center, UILayer.Popup);
    }

    /// <summary>
    /// 打开队列中的下一个弹窗
    /// </summary>
    public void closePopWindow()
    {
        // With an empty queue this does nothing.
        if (popWindows.Count > 0)
        {
            openPopWindow();
        }
    }
}
