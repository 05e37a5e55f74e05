using System;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

namespace WF2KUtility
{
    /// <summary>
    /// Shows and sets a module's network settings, holding 0x200-0x214: SSID (20 bytes), IP, mask
    /// and gateway (4 bytes each, [0] the last octet), MAC (6 bytes, read only), Net ID and DHCP.
    /// With TCPSoc.DirectConfig this dialog dials ip itself, reads the settings into DP and closes
    /// that link when it closes. Otherwise the caller's link to the module is open and DP holds
    /// what MainForm copied from the device row.
    /// </summary>
    public partial class NetworkConfig : Form
    {
        String _ipAddress;     // [in]   Target IP Adress, dialled only with DirectConfig
        DevicePar DP;          // [in]   Device Parameters
        TCPSocket TCPSoc;      // [in]   TCP Socket

        public NetworkConfig(String ip, DevicePar DP, TCPSocket TCPSoc)
        {
            InitializeComponent();

            this._ipAddress = ip;
            this.DP = DP;
            this.TCPSoc = TCPSoc;
        }

        private void NetworkConfig_Load(object sender, EventArgs e)
        {
            if (TCPSoc.DirectConfig)
            {
                TCPSoc.TCP_connection(_ipAddress);
                if (TCPSoc.bConnected == false)
                {
                    labStatus.Text = "Wi-Fi Disconnected !";
                }
                else if (ModbusRequest(TCPSoc, DP.NetID[0], 0x03, 0x200, 21, null))
                {
                    // 21 registers = 42 data bytes from offset 9, in the order of the block.
                    Array.Copy(TCPSoc.ReceiveBufer, 9, DP.SSID, 0, 20);
                    Array.Copy(TCPSoc.ReceiveBufer, 29, DP.IPaddr, 0, 4);
                    Array.Copy(TCPSoc.ReceiveBufer, 33, DP.Netmask, 0, 4);
                    Array.Copy(TCPSoc.ReceiveBufer, 37, DP.Gateway, 0, 4);
                    Array.Copy(TCPSoc.ReceiveBufer, 41, DP.MACaddr, 0, 6);
                    DP.NetID[0] = TCPSoc.ReceiveBufer[48];      //Low byte of 0x213
                    DP.DHCP[0] = TCPSoc.ReceiveBufer[50];       //Low byte of 0x214
                }
                else
                {
                    labStatus.Text = "Read Error !";
                }
            }

            txtSSID.Text = Encoding.Default.GetString(DP.SSID).TrimEnd('\0');
            txtIP.Text = AddressText(DP.IPaddr);
            txtMask.Text = AddressText(DP.Netmask);
            txtGateway.Text = AddressText(DP.Gateway);
            txtMAC.Text = BitConverter.ToString(DP.MACaddr).Replace('-', ':');
            txtNetID.Text = DP.NetID[0].ToString();
            cbDHCP.Checked = (DP.DHCP[0] == 1);
        }

        private void NetworkConfig_FormClosed(object sender, FormClosedEventArgs e)
        {
            CloseDirectLink(TCPSoc);
        }

        /// <summary>
        /// Only the link that this dialog or PairConnection dialled (DirectConfig) is closed; a
        /// diagnostic dialog keeps its own.
        /// </summary>
        internal static void CloseDirectLink(TCPSocket TCPSoc)
        {
            if (TCPSoc.DirectConfig && TCPSoc.bConnected)
            {
                try
                {
                    TCPSoc.TcpSocket.Shutdown(SocketShutdown.Both);
                }
                catch
                {
                }
                TCPSoc.TcpSocket.Close();
                TCPSoc.bConnected = false;
            }
        }

