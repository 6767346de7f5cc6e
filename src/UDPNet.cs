/*
 * Wraps one UDP socket that sends to a server endpoint and receives on a background thread.
 * CreateUdp binds a local port on the any-address of the server's family and starts ReceiveHandle,
 * which passes each datagram from the server's address to the onReceive delegate on that thread.
 * Close releases the socket, which also makes a blocked receive fail and the thread end.
 */
using System;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using UnityEngine;

public class UDPNet
{
    private Socket socket;
    private Thread receiveThread;
    private const int SENDBUFFERSIZE = 1024;
    private const int RECEIVEBUFFERSIZE = 1024;
    private IPAddress receiveIp = IPAddress.Any;
    private IPAddress remoteIp;
    /// <summary>
    /// 委托接收数据
    /// </summary>
    public delegate void ReceiveDelegate(byte[] data, string ip, int length);

    public ReceiveDelegate onReceive;

    public UDPNet()
    {

    }

    public int CreateUdp(ReceiveDelegate onReceive, UdpIpAddress udpIpAddress, int receivePort)
    {
        this.onReceive = onReceive;
        // Only datagrams from this address are passed on; their port is not checked.
        remoteIp = ((IPEndPoint)udpIpAddress.EndPoint).Address;

        if (udpIpAddress.IsIpv6())
        {
            receiveIp = IPAddress.IPv6Any;
            socket = new Socket(AddressFamily.InterNetworkV6, SocketType.Dgram, ProtocolType.Udp);
        }
        else
        {
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        }

        socket.SendBufferSize = SENDBUFFERSIZE;
        socket.ReceiveBufferSize = RECEIVEBUFFERSIZE;
        socket.Bind(new IPEndPoint(receiveIp, receivePort));
        receiveThread = new Thread(ReceiveHandle);
        receiveThread.Start();

        // Always returns 1; failures in socket creation or Bind throw instead.
        return 1;
    }

    private void ReceiveHandle()
    {
        // One buffer is reused for every datagram, so the receiver must copy what it keeps before
        // returning.
        var bytes = new byte[RECEIVEBUFFERSIZE];
        try
        {
            while (true)
            {
                EndPoint endPoint = new IPEndPoint(receiveIp, 0);
                int length;
                try
                {
                    length = socket.ReceiveFrom(bytes, SocketFlags.None, ref endPoint);
                }
                catch (SocketException e) when (e.SocketErrorCode == SocketError.ConnectionReset)
                {
                    // A reset reports that an earlier send found no listener; the socket still works.
                    continue;
                }

                var remote = endPoint as IPEndPoint;
                if (remoteIp != null && (remote == null || !remoteIp.Equals(remote.Address)))
                {
                    continue;
                }

                DispatchMessage(bytes, endPoint.ToString(), length);
            }
        }
        catch (Exception e)
        {
            // Any other failure, including the one caused by Close, ends the loop and releases the
            // socket.
            Close();
            Debug.LogError(e.Message);
        }



    }

    private void DispatchMessage(byte[] data, string ip, int length)
    {
        if (onReceive != null)
        {
            onReceive.Invoke(data, ip, length);
        }
    }


    /// <summary>
    /// 关闭Socket
    /// </summary>
    public void Close()
    {
        if (socket != null)
        {
            socket.Close();
            socket = null;
        }

    }


    /// <summary>
    /// 发送数据
    /// </summary>
    public bool SendMsg(byte[] data, UdpIpAddress udpIpAddress)
    {
        // Returns false rather than throwing for null data, a closed socket or a failed send.
        if (data == null)
        {
            Debug.LogError("data is null");
            return false;
        }

        if (socket == null)
        {
            return false;
        }
        try
        {
            socket.SendTo(data, udpIpAddress.EndPoint);
            return true;
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
            return false;
        }

    }

    public class UdpIpAddress
    {
        private EndPoint endPoint;
        private IPAddress address;
        public UdpIpAddress(string ip, int port)
        {
            // The name is resolved through DNS and the first result is used; its address family
            // decides the socket family in CreateUdp.
            address = Dns.GetHostAddresses(ip)[0];

            endPoint = new IPEndPoint(address, port);
        }

        public EndPoint EndPoint
        {
            get { return endPoint; }
        }

        public void UpdatePort(int port)
        {
            // A port of 0 or a missing address leaves the endpoint unchanged.
            if (address == null || port == 0)
                return;

            endPoint = new IPEndPoint(address, port);
        }

        public bool IsIpv6()
        {
            if (address == null)
                return false;

            return address.AddressFamily == AddressFamily.InterNetworkV6;
        }


    }
}
