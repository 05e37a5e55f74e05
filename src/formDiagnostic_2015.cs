/*
 * Runs a diagnostic window that polls a six-channel analog-input device over Modbus TCP and lets
 * the user change channel types and the filter setting, and read signal strength. A background
 * thread started in Load reconnects the shared TCPSocket every second while bConnected is false.
 * On the UI thread, timerReqCmd reads the configuration block (function 0x03 from register 0x32)
 * until a reply matches, then reads the input registers (function 0x04) on each tick. Replies land
 * in DP and AIValue, and timerRefreshDataValue formats them into lvChOverview through
 * UpdateDataListView. Each write handler pauses timerReqCmd, sends a function 0x10 request, reads
 * the reply on the same socket, sends a confirm write and restarts the timer.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Net.Sockets;
using System.Threading;

namespace WF2KUtility
{
    public partial class formDiagnostic_2015 : Form
    {
        /// <summary>
        /// Channel count. It is static so the field initializers below can size their arrays with
        /// it. Every per-channel loop and the all-channel write length (7 + 6 × 2 = 19) derive from
        /// it.
        /// </summary>
        static byte m_byAITotalCh = 6;
        /// <summary>
        /// Type codes offered in cbxAITypeCode, in the same order as its items, so a combo index
        /// maps straight to a code. Load fills it in ascending order (0x20–0x2F, then 0x80–0x83),
        /// and RefreshType's binary search relies on that order.
        /// </summary>
        private byte[]      m_AISupportTypeCode;
        /// <summary>
        /// Indexer from a type code to its display name. It is created in Load and used for every
        /// Type cell and combo entry.
        /// </summary>
        private LANNOTRA_TypeCodeString m_TypeCodeStringTable;

        private bool[]      m_byAIChEnable = new bool[m_byAITotalCh];
        /// <summary>
        /// False until a configuration read returns a matching reply. timerReqCmd_Tick uses it to
        /// choose between the configuration read and the data read.
        /// </summary>
        private bool        bFirstReadPar = false;

        /// <summary>
        /// Column headers placed on lvChOverview in Load. Column 0 shows each item's own text, the
        /// channel number.
        /// </summary>
        private readonly string[] DataAreaColumnNames = new string[] 
        {   "Ch", 
            "Type", 
            "Value",
        };

        /// <summary>
        /// Signature for writing one column across all channel rows. Load points UpdateDataListView
        /// at DataListView_ThreadUpdate, which marshals to the UI thread when needed.
        /// </summary>
        public delegate void DataListViewCallback(int idxColumn, string[] strVal);
        public DataListViewCallback UpdateDataListView;

        /// <summary>
        /// Display names of the current channel types. They are written after a configuration read
        /// or a successful type write, and RefreshAIValue copies them into the Type column while
        /// connected.
        /// </summary>
        private string[]    szAIType   = new string[m_byAITotalCh];
        /// <summary>
        /// Per-channel type codes kept by the form. Load seeds every entry with 0x08, and entries
        /// are replaced from DP after a configuration read or after a successful type write. The
        /// selection handler reads them to sync the type combo.
        /// </summary>
        private byte[]      m_byAIChTypeCode;

        /// <summary>
        /// Raw input words per channel as received: [ch,0] is the high byte and [ch,1] the low
        /// byte. The function 0x04 read writes them and RefreshAIValue reads them.
        /// </summary>
        private byte[,]     AIValue;

        /// <summary>
        /// Names in the same order as the image keys LedB, LedR, LedY and LedG at indices 0–3 of
        /// both LED image lists.
        /// </summary>
        public enum ImgList
        { 
            LED_Black,
            LED_Red,
            LED_Yellow,
            LED_Green
        }

        /// <summary>
        /// Selects what timerRefreshDataValue_Tick refreshes. Only 0 is handled, and it refreshes
        /// the analog values.
        /// </summary>
        private byte        ImageFlag = 0;

        /// <summary>
        /// Background thread running ConnectToTCP. It is aborted on close if it is still alive.
        /// </summary>
        Thread              Thread_CntToTCP;

        /// <summary>
        /// Index of the row last picked in lvChOverview. btnSetType_Click uses it to address
        /// register 0x33 + SelectedCH.
        /// </summary>
        private byte        SelectedCH = 0;

        /// <summary>
        /// Counts failed polls in SendModbusReqCMD. A matching reply resets it, and once it passes
        /// 20 the socket is marked disconnected so ConnectToTCP reconnects.
        /// </summary>
        private byte        ReadERIndex;

        /// <summary>
        /// Only 0 is handled as a data-read turn in timerReqCmd_Tick. Any other value is reset to 0
        /// without sending a request.
        /// </summary>
        byte RefreshFlag = 0;

        /// <summary>
        /// Device address. It is passed to TCP_connection and shown in the window title and the
        /// network dialog caption.
        /// </summary>
        private string _ipAddress;
        /// <summary>
        /// DP and TCPSoc come from the caller and are handed on to NetworkConfig, so device
        /// parameters and socket state are shared with those forms.
        /// </summary>
        DevicePar               DP;
        TCPSocket               TCPSoc;
        PublicFun PubFun;

        private NetworkConfig Diagnostic_NetworkConfig;

        /// <summary>
        /// LED picture boxes drawn beside txtRSSI. Load allocates four slots and creates the first
        /// three, which are the ones DisplayRSSI sets.
        /// </summary>
        public PictureBox[] RSSI;
        public PictureBox[] DI;
        public PictureBox[] DO;

        public formDiagnostic_2015()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Constructor for a live device. It keeps the address and the shared parameter and socket
        /// objects; nothing connects until Load starts the background thread.
        /// </summary>
        public formDiagnostic_2015(string ip, DevicePar DP, TCPSocket TCPSoc)
        { 
            InitializeComponent();

            // Hides the title-bar buttons, including the close box.
            ControlBox = false;

            _ipAddress = ip;

            this.DP = DP;
            this.TCPSoc = TCPSoc;
        }
        #region Method - SetListViewColumns()
        /// <summary>
        /// Clear removes both items and columns, so this rebuilds the header row from scratch. With
        /// no items yet, the adjust step auto-sizes column 0 and hides every other column at width
        /// 0 until rows are added and the columns are adjusted again.
        /// </summary>
        private static void SetListViewColumns(ref ListView listView, string[] columns)
        {
            listView.Clear();
            for (int i = 0; i < columns.Length; i++)
            {
                ColumnHeader ch = new ColumnHeader();
                ch.Text = columns[i];
                listView.Columns.Add(ch);
            }
            AdjustListViewColumns(ref listView);
        }
        #endregion
        #region Method - SetComboBox()
        /// <summary>
        /// Replaces the items with szItem and selects the first one if there is any. BeginUpdate
        /// and EndUpdate keep the combo from redrawing once per item.
        /// </summary>
        private void SetComboBox(ComboBox cbxToSet, string[] szItem)
        {
            //--- Update Items
            cbxToSet.BeginUpdate();
            cbxToSet.Items.Clear();
            for (int i = 0; i < szItem.Length; i++)
            {
                cbxToSet.Items.Add(szItem[i]);
            }
            if (cbxToSet.Items.Count > 0) cbxToSet.SelectedIndex = 0;

            cbxToSet.EndUpdate();
        }
        #endregion
        #region Method - SetAITypeComboBox()
        /// <summary>
        /// Fills the type combo with names and keeps a private copy of the matching codes, so later
        /// changes to byCode do not disturb the index-to-code mapping. szType and byCode must have
        /// the same length and order.
        /// </summary>
        public void SetAITypeComboBox(string[] szType, byte[] byCode)
        {
            SetComboBox(cbxAITypeCode, szType);

            m_AISupportTypeCode = new byte[byCode.Length];
            Array.Copy(byCode, m_AISupportTypeCode, byCode.Length);
        }
        #endregion
        #region Method - AdjustListViewColumns()
        /// <summary>
        /// Adjust columns in given ListView.
        /// When values are empty ...(zero width)
        /// </summary>
        private static void AdjustListViewColumns(ref ListView listView)
        {
            listView.BeginUpdate();
            for (int i = 0; i < listView.Columns.Count; i++)
            {
                if (i == 0)
                {
                    // Column 0, the channel number, is always auto-sized; a width of -2 lets the
                    // ListView size the column itself.
                    listView.Columns[i].Width = -2;
                    continue;
                }

                // A later column is shown only if at least one row has text in it; otherwise a
                // width of 0 hides it. For example, while every Value cell is empty that column
                // collapses.
                bool bEmptyColumn = true;
                foreach (ListViewItem lvi in listView.Items)
                {
                    if (lvi.SubItems[i].Text != "")
                    {
                        bEmptyColumn = false;
                        listView.Columns[i].Width = -2;
                        break;
                    }
                }

                if (bEmptyColumn) listView.Columns[i].Width = 0;
            }
            listView.EndUpdate();
        }

        /// <summary>
        /// Public wrapper for the overview list. RefreshAIValue calls it, so the columns are
        /// re-sized on every value refresh.
        /// </summary>
        public void AdjustListViewColumns()
        {
            AdjustListViewColumns(ref lvChOverview);
        }
        #endregion

        private void formDiagnostic_2015_Load(object sender, EventArgs e)
        {
            byte i = 0;         //set to zero for various purpose

            m_TypeCodeStringTable = new LANNOTRA_TypeCodeString();

            // Twenty entries: indices 0–15 and 16–19 map through NUM2TYPE to the supported codes.
            byte byTypeCodeCount = 20;
            m_byAIChTypeCode = new byte[m_byAITotalCh];

            RSSI = new PictureBox[4];
            DO = new PictureBox[3];
            DI = new PictureBox[2];
            PubFun = new PublicFun();
            // Two bytes per channel, stored in the big-endian order in which they are received.
            AIValue = new byte[m_byAITotalCh, 2];
            
            // Three RSSI LEDs start black (image 0) and sit in a row above txtRSSI, 21 px apart.
            // With txtRSSI at (84, 89) they land at x = 82, 103 and 124, with y = 66.
            for (byte j = 0; j < 3; j++)
            {
                RSSI[j] = new PictureBox();
                RSSI[j].Image = RSSI_ImgLEDList.Images[0];
                RSSI[j].Location = new Point(txtRSSI.Location.X - 2 + 21 * j, txtRSSI.Location.Y  - 23);
                RSSI[j].Size = new Size(24, 24);
                RSSI[j].Tag = j;
                RSSI[j].BringToFront();
                this.groupBox1.Controls.Add(RSSI[j]);
            }

            SetListViewColumns(ref lvChOverview, DataAreaColumnNames);

            for (i = 0; i < m_byAITotalCh; i++)
            {
                // Placeholder type until the first configuration read. 0x08 is not in the
                // supported list, so RefreshType leaves the combo unchanged for it.
                m_byAIChTypeCode[i] = 0x08;
            }

            byte[] supportType = new byte[byTypeCodeCount];
            string[] supportTypeName = new string[byTypeCodeCount];
            // With byTypeCodeCount 20, the supported codes are 0x20-0x2F then 0x80-0x83, sorted
            // ascending.
            for (i = 0; i < byTypeCodeCount; i++)
            {
                supportType[i] = this.NUM2TYPE(i);
            }
            for (i = 0; i < byTypeCodeCount; i++)
            {
                supportTypeName[i] = m_TypeCodeStringTable[supportType[i]];
            }
            SetAITypeComboBox(supportTypeName, supportType);

            // The combo index itself is the value written to and read from the device, so item
            // order sets the encoding: 0 is 60Hz and 1 is 50Hz.
            SetComboBox(this.cbxFilterRejection, new string[] { "60Hz", "50Hz" });

            #region initial - lvChOverview
            lvChOverview.BeginUpdate();
            for (i = 0; i < m_byAITotalCh; i++)
            {
                // Item text is the channel number. The blank sub-items are added so that the Type
                // and Value columns can be indexed.
                ListViewItem lvi = new ListViewItem(i.ToString());       //name

                for (int j = 0; j < MainForm.NUM_DATACOLUMN; j++)
                    lvi.SubItems.Add("");

                lvi.SubItems[MainForm.IDX_COLUMN_TYPE].Text = m_TypeCodeStringTable[m_byAIChTypeCode[i]];

                // Asterisks mark a value not yet read. RefreshAIValue uses the same mark while
                // disconnected.
                lvi.SubItems[MainForm.IDX_COLUMN_VALUE].Text = "*****";
                //--- add into listview ---
                lvChOverview.Items.Add(lvi);
            }
            lvChOverview.EndUpdate();
            this.AdjustListViewColumns();
            #endregion

            timerConnect.Enabled = true;

            // This must be set before the timers call RefreshAIValue or timerReqCmd_Tick, because
            // both invoke this delegate.
            UpdateDataListView = this.DataListView_ThreadUpdate;

            // Reconnection runs on a background thread so a blocking connect does not freeze the
            // UI. IsBackground lets the process exit without waiting for it.
            Thread_CntToTCP = new Thread(new ThreadStart(ConnectToTCP));
            Thread_CntToTCP.IsBackground = true;
            Thread_CntToTCP.Start();
            // Poll period of 500 ms, matching numPollInterval's default; changing that control
            // rewrites it.
            timerReqCmd.Interval = 500;
        }

        #region connect to wi-fi module

        private void timerConnect_Tick(object sender, EventArgs e)
        {
        }

        #endregion

        private void formDiagnostic_2015_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Polling stops first so that no tick touches the socket during teardown.
            timerReqCmd.Enabled = false;

            if (TCPSoc.bConnected)
            {
                // Shuts down, disconnects and closes, in that order. Whichever step fails,
                // bConnected ends up false so nothing treats the socket as usable.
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

            // Ends the reconnect loop, which would otherwise keep calling TCP_connection.
            if (Thread_CntToTCP != null && Thread_CntToTCP.IsAlive)
                Thread_CntToTCP.Abort();

        }

        #region internal value convert

        /// <summary>
        /// Inverse of NUM2TYPE, giving the index into PubFun.RTD_ENG_FORMAT_COEF. Codes 0x20–0x2F
        /// map to 0–15 and 0x80–0x83 map to 16–19 (0x80 − 0x70 = 0x10). Every code below 0x20 maps
        /// to 0. Codes 0x30–0x6F give a negative difference, which Convert.ToByte rejects with
        /// OverflowException.
        /// </summary>
        private byte TYPE2NUM(byte TYPE)
        {
            byte RES = 255;

            if (TYPE < 0x20)
                RES = 0x00;
            else if (TYPE <= 0x2F)
                RES = Convert.ToByte(TYPE - 0x20);
            else
                RES = Convert.ToByte(TYPE - 0x70);
            return RES;
        }

        /// <summary>
        /// Indices 0–15 map to 0x20–0x2F; 16 and above map to 0x80 + (NUM − 16), so 19 gives 0x83.
        /// Any NUM above 143 would exceed 255 and make Convert.ToByte throw.
        /// </summary>
        private byte NUM2TYPE(byte NUM)
        {
            byte RES = 255;

            if (NUM <= 0x0F)
                RES = Convert.ToByte(NUM + 0x20);
            else
                RES = Convert.ToByte((NUM - 0x10 + 0x80));

            return RES;
        }
        #endregion

        #region Communication with WF-2015
        /// <summary>
        /// Builds one Modbus TCP read request in a fresh 255-byte TCPSoc.SendBufer, sends it,
        /// blocks on Receive and parses the reply into DP or AIValue. The MBAP header is
        /// transaction 0, protocol 0 and length 6 (unit id, function, 2-byte address, 2-byte
        /// count). Function 0x01, or any code other than 0x03 and 0x04, builds and sends nothing.
        /// </summary>
        private void SendModbusReqCMD(byte FC, byte RefNum, byte Count)
        {
            byte[] MBAPHeader = new byte[6];
            byte[] MBReq = new byte[8];
            int Idx = 0, j = 0;

            TCPSoc.SendBufer = new byte[255];
            switch (FC)
            {
                case 0x01:
                    break;
                case 0x03:                //read configuration
                    MBAPHeader[0] = 0x00;
                    MBAPHeader[1] = 0x00;
                    MBAPHeader[2] = 0x00;
                    MBAPHeader[3] = 0x00;
                    MBAPHeader[4] = 0x00;
                    MBAPHeader[5] = 0x06;
                    MBReq[0] = DP.NetID[0];
                    MBReq[1] = FC;
                    // RefNum and Count are bytes, so their high bytes are always 0.
                    MBReq[2] = Convert.ToByte((RefNum >> 8) & 0xFF);
                    MBReq[3] = Convert.ToByte(RefNum & 0xFF);
                    MBReq[4] = Convert.ToByte((Count >> 8) & 0xFF);
                    MBReq[5] = Convert.ToByte(Count & 0xFF);
                    Array.Copy(MBAPHeader, 0, TCPSoc.SendBufer, 0, 6);
                    Array.Copy(MBReq, 0, TCPSoc.SendBufer, 6, 6);
                    try
                    {
                        TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                        TCPSoc.ReceiveBufer = new byte[256];
                        TCPSoc.TcpSocket.Receive(TCPSoc.ReceiveBufer);
                        // The reply is accepted only if the unit id and function echo the request
                        // and the byte count is 0x38 (56 = 28 registers × 2). Response data starts
                        // at offset 9, so register 0x32 + k sits at bytes 9 + 2k and 10 + 2k.
                        if ((TCPSoc.ReceiveBufer[6] == DP.NetID[0])
                            && (TCPSoc.ReceiveBufer[7] == FC)
                            && (TCPSoc.ReceiveBufer[8] == 0x38))
                        {
                            // Both bytes of register 0x32.
                            DP.AI_CH_Enable[0] = TCPSoc.ReceiveBufer[9];
                            DP.AI_CH_Enable[1] = TCPSoc.ReceiveBufer[10];
                            for (Idx = 0; Idx < m_byAITotalCh; Idx++)
                            {
                                // Byte 12 + 2·Idx is the low byte of register 0x33 + Idx, the same
                                // register btnSetType_Click writes for that channel. For example,
                                // channel 2 reads byte 16, which is register 0x35.
                                DP.AI_CH_TypeCode[Idx] = TCPSoc.ReceiveBufer[12 + (Idx * 2)];
                            }
                            // Bytes 60, 62 and 64 are the low bytes of registers 0x4B, 0x4C and
                            // 0x4D, the three registers btnSetDeviceSetting_Click writes. The
                            // filter index is in 0x4C.
                            DP.AI_MOD_FMT[0] = TCPSoc.ReceiveBufer[60];
                            DP.AI_ADC_FLT[0] = TCPSoc.ReceiveBufer[62];
                            DP.AI_BRK_DET[0] = TCPSoc.ReceiveBufer[64];

                            // A good reply clears the failure count and ends the configuration
                            // phase.
                            ReadERIndex = 0;
                            bFirstReadPar = true;
                        }
                    }
                    catch 
                    {
                        // SendBufer[11] is the low byte of the requested count, which is 28 here.
                        // Unless that byte is 2, a failed read keeps the form in the configuration
                        // phase for the next tick.
                        ReadERIndex++; 

                        if(TCPSoc.SendBufer[11] != 0x02)
                        bFirstReadPar = false;
                    }
                    break;
                case 0x04:                //read data
                    MBAPHeader[0] = 0x00;
                    MBAPHeader[1] = 0x00;
                    MBAPHeader[2] = 0x00;
                    MBAPHeader[3] = 0x00;
                    MBAPHeader[4] = 0x00;
                    MBAPHeader[5] = 0x06;
                    MBReq[0] = DP.NetID[0];
                    MBReq[1] = FC;
                    MBReq[2] = Convert.ToByte((RefNum >> 8) & 0xFF);
                    MBReq[3] = Convert.ToByte(RefNum & 0xFF);
                    MBReq[4] = Convert.ToByte((Count >> 8) & 0xFF);
                    MBReq[5] = Convert.ToByte(Count & 0xFF);
                    Array.Copy(MBAPHeader, 0, TCPSoc.SendBufer, 0, 6);
                    Array.Copy(MBReq, 0, TCPSoc.SendBufer, 6, 6);
                    try
                    {
                        TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                        TCPSoc.ReceiveBufer = new byte[256];
                        TCPSoc.TcpSocket.Receive(TCPSoc.ReceiveBufer);
                        // Byte count 0x22 is 34, or 17 registers × 2. Only the first six
                        // registers, bytes 9–20, are kept, one per channel.
                        if ((TCPSoc.ReceiveBufer[6] == DP.NetID[0])
                            && (TCPSoc.ReceiveBufer[7] == FC)
                            && (TCPSoc.ReceiveBufer[8] == 0x22))
                        {
                            for (Idx = 0; Idx < m_byAITotalCh; Idx++)      
                            {
                                // j advances two bytes per channel: channel 0 comes from bytes
                                // 9–10 and channel 5 from bytes 19–20.
                                AIValue[Idx, 0] = TCPSoc.ReceiveBufer[9 + j];
                                AIValue[Idx, 1] = TCPSoc.ReceiveBufer[10 + j];
                                j += 2;
                            }

                            ReadERIndex = 0;
                        }
                    }
                    catch
                    {         
                        ReadERIndex++;
                    }
                    break;
            }
            // More than 20 consecutive failures mark the link down; at the default 500 ms poll, 21
            // failures take about 10 s. A reply that arrives but fails the checks neither counts
            // as a failure nor resets the count.
            if (ReadERIndex > 20)
            {
                TCPSoc.bConnected = false;
                ReadERIndex = 0;
            }
        }

        /// <summary>
        /// Does nothing while disconnected. Until bFirstReadPar is set, it reads the 28-register
        /// configuration block at 0x32 and then copies whatever DP holds into the local types, the
        /// names, the list view and the filter combo. After that, each tick reads 17 input
        /// registers starting at 0.
        /// </summary>
        private void timerReqCmd_Tick(object sender, EventArgs e)
        {
            if (TCPSoc.bConnected)
            {
                byte i;
                switch (bFirstReadPar)
                {
                    case false:
                        {
                            SendModbusReqCMD(0x03, 0x0032, 28);
                            for (i = 0; i < m_byAITotalCh; i++)
                            {
                                m_byAIChTypeCode[i] = DP.AI_CH_TypeCode[i];
                                szAIType[i] = m_TypeCodeStringTable[DP.AI_CH_TypeCode[i]];
                            }
                            UpdateDataListView(MainForm.IDX_COLUMN_TYPE, szAIType);

                            RefreshFilterRejection(DP.AI_ADC_FLT[0]);
                        }

                        break;
                    case true:
                        // RefreshFlag stays 0, so every tick after the configuration phase sends
                        // the data read.
                        switch (RefreshFlag)
                        {
                            case 0x00:
                                SendModbusReqCMD(0x04, 0x0000, 17);
                                RefreshFlag = 0x00;
                                break;
                            default:
                                RefreshFlag = 0x00;
                                break;
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// numPollInterval is bounded to 100–5000, so the poll period stays within that many
        /// milliseconds.
        /// </summary>
        private void numPollInterval_ValueChanged(object sender, EventArgs e)
        { timerReqCmd.Interval = Convert.ToInt32(numPollInterval.Value); }

        /// <summary>
        /// Builds the group caption from channel numbers and trims the trailing ", " before closing
        /// the bracket. For example, {1, 4} gives "Selected Channel (1, 4)".
        /// </summary>
        public void RefreshChSelectString(Int32[] i_iSelCh)
        {
            String szGbxText = "Selected Channel";
            String szChList = " (";

            for (int iCh = 0; iCh < i_iSelCh.Length; iCh++)
            {
                szChList = szChList + i_iSelCh[iCh].ToString() + ", ";
            }
            szChList = szChList.Substring(0, szChList.Length - 2);
            szChList += ")";

            gbxSelCh.Text = szGbxText + szChList;

        }

        /// <summary>
        /// The binary search needs m_AISupportTypeCode sorted ascending, which Load's order
        /// provides, and the found index is also the combo index. An unsupported code, such as the
        /// initial 0x08, leaves the selection as it was.
        /// </summary>
        public void RefreshType(Byte byTypeCode)
        {
            int iIndex = Array.BinarySearch(m_AISupportTypeCode, byTypeCode);

            if (iIndex >= 0)
            {
                cbxAITypeCode.SelectedIndex = iIndex;
            }
        }

        /// <summary>
        /// Takes the first selected row; if the event fires with nothing selected, the loop finds
        /// nothing and no state changes. The selected row sets SelectedCH, the caption and the type
        /// combo.
        /// </summary>
        private void lvChOverview_SelectedIndexChanged(object sender, EventArgs e)
        {
            Int32[] intSelect = new Int32[1];
            byte[] ba = new byte[2];

            for (byte i = 0; i < lvChOverview.Items.Count; i++)
            {
                if (lvChOverview.Items[i].Selected)
                {
                    this.SelectedCH = i;

                    intSelect[0] = i;
                    RefreshChSelectString(intSelect);
                    RefreshType(m_byAIChTypeCode[lvChOverview.SelectedIndices[0]]);

                    ba[0] = DP.AI_CH_TC_OFS[i, 1];
                    ba[1] = DP.AI_CH_TC_OFS[i, 0];

                    break;
                }
            }
        }

        /// <summary>
        /// Can be called from any thread: off the UI thread it re-invokes itself synchronously
        /// through Invoke. Text is written only where it differs, and values beyond the row count
        /// are ignored.
        /// </summary>
        private void DataListView_ThreadUpdate(int idxColumn, string[] strVal)
        {
            if (lvChOverview.InvokeRequired)
            {
                lvChOverview.Invoke(new DataListViewCallback(this.DataListView_ThreadUpdate), new object[] { idxColumn, strVal });
                return;
            }

            if (strVal == null) return;

            #region update
            for (int i = 0; i < strVal.Length; i++)
            {
                if (i >= lvChOverview.Items.Count) break;

                if (lvChOverview.Items[i].SubItems[idxColumn].Text != strVal[i])
                    lvChOverview.Items[i].SubItems[idxColumn].Text = strVal[i];
            }
            #endregion
        }

        private bool IschbxSetAIAll
        {
            get { return this.chbxSetAIAll.Checked; }
        }

        private bool IsShowHex
        {
            get { return this.chbxShowHex.Checked; }
        }

        /// <summary>
        /// True when bit bitNumber is set, counting 0 as the least significant bit. For example,
        /// GetBit(0x05, 2) is true.
        /// </summary>
        private static bool GetBit(byte b, int bitNumber)
        {
            return (b & (1 << bitNumber)) != 0;
        }

        /// <summary>
        /// Formats each channel's raw word from AIValue as hex or as a scaled value, then pushes
        /// the Type and Value columns through UpdateDataListView. While disconnected, every value
        /// shows asterisks and the type strings are not copied.
        /// </summary>
        private void RefreshAIValue()
        {
            int Idx;

            string[] strAI = new string[m_byAITotalCh];
            string[] strTempVal = new string[m_byAITotalCh];
            uint[] dwAIValue = new uint[m_byAITotalCh];
            float[] fAIValue = new float[m_byAITotalCh];
            byte[] RTD_Value = new byte[2];
            string[] szChType = new string[m_byAITotalCh];

            if (IsShowHex)
            {
                for (Idx = 0; Idx < m_byAITotalCh; Idx++)
                {
                    if (TCPSoc.bConnected)
                    {
                        szChType[Idx] = szAIType[Idx];
                    }
                    else strTempVal[Idx] = "*****";

                    // Joins the high and low bytes, so {0x01, 0x2C} gives 0x12C, shown as "0x12C"
                    // without leading zeros.
                    dwAIValue[Idx] = Convert.ToUInt32(AIValue[Idx, 0] << 8) + (AIValue[Idx, 1]);

                    if (TCPSoc.bConnected)
                        strAI[Idx] = "0x" + string.Format("{0:X}", dwAIValue[Idx]);
                    else
                        strAI[Idx] = "*****";
                }

                UpdateDataListView(MainForm.IDX_COLUMN_TYPE, szChType);
                UpdateDataListView(MainForm.IDX_COLUMN_VALUE, strAI);
            }
            else 
            {
                for (Idx = 0; Idx < m_byAITotalCh; Idx++)
                {
                    if (TCPSoc.bConnected)
                    {
                        szChType[Idx] = szAIType[Idx];
                    }
                    else strTempVal[Idx] = "*****";

                    // Swaps the bytes into low-first order in RTD_Value before the scaling step.
                    RTD_Value[1] = AIValue[Idx, 0];
                    RTD_Value[0] = AIValue[Idx, 1];
                    // Each branch divides the raw word by 10 and multiplies by the coefficient at
                    // TYPE2NUM(type). Codes 0x07 and 0x1A both land on index 0, and 0x07 also adds
                    // 4. For code 0x07 with raw 0x012C (300), the result is 300 / 10 × coefficient
                    // + 4. Other types go through PubFun.BAToInt16 on the swapped pair.
                    if (DP.AI_CH_TypeCode[Idx] == 0x07)
                        fAIValue[Idx] = (float)(((float)((RTD_Value[1] << 8) + RTD_Value[0]) / 10 * PubFun.RTD_ENG_FORMAT_COEF[TYPE2NUM(DP.AI_CH_TypeCode[Idx])] + 4));
                    else if (DP.AI_CH_TypeCode[Idx] == 0x1A)
                        fAIValue[Idx] = (float)(((float)((RTD_Value[1] << 8) + RTD_Value[0]) / 10 * PubFun.RTD_ENG_FORMAT_COEF[TYPE2NUM(DP.AI_CH_TypeCode[Idx])]));
                    else
                        fAIValue[Idx] = PubFun.BAToInt16(RTD_Value, 0) / 10f * (float)PubFun.RTD_ENG_FORMAT_COEF[TYPE2NUM(DP.AI_CH_TypeCode[Idx])];

                    // Always four decimal places, formatted with the current culture's separator.
                    if (TCPSoc.bConnected)
                        strAI[Idx] = fAIValue[Idx].ToString("0.0000");
                    else
                        strAI[Idx] = "*****";
                }

                UpdateDataListView(MainForm.IDX_COLUMN_TYPE, szChType);
                UpdateDataListView(MainForm.IDX_COLUMN_VALUE, strAI);
            }

            this.AdjustListViewColumns();
        }

        /// <summary>
        /// Ticks every 500 ms by its designer setting; with ImageFlag at 0, each tick refreshes the
        /// values.
        /// </summary>
        private void timerRefreshDataValue_Tick(object sender, EventArgs e)
        {         
            switch (ImageFlag)
            {
                case 0:
                    RefreshAIValue();
                    break;
            }
        }

        /// <summary>
        /// An index past the last item clears the selection to −1, and btnSetDeviceSetting_Click
        /// then refuses to send. For example, a device value of 2 with two items leaves the combo
        /// blank.
        /// </summary>
        public void RefreshFilterRejection(Int32 i_iIdx)
        {
            if (i_iIdx > this.cbxFilterRejection.Items.Count - 1)
            {
                this.cbxFilterRejection.SelectedIndex = -1;
            }
            else this.cbxFilterRejection.SelectedIndex = i_iIdx;
        }

        #endregion

        #region Refresh Button

        /// <summary>
        /// Pauses polling and value refresh while the modal NetworkConfig dialog uses the same DP
        /// and TCPSoc, then restarts both. ShowDialog blocks until that dialog closes.
        /// </summary>
        private void btnConfig_Click(object sender, EventArgs e)
        {
            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            timerRefreshDataValue.Enabled = false;

            TCPSoc.DirectConfig = false;

            Diagnostic_NetworkConfig = new NetworkConfig(_ipAddress, DP, TCPSoc);
            Diagnostic_NetworkConfig.Text = "WF-2015 NetworkConfig" + " (" + _ipAddress + ")";
            Diagnostic_NetworkConfig.ShowDialog();

            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
            timerRefreshDataValue.Enabled = true;
        }

        /// <summary>
        /// Loops once a second and reconnects whenever bConnected is false. An exception from
        /// TCP_connection ends the loop and the thread, after which this thread makes no further
        /// reconnect attempts.
        /// </summary>
        private void ConnectToTCP()
        {
            // BeginCriticalRegion and EndCriticalRegion tell the host that a failure inside this
            // region may affect other parts of the application domain.
            Thread.BeginCriticalRegion();

            while (true)
            {
                try
                {
                    if (!TCPSoc.bConnected)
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

            Thread.EndCriticalRegion();
        }

        private delegate void UICallBack(string myStr, Control ctl);
        /// <summary>
        /// Sets a control's text from any thread, marshalling through Invoke when needed.
        /// </summary>
        private void ThreadUI(String Str, Control ctl)
        {
            if (this.InvokeRequired)
            {
                UICallBack Calluicallback = new UICallBack(ThreadUI);
                Invoke(Calluicallback, new object[] { Str, ctl });
            }
            else
            {
                ctl.Text = Str;
            }
        }

        #endregion

        #region Setting
        /// <summary>
        /// Writes the chosen type code with function 0x10 either to one channel (register 0x33 +
        /// SelectedCH) or, with Set All, to all six channels from 0x33. Local state changes only
        /// when the reply echoes the unit id and 0x10. A confirm write follows whether or not that
        /// reply matched, unless the send itself failed.
        /// </summary>
        private void btnSetType_Click(object sender, EventArgs e)
        {
            byte i;
            byte Len = 0;
            byte[] MBReq = new byte[255];
            byte[] MBAPHeader = new byte[8];
            UInt16 TxSuccess = 0;

            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;

            Array.Clear(MBReq, 0, 255);
            if (!IschbxSetAIAll)
            {
                Len = 9; // mb ID(2) + Inter(2) + mb len(2) + mb body(9)
                MBReq[0] = DP.NetID[0];
                MBReq[1] = 0x10;
                MBReq[2] = 0x00;
                // For example, SelectedCH 2 addresses register 0x35 with quantity 1 and 2 data
                // bytes: high byte 0, low byte the code.
                MBReq[3] = Convert.ToByte(0x33 + (SelectedCH));
                MBReq[4] = 0x00;
                MBReq[5] = 0x01;
                MBReq[6] = 0x02;
                MBReq[7] = 0x00;
                MBReq[8] = m_AISupportTypeCode[cbxAITypeCode.SelectedIndex];
            }
            else
            {
                Len = Convert.ToByte(7 + m_byAITotalCh * 2); // mb body: 7 + 2 per channel, all m_byAITotalCh channels
                MBReq[0] = DP.NetID[0];
                MBReq[1] = 0x10;
                MBReq[2] = 0x00;
                MBReq[3] = 0x33;
                MBReq[4] = 0x00;
                MBReq[5] = m_byAITotalCh;
                // Byte count 12 for six registers; each register is written as 0x00 followed by
                // the code.
                MBReq[6] = Convert.ToByte(m_byAITotalCh * 2);

                for (i = 0; i < m_byAITotalCh; i++)
                {
                    MBReq[7 + (i * 2)] = 0x00;
                    MBReq[8 + (i * 2)] = m_AISupportTypeCode[cbxAITypeCode.SelectedIndex];
                }
            }

            if (TCPSoc.bConnected)
            {
                #region send
                MBAPHeader[0] = 0x00;
                MBAPHeader[1] = 0x00;
                MBAPHeader[2] = 0x00;
                MBAPHeader[3] = 0x00;
                MBAPHeader[4] = 0x00;
                // Length is Len, the count of unit-id and PDU bytes copied after the six-byte
                // header.
                MBAPHeader[5] = Len;
                Array.Copy(MBAPHeader, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(MBReq, 0, TCPSoc.SendBufer, 6, Len);
                try
                {
                    TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                    TxSuccess = 1;
                }
                catch
                {
                    TxSuccess = 0;
                }
                // A failed send logs the error, restarts polling and returns before any confirm
                // write.
                if (TxSuccess == 0)
                {
                    PutMeesageToLog("Configuration Error !");
                    timerReqCmd.Start();
                    timerReqCmd.Enabled = true;
                    return;
                }

                TCPSoc.ReceiveBufer = new byte[256];
                try
                {
                    TCPSoc.TcpSocket.Receive(TCPSoc.ReceiveBufer);
                    if ((TCPSoc.ReceiveBufer[6] != DP.NetID[0]) || (TCPSoc.ReceiveBufer[7] != 0x10))
                    {
                        PutMeesageToLog("Configuration Error !");
                    }
                    else
                    {
                        // The same code goes into szAIType, DP and the local array, so the next
                        // refresh and the next selection both show it.
                        if (!IschbxSetAIAll)
                        {
                            szAIType[SelectedCH] = m_TypeCodeStringTable[m_AISupportTypeCode[cbxAITypeCode.SelectedIndex]];
                            DP.AI_CH_TypeCode[SelectedCH] = m_AISupportTypeCode[cbxAITypeCode.SelectedIndex];
                            m_byAIChTypeCode[SelectedCH] = m_AISupportTypeCode[cbxAITypeCode.SelectedIndex];
                        }
                        else
                        {
                            for (i = 0; i < m_byAITotalCh; i++)
                            {
                                szAIType[i] = m_TypeCodeStringTable[m_AISupportTypeCode[cbxAITypeCode.SelectedIndex]];
                                DP.AI_CH_TypeCode[i] = m_AISupportTypeCode[cbxAITypeCode.SelectedIndex];
                                m_byAIChTypeCode[i] = m_AISupportTypeCode[cbxAITypeCode.SelectedIndex];
                            }
                        }
                    }
                }
                catch
                {
                    PutMeesageToLog("Configuration Error !");
                }
                #endregion

                // Follow-up write of 0x504A to register 0xFF. Every setting write here ends with
                // it when the send went through.
                SendConfirmCMD(0xFF, 0x504A);
            }
            else
                PutMeesageToLog("Wi-Fi Disconnected !");

            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }

        /// <summary>
        /// Writes Value to the single register RefNum with function 0x10 and checks only that the
        /// reply echoes the unit id and function. It does not touch the timer, so callers stop and
        /// restart polling around it. RefNum is a byte, so the address high byte is 0.
        /// </summary>
        private void SendConfirmCMD(byte RefNum, UInt16 Value)
        {
            byte Len = 0;
            byte[] MBReq = new byte[255];
            byte[] MBAPHeader = new byte[8];
            UInt16 TxSuccess = 0;

            Array.Clear(MBReq, 0, 255);
            Len = 9; // mb ID(2) + Inter(2) + mb len(2) + mb body(9)
            MBReq[0] = DP.NetID[0];
            MBReq[1] = 0x10;
            MBReq[2] = Convert.ToByte((RefNum >> 8) & 0xFF);
            MBReq[3] = Convert.ToByte(RefNum & 0xFF);
            MBReq[4] = 0x00;
            MBReq[5] = 0x01;
            MBReq[6] = 0x02;
            MBReq[7] = Convert.ToByte((Value >> 8) & 0xFF);
            MBReq[8] = Convert.ToByte(Value & 0xFF);
            #region send
            if (TCPSoc.bConnected)
            {
                MBAPHeader[0] = 0x00;
                MBAPHeader[1] = 0x00;
                MBAPHeader[2] = 0x00;
                MBAPHeader[3] = 0x00;
                MBAPHeader[4] = 0x00;
                MBAPHeader[5] = Len;
                Array.Copy(MBAPHeader, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(MBReq, 0, TCPSoc.SendBufer, 6, Len);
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

                TCPSoc.ReceiveBufer = new byte[256];
                try
                {
                    TCPSoc.TcpSocket.Receive(TCPSoc.ReceiveBufer);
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
            else
                PutMeesageToLog("Wi-Fi Disconnected !");
            #endregion
        }

        /// <summary>
        /// Writes by_CJCEnable as the low byte of register 0x3E, then sends the confirm write.
        /// Polling is paused for the exchange and restarted on every exit path.
        /// </summary>
        private void SetCJCEnable(byte by_CJCEnable)
        {
            byte Len = 0;
            byte[] MBReq = new byte[255];
            byte[] MBAPHeader = new byte[8];
            UInt16 TxSuccess = 0;

            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;

            Array.Clear(MBReq, 0 ,255);
            Len = 9; // mb ID(2) + Inter(2) + mb len(2) + mb body(9)
            MBReq[0] = DP.NetID[0];
            MBReq[1] = 0x10;
            MBReq[2] = 0x00;
            MBReq[3] = 0x3E;
            MBReq[4] = 0x00;
            MBReq[5] = 0x01;
            MBReq[6] = 0x02;
            MBReq[7] = 0x00;
            MBReq[8] = by_CJCEnable;
            
            #region send
            if (TCPSoc.bConnected)
            {
                MBAPHeader[0] = 0x00;
                MBAPHeader[1] = 0x00;
                MBAPHeader[2] = 0x00;
                MBAPHeader[3] = 0x00;
                MBAPHeader[4] = 0x00;
                MBAPHeader[5] = Len;    
                Array.Copy(MBAPHeader, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(MBReq, 0, TCPSoc.SendBufer, 6, Len);   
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
                    PutMeesageToLog("Set CJC enable failure !");
                    timerReqCmd.Start();
                    timerReqCmd.Enabled = true;
                    return;    
                }
                    
                TCPSoc.ReceiveBufer = new byte[256];
                try
                {
                    TCPSoc.TcpSocket.Receive(TCPSoc.ReceiveBufer);
                    if ((TCPSoc.ReceiveBufer[6] != DP.NetID[0]) || (TCPSoc.ReceiveBufer[7] != 0x10))  
                    {
                        PutMeesageToLog("Set CJC enable failure !");
                    }
                    
                }
                catch
                {
                    PutMeesageToLog("Set CJC enable failure !");
                }

                SendConfirmCMD(0xFF, 0x504A);
            }
            else
                PutMeesageToLog("Wi-Fi Disconnected !");
            #endregion

            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }

        /// <summary>
        /// Writes the low 16 bits of SetCJCOffset to register 0x3F, high byte first. Negative
        /// values go as two's complement, so −15 is sent as 0xFF 0xF1 and 150 as 0x00 0x96.
        /// </summary>
        private void SetCJCOffset(Int32 SetCJCOffset)
        {
            byte Len = 0;
            byte[] MBReq = new byte[255];
            byte[] MBAPHeader = new byte[8];
            UInt16 TxSuccess = 0;

            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;

            Array.Clear(MBReq, 0, 255);
            Len = 9; // mb ID(2) + Inter(2) + mb len(2) + mb body(9)
            MBReq[0] = DP.NetID[0];
            MBReq[1] = 0x10;
            MBReq[2] = 0x00;
            MBReq[3] = 0x3F;
            MBReq[4] = 0x00;
            MBReq[5] = 0x01;
            MBReq[6] = 0x02;
            MBReq[7] = Convert.ToByte((SetCJCOffset >> 8) & 0xFF);
            MBReq[8] = Convert.ToByte(SetCJCOffset & 0xFF);

            #region send
            if (TCPSoc.bConnected)
            {
                MBAPHeader[0] = 0x00;
                MBAPHeader[1] = 0x00;
                MBAPHeader[2] = 0x00;
                MBAPHeader[3] = 0x00;
                MBAPHeader[4] = 0x00;
                MBAPHeader[5] = Len;    
                Array.Copy(MBAPHeader, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(MBReq, 0, TCPSoc.SendBufer, 6, Len);   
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
                    PutMeesageToLog("Set CJC offset failure !");
                    timerReqCmd.Start();
                    timerReqCmd.Enabled = true;
                    return;    
                }

                TCPSoc.ReceiveBufer = new byte[256];
                try
                {
                    TCPSoc.TcpSocket.Receive(TCPSoc.ReceiveBufer);
                    if ((TCPSoc.ReceiveBufer[6] != DP.NetID[0]) || (TCPSoc.ReceiveBufer[7] != 0x10))
                    {
                        PutMeesageToLog("Set CJC offset failure !");
                    }
                }
                catch
                {
                    PutMeesageToLog("Set CJC offset failure !");
                }

                SendConfirmCMD(0xFF, 0x504A);
            }
            else
                PutMeesageToLog("Wi-Fi Disconnected !");
            #endregion

            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }

        /// <summary>
        /// Sends the enable flag and then the offset as two separate exchanges, each followed by
        /// its own confirm write. Convert.ToByte(bool) gives 1 or 0.
        /// </summary>
        private void CJCSetting(bool bCJCEnable, Int32 iCJCOffset)
        {
            SetCJCEnable(Convert.ToByte(bCJCEnable));
            SetCJCOffset(iCJCOffset);
        }

        /// <summary>
        /// Writes three registers from 0x4B in one function 0x10 request: 0x4B = 0, 0x4C = the
        /// filter combo index, and 0x4D = 0. On a matching reply, DP is updated to the values a
        /// configuration read would then report.
        /// </summary>
        private void btnSetDeviceSetting_Click(object sender, EventArgs e)
        {
            byte Len = 0;
            byte[] MBReq = new byte[255];
            byte[] MBAPHeader = new byte[8];
            UInt16 TxSuccess = 0;

            // A blank choice (a filter value the device reported that the list lacks) has no
            // index to send.
            if (this.cbxFilterRejection.SelectedIndex < 0)
            {
                PutMeesageToLog("Device Setting Error !");
                return;
            }
            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;

            Array.Clear(MBReq, 0, 255);

            // Len 13 is the unit id, the function, the address (2 bytes), the quantity (2 bytes),
            // the byte count and six data bytes.
            Len = 13; 
            MBReq[0] = DP.NetID[0];
            MBReq[1] = 0x10;
            MBReq[2] = 0x00;
            MBReq[3] = 0x4B;
            MBReq[4] = 0x00;
            MBReq[5] = 0x03;
            MBReq[6] = 0x06;
            MBReq[7] = 0x00;
            MBReq[8] = 0x00;
            MBReq[9] = 0x00;
            MBReq[10] = Convert.ToByte(this.cbxFilterRejection.SelectedIndex);
            MBReq[11] = 0x00;
            MBReq[12] = 0x00;

            #region send
            if (TCPSoc.bConnected)
            {
                MBAPHeader[0] = 0x00;
                MBAPHeader[1] = 0x00;
                MBAPHeader[2] = 0x00;
                MBAPHeader[3] = 0x00;
                MBAPHeader[4] = 0x00;
                MBAPHeader[5] = Len;                  
                Array.Copy(MBAPHeader, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(MBReq, 0, TCPSoc.SendBufer, 6, Len);   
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
                    PutMeesageToLog("Device Setting Error !");
                    timerReqCmd.Start();
                    timerReqCmd.Enabled = true;
                    return;        
                }

                TCPSoc.ReceiveBufer = new byte[256];
                try
                {
                    TCPSoc.TcpSocket.Receive(TCPSoc.ReceiveBufer);
                    if ((TCPSoc.ReceiveBufer[6] != DP.NetID[0]) || (TCPSoc.ReceiveBufer[7] != 0x10))
                    {
                        PutMeesageToLog("Device Setting Error !");
                    }
                    else 
                    {
                        DP.AI_MOD_FMT[0] = 0x00;
                        DP.AI_ADC_FLT[0] = Convert.ToByte(this.cbxFilterRejection.SelectedIndex);
                    }
                }
                catch
                {
                    PutMeesageToLog("Device Setting Error !");
                }

                SendConfirmCMD(0xFF, 0x504A);
            }
            else
                PutMeesageToLog("Wi-Fi Disconnected !");

            #endregion
            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }
        #endregion

        /// <summary>
        /// Updates the title once a second with the link state held by the socket object.
        /// </summary>
        private void timerRefreshCNTStatus_Tick(object sender, EventArgs e)
        {
            if (TCPSoc.bConnected)
            {
                this.Text = "WF-2015 Diagnostic (" + _ipAddress + ") - Connect";
            }
            else
                this.Text = "WF-2015 Diagnostic (" + _ipAddress + ") - Disconnect";

        }

        /// <summary>
        /// Prefixes the local time and selects the new line so the list scrolls to it.
        /// </summary>
        private void PutMeesageToLog(string i_szLog)
        {
            this.lbLog.Items.Add(DateTime.Now.ToString() + " : " + i_szLog);
            this.lbLog.SelectedIndex = this.lbLog.Items.Count - 1;
        }

        private void LogClr_Click(object sender, EventArgs e)
        {
            lbLog.Items.Clear();
        }

        /// <summary>
        /// Shows the raw value and lights LEDs by range, with lower values lighting more: 1–40
        /// green, yellow, red; 41–60 yellow, red; 61–80 red only; 0 or above 80 none. Image indices
        /// 0–3 are the LedB, LedR, LedY and LedG keys.
        /// </summary>
        private void DisplayRSSI(byte RSSIval)
        {
            txtRSSI.Text = RSSIval.ToString();

            if (RSSIval == 0)
            {
                RSSI[0].Image = RSSI_ImgLEDList.Images[0];
                RSSI[1].Image = RSSI_ImgLEDList.Images[0];
                RSSI[2].Image = RSSI_ImgLEDList.Images[0];
            }
            else if ((RSSIval > 0) && (RSSIval <= 40))
            {
                RSSI[0].Image = RSSI_ImgLEDList.Images[3];
                RSSI[1].Image = RSSI_ImgLEDList.Images[2];
                RSSI[2].Image = RSSI_ImgLEDList.Images[1];
            }
            else if ((RSSIval > 40) && (RSSIval <= 60))
            {
                RSSI[0].Image = RSSI_ImgLEDList.Images[0];
                RSSI[1].Image = RSSI_ImgLEDList.Images[2];
                RSSI[2].Image = RSSI_ImgLEDList.Images[1];
            }
            else if ((RSSIval > 60) && (RSSIval <= 80))
            {
                RSSI[0].Image = RSSI_ImgLEDList.Images[0];
                RSSI[1].Image = RSSI_ImgLEDList.Images[0];
                RSSI[2].Image = RSSI_ImgLEDList.Images[1];
            }
            else if (RSSIval > 80)
            {
                RSSI[0].Image = RSSI_ImgLEDList.Images[0];
                RSSI[1].Image = RSSI_ImgLEDList.Images[0];
                RSSI[2].Image = RSSI_ImgLEDList.Images[0];
            }
        }

        /// <summary>
        /// Reads one holding register at 0xF6 with function 0x03 and passes its low byte, reply
        /// byte 10, to DisplayRSSI. The high byte at offset 9 is not used.
        /// </summary>
        private void btnGetRSSI_Click(object sender, EventArgs e)
        {
            byte Len = 0;
            byte[] MBReq = new byte[255];
            byte[] MBAPHeader = new byte[8];
            UInt16 TxSuccess = 0;

            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;

            Array.Clear(MBReq, 0, 255);
            Len = 6; // mb ID(2) + Inter(2) + mb len(2) + mb body(6)
            MBReq[0] = DP.NetID[0];
            MBReq[1] = 0x03;
            MBReq[2] = 0x00;
            MBReq[3] = 0xF6;
            MBReq[4] = 0x00;
            MBReq[5] = 0x01;
            if (TCPSoc.bConnected)
            {
                #region send
                MBAPHeader[0] = 0x00;
                MBAPHeader[1] = 0x00;
                MBAPHeader[2] = 0x00;
                MBAPHeader[3] = 0x00;
                MBAPHeader[4] = 0x00;
                MBAPHeader[5] = Len;
                Array.Copy(MBAPHeader, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(MBReq, 0, TCPSoc.SendBufer, 6, Len);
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
                    timerReqCmd.Start();
                    timerReqCmd.Enabled = true;
                    return;
                }

                TCPSoc.ReceiveBufer = new byte[256];
                try
                {
                    TCPSoc.TcpSocket.Receive(TCPSoc.ReceiveBufer);
                    if ((TCPSoc.ReceiveBufer[6] != DP.NetID[0]) || (TCPSoc.ReceiveBufer[7] != 0x03))
                    {
                        PutMeesageToLog("Get RSSI Error !");
                    }
                    else
                    {
                        DisplayRSSI(TCPSoc.ReceiveBufer[10]);
                    }
                }
                catch
                {
                    PutMeesageToLog("Get RSSI Error !");
                }
                #endregion

            }
            else
                PutMeesageToLog("Wi-Fi Disconnected !");

            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }

        /// <summary>
        /// Packs exactly eight bits into a byte. BitArray.CopyTo puts bits[0] in the least
        /// significant bit, so {true, false, true, false, …} gives 0x05. Any other length throws
        /// ArgumentException.
        /// </summary>
        private byte ConvertToByte(BitArray bits)
        {
             if (bits.Count != 8)
             {
                 throw new ArgumentException("bits");
             }
             byte[] ret = new byte[1];
             bits.CopyTo(ret, 0);
             return ret[0];
        }


    }
}
