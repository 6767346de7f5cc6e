/*
 * Runs the match-mode selection popup, whose window parameter chooses PVP or PVE behaviour for
 * every button. onShow stores that parameter in type. Each mode button then checks type and the
 * matching function switch, and either requests a match from MapService or TeamService and sends a
 * collect event, or shows the unavailable tip through func_sw.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class WindowModelSelect : BaseUIWindow
{
    /// <summary>
    /// PVP is 1 and PVE takes 2; the value arrives boxed in mWinParam, e.g. from
    /// WindowMainScreen.onBtnStartMatch.
    /// </summary>
    public enum Type
    {
        PVP = 1,
        PVE,
    }
    protected Type type;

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
        addButtonListener("btn_close", OnClickClose);
        addButtonListener("btn_help", OnClickHelp);
        addButtonListener("btn_1v1", OnClick1V1);
        addButtonListener("btn_kof", OnClickKof);        
        addButtonListener("btn_3v3", OnClick3V3);      
        addButtonListener("btn_random", OnClickRandom);

    }

    protected override void removeListeners()
    {
        base.removeListeners();
    }

    protected override void onShow()
    {
        base.onShow();
        // This unboxing cast throws if the window is opened with a null parameter.
        type =(Type) mWinParam;
    }

    private void OnClickClose()        //按了关闭按钮
    {
        onClose();
    }

    private void OnClickHelp()
    {
        // Help shows the 1v1 explanation for PVP and the robot 1v1 explanation for any other type.
        if (type == Type.PVP)
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openHelpExplainWin((int)UI_EXPLAIN_TYPE.PK_MODE, (int)HELP_TYPE.MAIN_1V1);
        }
        else
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openHelpExplainWin((int) UI_EXPLAIN_TYPE.PK_MODE, (int)HELP_TYPE.MAIN_1V1_ROBOT);
        }
    }

    private void OnClick1V1()
    {
        // Any type other than PVP takes the robot branch, with its own switch, fight type and
        // collect event.
        if (type == Type.PVP)
        {
            if (SingletonTemplate<FunctionService>.Singleton.getFuncSwich((int) SysFuncDef.solo_btn))
            {
                SingletonTemplate<GED>.Singleton.ED.dispatchEvent(GameEvent.COLLECT_GAME_EVENT, 20102);
                SingletonTemplate<MapService>.Singleton.reqMatch(ReqFightType.Solo);
            }
            else
            {
                func_sw();
            }
        }
        else
        {
            if (SingletonTemplate<FunctionService>.Singleton.getFuncSwich((int) SysFuncDef.Pve_solo_btn))
            {
                SingletonTemplate<GED>.Singleton.ED.dispatchEvent(GameEvent.COLLECT_GAME_EVENT, 20403);
                SingletonTemplate<MapService>.Singleton.reqMatch(ReqFightType.SoloRobot);
            }
            else
            {
                func_sw();
            }

        }
        
    }

    private void OnClickKof()
    {
        // KOF acts only for PVP and has no switch check or collect event; in PVE the click does
        // nothing.
        if (type == Type.PVP)
        {
            SingletonTemplate<MapService>.Singleton.reqMatch(ReqFightType.KOF);
        }
    }

    private void OnClick3V3()
    {
        if (type == Type.PVP)
        {
            if (SingletonTemplate<FunctionService>.Singleton.getFuncSwich((int)SysFuncDef.team_btn))
            {
                // PVP 3v3 starts a team through TeamService rather than requesting a match
                // directly.
                SingletonTemplate<TeamService>.Singleton.reqStartTeam(false);
                SingletonTemplate<GED>.Singleton.ED.dispatchEvent(GameEvent.COLLECT_GAME_EVENT, 20103);
            }
            else
            {
                func_sw();
            }
        }
        else
        {
            if (SingletonTemplate<FunctionService>.Singleton.getFuncSwich((int) SysFuncDef.Pve_team_btn))
            {
                SingletonTemplate<MapService>.Singleton.reqMatch(ReqFightType.TeamRobot);
                SingletonTemplate<GED>.Singleton.ED.dispatchEvent(GameEvent.COLLECT_GAME_EVENT, 20404);
            }
            else
            {
                func_sw();
            }

        }
    }

    private void OnClickRandom()
    {
        if (type == Type.PVP)
        {
            if (SingletonTemplate<FunctionService>.Singleton.getFuncSwich((int)SysFuncDef.random_btn))
            {
                SingletonTemplate<MapService>.Singleton.reqMatch(ReqFightType.ChaosFight);
                SingletonTemplate<GED>.Singleton.ED.dispatchEvent(GameEvent.COLLECT_GAME_EVENT, 20104);
            }
            else
            {
                func_sw(); 
            }
        }

        else
        {
            if (SingletonTemplate<FunctionService>.Singleton.getFuncSwich((int) SysFuncDef.Pve_random_btn))
            {
                SingletonTemplate<MapService>.Singleton.reqMatch(ReqFightType.ChaosFightRobot);
                SingletonTemplate<GED>.Singleton.ED.dispatchEvent(GameEvent.COLLECT_GAME_EVENT, 20405);
            }
            else
            {
                func_sw();
            }
        }
    }

    private void func_sw()
    {
        SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(1120, 2.0f);
    }
}
