/*
 * Runs an acknowledged, ordered message channel over UDP to one server. Init stores the endpoint
 * and starts a dispatch thread; Start then waits for Init, opens the socket, repeats a handshake
 * until any reply arrives and afterwards sends a timing probe each second to measure ping.
 * OnReceive runs on the socket thread: it handles control packets, acknowledges each data packet
 * and places it by sequence number in receiveMsgs. The dispatch thread delivers those slots in
 * order and resends unacknowledged entries of sendMsgs. Both queues are shared by the two threads
 * and guarded by locking the queue objects themselves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;


public class UDPConnect : SingletonBehaviourTemp<UDPConnect>
{
    /// <summary>
    /// Negative header values mark control packets; data packets carry their sequence number in the
    /// same first four bytes instead.
    /// </summary>
    private const int HANDSHAKEID = -1;
    private const int RESENDID = -2;
    private const int UDPCONNECTMSG = -3;
    private const int MSGRECEIVE = -4;
    /// <summary>
    /// Cap on queued unacknowledged sends: Send drops the oldest once more than 100 are queued, so
    /// at most 101 stay.
    /// </summary>
    private const int SENDMSGCOUNT = 100;
    /// <summary>
    /// Size of the header read from every incoming packet: a 4-byte sequence or control id followed
    /// by a 4-byte message id or argument. Shorter packets are ignored.
    /// </summary>
    private const int MSGNULLCOUNT = 8;
    /// <summary>
    /// Number of reorder slots kept for incoming packets before the oldest is given up.
    /// </summary>
    private const int RECEIVEMSGCOUNT = 200;
    private const int DISCONNECT = 15;

    private string serverIp = "192.168.3.99";
    private int serverPort = 9999;

    private UDPNet udp;
    private UDPNet.UdpIpAddress serverIpAddress;

    /// <summary>
    /// Sequence number of the next packet to deliver; OnReceive places each packet at its distance
    /// from this value.
    /// </summary>
    private int receiveMsgIndex = 1;
    /// <summary>
    /// Sequence of the last sent packet; Send increments it before use, so the first packet carries
    /// 1.
    /// </summary>
    private int sendMsgIndex = 0;
    public bool connectSuccess { get; private set; }

    private byte[] msgEnterHand;

    private ReceiveMsgData receiveMsgs;
    private SendMsgData sendMsgs;
    private Thread onDispath;

    private Dictionary<int, byte[]> sendMsgList = new Dictionary<int, byte[]>();
    private List<byte[]> receiveMsgList = new List<byte[]>();
    private bool isInit = false;
    private int tempIndex = DISCONNECT;
    /// <summary>
    /// Time of the last ping probe in DateTime ticks, written by the coroutine and read on the
    /// socket thread when the probe's reply arrives.
    /// </summary>
    private long ticks = 0;
    private int ping = 0;

    /// <summary>
    /// Both queues are created before the dispatch thread starts because that thread reads them at
    /// once; Start waits for isInit before creating the socket that Send needs.
    /// </summary>
    public void Init(string serverIp, int serverPort)
    {
        isInit = true;
        this.serverIp = serverIp;
        this.serverPort = serverPort;
        receiveMsgs = new ReceiveMsgData();
        sendMsgs = new SendMsgData();

        onDispath = new Thread(DispatchMessage);

        onDispath.Start();
    }

    IEnumerator Start()
    {
        while (!isInit)
        {
            yield return new WaitForSeconds(0.2f);
        }
        udp = new UDPNet();
        serverIpAddress = new UDPNet.UdpIpAddress(serverIp, serverPort);
        // The local socket is bound to the same port number as the server's, and OnReceive is
        // called on UDPNet's receive thread.
        udp.CreateUdp(OnReceive, serverIpAddress, serverPort);

        var bts = WriteInt(HANDSHAKEID);

        // Any reply at all sets connectSuccess in OnReceive and ends this loop; until then the
        // handshake is resent every 0.2 seconds.
        while (!connectSuccess)
        {
            udp.SendMsg(bts, serverIpAddress);
            yield return new WaitForSeconds(0.2f);
        }
        // The acknowledgement header exists only from here on, so MsgReceiveEnter relies on the
        // handshake having completed.
        msgEnterHand = WriteInt(MSGRECEIVE);
        bts = WriteInt(UDPCONNECTMSG);


        while (true)
        {
            udp.SendMsg(bts, serverIpAddress);
            ticks = System.DateTime.Now.Ticks;

            yield return new WaitForSeconds(1);
        }
    }
    /// <summary>
    /// 收包
    /// </summary>
    /// <param name="bts"></param>
    private void OnReceive(byte[] bts, string ip, int length)
    {
        try
        {


            // Replies of one byte or less carry no header and only confirm the connection.
            if (length <= 1)
            {
                connectSuccess = true;
                return;
            }

            if (!connectSuccess)
            {
                connectSuccess = true;
            }

            if (length < MSGNULLCOUNT)
            {
                return;
            }

            // Only the header is copied into the buffer; its first int is either a control id or a
            // data packet's sequence number.
            byte[] idBts = new byte[MSGNULLCOUNT];
            Array.Copy(bts, 0, idBts, 0, MSGNULLCOUNT);
            ByteBuffer buffer = new ByteBuffer(MSGNULLCOUNT, true);
            buffer.put(idBts);
            var headId = buffer.readInt32();

            switch (headId)
            {
                case UDPCONNECTMSG: //接受连接服务器的反馈 计算ping
                    {
                        // Ticks are 100 ns units, so dividing by 10000 gives milliseconds; e.g. a
                        // difference of 350000 ticks gives a ping of 35.
                        ping = (int)((System.DateTime.Now.Ticks - ticks) / 10000);

                        break;
                    }

                case HANDSHAKEID: //握手成功的反馈
                    {
                        buffer.clear();
                        buffer = null;
                        break;
                    }

                case RESENDID: //客户端请求重发
                    {
                        // The second header int is the sequence number the server asks for, looked
                        // up in sendMsgList.
                        var id = buffer.readInt32();
                        ReqClientendMsg(id);
                        buffer.clear();
                        buffer = null;
                        break;
                    }
                case MSGRECEIVE: //确认收到服务器协议反馈给当前索引
                    {
                        // The entry with the confirmed sequence number leaves sendMsgs, so the
                        // dispatch thread stops resending it.
                        var id = buffer.readInt32();
                        lock (sendMsgs)
                        {
                            sendMsgs.RemoveMsgIndex(id);
                        }
                        buffer.clear();
                        buffer = null;
                        break;
                    }
                default: //正常包处理
                    {
                        // Every data packet is acknowledged before the ordering check, including
                        // duplicates that are dropped below.
                        MsgReceiveEnter(headId);

                        buffer.clear();
                        buffer = null;

                        // UDPNet reuses one receive array for every datagram, so the packet is
                        // copied before it is queued or dispatched.
                        var tempBts = new byte[length];
                        Array.Copy(bts, 0, tempBts, 0, length);

                        // The slots are read and removed by the dispatch thread under the same lock.
                        lock (receiveMsgs)
                        {
                        if (receiveMsgs.Count >= RECEIVEMSGCOUNT)
                        {
                            // Slot 0 is given up, so the next expected sequence moves past it.
                            receiveMsgs.RemoveAt(0);
                            receiveMsgIndex++;
                        }

                        // The distance from the next expected sequence picks the slot; e.g. with
                        // receiveMsgIndex 5, packet 8 gives index 3 and lands in slot 3.
                        var index = headId - receiveMsgIndex;

                        if (index < 0) //已经接受过的包丢弃
                        {
                            return;
                        }

                        // The expected packet is delivered at once on this thread, after removing
                        // slot 0, which may hold a placeholder for it.
                        if (index == 0)//正好处理到的包直接处理
                        {
                            if (receiveMsgs.Count > 0)
                            {
                                receiveMsgs.RemoveAt(0);
                            }
                            DispatchMessage(tempBts);
                            return;
                        }

                        // A packet 200 or more ahead restarts the window: all slots are discarded
                        // and the index is set past this packet.
                        if (index >= RECEIVEMSGCOUNT)
                            //收到的包离收到的最大包差200个包则清空收到过的包
                        {
                            receiveMsgs.Clear();
                            receiveMsgIndex = headId + 1;
                            index = 0;
                        }
                        // Slots are padded with nulls up to and including index; e.g. index 3 with
                        // 2 slots gives padCount 1, raised to 2, adding slots 2 and 3. Each
                        // placeholder is stamped now, which later times out the gap. An existing
                        // slot is just overwritten.
                        var padCount = index - receiveMsgs.Count;
                        if (padCount >= 0)
                        {
                            padCount = padCount + 1;
                            for (int i = 0; i < padCount; i++)
                            {
                                receiveMsgs.Add(null);
                            }
                        }

                        receiveMsgs[index] = tempBts;
                        }
                        break;
                    }


            }

        }
        catch (Exception e)
        {

            Debug.LogError(e.Message);
        }

    }

    /// <summary>
    /// 主线程能直接使用的，接收到的包
    /// </summary>
    /// <param name="bts"></param>
    private void DispatchMessage(byte[] bts)
    {
        // Expects a 4-byte sequence, a 4-byte message id and the payload; delivering moves
        // receiveMsgIndex just past its sequence. Both callers hold the receiveMsgs lock.
        var buffer = new ByteBuffer(bts.Length, true);
        buffer.put(bts);
        receiveMsgIndex = buffer.readInt32() + 1;
        var msgId = buffer.readInt32();

        // For a packet of exactly 8 bytes the content is empty.
        byte[] content = new byte[bts.Length - MSGNULLCOUNT];
        Array.Copy(bts, MSGNULLCOUNT, content, 0, content.Length);
        buffer.clear();
        buffer = null;

        MessageUtils.sendToGameLogic(msgId, content);
    }
    /// <summary>
    /// 循环读包
    /// </summary>
    private void DispatchMessage()
    {
        try
        {

        // Each pass, about every 10 ms, first delivers the in-order run of received packets, then
        // resends overdue sends, with one timestamp for both.
        while (true)
        {
            var ticks = System.DateTime.Now.Ticks;

            // A failed pass is logged and the loop goes on; only the interrupt from OnDestroy ends it.
            try
            {
            lock (receiveMsgs)
            {

                    while (receiveMsgs.Count > 0)
                {
                    var msg = receiveMsgs.GetMsg(0);
                    // A null slot is a gap that blocks delivery; after 2000 ms it is skipped by
                    // dropping the slot and moving the expected sequence on by one. The pass still
                    // stops here and resumes on the next one.
                    if (msg == null)
                    {
                        var t = receiveMsgs.GetTicks(0);
                        var ts = (ticks - t) / 10000;
                        if (ts > 2000)
                        {
                            receiveMsgs.RemoveAt(0);
                            receiveMsgIndex++;
                        }
                        break;
                    }
                    receiveMsgs.RemoveAt(0);
                    DispatchMessage(msg);
                }
            }

            lock (sendMsgs)
            {
                var count = sendMsgs.Count;
                for (int i = 0; i < count; i++)
                {
                    var tt = sendMsgs.GetTicks(i);
                    var ts = (ticks - tt) / 10000;
                    // A send unacknowledged for 80 ms is sent again and its timer restarted,
                    // repeating until a MSGRECEIVE reply removes it or the cap in Send pushes it
                    // out.
                    if (ts > 80)
                    {
                        var msg = sendMsgs.GetMsg(i);
                        udp.SendMsg(msg, serverIpAddress);
                        sendMsgs.ResetTicks(i, ticks);
                    }
                }
            }
            }
            catch (Exception e) when (!(e is ThreadInterruptedException))
            {
                Debug.LogError(e.Message);
            }


            Thread.Sleep(10);
        }
        }
        catch (Exception e)
        {

            // The interrupt can surface in Thread.Sleep or while waiting for a lock; it passes the
            // inner filter and lands here.
            Debug.LogError(e.Message);
        }
        
    }

    /// <summary>
    /// 请求服务器重发
    /// </summary>
    /// <param name="id"></param>
    private void ReqServerResendMsg(int id)
    {
        // Builds an 8-byte request: the RESENDID header followed by the wanted sequence number.
        var headId = WriteInt(RESENDID);
        var mid = WriteInt(id);
        byte[] bytes = new byte[MSGNULLCOUNT];
        Array.Copy(headId, 0, bytes, 0, 4);
        Array.Copy(mid, 0, bytes, 4, 4);
        udp.SendMsg(bytes, serverIpAddress);
    }

    /// <summary>
    /// 客户端收到服务器请求
    /// </summary>
    /// <param name="id"></param>
    private void ReqClientendMsg(int id)
    {
        byte[] msg = null;
        // Unknown sequence numbers are ignored; entries are keyed by sequence and replaced only if
        // that number is sent again.
        if (!sendMsgList.TryGetValue(id, out msg))
        {
            return;
        }
        udp.SendMsg(msg, serverIpAddress);
    }


    /// <summary>
    /// 发包
    /// </summary>
    /// <param name="sMsg"></param>
    private void Send(SMessage sMsg)
    {
        sendMsgIndex++;
        var roleId = SingletonTemplate<PlayerInfo>.Singleton.roleId;

        // 12 bytes: the 4-byte sequence followed by the 8-byte role id.
        byte[] bytes = new byte[MSGNULLCOUNT + 8 - 8 + 4];

        byte[] sendBts = WriteInt(sendMsgIndex);

        byte[] roleIdBts = WriteLong(roleId);

        Array.Copy(sendBts, 0, bytes, 0, sendBts.Length);
        Array.Copy(roleIdBts, 0, bytes, sendBts.Length, roleIdBts.Length);

        int fillLength = sMsg.Content.Length;

        // The packet is the 12-byte header, the 4-byte message id and the content; e.g. 20 bytes
        // of content make a 36-byte packet.
        byte[] bts = new byte[4 + fillLength + bytes.Length];

        byte[] idBts = WriteInt(sMsg.MsgId);

        Array.Copy(bytes, 0, bts, 0, bytes.Length);

        Array.Copy(idBts, 0, bts, bytes.Length, idBts.Length);


        Array.Copy(sMsg.Content, 0, bts, bytes.Length + 4, fillLength);

        udp.SendMsg(bts, serverIpAddress);
        // The packet is queued only after it is sent; an entry dropped by the cap is no longer
        // resent, though sendMsgList still answers server requests for it.
        lock (sendMsgs)
        {
            if (sendMsgs.Count > SENDMSGCOUNT)
            {
                sendMsgs.RemoveAt(0);
            }
            sendMsgs.Add(bts, sendMsgIndex);
            sendMsgList[sendMsgIndex] = bts;
        }
    }

    /// <summary>
    /// Acknowledges a data packet with 8 bytes: the MSGRECEIVE header followed by the packet's
    /// sequence.
    /// </summary>
    private void MsgReceiveEnter(int seq)
    {
        var seqBts = WriteInt(seq);
        byte[] bytes = new byte[8];
        Array.Copy(msgEnterHand, 0, bytes, 0, 4);
        Array.Copy(seqBts, 0, bytes, 4, 4);
        udp.SendMsg(bytes, serverIpAddress);
    }


    private byte[] WriteInt(int i)
    {
        // Every header int passes through BigEndian.ToBigEndian before BitConverter.GetBytes, so
        // all control and sequence fields share one byte order.
        return BitConverter.GetBytes(BigEndian.ToBigEndian(i));
    }

    private byte[] WriteLong(long l)
    {
        return BitConverter.GetBytes(BigEndian.ToBigEndian(l));
    }

    void OnDestroy()
    {
        // Closing UDPNet also stops its receive thread before the dispatch thread is interrupted.
        if (udp != null)
            udp.Close();
        if (onDispath != null)
        {
            // Interrupt takes effect when the dispatch thread next sleeps or blocks on a lock; the
            // queues are cleared and released right after.
            onDispath.Interrupt();
            onDispath = null;
        }

        if (receiveMsgs != null)
            receiveMsgs.Clear();

        receiveMsgs = null;
        if (sendMsgs != null)
        {
            sendMsgs.Clear();
        }

        sendMsgs = null;
    }

    private int getMsgId<K>()
    {
        // Takes the first member named MsgID on K, which must be a nested type, and reads its
        // static eMsgID field; an int-backed enum unboxes to int. A missing member or field
        // throws.
        return (int)((Type)typeof(K)
            .GetMember("MsgID")[0])
            .GetField("eMsgID")
            .GetValue(null);
    }

    public void sendMessage<K>(K msg) where K : ProtoBuf.IExtensible
    {
        // The id comes from K's type; Send writes the SMessage Content after the header.
        SMessage smsg = new SMessage(getMsgId<K>(), msg);
        Send(smsg);
    }

    #region 包数据管理
    /// <summary>
    /// Reorder window for incoming packets: parallel lists of packet bytes and the time each slot
    /// was added, with null marking a sequence not yet received. Writing through the indexer keeps
    /// the slot's original time.
    /// </summary>
    class ReceiveMsgData
    {
        private List<byte[]> receiveMsgList = new List<byte[]>();
        private List<long> receiveTicks = new List<long>();
        public int Count { get; private set; }

        public byte[] this[int index]
        {
            get { return receiveMsgList[index]; }
            set { receiveMsgList[index] = value; }
        }

        public void Add(byte[] bts)
        {
            receiveMsgList.Add(bts);
            receiveTicks.Add(System.DateTime.Now.Ticks);
            Count = receiveMsgList.Count;
        }
        public void RemoveAt(int index)
        {
            receiveMsgList.RemoveAt(index);
            receiveTicks.RemoveAt(index);
            Count = receiveMsgList.Count;
        }
        public void Clear()
        {
            receiveMsgList.Clear();
            receiveTicks.Clear();
            Count = 0;
        }


        /// <summary>
        /// Returns null both for a gap and for an index past the end.
        /// </summary>
        public byte[] GetMsg(int index)
        {
            if (Count <= index)
                return null;
            return receiveMsgList[index];
        }

        public long GetTicks(int index)
        {
            if (Count <= index)
                return 0;
            return receiveTicks[index];
        }
    }

    /// <summary>
    /// Queue of sent packets awaiting acknowledgement, with each one's last send time and sequence
    /// number kept at the same position in parallel lists.
    /// </summary>
    class SendMsgData
    {
        private List<byte[]> sendMsgList = new List<byte[]>();
        private List<long> sendTicks = new List<long>();

        /// <summary>
        /// The sequence number of each queued send, in list order.
        /// </summary>
        private List<int> indexMap = new List<int>();
        public int Count { get; private set; }
        public void Add(byte[] bts, int msgIndex)
        {
            sendMsgList.Add(bts);
            sendTicks.Add(System.DateTime.Now.Ticks);
            Count = sendMsgList.Count;
            indexMap.Add(msgIndex);
        }
        public void RemoveMsgIndex(int msgIndex)
        {
            var index = indexMap.IndexOf(msgIndex);
            if (index < 0)
            {
                return;
            }
            RemoveAt(index);
        }
        public void RemoveAt(int index)
        {
            // An index past the end clears the whole queue instead of throwing.
            if (Count <= index)
            {
                sendMsgList.Clear();
                sendTicks.Clear();
                indexMap.Clear();
                Count = 0;
                return;
            }

            sendMsgList.RemoveAt(index);
            sendTicks.RemoveAt(index);
            indexMap.RemoveAt(index);
            Count = sendMsgList.Count;
        }

        public long GetTicks(int index)
        {
            if (Count <= index)
                return 0;
            return sendTicks[index];
        }


        public void ResetTicks(int index, long ticks)
        {
            if (Count <= index)
                return;
            sendTicks[index] = ticks;
        }

        public byte[] GetMsg(int index)
        {
            if (Count <= index)
                return null;
            return sendMsgList[index];
        }

        public void Clear()
        {
            sendMsgList.Clear();
            sendTicks.Clear();
            indexMap.Clear();
            Count = 0;
        }
    } 
    #endregion
}
