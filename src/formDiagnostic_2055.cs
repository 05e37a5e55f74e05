/*
 * Runs a diagnostic window for an eight-channel digital input, output and counter module over a
 * Modbus TCP style socket held in the shared TCPSoc object. A background thread reconnects while
 * TCPSoc.bConnected is false. On each tick, the UI timer timerReqCmd sends one read request in
 * rotation, then GetRes blocks for the reply and copies recognised fields into cached value
 * arrays. A one-second timer repaints LEDs and text boxes from those caches. Button handlers stop
 * timerReqCmd, send their own frame, usually read its reply with GetRes, and then restart polling,
 * so polling requests are not interleaved with their frames.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;//use Threading
using System.Net.Sockets;//use Socket TCP
using System.Collections;//use Ilist

namespace WF2KUtility
{
    /// <summary>
    /// 定義Diagnostic Forms圖示檔
    /// </summary>
    public partial class formDiagnostic_2055 : Form
    {
        /// <summary>
        /// 因狀態燈號有限，故透過欄位來區分
        /// </summary>
        public enum ImgList
        {
            /// <summary>
            /// 狀態燈號：黑色
            /// </summary>
            LED_Black,
            /// <summary>
            /// 狀態燈號：紅色
            /// </summary>
            LED_Red,
            /// <summary>
            /// 狀態燈號：黃色
            /// </summary>
            LED_Yellow,
            /// <summary>
            /// 狀態燈號：綠色
            /// </summary>
            LED_Green
        }

        /// <summary>
        /// Signature for moving a text update onto the UI thread; ThreadUI passes itself through it
        /// to Invoke.
        /// </summary>
        private delegate void UICallBack(string myStr, Control ctl);

        /// <summary>
        /// Created afresh on each Network Configuration click and shown modally; it receives the
        /// same DP and TCPSoc instances that this form uses.
        /// </summary>
        NetworkConfig Diagnostic_NetworkConfig; //宣告網路設定功能
        /// <summary>
        /// Created afresh on each Pair Connection click, sharing DP and TCPSoc in the same way as
        /// the network dialog.
        /// </summary>
        PairConnection Diagnostic_PairConnection; //宣告Pair Connection功能
        /// <summary>
        /// The channel counts are fixed at 8. They size the LED and text box arrays, the poll
        /// request point counts and the bit count that ConvertToByte accepts.
        /// </summary>
        private static byte DOTotalCH = 8;
        private static byte DITotalCH = 8;
        private static byte CounterTotalCH = 8;
        /// <summary>
        /// Output states as a bit mask, where bit n of [0] is channel n. Only the DO poll reply
        /// writes [0]. [1] is read by the index-8-and-up branches and is copied into the power-on
        /// and safe value settings.
        /// </summary>
        private byte[] DOValue;
        /// <summary>
        /// Input states in the same bit layout as DOValue, filled from the function code 2 reply.
        /// </summary>
        private byte[] DIValue;
        /// <summary>
        /// Four raw reply bytes per high-speed counter channel, kept in receive order;
        /// RefreshCounterValue reorders them into a number.
        /// </summary>
        private byte[,] CounterValue;
        /// <summary>
        /// Low-speed counterpart of CounterValue, filled from the second block of the same register
        /// reply.
        /// </summary>
        private byte[,] CounterValue_L;
        /// <summary>
        /// Channel index of the DO LED that the mouse last moved over. DOPB_Click uses it as the
        /// coil address, so a click acts on the last hovered LED.
        /// </summary>
        private short DOPB_NowTag = 0;
        /// <summary>
        /// Selects what the DO LEDs show: 0 the live outputs, 1 the power-on value, 2 the safe
        /// value. GetRes sets 1 or 2, and timerDOFlagReset returns it to 0.
        /// </summary>
        private byte DOImageFlag;

        /// <summary>
        /// Background thread running ConnectToTCP; Exit and FormClosed abort it if it is still
        /// alive.
        /// </summary>
        private Thread Thread_CntToTCP; 
        private String _ipAddress;
        /// <summary>
        /// Position in the polling rotation: 0 sends the DI read, 1 the DO read, 2 the counter
        /// register read.
        /// </summary>
        private byte RefreshFlag=0;
        /// <summary>
        /// Count of consecutive failed sends or reads. Any recognised DI, DO or counter reply
        /// resets it, and passing 20 marks the socket disconnected.
        /// </summary>
        private byte ReadERIndex = 0;
        /// <summary>
        /// Which configuration write awaits its confirmation: 1 the power-on value, 2 the safe
        /// value, 0 none. The confirmation branch of GetRes logs the matching message and clears
        /// it.
        /// </summary>
        private byte SetDOType = 0;
        /// <summary>
        /// Set to 1 by Exit so that any later GetRes call returns without touching the closing
        /// socket.
        /// </summary>
        private byte ExitGetResLoop = 0;
        /// <summary>
        /// TxCnt counts polling requests sent by timerReqCmd, and RxCnt counts the DI, DO and
        /// counter replies that GetRes recognised. Both appear in the log only while ShowCnt is 1.
        /// </summary>
        private long TxCnt = 0;
        private long RxCnt = 0;
        /// <summary>
        /// Toggled by double-clicking label_ShowCnt; while it is 1, every GetRes call logs the Tx
        /// and Rx counts.
        /// </summary>
        private byte ShowCnt = 0;

        /// <summary>
        /// Module parameters shared with the configuration dialogs. NetID[0] is the unit id placed
        /// in every frame, and the power-on and safe value fields are filled from replies and from
        /// the user's settings.
        /// </summary>
        private DevicePar DP;
        /// <summary>
        /// Shared socket wrapper. The reconnect thread and the UI handlers both read and write
        /// bConnected, and every frame passes through TcpSocket and SendBufer or ReceiveBufer.
        /// </summary>
        private TCPSocket TCPSoc;
        private PublicFun PubFun;

        /// <summary>
        /// Control arrays built in Load, where index i is channel i. RSSI has four slots, but Load
        /// creates picture boxes only for indices 0 to 2, and DisplayRSSI uses just those three.
        /// </summary>
        public PictureBox[] RSSI;
        public PictureBox[] DO;
        public PictureBox[] DI;
        public TextBox[] COUNTER;
        public TextBox[] COUNTER_L;
        /// <summary>
        /// One checkbox per counter channel. Their states form the channel mask for both
        /// clear-counter commands.
        /// </summary>
        public CheckBox[] CHKBOX;

   

        /// <summary>
        /// Builds only the controls from InitializeComponent; the address, DP and TCPSoc stay
        /// unset.
        /// </summary>
        public formDiagnostic_2055()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Takes the device address used for reconnecting and for window titles, plus the DP and
        /// TCPSoc instances shared with the caller.
        /// </summary>
        public formDiagnostic_2055(String ip, DevicePar DP, TCPSocket TCPSoc)
        {
            InitializeComponent();
            // Removes the title-bar buttons, so the Exit button is the on-screen way to close the
            // window; Exit also shuts down the socket and the reconnect thread.
            this.ControlBox = false;
            _ipAddress = ip;
            this.DP = DP;
            this.TCPSoc = TCPSoc;
        }
        /// <summary>
        /// Builds the per-channel controls in code and allocates the value caches, then sets the
        /// poll interval and starts the reconnect thread. The refresh handlers index these caches,
        /// so they must exist before the first repaint.
        /// </summary>
        private void formDiagnostic_2055_Load(object sender, EventArgs e)
        {
            
            // Arrays are sized from the channel constants. DOValue and DIValue hold two bytes
            // each, enough bits for 16 channels.
            RSSI = new PictureBox[4] ;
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

            // Three signal LEDs, 30 pixels apart from x = 155, sit to the right of the poll
            // interval box. For example, the third lands at 155 + 60 = 215.
            for (byte i = 0; i < 3; i++) //0. 初始化RSSI PictureBox
            {
                RSSI[i] = new PictureBox();
                RSSI[i].Image = RSSI_ImgLEDList.Images[0];
                RSSI[i].Location = new System.Drawing.Point((155 + 30 * i), 22);
                RSSI[i].Size = new System.Drawing.Size(24, 24);
                //將i變成byte型態的變數，型態轉型為byte
                RSSI[i].Tag = ((byte)i);  // 標記訊號燈用
                RSSI[i].BringToFront(); //確保PictureBox永遠在最上層
                groupBox_RSSI.Controls.Add(RSSI[i]);
            }
            // DO LEDs are 65 pixels apart from x = 65, so channel 7 lands at 65 + 455 = 520. The
            // index-8-and-up branch would start a second row at y = 52.
            for (byte i = 0; i < DOTotalCH; i++) //1. 初始化DO PictureBox
            {
                DO[i] = new PictureBox();
                DO[i].Image = DO_ImgLEDList.Images[0];
                if (i < 8)
                {
                    DO[i].Location = new System.Drawing.Point((65 + 65 * i), 17);
                }
                else
                {
                    DO[i].Location = new System.Drawing.Point((65 + 65 * (i - 8)), 52);
                }
                DO[i].Size = new System.Drawing.Size(48, 24);
                // Tag carries the channel index that DOPB_MouseMove reads back into DOPB_NowTag.
                DO[i].Tag = i;  // 標記訊號燈用
                DO[i].BringToFront(); //確保PictureBox永遠在最上層
                DO[i].Tag = i;
                // Hovering records the channel and shows a hand cursor; clicking toggles that
                // channel's output.
                DO[i].MouseMove += new System.Windows.Forms.MouseEventHandler(this.DOPB_MouseMove);
                DO[i].Click += new System.EventHandler(this.DOPB_Click);
                groupBox_DO.Controls.Add(DO[i]);
            } 
            // DI LEDs use the same grid as the DO row but only display state and have no event
            // handlers.
            for (byte i = 0; i < DITotalCH; i++) //2. 初始化DI PictureBox
            {
                DI[i] = new PictureBox();
                DI[i].Image = DI_ImgLEDList.Images[0];
                if (i < 8)
                {
                    DI[i].Location = new System.Drawing.Point((65 + 65 * i), 17);
                }
                else
                {
                    DI[i].Location = new System.Drawing.Point((65 + 65 * (i - 8)), 52);
                }
                DI[i].Size = new System.Drawing.Size(48, 24);
                DI[i].Tag = i;  // 標記訊號燈用
                DI[i].BringToFront(); //確保PictureBox永遠在最上層
                groupBox_DI.Controls.Add(DI[i]);
            } 
            // High-speed counter boxes are 72 pixels apart from x = 36 (channel 7 at 540) on the
            // first row of the Counter group. Their text is overwritten on every refresh.
            for (byte i = 0; i < CounterTotalCH; i++)//3. 初始化COUNTER TextBox
            {
                COUNTER[i] = new TextBox();
                COUNTER[i].Enabled = true;
                COUNTER[i].Location = new System.Drawing.Point(36 + 72 * i, 19);
                COUNTER[i].Name = "CountBox" + i.ToString();
                COUNTER[i].Size = new System.Drawing.Size(70, 24);
                COUNTER[i].TabIndex = i;
                COUNTER[i].BringToFront(); //確保PictureBox永遠在最上層
                groupBox_CNT.Controls.Add(COUNTER[i]);
            } 
            // Checkboxes sit under each counter column at x = 63 + 72·i and start checked, so by
            // default a clear command covers all eight channels.
            for (byte i = 0; i < CounterTotalCH; i++)//3. 初始化C hexbox
            {
                CHKBOX[i] = new CheckBox();
                CHKBOX[i].AutoSize = true;
                CHKBOX[i].Checked = true;
                CHKBOX[i].Location = new System.Drawing.Point(63 + 72 * i, 100);
                CHKBOX[i].Name = "CheckBox" + i.ToString();
                CHKBOX[i].Size = new System.Drawing.Size(16, 16);
                CHKBOX[i].TabIndex = i;
                CHKBOX[i].UseVisualStyleBackColor = true;

                groupBox_CNT.Controls.Add(CHKBOX[i]);
            } 
            // Low-speed counter boxes reuse the same columns one row lower, at y = 60.
            for (byte i = 0; i < CounterTotalCH; i++)//3. 初始化COUNTER TextBox
            {
                COUNTER_L[i] = new TextBox();
                COUNTER_L[i].Enabled = true;
                COUNTER_L[i].Location = new System.Drawing.Point(36 + 72 * i, 60);
                COUNTER_L[i].Name = "CountBox" + i.ToString();
                COUNTER_L[i].Size = new System.Drawing.Size(70, 24);
                COUNTER_L[i].TabIndex = i;
                COUNTER_L[i].BringToFront(); //確保PictureBox永遠在最上層
                groupBox_CNT.Controls.Add(COUNTER_L[i]);
            }
            // InitializeComponent sets Value to 1000 before wiring ValueChanged. This change to
            // 500 is therefore what first runs numPollInterval_ValueChanged and sets timerReqCmd
            // to poll every 500 ms.
            numPollInterval.Value = 500;
            timerConnect.Enabled = true;
            // The reconnect loop runs off the UI thread, so its blocking connect attempts and
            // one-second sleeps do not freeze the window.
            Thread_CntToTCP = new Thread(ConnectToTCP);
            // As a background thread it does not keep the process running once the foreground
            // threads end.
            Thread_CntToTCP.IsBackground = true;
            Thread_CntToTCP.Start();
        }
        private void timerConnect_Tick(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Records which DO LED is under the pointer. Convert.ToInt16 converts the byte boxed in
        /// Tag by Load.
        /// </summary>
        protected void DOPB_MouseMove(object sender, EventArgs e)
        {
            PictureBox c = (PictureBox)sender;
            DOPB_NowTag = Convert.ToInt16(c.Tag);
            this.Cursor = Cursors.Hand;
        }
        /// <summary>
        /// Toggles one digital output with a single write-coil frame (function code 5). The target
        /// is DOPB_NowTag, and the new state is the inverse of the cached DOValue bit, so the
        /// result depends on the last poll being current. The reply is not read here; the next
        /// GetRes reads it, and none of its checks match function code 5.
        /// </summary>
        protected void DOPB_Click(object sender, EventArgs e)
        {
            Byte PLength = 0;
            Byte Fcnum = 0;
            Byte Dataval = 0;
            Byte[] Sbuffer = new Byte[255];
            Byte[] HeaderBuffer = new Byte[8];

            // Polling is paused so that a DO poll and its reply cannot fall between this write and
            // the socket.
            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            // The 500 ms pause runs on the UI thread, so the window stops responding for that
            // long; the other command handlers repeat this pause.
            System.Threading.Thread.Sleep(500);  // 避免抓值時與Reset衝到
            if (TCPSoc.bConnected == false) //沒網路或裝置沒接妥，即使DOPB按下也不會產生任何事件
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                Array.Clear(Sbuffer, 0, 255);
                PLength = 6;  //Protocol Length 不包含FC在內
                Fcnum = 5;
                // Chooses 0xFF (on) when the cached bit is 0 and 0x00 (off) when it is 1. Example:
                // with DOValue[0] = 0x04 and channel 2 clicked, (0x04 >> 2) & 1 = 1, so 0x00 is
                // sent.
                if (DOPB_NowTag < 8)
                {
                    if (((DOValue[0] >> DOPB_NowTag) & 0x01) != 1)
                        Dataval = 0xFF;
                    else
                        Dataval = 0;
                }
                else
                {
                    if (((DOValue[1] >> (DOPB_NowTag - 8)) & 0x01) != 1)
                        Dataval = 0xFF;
                    else
                        Dataval = 0;
                }

                // The first five header bytes stay zero, and byte 5 carries PLength, the count of
                // bytes from the unit id onward. Every frame built in this form uses this header
                // layout.
                HeaderBuffer[0] = 0;
                HeaderBuffer[1] = 0;
                HeaderBuffer[2] = 0;
                HeaderBuffer[3] = 0;
                HeaderBuffer[4] = 0;

                HeaderBuffer[5] = PLength;
                Sbuffer[0] = DP.NetID[0];
                Sbuffer[1] = Fcnum;

                // The coil address is the channel number, split into high byte then low byte.
                Sbuffer[2] = Convert.ToByte((DOPB_NowTag >> 8) & (0xFF));
                Sbuffer[3] = Convert.ToByte(DOPB_NowTag & (0xFF));

                // The value field 0xFF 0x00 switches the coil on; 0x00 0x00 switches it off.
                Sbuffer[4] = Dataval;
                Sbuffer[5] = 0x00;
                // The frame is the 6-byte header plus PLength bytes, 12 bytes here.
                TCPSoc.SendBufer = new Byte[6 + PLength];
                Array.Copy(HeaderBuffer, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(Sbuffer, 0, TCPSoc.SendBufer, 6, PLength);

                try
                {
                    TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                }
                catch (Exception)
                {
                    PutMeesageToLog("Digital Output Error !");
                }
            }
            // Polling resumes on every path, including a disconnected socket and a failed send.
            timerReqCmd.Start();//把控制權還給timereadRes
            timerReqCmd.Enabled = true;
        }
        /// <summary>
        /// Stops polling, then shuts down, disconnects and closes the socket if it is marked
        /// connected; an exception there still leaves bConnected false. The reconnect thread is
        /// then aborted if it is still running.
        /// </summary>
        private void formDiagnostic_2055_FormClosed(object sender, FormClosedEventArgs e)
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
            if ((Thread_CntToTCP != null) && ((Thread_CntToTCP.IsAlive)))//防止thread呼叫時可能發生的錯誤
            {
                Thread_CntToTCP.Abort();
            }         
        }

        /// <summary>
        /// Builds and sends a 12-byte read request for function code 1, 2 or 4. The frame is a
        /// header with length 6, then unit id, function code, starting reference and point count,
        /// the last two as two bytes each. Any other function code sends nothing. A send failure
        /// only raises ReadERIndex; GetRes reads the reply separately.
        /// </summary>
        private void SendModbusReqCMD(Byte FC, Byte RefNum, Byte Count)
        {
            Byte[] HeaderBuffer = new Byte[6];
            Byte[] Rsbuffer = new Byte[8];
            // Each case replaces this with a 12-byte array; for an unlisted code it stays as this
            // zeroed 255-byte buffer.
            TCPSoc.SendBufer = new Byte[255];

            switch (FC)
            {
                case 0x01:
                    HeaderBuffer[0] = 0x00;
                    HeaderBuffer[1] = 0x00;
                    HeaderBuffer[2] = 0x00;
                    HeaderBuffer[3] = 0x00;
                    HeaderBuffer[4] = 0x00;
                    // Length 6 covers the unit id, the function code and the four request bytes.
                    HeaderBuffer[5] = 0x06;
                    Rsbuffer[0] = DP.NetID[0];
                    Rsbuffer[1] = FC;
                    // RefNum and Count are bytes, so their high bytes are always 0. Example: the
                    // DI read (RefNum 0, Count 8) gives 00 00 00 08, and the counter read (50, 36)
                    // gives 00 32 00 24.
                    Rsbuffer[2] = Convert.ToByte((RefNum >> 8) & (0xFF));
                    Rsbuffer[3] = Convert.ToByte(RefNum & (0xFF));
                    Rsbuffer[4] = Convert.ToByte((Count >> 8) & (0xFF));
                    Rsbuffer[5] = Convert.ToByte(Count & (0xFF));
                    TCPSoc.SendBufer = new Byte[6 + 6];
                    Array.Copy(HeaderBuffer, 0, TCPSoc.SendBufer, 0, 6);
                    Array.Copy(Rsbuffer, 0, TCPSoc.SendBufer, 6, 6);
                    try
                    {
                        TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                    }
                    catch (Exception)
                    {
                        ReadERIndex++;
                    }
                    break;
                // The three cases differ only in the function code byte.
                case 0x02:
                    HeaderBuffer[0] = 0x00;
                    HeaderBuffer[1] = 0x00;
                    HeaderBuffer[2] = 0x00;
                    HeaderBuffer[3] = 0x00;
                    HeaderBuffer[4] = 0x00;
                    HeaderBuffer[5] = 0x06;
                    Rsbuffer[0] = DP.NetID[0];
                    Rsbuffer[1] = FC;//(0x02)
                    Rsbuffer[2] = Convert.ToByte((RefNum >> 8) & (0xFF));
                    Rsbuffer[3] = Convert.ToByte(RefNum & (0xFF));
                    Rsbuffer[4] = Convert.ToByte((Count >> 8) & (0xFF));
                    Rsbuffer[5] = Convert.ToByte(Count & (0xFF));
                    TCPSoc.SendBufer = new Byte[6 + 6];
                    Array.Copy(HeaderBuffer, 0, TCPSoc.SendBufer, 0, 6);
                    Array.Copy(Rsbuffer, 0, TCPSoc.SendBufer, 6, 6);
                    try
                    {
                        TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                    }
                    catch (Exception)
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
                    HeaderBuffer[5] = 0x06;
                    Rsbuffer[0] = DP.NetID[0];
                    Rsbuffer[1] = FC;
                    Rsbuffer[2] = Convert.ToByte((RefNum >> 8) & (0xFF));
                    Rsbuffer[3] = Convert.ToByte(RefNum & (0xFF));
                    Rsbuffer[4] = Convert.ToByte((Count >> 8) & (0xFF));
                    Rsbuffer[5] = Convert.ToByte(Count & (0xFF));
                    TCPSoc.SendBufer = new Byte[6 + 6];
                    Array.Copy(HeaderBuffer, 0, TCPSoc.SendBufer, 0, 6);
                    Array.Copy(Rsbuffer, 0, TCPSoc.SendBufer, 6, 6);
                    try
                    {
                        TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                    }
                    catch (Exception)
                    {
                        ReadERIndex++;
                    }
                    break;

            }


        }

        /// <summary>
        /// Sends the next read in the rotation and at once reads its reply with GetRes. Each tick
        /// is therefore one request-reply exchange on the UI thread and may block for up to the
        /// one-second receive timeout. While disconnected, nothing is sent and RefreshFlag keeps
        /// its place.
        /// </summary>
        private void timerReqCmd_Tick(object sender, EventArgs e)
        {
            if (TCPSoc.bConnected == true)
            {
                switch (RefreshFlag)//兩個Timer的狀態，TimerReqCmd決定哪個指令
                {
                    case 0:
                        // Reads discrete inputs 0 to 7; the reply's single data byte becomes
                        // DIValue[0].
                        SendModbusReqCMD(0x02, 0, DITotalCH);
                        RefreshFlag = 1;
                        TxCnt++;
                        break;
                    case 1:
                        // Reads coils 0 to 7, so DOValue[0] follows the actual outputs, including
                        // changes made by DOPB_Click.
                        SendModbusReqCMD(0x01, 0, DOTotalCH);
                        RefreshFlag = 2;
                        TxCnt++;
                        break;
                    case 2:
                        // Reads 36 input registers from reference 50. That is 36 × 2 = 72 data
                        // bytes, matching the 0x48 byte count that GetRes expects for the counter
                        // reply.
                        SendModbusReqCMD(0x04, 50, 36);
                        RefreshFlag = 0;
                        TxCnt++;
                        break;
                    // Any out-of-range value restarts the rotation at the DI read without sending.
                    default:
                        RefreshFlag = 0;
                        break;
                }
                GetRes();//直接呼叫取得RES的method
            } // end if connected
        }
        /// <summary>
        /// Poll period in milliseconds; the control limits it to 100–5000.
        /// </summary>
        private void numPollInterval_ValueChanged(object sender, EventArgs e)
        {
            timerReqCmd.Interval = Convert.ToInt32(numPollInterval.Value);
        }
        /// <summary>
        /// Returns true when bit bitNumber of b is set. For example, GetBit(0x05, 2) is true and
        /// GetBit(0x05, 1) is false.
        /// </summary>
        private static bool GetBit(byte b, int bitNumber)
        {
            return (b & (1 << bitNumber)) != 0;
        }
        /// <summary>
        /// Repaints only from cached values, so it never waits on the socket. After a power-on or
        /// safe value read, DOImageFlag shows that setting in yellow with a label until
        /// timerDOFlagReset fires; DI and counters always show live data.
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
            RefreshDIValue();
            RefreshCounterValue();
        }
        /// <summary>
        /// Live outputs appear black when off and red when on. ImgList values index the image
        /// lists, whose four images are keyed black, red, yellow and green in that order.
        /// </summary>
        private void RefreshDOValue()
        {
            for (int i = 0; i < DOTotalCH; i++)
            {
                if (i < 8)
                {
                    if (((DOValue[0] >> i) & 0x01) != 1)
                        DO[i].Image = DO_ImgLEDList.Images[(int)ImgList.LED_Black];
                    else
                        DO[i].Image = DO_ImgLEDList.Images[(int)ImgList.LED_Red];
                }
                else
                {
                    if (((DOValue[1] >> (i - 8)) & 0x01) != 1)
                        DO[i].Image = DO_ImgLEDList.Images[(int)ImgList.LED_Black];
                    else
                        DO[i].Image = DO_ImgLEDList.Images[(int)ImgList.LED_Red];
                }
            }
        }
        /// <summary>
        /// Inputs appear black when off and green when on, read from DIValue the same way
        /// RefreshDOValue reads DOValue.
        /// </summary>
        private void RefreshDIValue()
        {
            for (int i = 0; i < DITotalCH; i++)
            {
                if (i < 8)
                {
                    if (((DIValue[0] >> i) & 0x01) != 1)
                        DI[i].Image = DI_ImgLEDList.Images[(int)ImgList.LED_Black];
                    else
                        DI[i].Image = DI_ImgLEDList.Images[(int)ImgList.LED_Green];
                }
                else
                {
                    if (((DIValue[1] >> (i - 8)) & 0x01) != 1)
                        DI[i].Image = DI_ImgLEDList.Images[(int)ImgList.LED_Black];
                    else
                        DI[i].Image = DI_ImgLEDList.Images[(int)ImgList.LED_Green];
                }
            }
        }
        /// <summary>
        /// Combines each counter's four bytes: bytes 2 and 3 form the high 16 bits and bytes 0 and
        /// 1 the low 16 bits, each pair high byte first. Example: bytes {0x00, 0x05, 0x00, 0x01}
        /// give 0x00010005 = 65541.
        /// </summary>
        private void RefreshCounterValue()
        { 
                UInt32 cval;
                for (int i = 0; i < CounterTotalCH; i++)
                {
                    // The uint cast on the top byte keeps a byte of 0x80 or more, shifted left by
                    // 24, from becoming a negative int.
                    cval = Convert.ToUInt32(((uint)CounterValue[i, 2] << (8 * 3)) + (CounterValue[i, 3] << (8 * 2)) + (CounterValue[i, 0] << (8 * 1)) + CounterValue[i, 1]);
                    COUNTER[i].Text = cval.ToString();
                    cval = Convert.ToUInt32(((uint)CounterValue_L[i, 2] << (8 * 3)) + (CounterValue_L[i, 3] << (8 * 2)) + (CounterValue_L[i, 0] << (8 * 1)) + CounterValue_L[i, 1]);
                    COUNTER_L[i].Text = cval.ToString();
                }   
        }
        /// <summary>
        /// Walks the bits the same way as RefreshDOValue, but over a configured mask passed in, and
        /// lights set bits in yellow so they stand apart from live red outputs.
        /// </summary>
        private void RefreshDOConfigValue(byte bValueL, byte bValueH)
        {
            for (int i = 0; i < DOTotalCH; i++)
            {
                if (i < 8)
                {
                    if (((bValueL >> i) & 0x01) != 1)
                        DO[i].Image = DO_ImgLEDList.Images[(int)ImgList.LED_Black];
                    else
                        DO[i].Image = DO_ImgLEDList.Images[(int)ImgList.LED_Yellow];
                }
                else
                {
                    if (((bValueH >> (i - 8)) & 0x01) != 1)
                        DO[i].Image = DO_ImgLEDList.Images[(int)ImgList.LED_Black];
                    else
                        DO[i].Image = DO_ImgLEDList.Images[(int)ImgList.LED_Yellow];
                }
            }
        }

        /// <summary>
        /// Pauses polling and repainting while the modal network configuration dialog works with
        /// the shared socket, and resumes both when the dialog closes. DirectConfig is cleared
        /// before the dialog opens.
        /// </summary>
        private void btnConfig_Click(object sender, EventArgs e)
        {
            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            timerRefreshDataValue.Enabled = false;
            TCPSoc.DirectConfig = false;
            
            Diagnostic_NetworkConfig = new NetworkConfig(_ipAddress, DP, TCPSoc);
            Diagnostic_NetworkConfig.Text = "WF-2055 NetworkConfig (" + _ipAddress + ")"; 
            Diagnostic_NetworkConfig.ShowDialog();

            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
            timerRefreshDataValue.Enabled = true;
        }

        /// <summary>
        /// Reconnect loop for the background thread: once a second it calls TCP_connection if
        /// bConnected is false. An exception from that call ends the loop and the thread, and only
        /// Load creates the thread.
        /// </summary>
        private void ConnectToTCP()
        {
            //enter critical
            Thread.BeginCriticalRegion();
            while (true)
            {
                try
                {
                    if (TCPSoc.bConnected == false)
                        TCPSoc.TCP_connection(_ipAddress);
                }
                catch(Exception )
                {
                    break;
                }
                System.Threading.Thread.Sleep(1000);
            }
           Thread.EndCriticalRegion();   

        }

        /// <summary>
        /// Sets ctl.Text on the UI thread. Called from another thread, it re-invokes itself
        /// synchronously through Invoke; otherwise it assigns directly.
        /// </summary>
        private void ThreadUI(string Str, Control ctl)
        {
            if (this.InvokeRequired)
            {
                UICallBack backInfo = new UICallBack(ThreadUI);
                this.Invoke(backInfo, new Object[] { Str, ctl });
            }
            else
            {
                ctl.Text = Str;
            }
        }   //End ThreadUI
        ///<summary>
        ///Send Confirm Command
        ///</summary>
        private void SendConfirmCMD(Byte RefNum, UInt16 Value)
        {

            // Writes one 16-bit Value to register RefNum with function code 0x10 and blocks for
            // the reply. It logs an error on a send failure, an exception, or a reply whose unit
            // id or function code does not match. RefNum is a byte, so the reference's high byte
            // is always 0. It does not pause polling itself.
            Byte PLength = 0;
            Byte[] Sbuffer = new Byte[255];
            Byte[] HeaderBuffer = new Byte[8];
            UInt16 TxSuccess = 0;

            Array.Clear(Sbuffer, 0, 255);

            // The 9 bytes are unit id, function code, reference (2), point count (2), byte count
            // and value (2), making a 15-byte frame.
            PLength = 9;  //Protocol Length 不包含FC在內

            Sbuffer[0] = DP.NetID[0]; //4. Net ID
            Sbuffer[1] = 0x10; //5. FC
            Sbuffer[2] = Convert.ToByte((RefNum >> 8) & (0xFF));  //6. Reference No. 1
            Sbuffer[3] = Convert.ToByte(RefNum & (0xFF));  //7. Reference No. 2
            Sbuffer[4] = 0x00;  //8. Points Q'ty, Always 0x0001
            Sbuffer[5] = 0x01;
            Sbuffer[6] = 0x02;  //9. Byte Q'ty, Always 0x02
            Sbuffer[7] = Convert.ToByte((Value >> 8) & (0xFF));  //10. Cmd. Byte
            Sbuffer[8] = Convert.ToByte(Value & (0xFF));  //10. Cmd. Byte

            if (TCPSoc.bConnected == false) //沒網路或裝置沒接妥，即使DOPB按下也不會產生任何事件
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
                return;
            }
            else
            {

                HeaderBuffer[0] = 0x00;
                HeaderBuffer[1] = 0x00;
                HeaderBuffer[2] = 0x00;
                HeaderBuffer[3] = 0;
                HeaderBuffer[4] = 0;

                HeaderBuffer[5] = PLength;

                TCPSoc.SendBufer = new Byte[6 + PLength];
                Array.Copy(HeaderBuffer, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(Sbuffer, 0, TCPSoc.SendBufer, 6, PLength);

                try
                {
                    TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                    TxSuccess = 1;
                }
                catch (Exception)
                {
                    TxSuccess = 0;
                }
                if (TxSuccess == 0)
                {
                    PutMeesageToLog("Configuration Error !");
                    return;
                }
                // A fresh zeroed buffer, so a short reply leaves the unread positions at 0.
                TCPSoc.ReceiveBufer = new Byte[256];
                try
                {
                    // Waits for as long as the ReceiveTimeout already set on the socket allows.
                    TCPSoc.TcpSocket.Receive(TCPSoc.ReceiveBufer);

                    // Checks only that bytes 6 and 7 echo the unit id and function code 16; the
                    // echoed reference and count are not compared.
                    if ((TCPSoc.ReceiveBufer[6] != DP.NetID[0]) || (TCPSoc.ReceiveBufer[7] != 16))
                    {
                        PutMeesageToLog("Configuration Error !");
                    }

                }
                catch (Exception)
                {
                    PutMeesageToLog("Configuration Error !");
                }
            }
        }

        /// <summary>
        /// Once a second, updates the window title with the address and the current bConnected
        /// state.
        /// </summary>
        private void timerRefreshCNTStatus_Tick(object sender, EventArgs e)
        {
            if (TCPSoc.bConnected == true)
            {
                this.Text = "WF-2055 Diagnostic (" + _ipAddress + ") - Connect";
            }
            else
            {
                this.Text = "WF-2055 Diagnostic (" + _ipAddress + ") - Disconnect";
            }
        }

        /// <summary>
        /// Appends a timestamped line and selects it, so the list scrolls to the newest entry.
        /// Entries accumulate until Log Clear empties the list.
        /// </summary>
        private void PutMeesageToLog(String i_szLog)
        {
            lbLog.Items.Add(DateTime.Now.ToString() + " : " + i_szLog);
            lbLog.SelectedIndex = lbLog.Items.Count - 1;

        }

        private void LogClr_Click(object sender, EventArgs e)
        {
            lbLog.Items.Clear();
        }
        /// <summary>
        /// Shows the raw value and lights the three LEDs by band, with smaller nonzero values
        /// lighting more LEDs.
        /// </summary>
        private void DisplayRSSI(byte RSSIval)
        {
            txtRSSI.Text = RSSIval.ToString();
            if (RSSIval == 0)
            {
                RSSI[0].Image = RSSI_ImgLEDList.Images[(int)ImgList.LED_Black];
                RSSI[1].Image = RSSI_ImgLEDList.Images[(int)ImgList.LED_Black];
                RSSI[2].Image = RSSI_ImgLEDList.Images[(int)ImgList.LED_Black];
            }
            else if (RSSIval > 0 && RSSIval <= 40)
            {
                // Band 1–40 lights all three LEDs: green, yellow and red.
                RSSI[0].Image = RSSI_ImgLEDList.Images[(int)ImgList.LED_Green];
                RSSI[1].Image = RSSI_ImgLEDList.Images[(int)ImgList.LED_Yellow];
                RSSI[2].Image = RSSI_ImgLEDList.Images[(int)ImgList.LED_Red];
            }
            else if (RSSIval > 40 && RSSIval <= 60)
            {
                // Band 41–60 leaves the first LED black. For example, 55 lights yellow and red.
                RSSI[0].Image = RSSI_ImgLEDList.Images[(int)ImgList.LED_Black];
                RSSI[1].Image = RSSI_ImgLEDList.Images[(int)ImgList.LED_Yellow];
                RSSI[2].Image = RSSI_ImgLEDList.Images[(int)ImgList.LED_Red];
            }
            else if (RSSIval > 60 && RSSIval <= 80)
            {
                // Band 61–80 lights only the red LED.
                RSSI[0].Image = RSSI_ImgLEDList.Images[(int)ImgList.LED_Black];
                RSSI[1].Image = RSSI_ImgLEDList.Images[(int)ImgList.LED_Black];
                RSSI[2].Image = RSSI_ImgLEDList.Images[(int)ImgList.LED_Red];
            }
            else if (RSSIval > 80)
            {
                // Above 80, as at 0, all three LEDs are black.
                RSSI[0].Image = RSSI_ImgLEDList.Images[(int)ImgList.LED_Black];
                RSSI[1].Image = RSSI_ImgLEDList.Images[(int)ImgList.LED_Black];
                RSSI[2].Image = RSSI_ImgLEDList.Images[(int)ImgList.LED_Black];
            }


        }
        /// <summary>
        /// Reads one holding register at reference 0x00F6 with function code 3. GetRes matches the
        /// reply's byte count of 2 and passes the register's low byte to DisplayRSSI.
        /// </summary>
        private void btnGetRSSI_Click(object sender, EventArgs e)
        {
            Byte PLength = 0;
            Byte[] Sbuffer = new Byte[255];
            Byte[] HeaderBuffer = new Byte[8];
            UInt16 TxSuccess = 0;

            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            System.Threading.Thread.Sleep(500);  // 避免抓值時與Reset衝到

            Array.Clear(Sbuffer, 0, 255);
            PLength = 6;  //Protocol Length 不包含FC在內

            Sbuffer[0] = DP.NetID[0]; //6. Net ID
            Sbuffer[1] = 0x03;  //7.FC
            Sbuffer[2] = 0x00;  //8. Reference No. 1
            Sbuffer[3] = 0xF6;  //9. Reference No. 2
            Sbuffer[4] = 0x00;  //10. Points Q'ty, Always 0x0001
            Sbuffer[5] = 0x01;


            if (TCPSoc.bConnected == false) //沒網路或裝置沒接妥，即使DOPB按下也不會產生任何事件
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                HeaderBuffer[0] = 0x00;
                HeaderBuffer[1] = 0x00;
                HeaderBuffer[2] = 0x00;
                HeaderBuffer[3] = 0;
                HeaderBuffer[4] = 0;

                HeaderBuffer[5] = PLength;

                TCPSoc.SendBufer = new Byte[6 + PLength];
                Array.Copy(HeaderBuffer, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(Sbuffer, 0, TCPSoc.SendBufer, 6, PLength);

                try
                {
                    TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                    TxSuccess = 1;
                }
                catch (Exception)
                {
                    TxSuccess = 0;
                }
                if (TxSuccess == 0)
                {
                    PutMeesageToLog("Configuration Error !");
                }
                else
                {
                    // Read at once while polling is still stopped, so this reply is parsed here
                    // rather than by a polling tick.
                    GetRes();

                }
            }
            // Polling restarts on every path, including a disconnected socket.
            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }   //End btnGetRSSI_Click
        /// <summary>
        /// Packs the eight checkbox states into one byte, with element 0 in the lowest bit.
        /// Example: channels 0 and 3 checked give 0b00001001 = 9. Any other bit count throws
        /// ArgumentException.
        /// </summary>
        private byte ConvertToByte(BitArray bits)
        {
            if (bits.Count != DITotalCH)
            {
                throw new ArgumentException("bits");
            }

            var bytes = new byte[1];
            // BitArray.CopyTo fills the byte starting from its least significant bit.
            bits.CopyTo(bytes, 0);
            return bytes[0];
        }
        /// <summary>
        /// Restores the normal cursor when the pointer moves over the group box background, undoing
        /// the hand cursor that DOPB_MouseMove set.
        /// </summary>
        private void groupBox_DO_MouseMove(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Stores the current live outputs as the power-on value in two writes. The first writes
        /// the enable flag and DOValue to reference 0xCD; the second writes the fixed pair 80, 72
        /// to reference 0xFF. GetRes follows each send, and only the second reply carries 0xFF in
        /// byte 9, so only it logs the success message.
        /// </summary>
        private void btnSetPOValue_Click(object sender, EventArgs e)
        {
            Byte PLength = 0;
            Byte Fcnum = 0;
            Byte[] Sbuffer = new Byte[255];
            Byte[] HeaderBuffer = new Byte[8];

            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            System.Threading.Thread.Sleep(500);  // 避免抓值時與Reset衝到
            if (TCPSoc.bConnected == false) //沒網路或裝置沒接妥，即使DOPB按下也不會產生任何事件
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                // The Enable checkbox becomes the low byte of the flag register.
                if (cbSetPOValue.Checked == true)
                    DP.DO_PWROnValFlag[0] = 1;
                else
                    DP.DO_PWROnValFlag[0] = 0;
                // Whatever outputs are on right now become the power-on pattern, so the user sets
                // them on the LEDs first.
                DP.DO_PWROnValue[0] = DOValue[0];
                DP.DO_PWROnValue[1] = DOValue[1];
                Array.Clear(Sbuffer, 0, 255);
                // 11 bytes: 7 for unit id, function code, reference, register count and byte
                // count, plus 4 data bytes. (11 − 7) / 2 = 2 registers, and 11 − 7 = 4 bytes.
                PLength = 11;
                Fcnum = 0x10;
                Sbuffer[0] = DP.NetID[0];
                Sbuffer[1] = Fcnum;//(0x10) for Write Function
                Sbuffer[2] = Convert.ToByte((0xCD >> 8) & (0xFF));
                Sbuffer[3] = Convert.ToByte(0xCD & (0xFF));
                Sbuffer[4] = 0x00;
                Sbuffer[5] = Convert.ToByte((PLength - 7) / 2);
                Sbuffer[6] = Convert.ToByte(PLength - 7);
                // The data is 0x00 and the flag as the first register, then the DO low and high
                // bytes as the second.
                Sbuffer[7] = 0x00;
                Sbuffer[8] = DP.DO_PWROnValFlag[0];
                Sbuffer[9] = DP.DO_PWROnValue[0];
                Sbuffer[10] = DP.DO_PWROnValue[1];

                HeaderBuffer[0] = 0x00;
                HeaderBuffer[1] = 0x00;
                HeaderBuffer[2] = 0x00;
                HeaderBuffer[3] = 0;
                HeaderBuffer[4] = 0;
                HeaderBuffer[5] = PLength;
                TCPSoc.SendBufer = new Byte[6 + PLength];
                Array.Copy(HeaderBuffer, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(Sbuffer, 0, TCPSoc.SendBufer, 6, PLength);

                try
                {
                    TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                }
                catch (Exception)
                {
                    // A failed send restarts polling before returning, as the normal exit does.
                    PutMeesageToLog("Config Power On Value Error !");
                    timerReqCmd.Start();
                    timerReqCmd.Enabled = true;
                    return;
                }
                GetRes();
                //send confirm 
                Array.Clear(Sbuffer, 0, 255);
                // The second write puts one register (2 bytes) at reference 0xFF. It differs from
                // the safe-value version only in its last byte.
                PLength = 9;
                Fcnum = 0x10;
       
                Sbuffer[0] = DP.NetID[0];
                Sbuffer[1] = Fcnum;//(0x10) for Write Function
                Sbuffer[2] = Convert.ToByte((0xFF >> 8) & (0xFF));
                Sbuffer[3] = Convert.ToByte(0xFF & (0xFF));
                Sbuffer[4] = 0x00;
                Sbuffer[5] = Convert.ToByte((PLength - 7) / 2);
                Sbuffer[6] = Convert.ToByte(PLength - 7);
                Sbuffer[7] = 80;
                Sbuffer[8] = 72;

                HeaderBuffer[0] = 0x00;
                HeaderBuffer[1] = 0x00;
                HeaderBuffer[2] = 0x00;
                HeaderBuffer[3] = 0;
                HeaderBuffer[4] = 0;
                HeaderBuffer[5] = PLength;
                TCPSoc.SendBufer = new Byte[6 + PLength];
                Array.Copy(HeaderBuffer, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(Sbuffer, 0, TCPSoc.SendBufer, 6, PLength);
                try
                {
                    TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                    // SetDOType is set only after a successful send, so the GetRes that follows
                    // logs the power-on message for this confirmation.
                    SetDOType = 1;
                }
                catch (Exception)
                {
                    PutMeesageToLog("Config Power On Value Error !");
                    timerReqCmd.Start();
                    timerReqCmd.Enabled = true;
                    return;
                }
                GetRes();

            }
            timerReqCmd.Start();
            timerReqCmd.Enabled = true;

        }
        /// <summary>
        /// Makes the same two-step write as btnSetPOValue, but to reference 0xCF with three
        /// registers: the flag, the DO mask and the active time from nUDTimeout. It then writes the
        /// fixed pair 80, 74 to reference 0xFF, with SetDOType 2.
        /// </summary>
        private void btnSetSValue_Click(object sender, EventArgs e)
        {
            Byte PLength = 0;
            Byte Fcnum = 0;
            Byte[] Sbuffer = new Byte[255];
            Byte[] HeaderBuffer = new Byte[8];
            int Timeout = 0;
            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            System.Threading.Thread.Sleep(500);  // 避免抓值時與Reset衝到

            if (TCPSoc.bConnected == false) //沒網路或裝置沒接妥，即使DOPB按下也不會產生任何事件
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                if (cbSetSValue.Checked == true)
                    DP.DO_SafeValFlag[0] = 1;
                else
                    DP.DO_SafeValFlag[0] = 0;
                DP.DO_SafeValue[0] = DOValue[0];
                DP.DO_SafeValue[1] = DOValue[1];
                // The control limits this to 1000–25000 ms, so it always fits in the two bytes
                // sent.
                Timeout = Convert.ToInt32(nUDTimeout.Value);
                Array.Clear(Sbuffer, 0, 255);
                // 13 bytes: (13 − 7) / 2 = 3 registers and 6 data bytes.
                PLength = 13;
                Fcnum = 0x10;
                Sbuffer[0] = DP.NetID[0];
                Sbuffer[1] = Fcnum;//(0x10) for Write Function
                Sbuffer[2] = Convert.ToByte((0xCF >> 8) & (0xFF));
                Sbuffer[3] = Convert.ToByte(0xCF & (0xFF));
                Sbuffer[4] = 0x00;
                Sbuffer[5] = Convert.ToByte((PLength - 7) / 2);
                Sbuffer[6] = Convert.ToByte(PLength - 7);
                Sbuffer[7] = 0x00;
                Sbuffer[8] = DP.DO_SafeValFlag[0];
                Sbuffer[9] = DP.DO_SafeValue[0];
                Sbuffer[10] = DP.DO_SafeValue[1];
                // Active time is sent high byte first; for example, 1500 ms becomes 0x05, 0xDC.
                Sbuffer[11] = Convert.ToByte((Timeout >> 8) & (0xFF));
                Sbuffer[12] = Convert.ToByte(Timeout & (0xFF));
                HeaderBuffer[0] = 0x00;
                HeaderBuffer[1] = 0x00;
                HeaderBuffer[2] = 0x00;
                HeaderBuffer[3] = 0;
                HeaderBuffer[4] = 0;
                HeaderBuffer[5] = PLength;
                TCPSoc.SendBufer = new Byte[6 + PLength];
                Array.Copy(HeaderBuffer, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(Sbuffer, 0, TCPSoc.SendBufer, 6, PLength);

                try
                {
                    TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                }
                catch (Exception)
                {
                    PutMeesageToLog("Config Safe Value Error !");
                    timerReqCmd.Start();
                    timerReqCmd.Enabled = true;
                    return;
                }
                GetRes();
                //send confirm
                Array.Clear(Sbuffer, 0, 255);
                PLength = 9;
                Fcnum = 0x10;
                Sbuffer[0] = DP.NetID[0];
                Sbuffer[1] = Fcnum;//(0x10) for Write Function
                Sbuffer[2] = Convert.ToByte((0xFF >> 8) & (0xFF));
                Sbuffer[3] = Convert.ToByte(0xFF & (0xFF));
                Sbuffer[4] = 0x00;
                Sbuffer[5] = Convert.ToByte((PLength - 7) / 2);
                Sbuffer[6] = Convert.ToByte(PLength - 7);
                Sbuffer[7] = 80;
                Sbuffer[8] = 74;
                HeaderBuffer[0] = 0x00;
                HeaderBuffer[1] = 0x00;
                HeaderBuffer[2] = 0x00;
                HeaderBuffer[3] = 0;
                HeaderBuffer[4] = 0;
                HeaderBuffer[5] = PLength;
                TCPSoc.SendBufer = new Byte[6 + PLength];
                Array.Copy(HeaderBuffer, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(Sbuffer, 0, TCPSoc.SendBufer, 6, PLength);
                try
                {
                    TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                    // Marks the pending confirmation as the safe value for the GetRes below.
                    SetDOType = 2;
                }
                catch (Exception)
                {
                    PutMeesageToLog("Config Safe Value Error !");
                    timerReqCmd.Start();
                    timerReqCmd.Enabled = true;
                    return;
                }
                GetRes();

            }
            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }
        /// <summary>
        /// Reads two holding registers at reference 0xCD. GetRes matches the 4-byte reply, loads
        /// the flag into cbSetPOValue and the mask into DP.DO_PWROnValue, and triggers the yellow
        /// display.
        /// </summary>
        private void btnGetPOValue_Click(object sender, EventArgs e)
        {
            Byte PLength = 0;
            Byte Fcnum = 0;
            Byte[] Sbuffer = new Byte[255];
            Byte[] HeaderBuffer = new Byte[8];

            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            System.Threading.Thread.Sleep(500);  // 避免抓值時與Reset衝到

            if (TCPSoc.bConnected == false) //沒網路或裝置沒接妥，即使DOPB按下也不會產生任何事件
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                Array.Clear(Sbuffer, 0, 255);
                PLength = 6;
                Fcnum = 0x03;
                Sbuffer[0] = DP.NetID[0];
                Sbuffer[1] = Fcnum;//(0x03) for Read Function
                Sbuffer[2] = Convert.ToByte((0xCD >> 8) & (0xFF));
                Sbuffer[3] = Convert.ToByte(0xCD & (0xFF));
                Sbuffer[4] = 0x00;
                Sbuffer[5] = 0x02;

                HeaderBuffer[0] = 0x00;
                HeaderBuffer[1] = 0x00;
                HeaderBuffer[2] = 0x00;
                HeaderBuffer[3] = 0;
                HeaderBuffer[4] = 0;
                HeaderBuffer[5] = PLength;
                TCPSoc.SendBufer = new Byte[6 + PLength];
                Array.Copy(HeaderBuffer, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(Sbuffer, 0, TCPSoc.SendBufer, 6, PLength);

                try
                {
                    TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                }
                catch (Exception)
                {
                    PutMeesageToLog("Get Power On Value Error !");
                    timerReqCmd.Start();
                    timerReqCmd.Enabled = true;
                    return;
                }
                GetRes();
            }
            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }
        /// <summary>
        /// Reads three registers at reference 0xCF. The 6-byte reply also carries the active time,
        /// which GetRes writes into nUDTimeout.
        /// </summary>
        private void btnGetSValue_Click(object sender, EventArgs e)
        {
            Byte PLength = 0;
            Byte Fcnum = 0;
            Byte[] Sbuffer = new Byte[255];
            Byte[] HeaderBuffer = new Byte[8];
            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            System.Threading.Thread.Sleep(500);  // 避免抓值時與Reset衝到

            if (TCPSoc.bConnected == false) //沒網路或裝置沒接妥，即使DOPB按下也不會產生任何事件
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                Array.Clear(Sbuffer, 0, 255);
                PLength = 6;
                Fcnum = 0x03;
                Sbuffer[0] = DP.NetID[0];
                Sbuffer[1] = Fcnum;//(0x03) for Read Function
                Sbuffer[2] = Convert.ToByte((0xCF >> 8) & (0xFF));
                Sbuffer[3] = Convert.ToByte(0xCF & (0xFF));
                Sbuffer[4] = 0x00;
                Sbuffer[5] = 0x03;
                HeaderBuffer[0] = 0x00;
                HeaderBuffer[1] = 0x00;
                HeaderBuffer[2] = 0x00;
                HeaderBuffer[3] = 0;
                HeaderBuffer[4] = 0;
                HeaderBuffer[5] = PLength;
                TCPSoc.SendBufer = new Byte[6 + PLength];
                Array.Copy(HeaderBuffer, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(Sbuffer, 0, TCPSoc.SendBufer, 6, PLength);

                try
                {
                    TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                }
                catch (Exception)
                {
                    PutMeesageToLog("Get Safe Value Error !");
                    timerReqCmd.Start();
                    timerReqCmd.Enabled = true;
                    return;
                }
                GetRes();
            }
            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }   //End btnGetSValue_Click
        /// <summary>
        /// One-shot handler: switches the DO LEDs back to live values, hides the label and disables
        /// itself, so each read shows the configured value for one 2000 ms interval.
        /// </summary>
        private void timerDOFlagReset_Tick(object sender, EventArgs e)
        {
            DOImageFlag = 0;
            DOStatus.Visible = false;
            timerDOFlagReset.Enabled = false;
        }

        /// <summary>
        /// Uses the same pause-and-resume pattern as btnConfig_Click for the pair connection
        /// dialog. ModuleName is set on the shared DP before the dialog opens, and the dialog
        /// receives a fixed address rather than _ipAddress.
        /// </summary>
        private void btnPCConfig_Click(object sender, EventArgs e)
        {
            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            timerRefreshDataValue.Enabled = false;
            TCPSoc.DirectConfig = false; //host 端決定AP Mode or Pair Connection Mode

            DP.ModuleName = "WF-2055";

            Diagnostic_PairConnection = new PairConnection("192.168.255.2", DP, TCPSoc);
            Diagnostic_PairConnection.Text = "Pair Connection ";
            Diagnostic_PairConnection.ShowDialog();


            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
            timerRefreshDataValue.Enabled = true;
        }

        /// <summary>
        /// A receive-and-parse handler covering only DI, DO and counter replies, accepting counter
        /// data when the byte count is 0x40 (64). Error counting and the 20-failure disconnect work
        /// as in GetRes.
        /// </summary>
        private void timerGetRes_Tick(object sender, EventArgs e)
        {
            int j = 0;
            int j1 = 0;
            if (TCPSoc.bConnected == true)
            {
                try
                {
                    TCPSoc.ReceiveBufer = new Byte[256];
                    SocketError errorCode = SocketError.Success;
                    // A one-second timeout bounds the wait on the UI thread; a timeout returns a
                    // non-success error code and counts as a failure.
                    TCPSoc.TcpSocket.ReceiveTimeout = 1000;
                    int readLength = TCPSoc.TcpSocket.Receive(TCPSoc.ReceiveBufer
                        , 0
                        , TCPSoc.ReceiveBufer.Length
                        , SocketFlags.None
                        , out errorCode);
                    if (readLength == 0 || errorCode != SocketError.Success)
                    {
                        ReadERIndex++;
                    }
                    else
                    {
                        if ((TCPSoc.ReceiveBufer[6] == DP.NetID[0]) && (TCPSoc.ReceiveBufer[7] == 2) && (TCPSoc.ReceiveBufer[8] == 1))
                        {
                            DIValue [0] =TCPSoc.ReceiveBufer[9];
                            ReadERIndex = 0;
                        }
                        if ((TCPSoc.ReceiveBufer[6] == DP.NetID[0]) && (TCPSoc.ReceiveBufer[7] == 1) && (TCPSoc.ReceiveBufer[8] == 1))
                        {
                            DOValue[0]=TCPSoc.ReceiveBufer[9];
                            ReadERIndex = 0;
                        }
                        if ((TCPSoc.ReceiveBufer[6] == DP.NetID[0]) && (TCPSoc.ReceiveBufer[7] == 4) && (TCPSoc.ReceiveBufer[8] == 0x40))
                        {
                            for (int i = 0; i < CounterTotalCH; i++)
                            {
                                // High-speed counters come from bytes 9–40 and low-speed counters
                                // from bytes 49–80, four bytes per channel. Example: channel 2
                                // uses bytes 17–20 and 57–60.
                                CounterValue[i, 0] = TCPSoc.ReceiveBufer[9 + j];
                                CounterValue[i, 1] = TCPSoc.ReceiveBufer[10 + j];
                                CounterValue[i, 2] = TCPSoc.ReceiveBufer[11 + j];
                                CounterValue[i, 3] = TCPSoc.ReceiveBufer[12 + j];
                                CounterValue_L[i, 0] = TCPSoc.ReceiveBufer[ 49 + j1];
                                CounterValue_L[i, 1] = TCPSoc.ReceiveBufer[50 + j1];
                                CounterValue_L[i, 2] = TCPSoc.ReceiveBufer[51 + j1];
                                CounterValue_L[i, 3] = TCPSoc.ReceiveBufer[52 + j1];
                              
                                j = j + 4;
                                j1 = j1 + 4;
                            }
                            ReadERIndex = 0;
                        }
                    }
                }
                catch (Exception)
                {
                    ReadERIndex++;
                }
                // The 21st consecutive failure marks the socket disconnected, which the background
                // loop then reconnects.
                if (ReadERIndex > 20)
                {
                    TCPSoc.bConnected = false;
                    ReadERIndex = 0;
                }
            }
        }
        /// <summary>
        /// Reads one reply on the UI thread and dispatches it by unit id (byte 6), function code
        /// (byte 7) and, for reads, byte count (byte 8), with data from byte 9. It serves the
        /// polling tick and the button handlers, and it drops replies that match no branch.
        /// Failures raise ReadERIndex, and more than 20 in a row clear bConnected.
        /// </summary>
        private void GetRes()
        {
            int j = 0;
            int j1 = 0;
            // After Exit the socket is closing, so reading is skipped.
            if (ExitGetResLoop == 1)
                return;
            if (TCPSoc.bConnected == true)
            {
                // Debug output toggled by double-clicking the hidden label.
                if(ShowCnt==1)
                PutMeesageToLog("Tx=" + TxCnt.ToString() + ",Rx=" + RxCnt.ToString());
                try
                {
                    TCPSoc.ReceiveBufer = new Byte[256];
                    SocketError errorCode = SocketError.Success;
                    // Caps the blocking wait at one second. The setting stays on the socket for
                    // later receives, including the one in SendConfirmCMD.
                    TCPSoc.TcpSocket.ReceiveTimeout = 1000;
                    int readLength = TCPSoc.TcpSocket.Receive(TCPSoc.ReceiveBufer
                       , 0
                       , TCPSoc.ReceiveBufer.Length
                       , SocketFlags.None
                       , out errorCode);

                    // Zero bytes means the peer closed the connection. Either condition counts as
                    // a failure and skips parsing.
                    if (readLength == 0 || errorCode != SocketError.Success)
                    {
                        ReadERIndex++;
                    }
                    else
                    {
                        // A byte count of 1 means one data byte, the eight input bits.
                        if ((TCPSoc.ReceiveBufer[6] == DP.NetID[0]) && (TCPSoc.ReceiveBufer[7] == 2) && (TCPSoc.ReceiveBufer[8] == 1))
                        {
                            DIValue[0] = TCPSoc.ReceiveBufer[9];
                            ReadERIndex = 0;
                            RxCnt++;
                        }

                        if ((TCPSoc.ReceiveBufer[6] == DP.NetID[0]) && (TCPSoc.ReceiveBufer[7] == 1) && (TCPSoc.ReceiveBufer[8] == 1))
                        {
                            DOValue[0] = TCPSoc.ReceiveBufer[9];
                            ReadERIndex = 0;
                            RxCnt++;
                        }

                        // The 72-byte counter block from the function code 4 poll. The bytes
                        // between the high- and low-speed blocks, 41–48, are not read.
                        if ((TCPSoc.ReceiveBufer[6] == DP.NetID[0]) && (TCPSoc.ReceiveBufer[7] == 4) && (TCPSoc.ReceiveBufer[8] == 0x48))
                        {
                            for (int i = 0; i < CounterTotalCH; i++)
                            {
                                CounterValue[i, 0] = TCPSoc.ReceiveBufer[9 + j];
                                CounterValue[i, 1] = TCPSoc.ReceiveBufer[10 + j];
                                CounterValue[i, 2] = TCPSoc.ReceiveBufer[11 + j];
                                CounterValue[i, 3] = TCPSoc.ReceiveBufer[12 + j];
                                CounterValue_L[i, 0] = TCPSoc.ReceiveBufer[49 + j1];
                                CounterValue_L[i, 1] = TCPSoc.ReceiveBufer[50 + j1];
                                CounterValue_L[i, 2] = TCPSoc.ReceiveBufer[51 + j1];
                                CounterValue_L[i, 3] = TCPSoc.ReceiveBufer[52 + j1];

                                j = j + 4;
                                j1 = j1 + 4;
                            }
                            ReadERIndex = 0;
                            RxCnt++;
                        }
                        // Function code 3 with two data bytes is the signal register read. The
                        // value is the register's low byte at offset 10, and byte 9 is ignored.
                        if ((TCPSoc.ReceiveBufer[6] == DP.NetID[0]) && (TCPSoc.ReceiveBufer[7] == 3) && (TCPSoc.ReceiveBufer[8] == 0x02))
                        {
                            DisplayRSSI(TCPSoc.ReceiveBufer[10]);
                        }
                        //Write Confirmation
                        if ((TCPSoc.ReceiveBufer[6] == DP.NetID[0]) && (TCPSoc.ReceiveBufer[7] == 0x10) && (TCPSoc.ReceiveBufer[9] == 255))
                        {
                            // Write confirmations are recognised by 0xFF in byte 9, the low byte
                            // of the echoed reference, so replies to the 0xCD and 0xCF writes do
                            // not produce this message.
                            if (SetDOType == 1)
                                PutMeesageToLog("Config Power On Value OK");
                            else if (SetDOType == 2)
                                PutMeesageToLog("Config Safe Value OK");
                            SetDOType = 0;
                        }
                        //Get Power On Value Confirmation
                        if ((TCPSoc.ReceiveBufer[6] == DP.NetID[0]) && (TCPSoc.ReceiveBufer[7] == 0x03) && (TCPSoc.ReceiveBufer[8] == 0x04))
                        {
                            // Of the four data bytes, byte 9 is ignored, byte 10 is the enable
                            // flag, and bytes 11–12 are the mask, low byte then high byte.
                            DP.DO_PWROnValFlag[0] = TCPSoc.ReceiveBufer[10];
                            cbSetPOValue.Checked = Convert.ToBoolean(DP.DO_PWROnValFlag[0]);
                            DP.DO_PWROnValue[0] = TCPSoc.ReceiveBufer[11];
                            DP.DO_PWROnValue[1] = TCPSoc.ReceiveBufer[12];
                            // The DO LEDs show the read value at the next repaint, and the
                            // 2-second timer that switches them back is started.
                            DOImageFlag = 1;
                            timerDOFlagReset.Enabled = true;
                        }
                        //Get Safe Value Confirmation
                        if ((TCPSoc.ReceiveBufer[6] == DP.NetID[0]) && (TCPSoc.ReceiveBufer[7] == 0x03) && (TCPSoc.ReceiveBufer[8] == 0x06))
                        {
                            DP.DO_SafeValFlag[0] = TCPSoc.ReceiveBufer[10];
                            cbSetSValue.Checked = Convert.ToBoolean(DP.DO_SafeValFlag[0]);
                            DP.DO_SafeValue[0] = TCPSoc.ReceiveBufer[11];
                            DP.DO_SafeValue[1] = TCPSoc.ReceiveBufer[12];
                            // Active time is rebuilt high byte first; for example, 0x05, 0xDC
                            // gives 1500. A value outside nUDTimeout's 1000–25000 range makes the
                            // setter throw, and the catch below counts that as a read failure.
                            nUDTimeout.Value = (TCPSoc.ReceiveBufer[13] << 8) + TCPSoc.ReceiveBufer[14];
                            DOImageFlag = 2;
                            timerDOFlagReset.Enabled = true;
                        }
                    }
                }
                catch (Exception)
                {
                    ReadERIndex++;
                }
                if (ReadERIndex > 20)
                    {
                        TCPSoc.bConnected = false;
                        ReadERIndex = 0;
                    }

            }

        }   //End getRes

        /// <summary>
        /// Sends a write-multiple-coils frame (function code 0x0F) that sets eight coils from
        /// reference 10 to the checkbox mask; for example, all boxes checked sends 0xFF. The reply
        /// is not read here.
        /// </summary>
        private void btnClrCNT_Click(object sender, EventArgs e)
        {
            Byte PLength = 0;
            Byte[] Sbuffer = new Byte[255];
            Byte[] HeaderBuffer = new Byte[8];
 
            // The mask is built from the checkbox states at click time, before the pause and the
            // connection check.
            bool[] myBits = { CHKBOX[0].Checked, CHKBOX[1].Checked, CHKBOX[2].Checked, CHKBOX[3].Checked, CHKBOX[4].Checked, CHKBOX[5].Checked, CHKBOX[6].Checked , CHKBOX[7].Checked };
            BitArray bitArray = new BitArray(myBits);
            byte bits = ConvertToByte(bitArray);

            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            System.Threading.Thread.Sleep(500);  // 避免抓值時與Reset衝到

         
            Array.Clear(Sbuffer, 0, 255);
            // 8 bytes: unit id, function code, reference (2), coil count (2), byte count and one
            // value byte.
            PLength = 8;  //Protocol Length 不包含FC在內

            Sbuffer[0] = DP.NetID[0];
            Sbuffer[1] = 0x0F;
            Sbuffer[2] = Convert.ToByte((0x0A >> 8) & (0xFF));
            Sbuffer[3] = Convert.ToByte(0x0A & (0xFF));
            Sbuffer[4] = 0x00;
            Sbuffer[5] = 0x08;
            Sbuffer[6] = 0x01;
            Sbuffer[7] = bits;


            if (TCPSoc.bConnected == false) //沒網路或裝置沒接妥，即使DOPB按下也不會產生任何事件
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {


                HeaderBuffer[0] = 0x00;
                HeaderBuffer[1] = 0x00;
                HeaderBuffer[2] = 0x00;
                HeaderBuffer[3] = 0;
                HeaderBuffer[4] = 0;

                HeaderBuffer[5] = PLength;

                TCPSoc.SendBufer = new Byte[6 + PLength];
                Array.Copy(HeaderBuffer, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(Sbuffer, 0, TCPSoc.SendBufer, 6, PLength);

                try
                {
                    TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                }
                catch (Exception)
                {
                    PutMeesageToLog("Clear Counter Error !");
                }                
            }
            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }

        /// <summary>
        /// Works like btnClrCNT_Click but starts at reference 20 (0x14).
        /// </summary>
        private void btnClrLowCNT_Click(object sender, EventArgs e)
        {
            Byte PLength = 0;
            Byte[] Sbuffer = new Byte[255];
            Byte[] HeaderBuffer = new Byte[8];

            bool[] myBits = { CHKBOX[0].Checked, CHKBOX[1].Checked, CHKBOX[2].Checked, CHKBOX[3].Checked, CHKBOX[4].Checked, CHKBOX[5].Checked, CHKBOX[6].Checked , CHKBOX[7].Checked };
            BitArray bitArray = new BitArray(myBits);
            byte bits = ConvertToByte(bitArray);

            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            System.Threading.Thread.Sleep(500);  // 避免抓值時與Reset衝到


            Array.Clear(Sbuffer, 0, 255);
            PLength = 8;  //Protocol Length 不包含FC在內

            Sbuffer[0] = DP.NetID[0];
            Sbuffer[1] = 0x0F;
            Sbuffer[2] = Convert.ToByte((0x14 >> 8) & (0xFF));
            Sbuffer[3] = Convert.ToByte(0x14 & (0xFF));
            Sbuffer[4] = 0x00;
            Sbuffer[5] = 0x08;
            Sbuffer[6] = 0x01;
            Sbuffer[7] = bits;


            if (TCPSoc.bConnected == false) //沒網路或裝置沒接妥，即使DOPB按下也不會產生任何事件
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {


                HeaderBuffer[0] = 0x00;
                HeaderBuffer[1] = 0x00;
                HeaderBuffer[2] = 0x00;
                HeaderBuffer[3] = 0;
                HeaderBuffer[4] = 0;

                HeaderBuffer[5] = PLength;

                TCPSoc.SendBufer = new Byte[6 + PLength];
                Array.Copy(HeaderBuffer, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(Sbuffer, 0, TCPSoc.SendBufer, 6, PLength);

                try
                {
                    TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                }
                catch (Exception)
                {
                    PutMeesageToLog("Clear Counter Error !");
                }
            }
            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }

        /// <summary>
        /// Another parser with GetRes's branches, except that it accepts counter data with byte
        /// count 0x40 and has no Exit check, timeout setting or Rx counting. Its Receive blocks for
        /// as long as the socket's current ReceiveTimeout allows.
        /// </summary>
        private void TcpSocketReceive()
        {
            int j = 0;
            int j1 = 0;
            if (TCPSoc.bConnected == true)
            {
                try
                {
                    TCPSoc.ReceiveBufer = new Byte[256];
                    TCPSoc.TcpSocket.Receive(TCPSoc.ReceiveBufer);

                    if ((TCPSoc.ReceiveBufer[6] == DP.NetID[0]) && (TCPSoc.ReceiveBufer[7] == 2) && (TCPSoc.ReceiveBufer[8] == 1))
                    {
                        DIValue[0] = TCPSoc.ReceiveBufer[9];
                        ReadERIndex = 0;
                    }
                    if ((TCPSoc.ReceiveBufer[6] == DP.NetID[0]) && (TCPSoc.ReceiveBufer[7] == 1) && (TCPSoc.ReceiveBufer[8] == 1))
                    {
                        DOValue[0] = TCPSoc.ReceiveBufer[9];
                        ReadERIndex = 0;
                    }
                    if ((TCPSoc.ReceiveBufer[6] == DP.NetID[0]) && (TCPSoc.ReceiveBufer[7] == 4) && (TCPSoc.ReceiveBufer[8] == 0x40))
                    {
                        for (int i = 0; i < CounterTotalCH; i++)
                        {
                            CounterValue[i, 0] = TCPSoc.ReceiveBufer[9 + j];
                            CounterValue[i, 1] = TCPSoc.ReceiveBufer[10 + j];
                            CounterValue[i, 2] = TCPSoc.ReceiveBufer[11 + j];
                            CounterValue[i, 3] = TCPSoc.ReceiveBufer[12 + j];
                            CounterValue_L[i, 0] = TCPSoc.ReceiveBufer[49 + j1];
                            CounterValue_L[i, 1] = TCPSoc.ReceiveBufer[50 + j1];
                            CounterValue_L[i, 2] = TCPSoc.ReceiveBufer[51 + j1];
                            CounterValue_L[i, 3] = TCPSoc.ReceiveBufer[52 + j1];

                            j = j + 4;
                            j1 = j1 + 4;
                        }
                        ReadERIndex = 0;
                    }
                    if ((TCPSoc.ReceiveBufer[6] == DP.NetID[0]) && (TCPSoc.ReceiveBufer[7] == 3) && (TCPSoc.ReceiveBufer[8] == 0x02))
                    {
                        DisplayRSSI(TCPSoc.ReceiveBufer[10]);
                    }
                    //Write Confirmation
                    if ((TCPSoc.ReceiveBufer[6] == DP.NetID[0]) && (TCPSoc.ReceiveBufer[7] == 0x10) && (TCPSoc.ReceiveBufer[9] == 255))
                    {
                        if (SetDOType == 1)
                            PutMeesageToLog("Config Power On Value OK");
                        else if (SetDOType == 2)
                            PutMeesageToLog("Config Safe Value OK");
                        SetDOType = 0;
                    }
                    //Get Power On Value Confirmation
                    if ((TCPSoc.ReceiveBufer[6] == DP.NetID[0]) && (TCPSoc.ReceiveBufer[7] == 0x03) && (TCPSoc.ReceiveBufer[8] == 0x04))
                    {
                        DP.DO_PWROnValFlag[0] = TCPSoc.ReceiveBufer[10];
                        cbSetPOValue.Checked = Convert.ToBoolean(DP.DO_PWROnValFlag[0]);
                        DP.DO_PWROnValue[0] = TCPSoc.ReceiveBufer[11];
                        DP.DO_PWROnValue[1] = TCPSoc.ReceiveBufer[12];
                        DOImageFlag = 1;
                        timerDOFlagReset.Enabled = true;
                    }
                    //Get Safe Value Confirmation
                    if ((TCPSoc.ReceiveBufer[6] == DP.NetID[0]) && (TCPSoc.ReceiveBufer[7] == 0x03) && (TCPSoc.ReceiveBufer[8] == 0x06))
                    {
                        DP.DO_SafeValFlag[0] = TCPSoc.ReceiveBufer[10];
                        cbSetSValue.Checked = Convert.ToBoolean(DP.DO_SafeValFlag[0]);
                        DP.DO_SafeValue[0] = TCPSoc.ReceiveBufer[11];
                        DP.DO_SafeValue[1] = TCPSoc.ReceiveBufer[12];
                        nUDTimeout.Value = (TCPSoc.ReceiveBufer[13] << 8) + TCPSoc.ReceiveBufer[14];
                        DOImageFlag = 2;
                        timerDOFlagReset.Enabled = true;
                    }
                    
                }
                catch (Exception) 
                { 
                    ReadERIndex++; 
                }
                if (ReadERIndex > 20)
                {
                    TCPSoc.bConnected = false;
                    ReadERIndex = 0;
                }
            } 
         
        }          
        /// <summary>
        /// Sets ExitGetResLoop first, so a GetRes reached during shutdown returns at once. It then
        /// stops polling, closes the socket, aborts the reconnect thread and closes the window.
        /// FormClosed then repeats the shutdown and finds bConnected already false.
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
            if ((Thread_CntToTCP != null) && ((Thread_CntToTCP.IsAlive)))//防止thread呼叫時可能發生的錯誤
            {
                Thread_CntToTCP.Abort();
            }   
            this.Close();
        }

        /// <summary>
        /// Toggles ShowCnt between 0 and 1. The label has no text and measures 8 by 8 pixels in the
        /// System group.
        /// </summary>
        private void label_ShowCnt_DoubleClick(object sender, EventArgs e)
        {
            if (ShowCnt == 1)
            {
                ShowCnt = 0;
                return;
            }
            ShowCnt = 1;
        }



    }   //End

}
