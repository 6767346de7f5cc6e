/*
 * Stores the address, port and server type of a UDP connection and creates its UdpClient through
 * SocketHelper, with both socket buffers and the read buffer sized to 1024 bytes.
 */
using System;
using System.Net.Sockets;
using NetWork;

public class UdpSocket
{
    private UdpClient udpCocket;
    private NetworkStream mStream;
    private byte[] mReadBuffer;
    private Action mConnectCallback;
    private Action mDisconnectCallback;
    private Action<byte[], int> mReceiveCallback;
    private int mConnectPort;
    private string mConnectIP;
    private int mTimeout = 5000;
    private ServerType mType;

    public UdpSocket(String ip, int port, ServerType type = ServerType.FightServer)
    {
        this.mType = type;
        this.mConnectIP = ip;
        this.mConnectPort = port;
        // The address is passed by reference, so the helper may change it; mConnectIP keeps the
        // value from before the call.
        this.udpCocket = SocketHelper.creatUdpClient(ref ip, port.ToString());
        udpCocket.Client.ReceiveBufferSize = 1024;
        udpCocket.Client.SendBufferSize = 1024;
        mReadBuffer = new byte[1024];
    }

}
