using System.Net;
using System.Net.Sockets;

public static class SocketHelper
{
    /// <summary>
    /// Resolves ip (a name or an address; ip is replaced by the address used) and returns a UDP
    /// client of that address's family, connected to it.
    /// </summary>
    public static UdpClient creatUdpClient(ref string ip, string port)
    {
        IPAddress address;
        if (!IPAddress.TryParse(ip, out address))
        {
            address = Dns.GetHostAddresses(ip)[0];
        }
        ip = address.ToString();
        UdpClient client = new UdpClient(address.AddressFamily);
        client.Connect(address, int.Parse(port));
        return client;
    }
}
