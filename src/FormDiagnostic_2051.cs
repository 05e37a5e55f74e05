/*
 * Shows a live diagnostic view of a Modbus TCP device that is reached through a shared TCPSocket,
 * with the device's unit id taken from DP.NetID[0]. On load the form builds its LED pictures,
 * counter boxes and checkboxes, and starts a background thread that reconnects once a second
 * whenever bConnected is false. timerReqCmd sends one request per tick. The requests alternate
 * between a read of 16 discrete inputs and a read of 36 input registers from address 50, and each
 * tick calls GetRes right away, which blocks for the reply and decodes it into DIValue,
 * CounterValue, CounterValue_L or the RSSI display. A separate timerRefreshDataValue paints those
 * buffers onto the controls every second. The buttons stop the poll timer, send a one-off request,
 * read its reply through GetRes and restart the timer. When ReadERIndex passes 20, bConnected is
 * set false, and the background thread then reconnects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Net.Sockets;

namespace WF2KUtility
{
    public partial class formDiagnostic_2051 : Form
    {
        /// <summary>
        /// Each value is an index into both image lists, and the keys set in the designer follow
        /// the same order: LedB, LedR, LedY, LedG.
        /// </summary>
        public enum ImgList     //LED ImageList Index
        {
            LED_Black = 0,
            LED_Red = 1,
            LED_Yellow = 2,
            LED_Green = 3,
        }

        /// <summary>
        /// Serves both as the number of DI LEDs and as the quantity field of the discrete-input
        /// read.
        /// </summary>
        static byte DITotalCH = 16;
        static byte CounterTotalCH = 8;
        NetworkConfig Diagnostic_NetworkConfig;

        /// <summary>
        /// Raw discrete-input bytes from the last good reply: bit n of [0] is channel n, and bit n
        /// of [1] is channel n+8.
        /// </summary>
        byte[] DIValue;
        /// <summary>
        /// Per high-speed channel, the four raw bytes in reply order; CounterValue_L holds the same
        /// for the low-speed block. RefreshCounterValue reorders them into a 32-bit number.
        /// </summary>
        byte[,] CounterValue;
        byte[,] CounterValue_L;

        /// <summary>
        /// Runs ConnectToTCP; it is aborted by Exit and by FormClosed.
        /// </summary>
        System.Threading.Thread Thread_CntToTCP;

        /// <summary>
        /// Selects the next poll: 0 reads the digital inputs, 2 reads the counters, and each tick
        /// flips it to the other value.
        /// </summary>
        byte RefreshFlag = 0;
        /// <summary>
        /// Counts failed sends and reads, and goes back to 0 on every decoded DI or counter reply.
        /// GetRes marks the link down once it exceeds 20.
        /// </summary>
        byte ReadERIndex = 0;
        /// <summary>
        /// Set to 1 only by Exit; after that GetRes returns without reading.
        /// </summary>
        byte ExitGetResLoop = 0;
        /// <summary>
        /// TxCnt counts poll ticks that tried to send and RxCnt counts decoded DI and counter
        /// replies; both are logged only while ShowCnt is 1.
        /// </summary>
        long TxCnt = 0;
        long RxCnt = 0;
        /// <summary>
        /// Toggled by double-clicking label_ShowCnt.
        /// </summary>
        byte ShowCnt = 0;

        /// <summary>
        /// These arrays are filled with controls created in Load, so they stay null until the form
        /// has loaded.
        /// </summary>
        public PictureBox[] RSSI;
        public PictureBox[] DI;
        public TextBox[] COUNTER;
        public TextBox[] COUNTER_L;
        public CheckBox[] CHKBOX;

        String _ipAddress;     // [in]   Target IP Adress
        DevicePar DP;          // [in]   Device Parameters
        TCPSocket TCPSoc;      // [in]   TCP Socket
        PublicFun PubFun;      // [out]  Using for public function 

        /// <summary>
        /// Lets ThreadUI re-invoke itself on the UI thread through Control.Invoke.
        /// </summary>
        private delegate void UICallBack(String myStr, System.Windows.Forms.Control ctl);

        /// <summary>
        /// Builds only the designer controls; _ipAddress, DP and TCPSoc are left unset.
        /// </summary>
        public formDiagnostic_2051()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The socket object is shared with the caller and with NetworkConfig, so its bConnected
        /// flag and buffers are seen by all of them.
        /// </summary>
        public formDiagnostic_2051(String ip, DevicePar DP, TCPSocket TCPSoc)
        {
            InitializeComponent();
            // With no title-bar close box, the Exit button is the way to close the form, and it
            // also sets ExitGetResLoop.
            this.ControlBox = false;

            this._ipAddress = ip;
            this.DP = DP;
            this.TCPSoc = TCPSoc;
        }

        /// <summary>
        /// The data buffers must exist before the poll and refresh timers first touch them, and
        /// those timers are enabled in the designer and only tick once the message loop runs after
        /// Load.
        /// </summary>
        private void formDiagnostic_2051_Load(object sender, EventArgs e)
        {
            RSSI = new PictureBox[4];
            DI = new PictureBox[DITotalCH];
            COUNTER = new TextBox[CounterTotalCH];
            CHKBOX = new CheckBox[CounterTotalCH];
            COUNTER_L = new TextBox[DITotalCH];

            PubFun = new PublicFun();

            DIValue = new byte[2];
            CounterValue = new byte[CounterTotalCH, 4];
            CounterValue_L = new byte[CounterTotalCH, 4]; 


            //For RSSI Picture
            for (byte i = 0; i < 3; i++)
            {
                // Only three RSSI LEDs are created, spaced 30 px apart starting at x=155, to the
                // right of the poll-interval box.
                RSSI[i] = new PictureBox();
                RSSI[i].Image = RSSI_ImgLEDList.Images[(byte)ImgList.LED_Black];
                RSSI[i].Location = new System.Drawing.Point(155 + 30 * i, 22);
                RSSI[i].Size = new System.Drawing.Size(24, 24);
                RSSI[i].Tag = i;
                RSSI[i].BringToFront();
                this.groupBox_RSSI.Controls.Add(RSSI[i]);
            }

            //For DI Picture
            for (byte i = 0; i < DITotalCH; i++)
            {
                DI[i] = new PictureBox();
                DI[i].Image = DI_ImgLEDList.Images[(byte)ImgList.LED_Black];
                // Channels 0 to 7 go in the top row and 8 to 15 in the bottom row, 65 px apart.
                // For example, channel 9 lands at x=65+65*1=130, y=52.
                if (i < 8)
                {
                    DI[i].Location = new System.Drawing.Point(65 + 65 * i, 17);
                }
                else
                {
                    DI[i].Location = new System.Drawing.Point(65 + 65 * (i - 8), 52);
                }
                DI[i].Size = new System.Drawing.Size(48, 24);
                DI[i].Tag = i;
                DI[i].BringToFront();
                this.groupBox_DI.Controls.Add(DI[i]);
            }

            // One text box per high-speed counter, 72 px apart, in the top row of the counter
            // group; the low-speed boxes below use the same x positions at y=60.
            for (byte i = 0; i < CounterTotalCH; i++)
            {
                COUNTER[i] = new TextBox();
                COUNTER[i].Enabled = true;
                COUNTER[i].Location = new System.Drawing.Point(36 + 72 * i, 19);
                COUNTER[i].Name = "CountBox" + i.ToString();
                COUNTER[i].Size = new System.Drawing.Size(70, 24);
                COUNTER[i].TabIndex = i;
                COUNTER[i].BringToFront();
                this.groupBox_CNT.Controls.Add(COUNTER[i]);
            }

            for (byte i = 0; i < CounterTotalCH; i++)
            {
                CHKBOX[i] = new CheckBox();
                CHKBOX[i].AutoSize = true;
                // All channels start checked, so by default both clear buttons clear all eight
                // channels.
                CHKBOX[i].Checked = true;
                CHKBOX[i].Location = new System.Drawing.Point(63 + 72 * i, 100);
                CHKBOX[i].Name = "CheckBox" + i.ToString();
                CHKBOX[i].Size = new System.Drawing.Size(16, 16);
                CHKBOX[i].TabIndex = i;
                CHKBOX[i].UseVisualStyleBackColor = true;
                this.groupBox_CNT.Controls.Add(CHKBOX[i]);
            }

            for (byte i = 0; i < CounterTotalCH; i++)
            {
                COUNTER_L[i] = new TextBox();
                COUNTER_L[i].Enabled = true;
                COUNTER_L[i].Location = new System.Drawing.Point(36 + 72 * i, 60);
                COUNTER_L[i].Name = "CountBox" + i.ToString();
                COUNTER_L[i].Size = new System.Drawing.Size(70, 24);
                COUNTER_L[i].TabIndex = i;
                COUNTER_L[i].BringToFront();
                this.groupBox_CNT.Controls.Add(COUNTER_L[i]);
            }

            // Assigning a new value raises ValueChanged, which copies 500 ms into
            // timerReqCmd.Interval.
            numPollInterval.Value = 500;
            timerConnect.Enabled = true;

            // As a background thread, it does not keep the process running after the form's thread
            // ends.
            Thread_CntToTCP = new System.Threading.Thread(new ThreadStart(ConnectToTCP));
            Thread_CntToTCP.IsBackground = true;
            Thread_CntToTCP.Start();
        }

        private void timerConnect_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs when Exit calls Close, so this cleanup may repeat Exit's. The bConnected and
        /// IsAlive checks skip whatever is already done.
        /// </summary>
        private void formDiagnostic_2051_FormClosed(object sender, FormClosedEventArgs e)
        {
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

            // The reconnect loop never ends by itself, so it is aborted here.
            if (Thread_CntToTCP != null)
            {
                if (Thread_CntToTCP.IsAlive == true)
                {
                    Thread_CntToTCP.Abort();
                }
            }
        }

        /// <summary>
        /// Builds a 12-byte Modbus TCP read request, with a 6-byte header of zero transaction and
        /// protocol ids plus a length, followed by unit id, function code, start address and
        /// quantity. Then it sends the request without waiting for a reply. Any function code other
        /// than 0x02 or 0x04 sends nothing.
        /// </summary>
        void SendModbusReqCMD(byte FC, byte RefNum, byte Count)
        {
            byte[] ApplicationHeader = new byte[6];
            byte[] ProtocolData = new byte[8];

            // Replaced by the 12-byte buffer in both handled cases.
            TCPSoc.SendBufer = new byte[255];

            switch (FC)
            {
                case 0x02:
                    //Application Header
                    ApplicationHeader[0] = 0;
                    ApplicationHeader[1] = 0;
                    ApplicationHeader[2] = 0;
                    ApplicationHeader[3] = 0;
                    ApplicationHeader[4] = 0;
                    // The length counts the six bytes after the header: unit id, function code and
                    // the two 2-byte fields.
                    ApplicationHeader[5] = 6;

                    //Protocol Data
                    ProtocolData[0] = DP.NetID[0];
                    ProtocolData[1] = FC;                                //Function Code
                    // RefNum and Count are bytes, so each high byte here is always 0 and only
                    // addresses and quantities up to 255 can be sent.
                    ProtocolData[2] = Convert.ToByte((RefNum >> 8) & 0xFF);     //Register High Addr of DI
                    ProtocolData[3] = Convert.ToByte(RefNum & 0xFF);            //Register Low Addr of DI
                    ProtocolData[4] = Convert.ToByte((Count >> 8) & 0xFF);      //Register High Count
                    ProtocolData[5] = Convert.ToByte(Count & 0xFF);             //Register Low Count

                    //Combine CMD
                    TCPSoc.SendBufer = new byte[12];
                    // Only the first 6 of the 8 ProtocolData bytes are copied, filling bytes 6 to
                    // 11.
                    Array.Copy(ApplicationHeader, 0, TCPSoc.SendBufer, 0, 6);
                    Array.Copy(ProtocolData, 0, TCPSoc.SendBufer, 6, 6);
                    try
                    {
                        TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                    }
                    catch
                    {
                        // A failed send is counted as a read error, so repeated send failures also
                        // lead GetRes to mark the link down.
                        ReadERIndex++;
                    }
                    break;

                case 0x04:
                    //Application Header
                    ApplicationHeader[0] = 0;
                    ApplicationHeader[1] = 0;
                    ApplicationHeader[2] = 0;
                    ApplicationHeader[3] = 0;
                    ApplicationHeader[4] = 0;
                    ApplicationHeader[5] = 6;

                    //Protocol Data
                    ProtocolData[0] = DP.NetID[0];
                    ProtocolData[1] = FC;                                //Function Code
                    ProtocolData[2] = Convert.ToByte((RefNum >> 8) & 0xFF);     //Register High Addr
                    ProtocolData[3] = Convert.ToByte(RefNum & 0xFF);            //Register Low Addr
                    ProtocolData[4] = Convert.ToByte((Count >> 8) & 0xFF);      //Register High Count
                    ProtocolData[5] = Convert.ToByte(Count & 0xFF);             //Register Low Count

                    //Combine CMD
                    TCPSoc.SendBufer = new byte[12];
                    Array.Copy(ApplicationHeader, 0, TCPSoc.SendBufer, 0, 6);
                    Array.Copy(ProtocolData, 0, TCPSoc.SendBufer, 6, 6);
                    try
                    {
                        TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                    }
                    catch
                    {
                        ReadERIndex++;
                    }
                    break;
            }
        }

        /// <summary>
        /// Sends one request and reads its reply within the same tick, so each reply is matched to
        /// its request by this synchronous order. GetRes can block the UI thread for up to its 1000
        /// ms receive timeout.
        /// </summary>
        private void timerReqCmd_Tick(object sender, EventArgs e)
        {
            if (TCPSoc.bConnected == true)
            {
                switch (RefreshFlag)
                {
                    case 0:
                        //Read DI Value
                        SendModbusReqCMD(0x02, 0, DITotalCH);
                        // With the 500 ms interval set in Load, each of the two reads is requested
                        // on every other tick.
                        RefreshFlag = 2;
                        // Counted even if the send failed, since SendModbusReqCMD only records
                        // failures in ReadERIndex.
                        TxCnt++;
                        break;

                    case 2:
                        //Read Counter Value
                        SendModbusReqCMD(0x04, 50, 36);
                        RefreshFlag = 0;
                        TxCnt++;
                        break;

                    default:
                        RefreshFlag = 0;
                        break;
                }
                // Runs after either request, and also runs when RefreshFlag held an unexpected
                // value and nothing was sent.
                GetRes();
            }
        }

        private void numPollInterval_ValueChanged(object sender, EventArgs e)
        {
            // The NumericUpDown limits this to 100 to 5000 ms.
            timerReqCmd.Interval = Convert.ToInt32(numPollInterval.Value);
        }

        /// <summary>
        /// Tests one bit, with bit 0 as the least significant. For example, GetBit(0x05, 2) is true
        /// and GetBit(0x05, 1) is false.
        /// </summary>
        static bool GetBit(byte b, int bitNumber)
        {
            return (b & (1 << bitNumber)) != 0;
        }

        /// <summary>
        /// Paints whatever GetRes last stored, so the display can lag the device by up to a second
        /// beyond the poll itself.
        /// </summary>
        private void timerRefreshDataValue_Tick(object sender, EventArgs e)
        {
            RefreshDIValue();
            RefreshCounterValue();
        }

        /// <summary>
        /// A set bit lights the channel green and a clear bit shows black. For example, DIValue[1]
        /// = 0x04 lights only channel 10.
        /// </summary>
        private void RefreshDIValue()
        {
            //Refresh DI Value
            for (int i = 0; i < DITotalCH; i++)
            {
                if (i < 8)
                {
                    if(((DIValue[0] >> i) & 0x01) != 0x01)
                    {
                        DI[i].Image = DI_ImgLEDList.Images[(byte)ImgList.LED_Black];
                    }
                    else
                    {
                        DI[i].Image = DI_ImgLEDList.Images[(byte)ImgList.LED_Green];
                    }
                }
                else
                {
                    if (((DIValue[1] >> (i-8)) & 0x01) != 0x01)
                    {
                        DI[i].Image = DI_ImgLEDList.Images[(byte)ImgList.LED_Black];
                    }
                    else
                    {
                        DI[i].Image = DI_ImgLEDList.Images[(byte)ImgList.LED_Green];
                    }
                }
            }
        }

        private void RefreshCounterValue()
        {
            //Refresh Counter Value
            for (int i = 0; i < CounterTotalCH; i++)
            {
                // Each counter is two registers, with the low-order word first and each word high
                // byte first. For example, bytes {0x00,0x05,0x00,0x01} give 0x00010005 = 65541.
                UInt32 CounterNumber = Convert.ToUInt32(((uint)CounterValue[i, 2] << 24) + (CounterValue[i, 3] << 16) + (CounterValue[i, 0] << 8) + (CounterValue[i, 1]));
                
                COUNTER[i].Text = CounterNumber.ToString();
                // The low-speed value is decoded in the same word order.
                CounterNumber = Convert.ToUInt32(((uint)CounterValue_L[i, 2] << 24) + (CounterValue_L[i, 3] << 16) + (CounterValue_L[i, 0] << 8) + (CounterValue_L[i, 1]));
                
                COUNTER_L[i].Text = CounterNumber.ToString();
            }
        }

        /// <summary>
        /// Stops polling and display refresh while NetworkConfig is open on the same socket. The
        /// form's timers keep ticking during a modal dialog, so leaving the poll timer running
        /// would send reads on the shared socket meanwhile.
        /// </summary>
        private void btnConfig_Click(object sender, EventArgs e)
        {
            // Polling and refresh both resume once the dialog closes, whatever it did to the
            // connection.
            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;

            timerRefreshDataValue.Enabled = false;

            //Step.0 Reset Direct Config
            TCPSoc.DirectConfig = false;

            //Step.1 Go to do WF-2051 Network Config
            Diagnostic_NetworkConfig = new NetworkConfig(_ipAddress, DP, TCPSoc);
            Diagnostic_NetworkConfig.Text = "WF-2051 NetworkConfig (" + _ipAddress + ")";
            Diagnostic_NetworkConfig.ShowDialog();

            //Step.2 Enable the timer of request command
            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
            timerRefreshDataValue.Enabled = true;
        }

        /// <summary>
        /// Checks once a second and calls TCP_connection only while bConnected is false, so a link
        /// marked down by GetRes is reopened here.
        /// </summary>
        private void ConnectToTCP()
        {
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
                    // Any exception from TCP_connection ends the loop, and after that nothing
                    // reconnects.
                    break;
                } 
                // Also spaces out retries, so a failing connection is attempted at most once per
                // second.
                System.Threading.Thread.Sleep(1000);
            }
            System.Threading.Thread.EndCriticalRegion();
        }

        /// <summary>
        /// When called off the UI thread, it re-invokes itself through Invoke, which waits until
        /// the text is set. On the UI thread it sets ctl.Text directly.
        /// </summary>
        private void ThreadUI(String Str, System.Windows.Forms.Control ctl)
        {
            //It's not a safe thread for User Interface.
            if (this.InvokeRequired)
            {
                UICallBack CB = new UICallBack(ThreadUI);
                this.Invoke(CB, new object[] { Str, ctl });
                return;
            }
            else
            {
                ctl.Text = Str;
            }
        }

        /// <summary>
        /// Writes one 16-bit value to a single register (function 0x10, quantity 1, 2 data bytes,
        /// high byte first). It then blocks on a reply and logs an error if the send fails, if the
        /// receive throws, or if the reply's unit id or function code differs.
        /// </summary>
        private void SendConfirmCMD(byte RefNum, UInt16 Value)
        {
            byte Len = 0;
            byte[] ModbusCMD = new byte[255];         //Modbus CMD
            byte[] ApplicationHeader = new byte[8];   //Application Header
            UInt16 TxSuccess = 0;

            //Clear ModbusCMD Array
            Array.Clear(ModbusCMD, 0, 255);

            // Unit id, function code, 2-byte address, 2-byte quantity, byte count and 2 data bytes
            // make nine bytes.
            Len = 9;
            ModbusCMD[0] = DP.NetID[0];
            ModbusCMD[1] = 0x10;                //Function Code
            ModbusCMD[2] = Convert.ToByte((RefNum >> 8) & 0xFF);   //Register High addr
            ModbusCMD[3] = Convert.ToByte((RefNum & 0xFF));        //Register low addr
            ModbusCMD[4] = 0x00;                                   //High Count
            ModbusCMD[5] = 0x01;                                   //Low Count
            ModbusCMD[6] = 0x02;                                   //Byte Count
            ModbusCMD[7] = Convert.ToByte(Value >> 8 & 0xFF);      //Write Data High
            ModbusCMD[8] = Convert.ToByte(Value & 0xFF);           //Write Data Low

            if (TCPSoc.bConnected == false)
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
                return;
            }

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
                TxSuccess = 1;
            }
            catch
            {
                TxSuccess = 0;
            }

            if (TxSuccess == 0)
            {
                PutMeesageToLog("Configuration Error !");
                return;
            }

            //Get Result
            TCPSoc.ReceiveBufer = new byte[256];

            try
            {
                // Reads into a fresh 256-byte buffer, and bytes 6 and 7 of the reply hold its unit
                // id and function code.
                TCPSoc.TcpSocket.Receive(TCPSoc.ReceiveBufer);
                // This logs an error when the unit id or the function code differs from what was
                // sent.
                if (TCPSoc.ReceiveBufer[6] != DP.NetID[0] || TCPSoc.ReceiveBufer[7] != 0x10)
                {
                    PutMeesageToLog("Configuration Error !");
                }
            }
            catch
            {
                PutMeesageToLog("Configuration Error !");
            }
        }

        /// <summary>
        /// Reports the bConnected flag in the title each second, whether the flag was last set by
        /// the connect thread, by GetRes or by a close.
        /// </summary>
        private void timerRefreshCNTStatus_Tick(object sender, EventArgs e)
        {
            if (TCPSoc.bConnected)
            {
                this.Text = "WF-2051 Diagnostic" + " (" + _ipAddress + ") - Connect";
            }
            else
            {
                this.Text = "WF-2051 Diagnostic" + " (" + _ipAddress + ") - Disconnect";
            }
        }

        /// <summary>
        /// Selecting the newest item scrolls the list so the latest message stays in view.
        /// </summary>
        void PutMeesageToLog(String i_szLog)
        {
            lbLog.Items.Add(DateTime.Now.ToString() + " : " + i_szLog);
            lbLog.SelectedIndex = lbLog.Items.Count - 1;
        }

        private void LogClr_Click(object sender, EventArgs e)
        {
            lbLog.Items.Clear();
        }

        /// <summary>
        /// Maps the value to the three LEDs: 0 turns all off; 1 to 40 shows green, yellow and red;
        /// 41 to 60 shows yellow and red; 61 to 80 shows only red; above 80 turns all off. For
        /// example, 55 shows yellow and red.
        /// </summary>
        private void DisplayRSSI(byte RSSIval)
        {
            this.txtRSSI.Text = RSSIval.ToString();
            if (RSSIval == 0x00)
            {
                RSSI[0].Image = RSSI_ImgLEDList.Images[(byte)ImgList.LED_Black];
                RSSI[1].Image = RSSI_ImgLEDList.Images[(byte)ImgList.LED_Black];
                RSSI[2].Image = RSSI_ImgLEDList.Images[(byte)ImgList.LED_Black];
            }
            else if ((RSSIval > 0x00) && (RSSIval <= 40))
            {
                RSSI[0].Image = RSSI_ImgLEDList.Images[(byte)ImgList.LED_Green];
                RSSI[1].Image = RSSI_ImgLEDList.Images[(byte)ImgList.LED_Yellow];
                RSSI[2].Image = RSSI_ImgLEDList.Images[(byte)ImgList.LED_Red];
            }
            else if ((RSSIval > 40) && (RSSIval <= 60))
            {
                RSSI[0].Image = RSSI_ImgLEDList.Images[(byte)ImgList.LED_Black];
                RSSI[1].Image = RSSI_ImgLEDList.Images[(byte)ImgList.LED_Yellow];
                RSSI[2].Image = RSSI_ImgLEDList.Images[(byte)ImgList.LED_Red];
            }
            else if ((RSSIval > 60) && (RSSIval <= 80))
            { 
                RSSI[0].Image = RSSI_ImgLEDList.Images[(byte)ImgList.LED_Black];
                RSSI[1].Image = RSSI_ImgLEDList.Images[(byte)ImgList.LED_Black];
                RSSI[2].Image = RSSI_ImgLEDList.Images[(byte)ImgList.LED_Red];
            }
            else if (RSSIval > 80)
            {
                RSSI[0].Image = RSSI_ImgLEDList.Images[(byte)ImgList.LED_Black];
                RSSI[1].Image = RSSI_ImgLEDList.Images[(byte)ImgList.LED_Black];
                RSSI[2].Image = RSSI_ImgLEDList.Images[(byte)ImgList.LED_Black];
            }
        }

        /// <summary>
        /// Reads holding register 0xF6 (function 0x03, quantity 1) and lets GetRes show the reply
        /// through DisplayRSSI. The poll timer is off meanwhile and is restarted at the end whether
        /// or not anything was sent.
        /// </summary>
        private void btnGetRSSI_Click(object sender, EventArgs e)
        {
            byte Len = 0;
            byte[] ModbusCMD = new byte[255];         //Modbus CMD
            byte[] ApplicationHeader = new byte[8];   //Application Header
            UInt16 TxSuccess = 0;

            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;

            // Blocks the UI thread for half a second after polling stops and before the request
            // goes out.
            System.Threading.Thread.Sleep(500);

            //Clear ModbusCMD Array
            Array.Clear(ModbusCMD, 0, 255);

            Len = 6;
            ModbusCMD[0] = DP.NetID[0];
            ModbusCMD[1] = 0x03;                 //Function Code
            ModbusCMD[2] = 0x00;                 //Register High addr
            ModbusCMD[3] = 0xF6;                 //Register low addr
            ModbusCMD[4] = 0x00;                 //High Count
            ModbusCMD[5] = 0x01;                 //Low Count

            if (TCPSoc.bConnected == false)
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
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
                    TxSuccess = 1;
                }
                catch
                {
                    TxSuccess = 0;
                }

                if (TxSuccess == 0)
                {
                    PutMeesageToLog("Configuration Error !");
                }
                else
                {
                    // GetRes recognises the reply by function code 3 and byte count 2.
                    GetRes();
                }
            }

            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }

        /// <summary>
        /// Packs exactly eight bits into one byte and throws ArgumentException for any other count.
        /// </summary>
        private byte ConvertToByte(BitArray bits)
        {
            if (bits.Count != 8)
            {
                throw new ArgumentException("bits");
            }
            byte[] bytes = new byte[1];
            // BitArray.CopyTo puts bit 0 into the least significant bit, so
            // {true,false,true,false,...} becomes 0x05.
            bits.CopyTo(bytes, 0);
            return bytes[0];
        }

        /// <summary>
        /// Makes one receive call and decodes by unit id, function code and byte count at offsets
        /// 6, 7 and 8, with data from offset 9. A reply that matches none of the three patterns is
        /// ignored, and so is a Modbus exception reply, whose function code has bit 7 set; neither
        /// changes ReadERIndex.
        /// </summary>
        private void GetRes()
        {
            int i = 0;
            int byteOffset = 0;

            // Once Exit has run, no further reads are made on the socket being closed.
            if (ExitGetResLoop == 1)
            {
                return;
            }

            //Rx data
            if (TCPSoc.bConnected == true)
            {
                if (ShowCnt == 1)
                {
                    PutMeesageToLog("Tx=" + TxCnt.ToString() + ",Rx=" + RxCnt.ToString());
                }

                try
                {
                    TCPSoc.ReceiveBufer = new byte[256];

                    SocketError errorCode = SocketError.Success;
                    // Without a timeout, a missing reply would block the UI thread indefinitely.
                    TCPSoc.TcpSocket.ReceiveTimeout = 1000;
                    // This overload reports socket errors through errorCode instead of throwing,
                    // so a timeout is counted by the check below. A zero length means the peer
                    // closed the connection.
                    int readLen = TCPSoc.TcpSocket.Receive(TCPSoc.ReceiveBufer, 0, TCPSoc.ReceiveBufer.Length, SocketFlags.None, out errorCode);

                    if (readLen == 0 || errorCode != SocketError.Success)
                    {
                        ReadERIndex++;
                    }
                    else
                    {
                        // Matches the 16-input read: byte count 2 carries channels 0 to 7 and then
                        // 8 to 15.
                        if ((TCPSoc.ReceiveBufer[6] == DP.NetID[0]) && (TCPSoc.ReceiveBufer[7] == 2) && (TCPSoc.ReceiveBufer[8] == 2))
                        {
                            DIValue[0] = TCPSoc.ReceiveBufer[9];
                            DIValue[1] = TCPSoc.ReceiveBufer[10];
                            ReadERIndex = 0;
                            RxCnt++;
                        }

                        // Matches the 36-register read: 72 bytes = 36 registers × 2. The first 32
                        // bytes (registers 50 to 65) are the eight high-speed counters.
                        if ((TCPSoc.ReceiveBufer[6] == DP.NetID[0]) && (TCPSoc.ReceiveBufer[7] == 4) && (TCPSoc.ReceiveBufer[8] == 72))
                        {
                            for (i = 0; i < CounterTotalCH; i++)
                            {
                                CounterValue[i, 0] = TCPSoc.ReceiveBufer[9 + byteOffset + 0];
                                CounterValue[i, 1] = TCPSoc.ReceiveBufer[9 + byteOffset + 1];
                                CounterValue[i, 2] = TCPSoc.ReceiveBufer[9 + byteOffset + 2];
                                CounterValue[i, 3] = TCPSoc.ReceiveBufer[9 + byteOffset + 3];

                                // The low-speed block starts 40 bytes in (register 70), so the 8
                                // bytes between the blocks are skipped. The last byte read is at
                                // 9+40+28+3 = 80, which is inside the 72 data bytes.
                                CounterValue_L[i, 0] = TCPSoc.ReceiveBufer[9 + 40 + byteOffset + 0];
                                CounterValue_L[i, 1] = TCPSoc.ReceiveBufer[9 + 40 + byteOffset + 1];
                                CounterValue_L[i, 2] = TCPSoc.ReceiveBufer[9 + 40 + byteOffset + 2];
                                CounterValue_L[i, 3] = TCPSoc.ReceiveBufer[9 + 40 + byteOffset + 3];
                                byteOffset = byteOffset + 4;
                            }
                            ReadERIndex = 0;
                            RxCnt++;
                        }

                        // Shows only the low byte of the register, at offset 10; the high byte at
                        // offset 9 is ignored.
                        if ((TCPSoc.ReceiveBufer[6] == DP.NetID[0]) && (TCPSoc.ReceiveBufer[7] == 3) && (TCPSoc.ReceiveBufer[8] == 2))
                        {
                            DisplayRSSI(TCPSoc.ReceiveBufer[10]);
                        }
                    }
                }
                catch
                {
                    // Exceptions from Receive, such as a closed socket, count as one more read
                    // error.
                    ReadERIndex++;
                }

                // The 21st error without a good DI or counter reply in between marks the link down
                // and resets the count, and ConnectToTCP then reconnects.
                if (ReadERIndex > 20)
                {
                    TCPSoc.bConnected = false;
                    ReadERIndex = 0;
                }
            }
        }

        /// <summary>
        /// Clears the checked high-speed channels by writing coils 10 to 17, one bit per channel,
        /// with function 0x0F. The device's echo reply matches none of GetRes's patterns, so it is
        /// read and dropped.
        /// </summary>
        private void btnClrCNT_Click(object sender, EventArgs e)
        {
            byte Len = 0;
            byte[] ModbusCMD = new byte[255];         //Modbus CMD
            byte[] ApplicationHeader = new byte[8];   //Application Header
            UInt16 TxSuccess = 0;

            //Step.1 Combine the bit array to a byte
            bool[] ChChecked = new bool[8];
            ChChecked[0] = this.CHKBOX[0].Checked;
            ChChecked[1] = this.CHKBOX[1].Checked;
            ChChecked[2] = this.CHKBOX[2].Checked;
            ChChecked[3] = this.CHKBOX[3].Checked;
            ChChecked[4] = this.CHKBOX[4].Checked;
            ChChecked[5] = this.CHKBOX[5].Checked;
            ChChecked[6] = this.CHKBOX[6].Checked;
            ChChecked[7] = this.CHKBOX[7].Checked;

            // BitArray maps ChChecked[0] to bit 0, so checkbox n clears channel n. Example: only
            // channels 0 and 2 checked gives 0x05.
            BitArray CHBits = new BitArray(ChChecked);
            byte CHBit = ConvertToByte(CHBits);

            // The timer is restarted at the end on every path, including when the link is down.
            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;

            System.Threading.Thread.Sleep(500);

            //Clear ModbusCMD Array
            Array.Clear(ModbusCMD, 0, 255);

            Len = 8;
            ModbusCMD[0] = DP.NetID[0];
            // Write multiple coils: start address 0x000A, quantity 8 and one data byte, which adds
            // up to the length of 8 in the header.
            ModbusCMD[1] = 0x0F;                 //Function Code
            ModbusCMD[2] = 0x00;                 //Register High addr
            ModbusCMD[3] = 0x0A;                 //Register low addr
            ModbusCMD[4] = 0x00;                 //High Count
            ModbusCMD[5] = 0x08;                 //Low Count
            ModbusCMD[6] = 0x01;                 //Byte Count
            // Bit n set writes 1 to coil 10+n.
            ModbusCMD[7] = CHBit;                //WriteBack

            if (TCPSoc.bConnected == false)
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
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
                    TxSuccess = 1;
                }
                catch
                {
                    TxSuccess = 0;
                }

                if (TxSuccess == 0)
                {
                    PutMeesageToLog("Clear Counter Error !");
                }
                else
                {
                    // Reading the reply here keeps it from being taken as the answer to the next
                    // poll.
                    GetRes();
                }
            }

            // Polling resumes with RefreshFlag unchanged, so it continues with whichever read was
            // next.
            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }

        /// <summary>
        /// Stops reads before closing the socket so no timer tick or GetRes call touches it
        /// mid-shutdown, then ends the reconnect thread and closes the form.
        /// </summary>
        private void btn_Exit_Click(object sender, EventArgs e)
        {
            // Must be set before the socket is closed, since GetRes checks it before it tests
            // bConnected.
            ExitGetResLoop = 1;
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
            // Raises FormClosed, whose cleanup repeats these steps and skips whatever is already
            // done.
            this.Close();
        }

        /// <summary>
        /// Same as btnClrCNT_Click but writes coils 20 to 27 (start 0x0014). The same checkboxes
        /// choose the channels for both counter banks.
        /// </summary>
        private void btnClrLowCNT_Click(object sender, EventArgs e)
        {
            byte Len = 0;
            byte[] ModbusCMD = new byte[255];         //Modbus CMD
            byte[] ApplicationHeader = new byte[8];   //Application Header

            //Step.1 Combine the bit array to a byte
            bool[] ChChecked = new bool[8];
            ChChecked[0] = this.CHKBOX[0].Checked;
            ChChecked[1] = this.CHKBOX[1].Checked;
            ChChecked[2] = this.CHKBOX[2].Checked;
            ChChecked[3] = this.CHKBOX[3].Checked;
            ChChecked[4] = this.CHKBOX[4].Checked;
            ChChecked[5] = this.CHKBOX[5].Checked;
            ChChecked[6] = this.CHKBOX[6].Checked;
            ChChecked[7] = this.CHKBOX[7].Checked;

            BitArray CHBits = new BitArray(ChChecked);
            byte CHBit = ConvertToByte(CHBits);

            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;

            System.Threading.Thread.Sleep(500);

            //Clear ModbusCMD Array
            Array.Clear(ModbusCMD, 0, 255);

            Len = 8;
            ModbusCMD[0] = DP.NetID[0];
            ModbusCMD[1] = 0x0F;                 //Function Code
            ModbusCMD[2] = 0x00;                 //Register High addr
            // 0x14 = 20, which is 10 coils past the high-speed block at 0x0A.
            ModbusCMD[3] = 0x14;                 //Register low addr
            ModbusCMD[4] = 0x00;                 //High Count
            ModbusCMD[5] = 0x08;                 //Low Count
            ModbusCMD[6] = 0x01;                 //Byte Count
            ModbusCMD[7] = CHBit;                //WriteBack

            if (TCPSoc.bConnected == false)
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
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

                bool TxSuccess = true;
                try
                {
                    TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                }
                catch
                {
                    // Only a failed send is logged here; the reply read by GetRes is not checked.
                    PutMeesageToLog("Clear Counter Error !");
                    TxSuccess = false;
                }

                if (TxSuccess)
                {
                    GetRes();
                }
            }

            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }

        /// <summary>
        /// label_ShowCnt is an 8×8 label with no text, so this toggle is reached by double-clicking
        /// that small area. It turns on per-read Tx/Rx logging in GetRes.
        /// </summary>
        private void label_ShowCnt_DoubleClick(object sender, EventArgs e)
        {
            if (ShowCnt == 1)
            {
                ShowCnt = 0;
            }
            else
            {
                ShowCnt = 1;
            }
        }
    }
}
