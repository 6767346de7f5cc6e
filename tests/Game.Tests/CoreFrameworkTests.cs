using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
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

    class Recording : State<List<string>>
    {
        readonly string mName;
        public Recording(string name) { mName = name; }
        public override void onEnter(object obj) { mOwner.Add("enter " + mName + " " + obj); }
        public override void onLeave(int stateID) { mOwner.Add("leave " + mName + " to " + stateID); }
    }

    [Fact]
    public void StateMatchineLeavesOldStateBeforeEnteringNew()
    {
        List<string> log = new List<string>();
        StateMatchine<List<string>> sm = new StateMatchine<List<string>>(log);
        sm.registerState(1, new Recording("a"));
        sm.registerState(2, new Recording("b"));
        sm.changeState(1, "x");
        sm.changeState(2, "y");
        sm.changeState(5);
        Assert.Equal(new[] { "enter a x", "leave a to 2", "enter b y" }, log.ToArray());
        Assert.Equal(2, sm.getCurrentState());
    }

    [Fact]
    public void BigEndianHeadReadsBackThroughByteBuffer()
    {
        // As UDPConnect writes a head (WriteInt) and reads it (ByteBuffer.readInt32).
        byte[] head = BitConverter.GetBytes(BigEndian.ToBigEndian(-3));
        Assert.Equal(new byte[] { 0xFF, 0xFF, 0xFF, 0xFD }, head);
        ByteBuffer buffer = new ByteBuffer(8, true);
        buffer.put(head);
        buffer.put(BitConverter.GetBytes(BigEndian.ToBigEndian(123456)));
        Assert.Equal(-3, buffer.readInt32());
        Assert.Equal(123456, buffer.readInt32());
    }

    [Fact]
    public void MessageFromSocketThreadIsHandledOnMainThreadPump()
    {
        int mainThread = Thread.CurrentThread.ManagedThreadId;
        int handledOn = 0;
        byte[] got = null;
        CrossThreadQueue.ServerReplyHandler handler = msg => { handledOn = Thread.CurrentThread.ManagedThreadId; got = msg.Content; };
        MessageUtils.addNetworkListener(424242, handler);
        Thread socket = new Thread(() => MessageUtils.sendToGameLogic(424242, new byte[] { 9 }));
        socket.Start();
        socket.Join();
        Assert.Null(got);
        CrossThreadQueue.Singleton.Update();
        MessageUtils.removeNetworkListener(424242, handler);
        Assert.Equal(new byte[] { 9 }, got);
        Assert.Equal(mainThread, handledOn);
    }

    [Fact]
    public void JsonTextParsesIntoHashtable()
    {
        Hashtable h = "{\"fileList\":[{\"filename\":\"a.unity3d\",\"size\":12,\"md5\":\"x\"}],\"error\":false,\"rate\":1.5}".ToHashtable();
        Hashtable[] files = h.HashToHashArr("fileList");
        Assert.Single(files);
        Assert.Equal("a.unity3d", files[0].HashToString("filename"));
        Assert.Equal(12, files[0].HashToInt("size"));
        Assert.False(h.HashToBool("error"));
        Assert.Equal(1.5f, h.HashToFloat("rate"));
        Assert.Equal(0, h.HashToInt("missing"));
        Assert.Equal(12, files[0].toJson().ToHashtable().HashToInt("size"));
    }
}
