using System;
using System.Net;
using System.Net.Sockets;

namespace WF2KUtility
{
    /// <summary>
    /// The one Modbus TCP link (port 502) that MainForm shares with every dialog.
    /// </summary>
    public class TCPSocket
    {
        public Socket TcpSocket;
        public byte[] SendBufer = new byte[255];
        public byte[] ReceiveBufer = new byte[256];
        public volatile bool bConnected = false;
        public bool DirectConfig = false;

        /// <summary>
        /// Called from the dialogs' reconnect threads while bConnected is false. A failed attempt
        /// leaves bConnected false and throws nothing, because an exception ends that thread.
        /// </summary>
        public void TCP_connection(String ip)
        {
            if (TcpSocket != null)
            {
                try
                {
                    TcpSocket.Close();
                }
                catch
                {
                }
            }

            Socket NewSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                IAsyncResult Result = NewSocket.BeginConnect(IPAddress.Parse(ip), 502, null, null);
                if (Result.AsyncWaitHandle.WaitOne(1000) && NewSocket.Connected)
                {
                    NewSocket.EndConnect(Result);
                    NewSocket.ReceiveTimeout = 1000;
                    TcpSocket = NewSocket;
                    bConnected = true;
                    return;
                }
            }
            catch
            {
            }
            NewSocket.Close();
        }
    }
}
