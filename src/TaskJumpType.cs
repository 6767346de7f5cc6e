/// <summary>
/// Where a task's "go" button leads (t_task jump column).
/// </summary>
public enum TaskJumpType
{
    无跳转 = 0,
    匹配战场 = 1,
    随机比赛 = 2,
    房间PVP = 3,
    万神殿 = 4,
    英雄列表 = 5,
    背包 = 6,
    符文工坊 = 7,
    我的好友 = 8,
    邮件收件箱 = 9,
    武器强化 = 10,
    VIP = 11,
    分享 = 12,
}