        /// <summary>
        /// Every field is parsed before anything is stored in DP or sent. Then the whole block is
        /// written with function 0x10 and committed with 0x504A ("PJ") in holding 255.
        /// </summary>
        private void btnSet_Click(object sender, EventArgs e)
        {
            byte[] SSID = Encoding.Default.GetBytes(txtSSID.Text);
            byte[] IPaddr = new byte[4];
            byte[] Netmask = new byte[4];
            byte[] Gateway = new byte[4];
            byte NetID = 0;
            String Bad = null;

            if (SSID.Length > 20)
                Bad = "SSID";
            else if (!ParseAddress(txtIP.Text, IPaddr))
                Bad = "IP Address";
            else if (!ParseAddress(txtMask.Text, Netmask))
                Bad = "Subnet Mask";
            else if (!ParseAddress(txtGateway.Text, Gateway))
                Bad = "Gateway";
            else if (!byte.TryParse(txtNetID.Text, out NetID))
                Bad = "Net ID";

            if (Bad != null)
            {
                MessageBox.Show("Invalid " + Bad + " !", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The requests go to the Net ID the module answers to now; the new one is only data.
            byte UnitID = DP.NetID[0];
            Array.Resize(ref SSID, 20);
            DP.SSID = SSID;
            DP.IPaddr = IPaddr;
            DP.Netmask = Netmask;
            DP.Gateway = Gateway;
            DP.NetID[0] = NetID;
            DP.DHCP[0] = Convert.ToByte(cbDHCP.Checked ? 1 : 0);

            if (TCPSoc.bConnected == false)
            {
                labStatus.Text = "Wi-Fi Disconnected !";
                return;
            }

            // 0x200-0x214: SSID, IP, mask, gateway, the MAC as it is, then Net ID and DHCP in the
            // low bytes of their registers.
            byte[] Block = new byte[42];
            Array.Copy(DP.SSID, 0, Block, 0, 20);
            Array.Copy(DP.IPaddr, 0, Block, 20, 4);
            Array.Copy(DP.Netmask, 0, Block, 24, 4);
            Array.Copy(DP.Gateway, 0, Block, 28, 4);
            Array.Copy(DP.MACaddr, 0, Block, 32, 6);
            Block[39] = DP.NetID[0];
            Block[41] = DP.DHCP[0];

            labStatus.Text = WriteAndCommit(TCPSoc, UnitID, 0x200, Block);
        }

        /// <summary>
        /// Writes Block from RefNum with function 0x10, then commits it with 0x504A ("PJ") in
        /// holding 255, and gives the text that tells whether the commit echo came back.
        /// </summary>
        internal static String WriteAndCommit(TCPSocket TCPSoc, byte UnitID, UInt16 RefNum, byte[] Block)
        {
            if (ModbusRequest(TCPSoc, UnitID, 0x10, RefNum, Convert.ToUInt16(Block.Length / 2), Block) == false)
                return "Configuration Error !";
            if (ModbusRequest(TCPSoc, UnitID, 0x10, 0xFF, 1, new byte[] { 0x50, 0x4A }))
                return "Configuration OK (commit echoed)";
            return "Configuration Error ! (no commit echo)";
        }

        private void btn_Exit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Sends one request (Data null for a read, else the registers to write) and reads its one
        /// reply into TCPSoc.ReceiveBufer. True when the reply carries the unit id and function
        /// code sent, and byte count 2 * Count for a read or the address's low byte for a write.
        /// </summary>
        internal static bool ModbusRequest(TCPSocket TCPSoc, byte UnitID, byte FC, UInt16 RefNum, UInt16 Count, byte[] Data)
        {
            int Len = (Data == null) ? 6 : 7 + Data.Length;

            TCPSoc.SendBufer = new byte[6 + Len];
            TCPSoc.SendBufer[5] = Convert.ToByte(Len);                  //Length
            TCPSoc.SendBufer[6] = UnitID;
            TCPSoc.SendBufer[7] = FC;                                   //Function Code
            TCPSoc.SendBufer[8] = Convert.ToByte(RefNum >> 8);          //Register High addr
            TCPSoc.SendBufer[9] = Convert.ToByte(RefNum & 0xFF);        //Register low addr
            TCPSoc.SendBufer[10] = Convert.ToByte(Count >> 8);          //High Count
            TCPSoc.SendBufer[11] = Convert.ToByte(Count & 0xFF);        //Low Count
            if (Data != null)
            {
                TCPSoc.SendBufer[12] = Convert.ToByte(Data.Length);     //Byte Count
                Array.Copy(Data, 0, TCPSoc.SendBufer, 13, Data.Length);
            }

            TCPSoc.ReceiveBufer = new byte[256];
            try
            {
                TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                TCPSoc.TcpSocket.Receive(TCPSoc.ReceiveBufer);
            }
            catch
            {
                return false;
            }
            if (TCPSoc.ReceiveBufer[6] != UnitID || TCPSoc.ReceiveBufer[7] != FC)
                return false;
            if (Data == null)
                return TCPSoc.ReceiveBufer[8] == 2 * Count;
            return TCPSoc.ReceiveBufer[9] == (RefNum & 0xFF);
        }

        /// <summary>
        /// "a.b.c.d" into Addr in DevicePar's order (Addr[0] = d). False unless there are four
        /// numbers of 0-255.
        /// </summary>
        internal static bool ParseAddress(String Text, byte[] Addr)
        {
            String[] Part = Text.Split('.');
            if (Part.Length != 4)
                return false;
            for (int i = 0; i < 4; i++)
            {
                if (!byte.TryParse(Part[i], out Addr[3 - i]))
                    return false;
            }
            return true;
        }

        internal static String AddressText(byte[] Addr)
        {
            return Addr[3] + "." + Addr[2] + "." + Addr[1] + "." + Addr[0];
        }
    }
}
