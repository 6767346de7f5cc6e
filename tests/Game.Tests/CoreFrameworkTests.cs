using System;
using System.Collections.Generic;
using Xunit;

public class CoreFrameworkTests
{
    [Fact]
    public void GlobalEventReachesListenerUntilRemoved()
    {
        List<object> got = new List<object>();
        Action<BaseEvent> listener = e => got.Add(e.Data);
        MessageUtils.addGlobalEventListener(EventId.TEAMER_CHANGED, listener);
        GED.Singleton.ED.dispatchEvent((int)EventId.TEAMER_CHANGED, 7);
        MessageUtils.removeGlobalEventListener(EventId.TEAMER_CHANGED, listener);
        GED.Singleton.ED.dispatchEvent((int)EventId.TEAMER_CHANGED, 8);
        Assert.Equal(new object[] { 7 }, got.ToArray());
    }
}
