using System;
using System.Windows.Forms;
using System.Threading;
using System.Net.Sockets;

namespace WF2KUtility
{
    /// <summary>
    /// Diagnostic of the digital output modules: WF-2042 with 16 outputs, and through
    /// formDiagnostic_R14 the WFM-R14 with 4 relays. Output n is coil n.
    /// </summary>
    public partial class formDiagnostic_2042 : Form
    {
        public enum ImgList { LED_Black, LED_Red, LED_Yellow, LED_Green }     //LED ImageList Index

        protected byte DOTotalCH = 16;
        protected String ModelName = "WF-2042";
        NetworkConfig Diagnostic_NetworkConfig;

        byte[] DOValue;

        System.Threading.Thread Thread_CntToTCP;

        byte ReadERIndex = 0;

        public PictureBox[] DO;

        String _ipAddress;     // [in]   Target IP Adress
        DevicePar DP;          // [in]   Device Parameters
        TCPSocket TCPSoc;      // [in]   TCP Socket

        public formDiagnostic_2042(String ip, DevicePar DP, TCPSocket TCPSoc)
        {
            InitializeComponent();
            this.ControlBox = false;

            this._ipAddress = ip;
            this.DP = DP;
            this.TCPSoc = TCPSoc;
        }

        private void formDiagnostic_2042_Load(object sender, EventArgs e)
        {
            DO = new PictureBox[DOTotalCH];
            DOValue = new byte[2];

            //For DO Picture
            for (byte i = 0; i < DOTotalCH; i++)
            {
                DO[i] = new PictureBox();
                DO[i].Image = DO_ImgLEDList.Images[(byte)ImgList.LED_Black];
                if (i < 8)
                {
                    DO[i].Location = new System.Drawing.Point(65 + 65 * i, 17);
                }
                else
                {
                    DO[i].Location = new System.Drawing.Point(65 + 65 * (i - 8), 52);
                }
                DO[i].Size = new System.Drawing.Size(48, 24);
                DO[i].Tag = i;
                DO[i].Cursor = Cursors.Hand;
                DO[i].BringToFront();
                DO[i].Click += new System.EventHandler(this.DOPB_Click);
                this.groupBox_DO.Controls.Add(DO[i]);
            }
            // The second row is only used from channel 8 up.
            label2.Visible = (DOTotalCH > 8);

            Thread_CntToTCP = new System.Threading.Thread(new ThreadStart(ConnectToTCP));
            Thread_CntToTCP.IsBackground = true;
            Thread_CntToTCP.Start();
        }

        /// <summary>
        /// The clicked lamp's Tag is the coil address. The coil is written (function 0x05) as the
        /// opposite of the last polled state: 0xFF00 turns it on and 0x0000 turns it off.
        /// </summary>
        protected void DOPB_Click(object sender, EventArgs e)
        {
            byte Len = 0;
            byte Channel = Convert.ToByte(((PictureBox)sender).Tag);
            byte Value = 0;
            byte[] ModbusCMD = new byte[255];         //Modbus CMD
            byte[] ApplicationHeader = new byte[8];   //Application Header

            if (TCPSoc.bConnected == false)
            {
                return;
            }

            // Polling stops so that this write and its reply do not interleave with a poll on the
            // shared socket.
            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;

            if (((DOValue[Channel / 8] >> (Channel % 8)) & 0x01) != 0x01)
            {
                Value = 0xFF;
            }

            Len = 6;
            ModbusCMD[0] = DP.NetID[0];
            ModbusCMD[1] = 0x05;                 //Function Code
            ModbusCMD[2] = 0x00;                 //Coil High addr
            ModbusCMD[3] = Channel;              //Coil low addr
            ModbusCMD[4] = Value;                //0xFF: On, 0x00: Off
            ModbusCMD[5] = 0x00;

            //Store protocol Header
            ApplicationHeader[0] = 0;
            ApplicationHeader[1] = 0;
            ApplicationHeader[2] = 0;
            ApplicationHeader[3] = 0;
            ApplicationHeader[4] = 0;
            ApplicationHeader[5] = Len;             //Length

            TCPSoc.SendBufer = new byte[6 + Len];
            Array.Copy(ApplicationHeader, 0, TCPSoc.SendBufer, 0, 6);
            Array.Copy(ModbusCMD, 0, TCPSoc.SendBufer, 6, Len);

            try
            {
                TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                // The echo of the write is read here, so the next poll gets its own reply.
                GetRes();
            }
            catch
            {
                ReadERIndex++;
            }

            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }

