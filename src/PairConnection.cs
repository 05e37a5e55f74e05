using System;
using System.Net.Sockets;
using System.Windows.Forms;

namespace WF2KUtility
{
    /// <summary>
    /// Shows and sets a module's pair connection, holding 0x220-0x223: pair enable (0/1), the
    /// remote module's IP (4 bytes, [0] the last octet) and its Net ID. With TCPSoc.DirectConfig
    /// this dialog dials ip itself and closes that link when it closes. Otherwise the caller's link
    /// to the module is used and ip is not dialled.
    /// </summary>
    public partial class PairConnection : Form
    {
        String _ipAddress;     // [in]   Target IP Adress, dialled only with DirectConfig
        DevicePar DP;          // [in]   Device Parameters
        TCPSocket TCPSoc;      // [in]   TCP Socket

        public PairConnection(String ip, DevicePar DP, TCPSocket TCPSoc)
        {
            InitializeComponent();

            this._ipAddress = ip;
            this.DP = DP;
            this.TCPSoc = TCPSoc;
        }

        private void PairConnection_Load(object sender, EventArgs e)
        {
            labModuleName.Text = DP.ModuleName;

            if (TCPSoc.DirectConfig)
                TCPSoc.TCP_connection(_ipAddress);

            if (TCPSoc.bConnected == false)
            {
                labStatus.Text = "Wi-Fi Disconnected !";
            }
            else if (ModbusRequest(0x03, 0x220, 4, null))
            {
                // 4 registers = 8 data bytes from offset 9: enable, remote IP, remote Net ID.
                cbPairEnable.Checked = (TCPSoc.ReceiveBufer[10] == 1);
                txtRemoteIP.Text = TCPSoc.ReceiveBufer[14] + "." + TCPSoc.ReceiveBufer[13] + "." +
                                   TCPSoc.ReceiveBufer[12] + "." + TCPSoc.ReceiveBufer[11];
                txtRemoteNetID.Text = TCPSoc.ReceiveBufer[16].ToString();
            }
            else
            {
                labStatus.Text = "Read Error !";
            }
        }

        private void PairConnection_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only the link this dialog dialled is closed; a diagnostic dialog keeps its own.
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
        /// Both fields are parsed before anything is sent. Then the block is written with function
        /// 0x10 and committed with 0x504A ("PJ") in holding 255.
        /// </summary>
        private void btnSet_Click(object sender, EventArgs e)
        {
            String[] Part = txtRemoteIP.Text.Split('.');
            byte[] Block = new byte[8];
            bool Good = (Part.Length == 4);

            // Block: 0x220 enable, 0x221-0x222 remote IP ([0] the last octet), 0x223 Net ID, each
            // register high byte first.
            for (int i = 0; Good && i < 4; i++)
                Good = byte.TryParse(Part[i], out Block[5 - i]);
            if (!Good)
            {
                MessageBox.Show("Invalid Remote IP !", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (!byte.TryParse(txtRemoteNetID.Text, out Block[7]))
            {
                MessageBox.Show("Invalid Remote Net ID !", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Block[1] = Convert.ToByte(cbPairEnable.Checked ? 1 : 0);

            if (TCPSoc.bConnected == false)
            {
                labStatus.Text = "Wi-Fi Disconnected !";
            }
            else if (ModbusRequest(0x10, 0x220, 4, Block) == false)
            {
                labStatus.Text = "Configuration Error !";
            }
            else if (ModbusRequest(0x10, 0xFF, 1, new byte[] { 0x50, 0x4A }))
            {
                labStatus.Text = "Configuration OK (commit echoed)";
            }
            else
            {
                labStatus.Text = "Configuration Error ! (no commit echo)";
            }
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
        private bool ModbusRequest(byte FC, UInt16 RefNum, UInt16 Count, byte[] Data)
        {
            int Len = (Data == null) ? 6 : 7 + Data.Length;

            TCPSoc.SendBufer = new byte[6 + Len];
            TCPSoc.SendBufer[5] = Convert.ToByte(Len);                  //Length
            TCPSoc.SendBufer[6] = DP.NetID[0];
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
            if (TCPSoc.ReceiveBufer[6] != DP.NetID[0] || TCPSoc.ReceiveBufer[7] != FC)
                return false;
            if (Data == null)
                return TCPSoc.ReceiveBufer[8] == 2 * Count;
            return TCPSoc.ReceiveBufer[9] == (RefNum & 0xFF);
        }
    }
}
