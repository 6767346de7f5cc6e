using System.Collections.Generic;
using Message;

/// <summary>
/// Which functions the server has opened. A function the server never named counts as open;
/// getFuncSwichType tells a closed function's look (0 hidden, else shown grey).
/// </summary>
public class FunctionService : BaseService<FunctionService>
{
    private Dictionary<int, FuncSwitchInfo> mFuncs = new Dictionary<int, FuncSwitchInfo>();

    public override void initService()
    {
        base.initService();
        removeMsgReceiver<ResFunctionSwitch>(resFunctionSwitch);
        addMsgReceiver<ResFunctionSwitch>(resFunctionSwitch);
    }

    private void resFunctionSwitch(RMessage rMsg)
    {
        ResFunctionSwitch msg = rMsg.deserialize<ResFunctionSwitch>();
        foreach (FuncSwitchInfo func in msg.funcs)
        {
            mFuncs[func.id] = func;
        }
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(ED.FunctionStatueUpdata, null);
    }

    public bool getFuncSwich(int id)
    {
        FuncSwitchInfo func;
        return !mFuncs.TryGetValue(id, out func) || func.open;
    }

    public int getFuncSwichType(int id)
    {
        FuncSwitchInfo func;
        return mFuncs.TryGetValue(id, out func) ? func.type : 0;
    }
}
