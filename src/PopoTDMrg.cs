using System.Collections.Generic;

/// <summary>
/// Reports the start-up funnel to TalkingData: the step reached (1 start, 2-4 resource update,
/// 5-6 login, 7 main screen, 7.5/8 guide).
/// </summary>
public class PopoTDMrg : SingletonTemplate<PopoTDMrg>
{
    public void codingGameInit(float step = 1f)
    {
        Dictionary<string, object> p = new Dictionary<string, object>();
        p.Add("step", step);
        TalkingDataGA.OnEvent("gameInit", p);
    }
}
