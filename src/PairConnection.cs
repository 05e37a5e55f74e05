using System;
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
            else if (NetworkConfig.ModbusRequest(TCPSoc, DP.NetID[0], 0x03, 0x220, 4, null))
            {
                // 4 registers = 8 data bytes from offset 9: enable, remote IP, remote Net ID.
                byte[] RemoteIP = new byte[4];
                Array.Copy(TCPSoc.ReceiveBufer, 11, RemoteIP, 0, 4);
                cbPairEnable.Checked = (TCPSoc.ReceiveBufer[10] == 1);
                txtRemoteIP.Text = NetworkConfig.AddressText(RemoteIP);
                txtRemoteNetID.Text = TCPSoc.ReceiveBufer[16].ToString();
            }
            else
            {
                labStatus.Text = "Read Error !";
            }
        }

        private void PairConnection_FormClosed(object sender, FormClosedEventArgs e)
        {
            NetworkConfig.CloseDirectLink(TCPSoc);
        }

        /// <summary>
        /// Both fields are parsed before anything is sent. Then the block is written with function
        /// 0x10 and committed with 0x504A ("PJ") in holding 255.
        /// </summary>
        private void btnSet_Click(object sender, EventArgs e)
        {
            byte[] RemoteIP = new byte[4];
            byte[] Block = new byte[8];

            if (!NetworkConfig.ParseAddress(txtRemoteIP.Text, RemoteIP))
            {
                MessageBox.Show("Invalid Remote IP !", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (!byte.TryParse(txtRemoteNetID.Text, out Block[7]))
            {
                MessageBox.Show("Invalid Remote Net ID !", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Block: 0x220 enable, 0x221-0x222 remote IP ([0] the last octet), 0x223 Net ID, each
            // register high byte first.
            Block[1] = Convert.ToByte(cbPairEnable.Checked ? 1 : 0);
            Array.Copy(RemoteIP, 0, Block, 2, 4);

            if (TCPSoc.bConnected == false)
                labStatus.Text = "Wi-Fi Disconnected !";
            else
                labStatus.Text = NetworkConfig.WriteAndCommit(TCPSoc, DP.NetID[0], 0x220, Block);
        }

        private void btn_Exit_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