        private void timerReqCmd_Tick(object sender, EventArgs e)
        {
            // Each tick reads all the coils (function 0x01 from address 0) and then waits for the
            // reply in GetRes.
            if (TCPSoc.bConnected == true)
            {
                // MBAP header (transaction 0, protocol 0, length 6), then unit id, function code,
                // 2-byte address and 2-byte count.
                TCPSoc.SendBufer = new byte[] { 0, 0, 0, 0, 0, 6, DP.NetID[0], 0x01, 0x00, 0x00, 0x00, DOTotalCH };
                try
                {
                    TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                }
                catch
                {
                    ReadERIndex++;
                }
                GetRes();
            }
        }

        private void RefreshDOValue()
        {
            // Bit n of the reply is output n, shown red when on and black when off.
            for (int i = 0; i < DOTotalCH; i++)
            {
                if (((DOValue[i / 8] >> (i % 8)) & 0x01) != 0x01)
                {
                    DO[i].Image = DO_ImgLEDList.Images[(byte)ImgList.LED_Black];
                }
                else
                {
                    DO[i].Image = DO_ImgLEDList.Images[(byte)ImgList.LED_Red];
                }
            }
        }

        private void GetRes()
        {
            if (TCPSoc.bConnected == true)
            {
                try
                {
                    TCPSoc.ReceiveBufer = new byte[256];

                    SocketError errorCode = SocketError.Success;
                    TCPSoc.TcpSocket.ReceiveTimeout = 1000;
                    int readLen = TCPSoc.TcpSocket.Receive(TCPSoc.ReceiveBufer, 0, TCPSoc.ReceiveBufer.Length, SocketFlags.None, out errorCode);

                    if (readLen == 0 || errorCode != SocketError.Success)
                    {
                        ReadERIndex++;
                    }
                    else
                    {
                        // A function 0x01 reply carries one data byte per 8 coils: outputs 0-7
                        // at offset 9 and outputs 8-15 at offset 10.
                        if ((TCPSoc.ReceiveBufer[6] == DP.NetID[0]) && (TCPSoc.ReceiveBufer[7] == 1) && (TCPSoc.ReceiveBufer[8] == (DOTotalCH + 7) / 8))
                        {
                            DOValue[0] = TCPSoc.ReceiveBufer[9];
                            DOValue[1] = TCPSoc.ReceiveBufer[10];
                            ReadERIndex = 0;
                            RefreshDOValue();
                        }
                    }
                }
                catch
                {
                    ReadERIndex++;
                }

                // After more than 20 failures in a row, the link is marked down and ConnectToTCP
                // reconnects.
                if (ReadERIndex > 20)
                {
                    TCPSoc.bConnected = false;
                    ReadERIndex = 0;
                }
            }
        }

        private void timerRefreshCNTStatus_Tick(object sender, EventArgs e)
        {
            if (TCPSoc.bConnected == true)
            {
                this.Text = ModelName + " Diagnostic (" + _ipAddress + ") - Connect";
            }
            else
            {
                this.Text = ModelName + " Diagnostic (" + _ipAddress + ") - Disconnect";
            }
        }

        private void btnConfig_Click(object sender, EventArgs e)
        {
            // Polling stops while the modal settings dialog owns the shared TCPSoc.
            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;

            //Step.0 Reset Direct Config
            TCPSoc.DirectConfig = false;

            //Step.1 Go to do Network Config
            Diagnostic_NetworkConfig = new NetworkConfig(_ipAddress, DP, TCPSoc);
            Diagnostic_NetworkConfig.Text = ModelName + " NetworkConfig (" + _ipAddress + ")";
            Diagnostic_NetworkConfig.ShowDialog();

            //Step.2 Enable the timer of request command
            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }

        private void ConnectToTCP()
        {
            // Retries once a second while the link is down, for the whole life of the form.
            System.Threading.Thread.BeginCriticalRegion();
            while (true)
            {
                try
                {
                    if (TCPSoc.bConnected == false)
                    {
                        TCPSoc.TCP_connection(_ipAddress);
                    }
                }
                catch (Exception)
                {
                    break;
                }
                System.Threading.Thread.Sleep(1000);
            }
            System.Threading.Thread.EndCriticalRegion();
        }

        private void btn_Exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void formDiagnostic_2042_FormClosed(object sender, FormClosedEventArgs e)
        {
            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;

            if (TCPSoc.bConnected)
            {
                try
                {
                    TCPSoc.TcpSocket.Shutdown(SocketShutdown.Both);
                    TCPSoc.TcpSocket.Disconnect(false);
                    TCPSoc.TcpSocket.Close();
                    TCPSoc.bConnected = false;
                }
                catch
                {
                    TCPSoc.bConnected = false;
                }
            }

            if (Thread_CntToTCP != null)
            {
                if (Thread_CntToTCP.IsAlive == true)
                {
                    Thread_CntToTCP.Abort();
                }
            }
        }
    }
}
