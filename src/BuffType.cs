/// <summary>
/// t_buff.t_buff_type_code: which Buff class TemplateFactory creates (Normal has none).
/// </summary>
public enum BuffType
{
    Normal = 0,
    Action = 1,
    BuffEffect = 2,
    Chaos = 3,
    HideMe = 4,
    CreatObj = 5,
    ThroughPopo = 6,
    ThroughAll = 7,
    GoldBody = 8,
}
