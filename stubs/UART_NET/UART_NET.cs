// Stand-in for the outside UART_NET library, which is not available: only the members that
// WF2KUtility calls, written from its callers. TUdpSocketHoster sends the module search (or the
// SSID request) from the chosen adapter and collects every datagram that answers it.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace UART_NET
{
    /// <summary>A datagram to send and where to send it.</summary>
    public class UDPPacketBuffer
    {
        public byte[] Data;
        public string Address;
        public int Port;

        public UDPPacketBuffer(byte[] data, string address, int port)
        {
            Data = data;
            Address = address;
            Port = port;
        }
    }

    public class TcpSocketHoster
    {
        /// <summary>Set by TUdpSocketHoster while two collected search replies give the same IP
        /// with different MACs.</summary>
        public static bool IsIPConflict;

        public TcpSocketHoster(int port)
        {
        }
    }

    public class TUdpSocketHoster
    {
        /// <summary>The SSID list request, of the same shape as the search request.</summary>
        public static readonly byte[] SSIDRequest = Encoding.ASCII.GetBytes("LANNOTRA7188E,60\r");

        readonly int localPort;
        readonly List<byte[]> received = new List<byte[]>();
        Socket socket;
        Thread thread;
        volatile bool running;
        UDPPacketBuffer lastPacket;
        IPAddress lastAdapter;

        public TUdpSocketHoster(int localPort)
        {
            this.localPort = localPort;
        }

        /// <summary>Binds adapter:localPort, sends the packet and collects replies until Stop.</summary>
        public void Start(UDPPacketBuffer packet, IPAddress adapter)
        {
            Stop();
            lastPacket = packet;
            lastAdapter = adapter;
            lock (received)
                received.Clear();
            TcpSocketHoster.IsIPConflict = false;

            socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            socket.EnableBroadcast = true;
            socket.ReceiveTimeout = 200;
            socket.Bind(new IPEndPoint(adapter, localPort));
            running = true;
            thread = new Thread(Collect) { IsBackground = true };
            thread.Start();
            socket.SendTo(packet.Data, new IPEndPoint(IPAddress.Parse(packet.Address), packet.Port));
        }

        /// <summary>Sends the SSID request from the adapter and to the destination of the last
        /// Start, and collects the replies the same way. Before any Start it sends nothing.</summary>
        public void GetSSID()
        {
            if (lastPacket == null)
                return;
            Start(new UDPPacketBuffer(SSIDRequest, lastPacket.Address, lastPacket.Port), lastAdapter);
        }

        public void Stop()
        {
            running = false;
            if (thread != null)
                thread.Join();
            thread = null;
            if (socket != null)
                socket.Close();
            socket = null;
        }

        public int GetBufferCount
        {
            get { lock (received) return received.Count; }
        }

        public byte[][] GetBufferDArray
        {
            get { lock (received) return received.ToArray(); }
        }

        void Collect()
        {
            byte[] buffer = new byte[2048];
            while (running)
            {
                int length;
                try
                {
                    EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    length = socket.ReceiveFrom(buffer, ref from);
                }
                catch (SocketException)
                {
                    continue;
                }
                byte[] datagram = new byte[length];
                Array.Copy(buffer, datagram, length);
                lock (received)
                {
                    received.Add(datagram);
                    TcpSocketHoster.IsIPConflict = HasIPConflict(received);
                }
            }
        }

        static bool HasIPConflict(List<byte[]> replies)
        {
            Dictionary<string, string> macOfIP = new Dictionary<string, string>();
            foreach (byte[] reply in replies)
            {
                string text = Encoding.ASCII.GetString(reply);
                if (!text.StartsWith("LANNOTRA7188E,80,"))
                    continue;
                string ip = Field(text, "IP="), mac = Field(text, "MAC="), known;
                if (macOfIP.TryGetValue(ip, out known) && known != mac)
                    return true;
                macOfIP[ip] = mac;
            }
            return false;
        }

        static string Field(string text, string key)
        {
            int start = text.IndexOf("," + key);
            if (start < 0)
                return "";
            start += key.Length + 1;
            int end = text.IndexOfAny(new[] { ',', '\r' }, start);
            return end < 0 ? text.Substring(start) : text.Substring(start, end - start);
        }
    }
}
