/// <summary>
/// Function switch ids (t_switch rows) of the main screen's buttons and panels; cast to int.
/// </summary>
public enum SysFuncDef
{
    person_panel = 201,
    package_btn = 202,
    runesystem_btn = 203,
    cdkey_btn = 204,
    shopping_btn = 205,
    friend_btn = 206,
    mail_btn = 207,
    task_btn = 208,
    Activity_btn = 209,
    Rights_btn = 210,
    timeboxBtn = 211,
    sys_rank_award = 212,
    direct_btn = 213,
    random_btn = 214,
    solo_btn = 215,
    team_btn = 216,
    Pve_random_btn = 217,
    Pve_solo_btn = 218,
    Pve_team_btn = 219,
    GlobalPveWindow = 220,
    OnlineMainWin = 221,
}
