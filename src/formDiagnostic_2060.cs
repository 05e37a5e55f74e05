/*
 * Runs a diagnostic panel for one networked I/O module over Modbus TCP. The form builds its LED,
 * counter and checkbox controls at load time and starts a background thread that reconnects the
 * shared socket whenever it is marked disconnected. A poll timer sends one read request per tick
 * in turn (digital inputs, coils, counter registers), then blocks on GetRes for the reply. GetRes
 * parses the reply into the DI, DO and counter byte arrays or into the DevicePar fields. A
 * separate one-second timer paints those arrays onto the controls. Button handlers pause the poll
 * timer, send their own request on the same socket and usually read the reply through GetRes, so
 * requests and replies never interleave with polling.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Sockets;

namespace WF2KUtility
{  
    public partial class formDiagnostic_2060 : Form
    {
        /// <summary>
        /// Member order matches the image list keys set in the designer (LedB, LedR, LedY, LedG at
        /// indices 0 to 3), so casting a member to byte gives the image index.
        /// </summary>
        public enum ImgList { LED_Black, LED_Red, LED_Yellow, LED_Green }
        /// <summary>
        /// Channel counts size the control arrays and the poll requests; DI and DO counts are also
        /// sent as the Modbus quantity to read.
        /// </summary>
        static byte DOTotalCH = 6;
        static byte DITotalCH = 6;
        static byte CounterTotalCH = 6;        

        /// <summary>
        /// Dialogs opened from the configuration buttons; each is created anew on every click and
        /// shown modally.
        /// </summary>
        NetworkConfig Diagnostic_NetworkConfig;
        PairConnection Diagnostic_PairConnection;
        /// <summary>
        /// Two bytes per image, low byte for channels 0 to 7; only index 0 is written from poll
        /// replies.
        /// </summary>
        private byte[] DOValue;
        private byte[] DIValue;
        /// <summary>
        /// Four raw reply bytes per channel, in received order; RefreshCounterValue reorders them
        /// into a 32-bit value.
        /// </summary>
        private byte[,] CounterValue;
        private byte[,] CounterValue_L;
        /// <summary>
        /// Index of the DO LED the mouse last moved over; DOPB_Click uses this rather than the
        /// sender, so it depends on MouseMove having fired first.
        /// </summary>
        short DOPB_NowTag = 0;
        /// <summary>
        /// Chooses what the DO LEDs show: 0 live coil state, 1 stored power-on value, 2 stored safe
        /// value; set by GetRes and reset to 0 by timerDOFlagReset.
        /// </summary>
        byte DOImageFlag = 0;        
        System.Threading.Thread Thread_CntToTCP = null;
        /// <summary>
        /// Which poll request the next timerReqCmd tick sends: 0 inputs, 1 coils, 2 counters, then
        /// back to 0.
        /// </summary>
        byte RefreshFlag = 0;
        /// <summary>
        /// Count of failed sends and reads since the last good reply; above 20 the socket is marked
        /// disconnected so ConnectToTCP reconnects.
        /// </summary>
        byte ReadERIndex = 0;
        /// <summary>
        /// Set to 1 or 2 when the commit write for the power-on or safe value is sent, so the
        /// matching write reply logs which setting succeeded, then reset to 0.
        /// </summary>
        byte SetDOType = 0;
        /// <summary>
        /// Set to 1 at teardown; GetRes then returns at once without touching the socket.
        /// </summary>
        byte ExitGetResLoop = 0;
        /// <summary>
        /// Tx counts poll requests sent, Rx counts input, coil and counter replies parsed; both are
        /// logged only while ShowCnt is 1.
        /// </summary>
        long TxCnt = 0;
        long RxCnt = 0;
        /// <summary>
        /// Toggled by double-clicking the 8x8 label in the System group; when 1, every GetRes call
        /// logs the Tx and Rx counts.
        /// </summary>
        byte ShowCnt = 0;

        string _ipAddress = "";
        DevicePar DP = null;
        TCPSocket TCPSoc = null;
        PublicFun PubFun = null;

        public PictureBox[] RSSI;
        public PictureBox[] DO;
        public PictureBox[] DI;
        public TextBox[] COUNTER;
        public TextBox[] COUNTER_L;
        public CheckBox[] CHKBOX;
		
	/// <summary>
	/// Signature used by ThreadUI to re-invoke itself on the UI thread.
	/// </summary>
	delegate void UICallBack(string myStr, Control ctl);

        /// <summary>
        /// Leaves the address, DevicePar and TCPSocket unset; the other constructor supplies them.
        /// </summary>
        public formDiagnostic_2060()
        {
            InitializeComponent();
            ControlBox = false;           
        }

        /// <summary>
        /// DP supplies the Modbus unit id (NetID[0]) and holds the power-on and safe values; TCPSoc
        /// is the shared connection used by every request and by ConnectToTCP.
        /// </summary>
        public formDiagnostic_2060(string ip, DevicePar DP, TCPSocket TCPSoc)
        {
            InitializeComponent();
            ControlBox = false;
            _ipAddress = ip;
            this.DP = DP;
            this.TCPSoc = TCPSoc;
        }
	
        /// <summary>
        /// Builds the per-channel controls, sets the poll interval and starts the reconnect thread.
        /// The arrays must exist before the timers enabled in the designer tick, because their
        /// handlers index them.
        /// </summary>
        private void formDiagnostic_2060_Load(object sender, EventArgs e)
        {
            RSSI = new PictureBox[4];
            DO = new PictureBox[DOTotalCH];
            DI = new PictureBox[DITotalCH];
            COUNTER = new TextBox[CounterTotalCH];
            CHKBOX = new CheckBox[CounterTotalCH];
            COUNTER_L = new TextBox[CounterTotalCH];
            PubFun = new PublicFun();            
            DOValue = new byte[2];
            DIValue = new byte[2];
            CounterValue = new byte[CounterTotalCH, 4];
            CounterValue_L = new byte[CounterTotalCH, 4];

            // Three RSSI LEDs 30 px apart, starting black; DisplayRSSI lights them by signal
            // range.
            for (byte i = 0; i < 3; i++)
            {
                RSSI[i] = new PictureBox();
                RSSI[i].Image = RSSI_ImgLEDList.Images[(byte)ImgList.LED_Black];
                RSSI[i].Location = new Point(155 + 30 * i, 22);
                RSSI[i].Size = new Size(24, 24);
                RSSI[i].Tag = i;
                RSSI[i].BringToFront();
                groupBox_RSSI.Controls.Add(RSSI[i]);
            }

            // With six channels every index is below 8, so each LED sits in the first row, 91 px
            // apart: channel 5 lands at x = 65 + 455 = 520.
            for (byte i = 0; i < DOTotalCH; i++)
            {
                DO[i] = new PictureBox();
                DO[i].Image = DO_ImgLEDList.Images[(byte)ImgList.LED_Black];
                // Indices 8 and up would wrap to a second row at y = 52, restarting at x = 65.
                if (i < 8)
                    DO[i].Location = new Point(65 + (91 * i), 17);
                else
                    DO[i].Location = new Point(65 + (91 * (i - 8)), 52);
                DO[i].Size = new Size(48, 24);
                DO[i].Tag = i;
                DO[i].BringToFront();
                DO[i].Tag = i;
                // MouseMove records this LED's tag before Click fires, which is how DOPB_Click
                // knows which channel to toggle.
                DO[i].MouseMove += new MouseEventHandler(DOPB_MouseMove);
                DO[i].Click += new EventHandler(DOPB_Click);
                groupBox_DO.Controls.Add(DO[i]);
            }

            // Same layout as the DO row but display only, with no mouse handlers.
            for (byte i = 0; i < DITotalCH; i++)
            {
                DI[i] = new PictureBox();
                DI[i].Image = DI_ImgLEDList.Images[(byte)ImgList.LED_Black];
                if (i < 8)
                    DI[i].Location = new Point(65 + (91 * i), 17);
                else
                    DI[i].Location = new Point(65 + (91 * (i - 8)), 52);
                DI[i].Size = new Size(48, 24);
                DI[i].Tag = i;
                DI[i].BringToFront();
                groupBox_DI.Controls.Add(DI[i]);
            }

            // High-speed counter boxes, one per channel, 85 px apart on the top row of the Counter
            // group.
            for (byte i = 0; i < CounterTotalCH; i++)
            {
                this.COUNTER[i] = new TextBox();
                this.COUNTER[i].Enabled = true;
                this.COUNTER[i].Location = new Point(68 + (85 * i), 20);
                this.COUNTER[i].Name = "CountBox" + i;
                this.COUNTER[i].Size = new Size(70, 24);
                this.COUNTER[i].TabIndex = i;
                this.COUNTER[i].BringToFront();
                groupBox_CNT.Controls.Add(this.COUNTER[i]);
            }

            // Checkboxes start checked, so both clear buttons clear every channel unless the user
            // unticks some; their order becomes the bit order in ConvertToByte.
            for (byte i = 0; i < CounterTotalCH; i++)
            {
                this.CHKBOX[i] = new CheckBox();
                this.CHKBOX[i].AutoSize = true;
                this.CHKBOX[i].Checked = true;
                this.CHKBOX[i].Location = new Point(68 + (85 * i), 91);
                this.CHKBOX[i].Name = "CheckBox" + i;
                this.CHKBOX[i].Size = new Size(16, 16);
                this.CHKBOX[i].TabIndex = i;
                this.CHKBOX[i].UseVisualStyleBackColor = true;
                groupBox_CNT.Controls.Add(this.CHKBOX[i]);
            }

            // Low-speed counter boxes on a second row at y = 57, same horizontal spacing as the
            // high-speed row.
            for (byte i = 0; i < CounterTotalCH; i++)
            {
                this.COUNTER_L[i] = new TextBox();
                this.COUNTER_L[i].Enabled = true;
                this.COUNTER_L[i].Location = new Point(68 + (85 * i), 57);
                this.COUNTER_L[i].Name = "CountBox" + i;
                this.COUNTER_L[i].Size = new Size(70, 24);
                this.COUNTER_L[i].TabIndex = i;
                this.COUNTER_L[i].BringToFront();
                groupBox_CNT.Controls.Add(this.COUNTER_L[i]);
            }

            // Differs from the designer value of 1000, so ValueChanged fires and sets the poll
            // timer interval to 500 ms.
            numPollInterval.Value = 500;
            timerConnect.Enabled = true;            
            // Background thread so it does not keep the process alive after the form closes.
            Thread_CntToTCP = new System.Threading.Thread(new System.Threading.ThreadStart(ConnectToTCP));
            Thread_CntToTCP.IsBackground = true;
            Thread_CntToTCP.Start();
        }

        private void timerConnect_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Stores the hovered LED's channel and shows a hand cursor; groupBox_DO_MouseMove restores
        /// the default cursor when the mouse leaves the LEDs.
        /// </summary>
        protected void DOPB_MouseMove(object sender, EventArgs e)
        {
            PictureBox SentBox = (PictureBox)sender;
            DOPB_NowTag = Convert.ToInt16(SentBox.Tag);
            Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Toggles one coil with Modbus function 0x05 (write single coil). It reads the current bit
        /// from DOValue, sends the opposite state and does not read the reply here, so the reply
        /// stays in the socket for the next GetRes call, where no branch matches function 0x05.
        /// </summary>
        protected void DOPB_Click(object sender, EventArgs e)
        {
            byte SendCount = 0;
            byte ReqCode = 0;
            byte Dataval = 0;
            byte[] DataBuffer = new byte[255];
            byte[] HeaderBuffer = new byte[8];            
            // Stopping the poll timer keeps its request/reply pair from mixing with this one on
            // the shared socket; the UI thread then sleeps half a second before sending.
            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            System.Threading.Thread.Sleep(500);
            if (TCPSoc.bConnected == false)
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                Array.Clear(DataBuffer, 0, 255);
                SendCount = 6;
                ReqCode = 0x05;
                // Example: DOValue[0] = 0x04 and tag 2 gives bit 1, so the coil is currently on
                // and 0x00 (off) is sent.
                if (DOPB_NowTag < 8)
                {
                    // Per the Modbus standard, 0xFF00 in the value field sets a coil on and 0x0000
                    // sets it off.
                    if (((DOValue[0] >> DOPB_NowTag) & 0x01) != 1)
                        Dataval = 0xFF;
                    else
                        Dataval = 0x00;
                }
                else
                {
                    if (((DOValue[1] >> DOPB_NowTag - 8) & 0x01) != 1)
                        Dataval = 0xFF;
                    else
                        Dataval = 0x00;
                }

                // MBAP header: transaction id 0, protocol id 0, then the length of the bytes that
                // follow it (unit id plus PDU), here 6.
                HeaderBuffer[0] = 0x00;
                HeaderBuffer[1] = 0x00;
                HeaderBuffer[2] = 0x00;
                HeaderBuffer[3] = 0x00;
                HeaderBuffer[4] = 0x00;
                HeaderBuffer[5] = SendCount;
                // Unit id comes from DevicePar; every reply check in GetRes compares byte 6
                // against the same value.
                DataBuffer[0] = DP.NetID[0];
                DataBuffer[1] = ReqCode;
                // Coil address is the zero-based channel, big-endian.
                DataBuffer[2] = Convert.ToByte(((DOPB_NowTag & 0xFFFF) >> 8) & 0xFF);
                DataBuffer[3] = Convert.ToByte(DOPB_NowTag & 0xFF);
                DataBuffer[4] = Dataval;
                DataBuffer[5] = 0x00;
                // Only the first 6 header bytes and SendCount data bytes are copied, so the frame
                // is 12 bytes.
                TCPSoc.SendBufer = new byte[6 + SendCount];
                Array.Copy(HeaderBuffer, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(DataBuffer, 0, TCPSoc.SendBufer, 6, SendCount);
                try
                {
                    TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                }
                catch
                {
                    PutMeesageToLog("Digital Output Error !");
                }
            }
            // Polling resumes whether or not the send succeeded or the socket was connected.
            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }

        /// <summary>
        /// Teardown shared with the Exit button: stops GetRes and polling, closes the socket and
        /// aborts the reconnect thread so it cannot reopen the connection.
        /// </summary>
        private void formDiagnostic_2060_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Set first so a GetRes call still in progress on a later tick returns without
            // touching the socket being closed.
            ExitGetResLoop = 1;
            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;            
            if (TCPSoc.bConnected)
            {
                try
                {
                    // Any failure during shutdown is swallowed and the socket is still marked
                    // disconnected.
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
            // The thread is aborted only if it is still looping; it ends on its own once
            // TCP_connection throws.
            if (Thread_CntToTCP != null)
            {
                if (Thread_CntToTCP.IsAlive)
                    Thread_CntToTCP.Abort();
            }
        }

        /// <summary>
        /// Builds and sends a 12-byte Modbus read request for function 0x01, 0x02 or 0x04; any
        /// other code sends nothing. It does not read the reply; callers follow with GetRes.
        /// </summary>
        private void SendModbusReqCMD(byte FC, byte RefNum, byte Count)
        {
            byte[] HeaderBuffer = new byte[6];
            byte[] DataBuffer = new byte[8];
            byte ModbusDATALen = 6;            
            // Replaced with a 12-byte array in each handled case, so this 255-byte array is only
            // what remains for an unhandled code.
            TCPSoc.SendBufer = new byte[255];
            switch (FC)
            {
                // The three cases differ only in the function code placed in DataBuffer[1].
                case 0x01:
                    HeaderBuffer[0] = 0x00;
                    HeaderBuffer[1] = 0x00;
                    HeaderBuffer[2] = 0x00;
                    HeaderBuffer[3] = 0x00;
                    HeaderBuffer[4] = 0x00;
                    HeaderBuffer[5] = ModbusDATALen;
                    DataBuffer[0] = DP.NetID[0];
                    DataBuffer[1] = FC;
                    // RefNum and Count are bytes, so the high bytes are always 0; for example
                    // RefNum 50 and Count 36 encode as 00 32 00 24.
                    DataBuffer[2] = Convert.ToByte((RefNum >> 8) & 0xFF);
                    DataBuffer[3] = Convert.ToByte(RefNum & 0xFF);
                    DataBuffer[4] = Convert.ToByte((Count >> 8) & 0xFF);
                    DataBuffer[5] = Convert.ToByte(Count & 0xFF);
                    TCPSoc.SendBufer = new byte[12];
                    Array.Copy(HeaderBuffer, 0, TCPSoc.SendBufer, 0, 6);
                    Array.Copy(DataBuffer, 0, TCPSoc.SendBufer, 6, 6);
                    try
                    {
                        TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                    }
                    catch 
                    {
                        // A failed send counts toward the same error limit that GetRes uses to
                        // mark the socket disconnected.
                        ReadERIndex++;
                    }
                    break;
                case 0x02:
                    HeaderBuffer[0] = 0x00;
                    HeaderBuffer[1] = 0x00;
                    HeaderBuffer[2] = 0x00;
                    HeaderBuffer[3] = 0x00;
                    HeaderBuffer[4] = 0x00;
                    HeaderBuffer[5] = ModbusDATALen;
                    DataBuffer[0] = DP.NetID[0];
                    DataBuffer[1] = FC;
                    DataBuffer[2] = Convert.ToByte((RefNum >> 8) & 0xFF);
                    DataBuffer[3] = Convert.ToByte(RefNum & 0xFF);
                    DataBuffer[4] = Convert.ToByte((Count >> 8) & 0xFF);
                    DataBuffer[5] = Convert.ToByte(Count & 0xFF);
                    TCPSoc.SendBufer = new byte[12];
                    Array.Copy(HeaderBuffer, 0, TCPSoc.SendBufer, 0, 6);
                    Array.Copy(DataBuffer, 0, TCPSoc.SendBufer, 6, 6);
                    try
                    {
                        TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                    }
                    catch
                    {
                        ReadERIndex++;
                    }
                    break;
                 case 0x04:
                    HeaderBuffer[0] = 0x00;
                    HeaderBuffer[1] = 0x00;
                    HeaderBuffer[2] = 0x00;
                    HeaderBuffer[3] = 0x00;
                    HeaderBuffer[4] = 0x00;
                    HeaderBuffer[5] = ModbusDATALen;
                    DataBuffer[0] = DP.NetID[0];
                    DataBuffer[1] = FC;
                    DataBuffer[2] = Convert.ToByte((RefNum >> 8) & 0xFF);
                    DataBuffer[3] = Convert.ToByte(RefNum & 0xFF);
                    DataBuffer[4] = Convert.ToByte((Count >> 8) & 0xFF);
                    DataBuffer[5] = Convert.ToByte(Count & 0xFF);
                    TCPSoc.SendBufer = new byte[12];
                    Array.Copy(HeaderBuffer, 0, TCPSoc.SendBufer, 0, 6);
                    Array.Copy(DataBuffer, 0, TCPSoc.SendBufer, 6, 6);
                    try
                    {
                        TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                    }
                    catch
                    {
                        ReadERIndex++;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Sends one poll request per tick in the order inputs, coils, counters, then blocks on
        /// GetRes for up to the one-second receive timeout. Nothing is sent while disconnected,
        /// which leaves RefreshFlag where it was.
        /// </summary>
        private void timerReqCmd_Tick(object sender, EventArgs e)
        {
            if (TCPSoc.bConnected)
            {
                // Cycling means each data set refreshes once every three ticks: at 500 ms that is
                // every 1.5 s.
                switch (RefreshFlag)
                {
                    case 0:
                        SendModbusReqCMD(0x02, 0, DITotalCH);
                        RefreshFlag = 1;
                        TxCnt++;
                        break;
                    case 1:
                        SendModbusReqCMD(0x01, 0, DOTotalCH);
                        RefreshFlag = 2;
                        TxCnt++;
                        break;
                    case 2:
                        // Reads 36 input registers (72 bytes) from register 50, which GetRes
                        // splits into high-speed counters at reply offset 9 and low-speed counters
                        // 40 bytes further on.
                        SendModbusReqCMD(0x04, 50, 36);
                        RefreshFlag = 0;
                        TxCnt++;
                        break;
                    default:
                        RefreshFlag = 0;
                        break;
                }
                // Reads the reply on the UI thread right after sending, so each tick has at most
                // one request outstanding.
                GetRes();
            }
        }

        /// <summary>
        /// The designer limits the value to 100 to 5000 ms, so the conversion always fits the
        /// timer's interval.
        /// </summary>
        private void numPollInterval_ValueChanged(object sender, EventArgs e)
        {
            timerReqCmd.Interval = Convert.ToInt32(numPollInterval.Value);
        }

        /// <summary>
        /// Tests one bit; GetBit(0x05, 2) is true because 0x05 &amp; 0x04 is non-zero.
        /// </summary>
        private static bool GetBit(byte b, int bitNumber)
        {
            return (b & (1 << bitNumber)) != 0;
        }

        /// <summary>
        /// Paints the latest received values every second, independent of the poll rate. While
        /// DOImageFlag is 1 or 2, the DO LEDs show a stored configuration in yellow instead of the
        /// live coils, for the two seconds until timerDOFlagReset clears the flag.
        /// </summary>
        private void timerRefreshDataValue_Tick(object sender, EventArgs e)
        {
            switch (DOImageFlag)
            {
                case 0:
                    RefreshDOValue();
                    break;
                case 1:
                    RefreshDOConfigValue(DP.DO_PWROnValue[0], DP.DO_PWROnValue[1]);
                    DOStatus.Text = "Power On Value";
                    DOStatus.Visible = true;
                    break;
                case 2:
                    RefreshDOConfigValue(DP.DO_SafeValue[0], DP.DO_SafeValue[1]);
                    DOStatus.Text = "Safe Value";
                    DOStatus.Visible = true;
                    break;
            }
            // DI and counter displays always show live data, whatever the DO mode.
            RefreshDIValue();
            RefreshCounterValue();
        }

        /// <summary>
        /// Lit red when the coil bit is 1. Example: DOValue[0] = 0x21 lights channels 0 and 5.
        /// </summary>
        private void RefreshDOValue()
        {            
            for (int i = 0; i < DOTotalCH; i++)
            {
                if (i < 8)
                {
                    if (((this.DOValue[0] >> i) & 0x01) != 1)
                        DO[i].Image = DO_ImgLEDList.Images[(byte)ImgList.LED_Black];
                    else
                        DO[i].Image = DO_ImgLEDList.Images[(byte)ImgList.LED_Red];
                }
                else
                {
                    if (((this.DOValue[1] >> i - 8) & 0x01) != 1)
                        DO[i].Image = DO_ImgLEDList.Images[(byte)ImgList.LED_Black];
                    else
                        DO[i].Image = DO_ImgLEDList.Images[(byte)ImgList.LED_Red];
                }
            }
        }

        /// <summary>
        /// Same bit mapping as RefreshDOValue, with green for an active input.
        /// </summary>
        private void RefreshDIValue()
        {            
            for (int i = 0; i < DITotalCH; i++)
            {
                if (i < 8)
                {
                    if (((this.DIValue[0] >> i) & 0x01) != 1)
                        DI[i].Image = DI_ImgLEDList.Images[(byte)ImgList.LED_Black];
                    else
                        DI[i].Image = DI_ImgLEDList.Images[(byte)ImgList.LED_Green];
                }
                else
                {
                    if (((this.DIValue[1] >> i - 8) & 0x01) != 1)
                        DI[i].Image = DI_ImgLEDList.Images[(byte)ImgList.LED_Black];
                    else
                        DI[i].Image = DI_ImgLEDList.Images[(byte)ImgList.LED_Green];
                }
            }
        }

        /// <summary>
        /// Builds each 32-bit count from two 16-bit registers, the second register supplying the
        /// high word. Example: raw bytes [0]=0x00, [1]=0x10, [2]=0x00, [3]=0x01 give (1 &lt;&lt;
        /// 16) + 0x10 = 65552.
        /// </summary>
        private void RefreshCounterValue()
        {
            UInt32 CounterNumber;
            for (int i = 0; i < CounterTotalCH; i++)
            {
                // The uint cast on the top byte keeps the shift unsigned, so counts of 2^31 and
                // above convert without going negative.
                CounterNumber = Convert.ToUInt32(((uint)CounterValue[i, 2] << 24) + (CounterValue[i, 3] << 16) + (CounterValue[i,0] << 8) + CounterValue[i, 1]);
                COUNTER[i].Text = CounterNumber.ToString();

                // Low-speed values use the same byte order as the high-speed ones.
                CounterNumber = Convert.ToUInt32(((uint)CounterValue_L[i, 2] << 24) + (CounterValue_L[i, 3] << 16) + (CounterValue_L[i, 0] << 8) + CounterValue_L[i, 1]);
                COUNTER_L[i].Text = CounterNumber.ToString();
            }
        }

        /// <summary>
        /// Shows a stored DO bit pattern in yellow; bValueL covers channels 0 to 7 and bValueH
        /// covers 8 and up.
        /// </summary>
        private void RefreshDOConfigValue(byte bValueL, byte bValueH)
        {
            for (int i = 0; i < DOTotalCH; i++)
            {
                if (i < 8)
                {
                    if (((bValueL >> i) & 0x01) != 1)
                        DO[i].Image = DO_ImgLEDList.Images[(byte)ImgList.LED_Black];
                    else
                        DO[i].Image = DO_ImgLEDList.Images[(byte)ImgList.LED_Yellow];
                }
                else
                {
                    if (((bValueH >> i - 8) & 0x01) != 1)
                        DO[i].Image = DO_ImgLEDList.Images[(byte)ImgList.LED_Black];
                    else
                        DO[i].Image = DO_ImgLEDList.Images[(byte)ImgList.LED_Yellow];
                }
            }
        }

        /// <summary>
        /// Opens the network configuration dialog modally on the shared socket with polling and
        /// display refresh paused, and restarts both when it closes.
        /// </summary>
        private void btnConfig_Click(object sender, EventArgs e)
        {
            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            timerRefreshDataValue.Enabled = false;
            // Cleared before the dialog opens; NetworkConfig receives the same TCPSocket and can
            // read the flag.
            TCPSoc.DirectConfig = false;            
            Diagnostic_NetworkConfig = new NetworkConfig(_ipAddress, DP, TCPSoc);
            Diagnostic_NetworkConfig.Text = "WF-2060 NetworkConfig (" + _ipAddress + ")";
            Diagnostic_NetworkConfig.ShowDialog();

            // Restarted however the dialog was closed.
            timerReqCmd.Start();
            timerReqCmd.Enabled = true;            
            timerRefreshDataValue.Enabled = true;
        }

        /// <summary>
        /// Reconnect loop run on the background thread: once a second it calls TCP_connection if
        /// the socket is marked disconnected, which includes after GetRes gives up after repeated
        /// read errors.
        /// </summary>
        private void ConnectToTCP()
        {
            // Marks the loop so the runtime treats an abort on this thread as affecting shared
            // state.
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
                    // Any exception from the connect attempt ends the loop and the thread, so no
                    // further reconnects happen for this form.
                    break;
                }
                System.Threading.Thread.Sleep(1000);
            }
            System.Threading.Thread.EndCriticalRegion();
        }

        /// <summary>
        /// Sets a control's text from any thread; off the UI thread it calls itself again through
        /// Invoke, so the assignment always runs on the UI thread.
        /// </summary>
        private void ThreadUI(string Str, Control ctl)
        {
            if (this.InvokeRequired)
            {
                UICallBack CallBack = new UICallBack(ThreadUI);
                this.Invoke(CallBack, new Object[] { Str, ctl });
            }
            else
            {
                ctl.Text = Str;
            }
        }            

        /// <summary>
        /// Writes one holding register with function 0x10 and waits synchronously for the reply.
        /// Only the unit id and function code of the reply are checked.
        /// </summary>
        private void SendConfirmCMD(byte RefNum, ushort Value)
        {
	        byte SendCount=0;
	        byte[] DataBuffer = new byte[255];
            byte[] HeaderBuffer = new byte[8];
	        ushort SendOK = 0;

	        Array.Clear(DataBuffer,0,255);
	        // Nine bytes after the header: unit id, function, address (2), quantity (2), byte
	        // count, value (2).
	        SendCount = 9;
            DataBuffer[0] = DP.NetID[0];
            DataBuffer[1] = 0x10;
			DataBuffer[2] = Convert.ToByte((RefNum >> 8) & 0xFF);
            DataBuffer[3] = Convert.ToByte(RefNum & 0xFF);
            DataBuffer[4] = 0x00;
            DataBuffer[5] = 0x01;
            // Quantity is 1 register, so the byte count is 2 and Value is sent big-endian: 0x1234
            // goes out as 12 34.
            DataBuffer[6] = 0x02;
            DataBuffer[7] = Convert.ToByte((Value >> 8) & 0xFF);
            DataBuffer[8] = Convert.ToByte(Value&0xFF);
	
            // The request is built before this check, but nothing is sent while disconnected.
            if(TCPSoc.bConnected==false)
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
                return;
            }

            HeaderBuffer[0] = 0x00;
            HeaderBuffer[1] = 0x00;
            HeaderBuffer[2] = 0x00;
            HeaderBuffer[3] = 0x00;
            HeaderBuffer[4] = 0x00;
            HeaderBuffer[5] = SendCount;
            TCPSoc.SendBufer = new byte [6 + SendCount];
            Array.Copy(HeaderBuffer, 0, TCPSoc.SendBufer, 0, 6);
            Array.Copy(DataBuffer, 0, TCPSoc.SendBufer, 6, SendCount);
            try
            {
                TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                SendOK = 1;
            }
	        catch
	        {
                SendOK = 0;
	        }

            if (SendOK == 0)
            {
                PutMeesageToLog("Configuration Error !");
                return;
            }
            // The receive uses the socket's current ReceiveTimeout; GetRes sets it to 1000 ms, so
            // later calls wait at most that long.
            TCPSoc.ReceiveBufer = new byte[256];
            try
            {
                TCPSoc.TcpSocket.Receive(TCPSoc.ReceiveBufer);
                // A reply whose unit id or function code differs, such as an exception reply, is
                // logged as an error.
                if ((TCPSoc.ReceiveBufer[6] != DP.NetID[0]) || (TCPSoc.ReceiveBufer[7] != 0x10))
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
        /// Refreshes the title once a second with the address and the connection flag maintained by
        /// ConnectToTCP and GetRes.
        /// </summary>
        private void timerRefreshCNTStatus_Tick(object sender, EventArgs e)
        {
            if (TCPSoc.bConnected)
                this.Text = "WF-2060 Diagnostic (" + _ipAddress + ") - Connect";
            else
                this.Text = "WF-2060 Diagnostic (" + _ipAddress + ") - Disconnect";
        }

        /// <summary>
        /// Appends a timestamped line and scrolls to it. Any exception is swallowed, so logging
        /// never interrupts the caller.
        /// </summary>
        private void PutMeesageToLog(string i_szLog)
        {
            try
            {
                // Caps the list by clearing it once it reaches 100 entries, so the 100th message
                // is followed by a list holding only the new line.
                if (lbLog.Items.Count >= 100)
                    lbLog.Items.Clear();
                lbLog.Items.Add(DateTime.Now.ToString() + " : " + i_szLog);
                // Selecting the last item scrolls the list box to the newest message.
                lbLog.SelectedIndex = lbLog.Items.Count - 1;
            }
            catch
            {

            }
        }

        private void LogClr_Click(object sender, EventArgs e)
        {
            lbLog.Items.Clear();
        }

        /// <summary>
        /// Maps the reported value onto the three LEDs, with fewer lit as the value rises: 0 lights
        /// none, 1 to 40 three, 41 to 60 two, 61 to 80 one, above 80 none. Example: 55 lights
        /// yellow and red.
        /// </summary>
        private void DisplayRSSI(byte RSSIval)
        {
            txtRSSI.Text = RSSIval.ToString();
            if (RSSIval == 0)
            {
                RSSI[0].Image = RSSI_ImgLEDList.Images[(byte)ImgList.LED_Black];
                RSSI[1].Image = RSSI_ImgLEDList.Images[(byte)ImgList.LED_Black];
                RSSI[2].Image = RSSI_ImgLEDList.Images[(byte)ImgList.LED_Black];
            }
            else if (RSSIval > 0 && RSSIval <= 40)
            {
                // 1 to 40: all three LEDs lit.
                RSSI[0].Image = RSSI_ImgLEDList.Images[(byte)ImgList.LED_Green];
                RSSI[1].Image = RSSI_ImgLEDList.Images[(byte)ImgList.LED_Yellow];
                RSSI[2].Image = RSSI_ImgLEDList.Images[(byte)ImgList.LED_Red];
            }
            else if (RSSIval > 40 && RSSIval <= 60)
            {
                // 41 to 60: two LEDs lit.
                RSSI[0].Image = RSSI_ImgLEDList.Images[(byte)ImgList.LED_Black];
                RSSI[1].Image = RSSI_ImgLEDList.Images[(byte)ImgList.LED_Yellow];
                RSSI[2].Image = RSSI_ImgLEDList.Images[(byte)ImgList.LED_Red];
            }
            else if (RSSIval > 60 && RSSIval <= 80)
            {
                // 61 to 80: only the red LED lit.
                RSSI[0].Image = RSSI_ImgLEDList.Images[(byte)ImgList.LED_Black];
                RSSI[1].Image = RSSI_ImgLEDList.Images[(byte)ImgList.LED_Black];
                RSSI[2].Image = RSSI_ImgLEDList.Images[(byte)ImgList.LED_Red];
            }
            else if (RSSIval > 80)
            {
                // Above 80 every LED is black, the same as for 0; the text box still shows the
                // number.
                RSSI[0].Image = RSSI_ImgLEDList.Images[(byte)ImgList.LED_Black];
                RSSI[1].Image = RSSI_ImgLEDList.Images[(byte)ImgList.LED_Black];
                RSSI[2].Image = RSSI_ImgLEDList.Images[(byte)ImgList.LED_Black];
            }
        }

        /// <summary>
        /// Reads one holding register at 0xF6 with function 0x03 and parses it through GetRes. The
        /// two-byte reply matches GetRes's RSSI branch, which shows the low byte.
        /// </summary>
        private void btnGetRSSI_Click(object sender, EventArgs e)
        {
            byte SendCount = 0;
            byte[] DataBuffer = new byte[255];
            byte[] HeaderBuffer = new byte[8];
            ushort TxOk = 0;
            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            System.Threading.Thread.Sleep(500);
            Array.Clear(DataBuffer, 0, 255);
            SendCount = 6;
            DataBuffer[0] = DP.NetID[0];
            DataBuffer[1] = 0x03;   //TCP MODBUS Function Code
            DataBuffer[2] = 0x00;
            DataBuffer[3] = 0xF6;   // TCP Modbus Reference Number
            DataBuffer[4] = 0x00;
            DataBuffer[5] = 0x01;  // TCP Modbus Length

            if (TCPSoc.bConnected == false)
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                HeaderBuffer[0] = 0x00;
                HeaderBuffer[1] = 0x00;
                HeaderBuffer[2] = 0x00;
                HeaderBuffer[3] = 0x00;
                HeaderBuffer[4] = 0x00;
                HeaderBuffer[5] = SendCount;
                TCPSoc.SendBufer = new byte[6 + SendCount];
                Array.Copy(HeaderBuffer, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(DataBuffer, 0, TCPSoc.SendBufer, 6, SendCount);
                try
                {
                    TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                    TxOk = 1;
                }
                catch
                {
                    TxOk = 0;
                }

                // A failed send is logged; on success the reply is read at once while polling is
                // still stopped.
                if (TxOk == 0)
                {
                    PutMeesageToLog("Configuration Error !");
                }
                else
                {
                    GetRes();
                }
            }
            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }

        /// <summary>
        /// Packs six checkbox bits into one byte, bit i from element i. Example: only boxes 0 and 2
        /// checked gives 0b00000101 = 5. Bits 6 and 7 are always 0.
        /// </summary>
        private byte ConvertToByte(BitArray bits)
        {
            // Any length other than DITotalCH throws; the clear handlers always pass six bits.
            if (bits.Count != DITotalCH)
            {
                throw new ArgumentException("bits");
            }
            byte[] bytes = new byte[1];
            // BitArray.CopyTo puts element 0 in the least significant bit of the first byte.
            bits.CopyTo(bytes, 0);
            return bytes[0];
        }

        /// <summary>
        /// Restores the default cursor when the mouse is over the group box but off the LEDs,
        /// undoing the hand cursor from DOPB_MouseMove.
        /// </summary>
        private void groupBox_DO_MouseMove(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Saves the coil state currently received as the module's power-on value. It first writes
        /// the enable flag and the two DO bytes to registers from 0xCD, then writes a second,
        /// commit register at 0xFF. The log reports success when GetRes sees the reply to that
        /// second write.
        /// </summary>
        private void btnSetPOValue_Click(object sender, EventArgs e)
        {
            byte SendCount = 0;
            byte ReqCode = 0;           
            byte[] DataBuffer = new byte[255];
            byte[] HeaderBuffer = new byte[8];            
            bool SentOK = true;
            // Polling is stopped for the whole two-write exchange, so each GetRes here reads the
            // reply to the request just sent.
            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            System.Threading.Thread.Sleep(500);
            if (TCPSoc.bConnected == false)
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                // Also stored in DP, which the dialogs and the DO display share.
                if (cbSetPOValue.Checked)
                    DP.DO_PWROnValFlag[0] = 1;
                else
                    DP.DO_PWROnValFlag[0] = 0;

                // The live coil bits become the stored value, so the user sets the coils first and
                // then presses Set.
                DP.DO_PWROnValue[0] = this.DOValue[0];
                DP.DO_PWROnValue[1] = this.DOValue[1];
                Array.Clear(DataBuffer, 0, 255);
                // 11 data bytes: 7 of unit id, function, address, quantity and byte count, plus 4
                // payload bytes. That gives (11 - 7) / 2 = 2 registers and a byte count of 4.
                SendCount = 11;
                ReqCode = 0x10;
                HeaderBuffer[0] = 0x00;
                HeaderBuffer[1] = 0x00;
                HeaderBuffer[2] = 0x00;
                HeaderBuffer[3] = 0x00;
                HeaderBuffer[4] = 0x00;
                HeaderBuffer[5] = SendCount;
                DataBuffer[0] = DP.NetID[0];
                DataBuffer[1] = ReqCode;
                DataBuffer[2] = 0x00;
                DataBuffer[3] = 0xCD;                
                DataBuffer[4] = 0x00;
                // Payload registers: 0x00 and the flag, then the low and high DO bytes.
                DataBuffer[5] = Convert.ToByte((SendCount - 7 )/ 2);
                DataBuffer[6] = Convert.ToByte(SendCount - 7);
                DataBuffer[7] = 0x00;                
                DataBuffer[8] = DP.DO_PWROnValFlag[0];
                DataBuffer[9] = DP.DO_PWROnValue[0];
                DataBuffer[10] = DP.DO_PWROnValue[1];
                TCPSoc.SendBufer = new byte[6 + SendCount];
                Array.Copy(HeaderBuffer, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(DataBuffer, 0, TCPSoc.SendBufer, 6, SendCount);
                try
                {
                    TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                }
                catch
                {
                    PutMeesageToLog("Config Power On Value Error !");
                    SentOK = false;
                }
                // The commit write goes out only after the first write was sent and its reply
                // read.
                if (SentOK)
                {
                    // Reads the reply to the 0xCD write; its address byte is 0xCD, not 0xFF, so no
                    // success message is logged for it.
                    GetRes();
                    Array.Clear(DataBuffer, 0, 255);
                    // Nine bytes again gives (9 - 7) / 2 = 1 register with a byte count of 2.
                    SendCount = 9;
                    ReqCode = 0x10;
                    HeaderBuffer[0] = 0x00;
                    HeaderBuffer[1] = 0x00;
                    HeaderBuffer[2] = 0x00;
                    HeaderBuffer[3] = 0x00;
                    HeaderBuffer[4] = 0x00;
                    HeaderBuffer[5] = SendCount;
                    DataBuffer[0] = DP.NetID[0];
                    DataBuffer[1] = ReqCode;
                    DataBuffer[2] = 0x00;
                    DataBuffer[3] = 0xFF;   
                    DataBuffer[4] = 0x00;
                    DataBuffer[5] = Convert.ToByte((SendCount - 7) / 2);
                    DataBuffer[6] = Convert.ToByte(SendCount - 7);
                    DataBuffer[7] = 0x50;                //P
                    DataBuffer[8] = 0x48;                //H
                    TCPSoc.SendBufer = new byte[6 + SendCount];
                    Array.Copy(HeaderBuffer, 0, TCPSoc.SendBufer, 0, 6);
                    Array.Copy(DataBuffer, 0, TCPSoc.SendBufer, 6, SendCount);
                    try
                    {
                        TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                        // Set only after a successful send, so the 0xFF write reply read next logs
                        // "Config Power On Value OK".
                        SetDOType = 1;
                    }
                    catch
                    {
                        PutMeesageToLog("Config Power On Value Error !");
                        SentOK = false;
                    }
                    if (SentOK)
                        GetRes();
                }
            }            
            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }

        /// <summary>
        /// Same two-step write as btnSetSValue's power-on counterpart, for the safe value at 0xCF.
        /// The data also carries the active time from nUDTimeout, and the commit register at 0xFF
        /// gets a different pair of bytes.
        /// </summary>
        private void btnSetSValue_Click(object sender, EventArgs e)
        {
            byte SendCount = 0;
            byte ReqCode = 0;           
            byte[] DataBuffer = new byte[255];
            byte[] HeaderBuffer = new byte[8];
            int Timeout = 0;
            bool SentOK = true;
            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            System.Threading.Thread.Sleep(500);
            if (TCPSoc.bConnected == false)
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                if (cbSetSValue.Checked)
                    DP.DO_SafeValFlag[0] = 1;
                else
                    DP.DO_SafeValFlag[0] = 0;

                DP.DO_SafeValue[0] = this.DOValue[0];
                DP.DO_SafeValue[1] = this.DOValue[1];
                // The designer limits the value to 1000 to 25000 ms, so it always fits the two
                // bytes sent below.
                Timeout = Convert.ToInt32(nUDTimeout.Value);
                Array.Clear(DataBuffer, 0, 255);
                // 13 data bytes give (13 - 7) / 2 = 3 registers and a byte count of 6: flag, DO
                // low and high bytes, and the timeout.
                SendCount = 13;
                ReqCode = 0x10;
                HeaderBuffer[0] = 0x00;
                HeaderBuffer[1] = 0x00;
                HeaderBuffer[2] = 0x00;
                HeaderBuffer[3] = 0x00;
                HeaderBuffer[4] = 0x00;
                HeaderBuffer[5] = SendCount;
                DataBuffer[0] = DP.NetID[0];
                DataBuffer[1] = ReqCode;
                DataBuffer[2] = 0x00;
                DataBuffer[3] = 0xCF;                         
                DataBuffer[4] = 0x00;
                DataBuffer[5] = Convert.ToByte((SendCount - 7) / 2);
                DataBuffer[6] = Convert.ToByte(SendCount - 7);

                DataBuffer[7] = 0x00;                
                DataBuffer[8] = DP.DO_SafeValFlag[0];
                DataBuffer[9] = DP.DO_SafeValue[0];
                DataBuffer[10] = DP.DO_SafeValue[1];
                // Timeout is sent big-endian: 2500 ms becomes 0x09 0xC4.
                DataBuffer[11] = Convert.ToByte((Timeout >> 8) & 0xFF);
                DataBuffer[12] = Convert.ToByte(Timeout & 0xFF);
                TCPSoc.SendBufer = new byte[6 + SendCount];
                Array.Copy(HeaderBuffer, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(DataBuffer, 0, TCPSoc.SendBufer, 6, SendCount);               
                try
                {
                    TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                }
                catch
                {
                    PutMeesageToLog("Config Safe Value Error !");
                    SentOK = false;
                }
                // As in the power-on case, the commit write follows only after the first reply has
                // been read.
                if (SentOK)
                {
                    GetRes();

                    Array.Clear(DataBuffer, 0, 255);
                    SendCount = 9;
                    ReqCode = 0x10;
                    HeaderBuffer[0] = 0x00;
                    HeaderBuffer[1] = 0x00;
                    HeaderBuffer[2] = 0x00;
                    HeaderBuffer[3] = 0x00;
                    HeaderBuffer[4] = 0x00;
                    HeaderBuffer[5] = SendCount;
                    DataBuffer[0] = DP.NetID[0];
                    DataBuffer[1] = ReqCode;
                    DataBuffer[2] = 0x00;
                    DataBuffer[3] = 0xFF;
                    DataBuffer[4] = 0x00;
                    DataBuffer[5] = Convert.ToByte((SendCount - 7) / 2);
                    DataBuffer[6] = Convert.ToByte(SendCount - 7);
                    DataBuffer[7] = 0x50;                //P
                    DataBuffer[8] = 0x4A;                //J
                    TCPSoc.SendBufer = new byte[6 + SendCount];
                    Array.Copy(HeaderBuffer, 0, TCPSoc.SendBufer, 0, 6);
                    Array.Copy(DataBuffer, 0, TCPSoc.SendBufer, 6, SendCount);
                    try
                    {
                        TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                        // Makes GetRes log "Config Safe Value OK" when it sees the reply to this
                        // 0xFF write.
                        SetDOType = 2;
                    }
                    catch
                    {
                        PutMeesageToLog("Config Safe Value Error !");
                        SentOK = false;
                    }
                    if (SentOK)
                        GetRes();
                }
            }            
            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }

        /// <summary>
        /// Reads two holding registers at 0xCD with function 0x03. The four-byte reply hits
        /// GetRes's power-on branch, which updates DP and the checkbox and shows the stored pattern
        /// in yellow for about two seconds.
        /// </summary>
        private void btnGetPOValue_Click(object sender, EventArgs e)
        {
            byte SendCount = 0;
            byte ReqCode = 0;           
            byte[] DataBuffer = new byte[255];
            byte[] HeaderBuffer = new byte[8];         
            bool SentOK = true;
            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            System.Threading.Thread.Sleep(500);
            if (TCPSoc.bConnected == false)
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                Array.Clear(DataBuffer, 0, 255);
                SendCount = 6;
                ReqCode = 0x03;
                HeaderBuffer[0] = 0x00;
                HeaderBuffer[1] = 0x00;
                HeaderBuffer[2] = 0x00;
                HeaderBuffer[3] = 0x00;
                HeaderBuffer[4] = 0x00;
                HeaderBuffer[5] = SendCount;
                DataBuffer[0] = DP.NetID[0];
                DataBuffer[1] = ReqCode;
                DataBuffer[2] = 0x00;
                DataBuffer[3] = 0xCD;                 
                DataBuffer[4] = 0x00;
                // Two registers, so the reply byte count is 4; GetRes tells it apart from the RSSI
                // (2) and safe value (6) replies by this count.
                DataBuffer[5] = 0x02;
                TCPSoc.SendBufer = new byte[6 + SendCount];
                Array.Copy(HeaderBuffer, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(DataBuffer, 0, TCPSoc.SendBufer, 6, SendCount);               
                try
                {
                    TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                }
                catch
                {
                    PutMeesageToLog("Get Power On Value Error !");
                    SentOK = false;
                }
                // The reply is read only if the request went out.
                if (SentOK)
                    GetRes();
            }
            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }

        /// <summary>
        /// Reads three holding registers at 0xCF. The six-byte reply hits GetRes's safe-value
        /// branch, which also loads the active time into nUDTimeout.
        /// </summary>
        private void btnGetSValue_Click(object sender, EventArgs e)
        {
            byte SendCount = 0;
            byte ReqCode = 0;            
            byte[] DataBuffer = new byte[255];
            byte[] HeaderBuffer = new byte[8];            
            bool SentOK = true;
            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            System.Threading.Thread.Sleep(500);
            if (TCPSoc.bConnected == false)
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                Array.Clear(DataBuffer, 0, 255);
                SendCount = 6;
                ReqCode = 0x03;
                HeaderBuffer[0] = 0x00;
                HeaderBuffer[1] = 0x00;
                HeaderBuffer[2] = 0x00;
                HeaderBuffer[3] = 0x00;
                HeaderBuffer[4] = 0x00;
                HeaderBuffer[5] = SendCount;
                DataBuffer[0] = DP.NetID[0];
                DataBuffer[1] = ReqCode;
                DataBuffer[2] = 0x00;
                DataBuffer[3] = 0xCF;
                DataBuffer[4] = 0x00;
                // Three registers: flag and value bytes, plus the timeout word.
                DataBuffer[5] = 0x03;
                TCPSoc.SendBufer = new byte[6 + SendCount];
                Array.Copy(HeaderBuffer, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(DataBuffer, 0, TCPSoc.SendBufer, 6, SendCount);               
                try
                {
                    TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                }
                catch
                {
                    PutMeesageToLog("Get Safe Value Error !");
                    SentOK = false;
                }
                if (SentOK)
                    GetRes();
            }
            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }

        /// <summary>
        /// One-shot, 2 s after GetRes enables it: returns the DO LEDs to the live coil state and
        /// hides the status label.
        /// </summary>
        private void timerDOFlagReset_Tick(object sender, EventArgs e)
        {   
            DOImageFlag = 0;
            DOStatus.Visible = false;
            timerDOFlagReset.Enabled = false;
        }

        /// <summary>
        /// Opens the pair connection dialog modally with polling and refresh paused, the same way
        /// as btnConfig_Click.
        /// </summary>
        private void btnPCConfig_Click(object sender, EventArgs e)
        {
            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            timerRefreshDataValue.Enabled = false;
            TCPSoc.DirectConfig = false;
            // Set before the dialog is created, so PairConnection sees this module name in the
            // shared DevicePar.
            DP.ModuleName = "WF-2060";
            Diagnostic_PairConnection = new PairConnection("192.168.255.2", DP, TCPSoc);
            Diagnostic_PairConnection.Text = "Pair Connection ";
            Diagnostic_PairConnection.ShowDialog();

            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
            timerRefreshDataValue.Enabled = true;
        }

        /// <summary>
        /// Receive-and-parse routine like GetRes, without the RSSI and configuration-read branches
        /// and without RxCnt; it applies the same error limit.
        /// </summary>
        private void timerGetRes_Tick(object sender, EventArgs e)
        {
            if (TCPSoc.bConnected)
            {
                try
                {
                    TCPSoc.ReceiveBufer = new byte[256];
                    short PackLength;
                    SocketError errorCode = SocketError.Success;                    
                    // One-second timeout so a missing reply ends as a counted read error instead
                    // of blocking indefinitely.
                    TCPSoc.TcpSocket.ReceiveTimeout = 1000;
                    PackLength = (short)TCPSoc.TcpSocket.Receive(TCPSoc.ReceiveBufer, 0, TCPSoc.ReceiveBufer.Length, SocketFlags.None, out errorCode);
                    // Zero bytes or a socket error counts as one failed read.
                    if (PackLength == 0 || errorCode != SocketError.Success)
                    {
                        ReadERIndex++;
                    }
                    else
                    {                        
                        // Reply offsets: byte 6 unit id, 7 function code, 8 byte count, data from
                        // byte 9.
                        if (TCPSoc.ReceiveBufer[6] == DP.NetID[0] && TCPSoc.ReceiveBufer[7] == 0x02 && TCPSoc.ReceiveBufer[8] == 1)
                        {
                            DIValue[0] = TCPSoc.ReceiveBufer[9];
                            ReadERIndex = 0;
                        }
                        if (TCPSoc.ReceiveBufer[6] == DP.NetID[0] && TCPSoc.ReceiveBufer[7] == 0x01 && TCPSoc.ReceiveBufer[8] == 1)
                        {
                            DOValue[0] = TCPSoc.ReceiveBufer[9];
                            ReadERIndex = 0;
                        }
                        // 72 is the byte count for the 36-register counter read.
                        if (TCPSoc.ReceiveBufer[6] == DP.NetID[0] && TCPSoc.ReceiveBufer[7] == 0x04 && TCPSoc.ReceiveBufer[8] == 72)
                        {
                            for (int i = 0; i < CounterTotalCH; i++)
                            {
                                CounterValue[i, 0] = TCPSoc.ReceiveBufer[9 + i * 4];
                                CounterValue[i, 1] = TCPSoc.ReceiveBufer[10 + i * 4];
                                CounterValue[i, 2] = TCPSoc.ReceiveBufer[11 + i * 4];
                                CounterValue[i, 3] = TCPSoc.ReceiveBufer[12 + i * 4];
                                CounterValue_L[i, 0] = TCPSoc.ReceiveBufer[9 + 40 + i * 4];
                                CounterValue_L[i, 1] = TCPSoc.ReceiveBufer[10 + 40 + i * 4];
                                CounterValue_L[i, 2] = TCPSoc.ReceiveBufer[11 + 40 + i * 4];
                                CounterValue_L[i, 3] = TCPSoc.ReceiveBufer[12 + 40 + i * 4];
                            }
                            ReadERIndex = 0;
                        }
                        // For a write reply, bytes 8 and 9 hold the start address, so byte 9 =
                        // 0xFF matches only the commit writes.
                        if (TCPSoc.ReceiveBufer[6] == DP.NetID[0] && TCPSoc.ReceiveBufer[7] == 0x10 && TCPSoc.ReceiveBufer[9] == 0xFF)
                        {
                            if (SetDOType == 1)
                            {
                                PutMeesageToLog("Config Power On Value OK");
                            }
                            else if (SetDOType == 2)
                            {
                                PutMeesageToLog("Config Safe Value OK");
                            }
                            SetDOType = 0;
                        }
                    }
                }
                catch
                {
                    ReadERIndex++;
                }
                // 21 counted failures without an intervening good reply mark the socket
                // disconnected, which lets ConnectToTCP reconnect.
                if (ReadERIndex > 20)
                {
                    TCPSoc.bConnected = false;
                    ReadERIndex = 0;
                }
            }
        }

        /// <summary>
        /// Clears the high-speed counters of the checked channels with function 0x0F (write
        /// multiple coils) at coil 0x0A. The reply is not read here, so it is left for the next
        /// GetRes call.
        /// </summary>
        private void btnClrCNT_Click(object sender, EventArgs e)
        {
            byte SendCount = 0;
            byte ReqCode = 0;
	        byte[] DataBuffer = new byte[255];
            byte[] HeaderBuffer = new byte[8];
            // The bits are taken before polling is paused; ConvertToByte throws if the array
            // length changes from six.
            bool[] boolarr ={ CHKBOX[0].Checked, CHKBOX[1].Checked, CHKBOX[2].Checked, CHKBOX[3].Checked, CHKBOX[4].Checked, CHKBOX[5].Checked };
            BitArray bits = new BitArray(boolarr);
            byte b = ConvertToByte(bits);
            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            System.Threading.Thread.Sleep(500);
            Array.Clear(DataBuffer, 0, 255);
            SendCount = 8;
            // Quantity 8 coils in 1 data byte: bits 0 to 5 come from the checkboxes and bits 6 and
            // 7 are 0.
            ReqCode = 0x0F;
            DataBuffer[0] = DP.NetID[0];
            DataBuffer[1] = ReqCode;
            DataBuffer[2] = 0x00;
            DataBuffer[3] = 0x0A;                
            DataBuffer[4] = 0x00;
            DataBuffer[5] = 0x08;
            DataBuffer[6] = 0x01;
            // Example: boxes 1 and 3 checked sends 0x0A, clearing those two channels.
            DataBuffer[7] = b;

            if (TCPSoc.bConnected == false)
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                HeaderBuffer[0] = 0x00;
                HeaderBuffer[1] = 0x00;
                HeaderBuffer[2] = 0x00;
                HeaderBuffer[3] = 0x00;
                HeaderBuffer[4] = 0x00;
                HeaderBuffer[5] = SendCount;
                TCPSoc.SendBufer = new byte[6 + SendCount];
                Array.Copy(HeaderBuffer, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(DataBuffer, 0, TCPSoc.SendBufer, 6, SendCount);
                try
                {
                    TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                }
                catch 
                 {
                        PutMeesageToLog("Clear Counter Error !");
                 }

            }
            timerReqCmd.Start();
            timerReqCmd.Enabled = true;            
        }        

        /// <summary>
        /// Same as btnClrCNT_Click, writing the same checkbox byte at coil 0x14 to clear the
        /// low-speed counters.
        /// </summary>
        private void btnClrLowCNT_Click(object sender, EventArgs e)
        {
            byte SendCount = 0;
            byte ReqCode = 0;
            byte[] DataBuffer = new byte[255];
            byte[] HeaderBuffer = new byte[8];
            bool[] boolarr = { CHKBOX[0].Checked, CHKBOX[1].Checked, CHKBOX[2].Checked, CHKBOX[3].Checked, CHKBOX[4].Checked, CHKBOX[5].Checked };
            BitArray bits = new BitArray(boolarr);
            byte b = ConvertToByte(bits);
            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            System.Threading.Thread.Sleep(500);
            Array.Clear(DataBuffer, 0, 255);
            SendCount = 8;
            ReqCode = 0x0F;
            DataBuffer[0] = DP.NetID[0];
            DataBuffer[1] = ReqCode;
            DataBuffer[2] = 0x00;
            DataBuffer[3] = 0x14;                   
            DataBuffer[4] = 0x00;
            DataBuffer[5] = 0x08;
            DataBuffer[6] = 0x01;
            DataBuffer[7] = b;

            if (TCPSoc.bConnected == false)
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                HeaderBuffer[0] = 0x00;
                HeaderBuffer[1] = 0x00;
                HeaderBuffer[2] = 0x00;
                HeaderBuffer[3] = 0x00;
                HeaderBuffer[4] = 0x00;
                HeaderBuffer[5] = SendCount;
                TCPSoc.SendBufer = new byte[6 + SendCount];
                Array.Copy(HeaderBuffer, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(DataBuffer, 0, TCPSoc.SendBufer, 6, SendCount);
                try
                {
                    TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                }
                catch
                {
                    PutMeesageToLog("Clear Counter Error !");
                }
            }
            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }

        /// <summary>
        /// Performs one blocking receive (up to one second) and dispatches the reply by unit id,
        /// function code and byte count. Each match updates a data array, DevicePar or a control.
        /// Every send path calls it right after sending, so it must run while polling is stopped or
        /// from the poll tick itself.
        /// </summary>
        private void GetRes()
        {
            // After teardown this returns before any socket access.
            if (ExitGetResLoop == 1)
                return;

            if (TCPSoc.bConnected)
            {
                // Logs the counts once per call, which at a 500 ms poll is twice a second.
                if (ShowCnt == 1)
                {
                    PutMeesageToLog("Tx=" + TxCnt.ToString() + ",Rx=" + RxCnt.ToString());
                }
                try
                {
                    TCPSoc.ReceiveBufer = new byte[256];
                    short PackLength;
                    SocketError errorCode = SocketError.Success;
                    // Setting the timeout here also sets it for SendConfirmCMD's later receives on
                    // the same socket.
                    TCPSoc.TcpSocket.ReceiveTimeout = 1000;
                    PackLength = (short)TCPSoc.TcpSocket.Receive(TCPSoc.ReceiveBufer, 0, TCPSoc.ReceiveBufer.Length, SocketFlags.None, out errorCode);
                    // A zero-length read or a socket error only counts toward the error limit; the
                    // data arrays keep their last values.
                    if (PackLength == 0 || errorCode != SocketError.Success)
                    {
                        ReadERIndex++;
                    }
                    else
                    {
                        // Only one byte of input data is expected because six inputs fit in a
                        // single byte.
                        if (TCPSoc.ReceiveBufer[6] == DP.NetID[0] && TCPSoc.ReceiveBufer[7] == 0x02 && TCPSoc.ReceiveBufer[8] == 1)
                        {
                            DIValue[0] = TCPSoc.ReceiveBufer[9];
                            ReadERIndex = 0;
                            RxCnt++;
                        }
                        if (TCPSoc.ReceiveBufer[6] == DP.NetID[0] && TCPSoc.ReceiveBufer[7] == 0x01 && TCPSoc.ReceiveBufer[8] == 1)
                        {
                            DOValue[0] = TCPSoc.ReceiveBufer[9];
                            ReadERIndex = 0;
                            RxCnt++;
                        }
                        // High-speed counters come from bytes 9 to 32 and low-speed ones from 49
                        // to 72. Channel 5's low-speed bytes are 69 to 72.
                        if (TCPSoc.ReceiveBufer[6] == DP.NetID[0] && TCPSoc.ReceiveBufer[7] == 0x04 && TCPSoc.ReceiveBufer[8] == 72)
                        {
                            for (int i = 0; i < CounterTotalCH; i++)
                            {
                                CounterValue[i, 0] = TCPSoc.ReceiveBufer[9 + i * 4];
                                CounterValue[i, 1] = TCPSoc.ReceiveBufer[10 + i * 4];
                                CounterValue[i, 2] = TCPSoc.ReceiveBufer[11 + i * 4];
                                CounterValue[i, 3] = TCPSoc.ReceiveBufer[12 + i * 4];
                                CounterValue_L[i, 0] = TCPSoc.ReceiveBufer[9 + 40 + i * 4];
                                CounterValue_L[i, 1] = TCPSoc.ReceiveBufer[10 + 40 + i * 4];
                                CounterValue_L[i, 2] = TCPSoc.ReceiveBufer[11 + 40 + i * 4];
                                CounterValue_L[i, 3] = TCPSoc.ReceiveBufer[12 + 40 + i * 4];
                            }
                            ReadERIndex = 0;
                            RxCnt++;
                        }
                        // The RSSI read asks for one register; the value displayed is its low byte
                        // at offset 10.
                        if (TCPSoc.ReceiveBufer[6] == DP.NetID[0] && TCPSoc.ReceiveBufer[7] == 0x03 && TCPSoc.ReceiveBufer[8] == 2)
                        {
                            byte RSSIval = TCPSoc.ReceiveBufer[10];
                            DisplayRSSI(RSSIval);
                        }
                        // Consumes the SetDOType flag set by the Set handlers, so only the commit
                        // write's reply logs success.
                        if (TCPSoc.ReceiveBufer[6] == DP.NetID[0] && TCPSoc.ReceiveBufer[7] == 0x10 && TCPSoc.ReceiveBufer[9] == 0xFF)
                        {
                            if (SetDOType == 1)
                            {
                                PutMeesageToLog("Config Power On Value OK");
                            }
                            else if (SetDOType == 2)
                            {
                                PutMeesageToLog("Config Safe Value OK");
                            }
                            SetDOType = 0;
                        }
                        // Two-register reply: byte 9 is the high byte of the first register, so
                        // the flag is at 10 and the DO bytes at 11 and 12.
                        if (TCPSoc.ReceiveBufer[6] == DP.NetID[0] && TCPSoc.ReceiveBufer[7] == 0x03 && TCPSoc.ReceiveBufer[8] == 4) //PO Value
                        {
                            DP.DO_PWROnValFlag[0] = TCPSoc.ReceiveBufer[10];
                            cbSetPOValue.Checked = Convert.ToBoolean(DP.DO_PWROnValFlag[0]);
                            DP.DO_PWROnValue[0] = TCPSoc.ReceiveBufer[11];
                            DP.DO_PWROnValue[1] = TCPSoc.ReceiveBufer[12];
                            DOImageFlag = 1;
                            timerDOFlagReset.Enabled = true;
                        }
                        // Three-register reply: flag at 10, DO bytes at 11 and 12, active time
                        // big-endian at 13 and 14.
                        if (TCPSoc.ReceiveBufer[6] == DP.NetID[0] && TCPSoc.ReceiveBufer[7] == 0x03 && TCPSoc.ReceiveBufer[8] == 6)   //Safe Value
                        {
                            DP.DO_SafeValFlag[0] = TCPSoc.ReceiveBufer[10];
                            cbSetSValue.Checked = Convert.ToBoolean(DP.DO_SafeValFlag[0]);
                            DP.DO_SafeValue[0] = TCPSoc.ReceiveBufer[11];
                            DP.DO_SafeValue[1] = TCPSoc.ReceiveBufer[12];
                            // A value outside the control's 1000 to 25000 range makes the
                            // assignment throw, and the catch below counts it as a read error.
                            nUDTimeout.Value = (TCPSoc.ReceiveBufer[13] << 8) + (TCPSoc.ReceiveBufer[14]);
                            DOImageFlag = 2;
                            timerDOFlagReset.Enabled = true;
                        }
                    }                
                }
                catch
                {
                    ReadERIndex++;
                }
                // Same limit as timerGetRes_Tick: past 20 errors, ConnectToTCP takes over
                // reconnecting.
                if (ReadERIndex > 20)
                {
                    TCPSoc.bConnected = false;
                    ReadERIndex = 0;
                }
            }
        }

        /// <summary>
        /// The form has no control box, so this button runs the same teardown as FormClosed and
        /// then closes the form.
        /// </summary>
        private void btn_Exit_Click(object sender, EventArgs e)
        {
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
                if (Thread_CntToTCP.IsAlive)
                    Thread_CntToTCP.Abort();
            }
            // Close raises FormClosed, which repeats the teardown; the socket is already marked
            // disconnected by then, so its socket steps are skipped.
            Close();
        }

        /// <summary>
        /// Toggles the Tx/Rx count logging in GetRes on or off.
        /// </summary>
        private void label_ShowCnt_DoubleClick(object sender, EventArgs e)
        {
            if (ShowCnt == 1)
                ShowCnt = 0;
            else
                ShowCnt = 1;
        }
    }    
}
