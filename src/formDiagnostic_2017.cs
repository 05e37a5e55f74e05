/*
 * Runs a diagnostic window for a device with 16 analog inputs, talking Modbus TCP over a shared
 * TCPSocket. A background thread reconnects once a second whenever bConnected is false. Windows
 * Forms timers do the rest on the UI thread: timerReqCmd sends one read per tick and blocks in
 * GetRes for the reply, and timerRefreshAIValue redraws the channel list from what GetRes stored.
 * Parameters are read first, then values. Each Set button pauses polling, writes, reads the reply,
 * writes a confirmation to register 0xff and reads again; SetType tells GetRes which local copy
 * that confirmation updates.
 */
namespace WF2KUtility
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Net.Sockets;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;
    using UART_NET;
    using Timer = System.Windows.Forms.Timer;

    public class formDiagnostic_2017 : Form
    {
        /// <summary>
        /// Channel count shared by every per-channel array. Being static, it is already set when
        /// the instance field initializers below use it to size m_byAIChEnable and szType.
        /// </summary>
        private static byte m_byAITotalCh = 16;
        private NetworkConfig Diagnostic_NetworkConfig;
        /// <summary>
        /// Type codes parallel to the cbxTypeCode items, so SelectedIndex picks the code to send.
        /// RefreshType searches this array with Array.BinarySearch, so it must stay in ascending
        /// order, as the list built in Load is.
        /// </summary>
        private byte[] m_bySupportTypeCode;
        private LANNOTRA_TypeCodeString m_TypeCodeStringTable;
        private readonly string[] DataAreaColumnNames = new string[] { "Ch", "Type", "Value", "Ch Status" };
        /// <summary>
        /// False until GetRes parses a reply to the parameter read. While false, each poll tick
        /// asks for parameters; afterwards it asks for values.
        /// </summary>
        private bool bFirstReadPar;
        public DataListViewCallback UpdateDataListView;
        private byte[] m_byAIChTypeCode;
        private bool[] m_byAIChEnable = new bool[m_byAITotalCh];
        /// <summary>
        /// Raw reading per channel from the last value reply. [ch,0] is the high byte and [ch,1]
        /// the low byte, in the order they arrive on the wire.
        /// </summary>
        private byte[,] AI_Value;
        /// <summary>
        /// Low byte of the 17th value register. 1 makes all 16 channels live and shown as SE. Any
        /// other value limits use to channels 0–7, shown as DF, with 8–15 shown as N/A and refused
        /// for type writes.
        /// </summary>
        private byte AI_Select_Type;
        /// <summary>
        /// Two bytes, high byte first, that RefreshCJCValue reads as a temperature in tenths of a
        /// degree.
        /// </summary>
        private byte[] CJC_Value;
        private byte[] BK_Value;
        /// <summary>
        /// Type name per channel, refreshed from the parameter reply and after a confirmed type
        /// write. RefreshAIValue copies it into the Type column only while connected.
        /// </summary>
        private string[] szType = new string[m_byAITotalCh];
        /// <summary>
        /// Per-channel offset in tenths of a degree. It is kept from the send in
        /// btnSetChCJCOffset_Click until the confirmation handled in GetRes, which stores it into
        /// DP.
        /// </summary>
        private int iCJCCHOffset;
        private Thread Thread_CntToTCP;
        /// <summary>
        /// Row index of the channel last selected in the list, 0 until a row is clicked. It picks
        /// the register for single-channel writes and the DP slot updated on confirmation.
        /// </summary>
        private byte SelectedCH;
        /// <summary>
        /// Count of failed sends and receives since the last good value reply. Once it passes 20,
        /// the connection is marked down so the background thread reconnects.
        /// </summary>
        private byte ReadERIndex;
        /// <summary>
        /// Tells GetRes which write a confirmation reply belongs to: 1 type code, 2 per-channel
        /// offset, 3 device setting, 4 CJC enable, 5 CJC offset, 0 none. GetRes resets it to 0
        /// after handling a confirmation.
        /// </summary>
        private byte SetType;
        /// <summary>
        /// Set to 1 by the Exit button, so any later GetRes call returns at once without touching
        /// the socket.
        /// </summary>
        private byte ExitGetResLoop;
        /// <summary>
        /// Requests sent and replies parsed; both counts go into the Tx/Rx log line GetRes writes
        /// while ShowCnt is 1.
        /// </summary>
        private long TxCnt;
        private long RxCnt;
        /// <summary>
        /// 1 turns the Tx/Rx log line on and 0 turns it off; it is toggled by double-clicking
        /// label_ShowCnt.
        /// </summary>
        private byte ShowCnt;
        private string _ipAddress;
        /// <summary>
        /// Device state read and written by every parse and confirmation here. The same object is
        /// handed to NetworkConfig when btnConfig opens it.
        /// </summary>
        private DevicePar DP;
        /// <summary>
        /// Connection shared with the caller and with NetworkConfig. Its bConnected flag gates
        /// every send and receive, and it is what the connect thread watches.
        /// </summary>
        private TCPSocket TCPSoc;
        private PublicFun PubFun;
        /// <summary>
        /// Signal indicator images. Load sizes the array for four but creates and places only the
        /// first three, and DisplayRSSI sets only those.
        /// </summary>
        public PictureBox[] RSSI;
        private IContainer components;
        private Label labPollInterval;
        private NumericUpDown numPollInterval;
        private CheckBox chbxShowHex;
        private Panel panel1;
        private GroupBox groupBox1;
        private GroupBox gbxCJCOffset;
        private Label label2;
        private TextBox txtCJCTemp;
        private Label labCJCTemp;
        private Label labCJCOffset;
        private Button btnSetCJCOffset;
        private Label labelDegreeC;
        private NumericUpDown numCJCOffset;
        private CheckBox chbxCJCOffsetEnable;
        private GroupBox gbxSelCh;
        private CheckBox chbxSetAll;
        private Label label1;
        private Label labChCJCEnable;
        private NumericUpDown numChCJCOffset;
        private Button btnSetChCJCOffset;
        private Button btnSetType;
        private ComboBox cbxTypeCode;
        private Label labType;
        private GroupBox gbxDeviceSetting;
        private Button btnSetDeviceSetting;
        private ComboBox cbxWireDetection;
        private ComboBox cbxFilterRejection;
        private Label labWireDetection;
        private Label labFilterRejection;
        private GroupBox groupBox2;
        private ListView lvChOverview;
        private Timer timerConnect;
        private Timer timerReqCmd;
        private Timer timerRefreshCNTStatus;
        private Timer timerRefreshAIValue;
        private Button btnConfig;
        private ListBox lbLog;
        private Button LogClr;
        private ImageList imgLEDList;
        private Label label3;
        private TextBox txtRSSI;
        private Button btnGetRSSI;
        private Button btn_Exit;
        private Label label_ShowCnt;

        /// <summary>
        /// Builds only the controls; the address, device state and socket stay unset.
        /// </summary>
        public formDiagnostic_2017()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Hides the title-bar control box, leaving btn_Exit as the button that closes the window.
        /// The address, device state and socket given here are used by every request and parse
        /// below.
        /// </summary>
        public formDiagnostic_2017(string ip, DevicePar DP, TCPSocket TCPSoc)
        {
            this.InitializeComponent();
            base.ControlBox = false;
            this._ipAddress = ip;
            this.DP = DP;
            this.TCPSoc = TCPSoc;
        }

        /// <summary>
        /// Clears items and columns, then adds one header per name in order, so a column's index in
        /// the list matches its index in columns. AdjustListViewColumns then sets the widths.
        /// </summary>
        private static void SetListViewColumns(ref ListView listView, string[] columns)
        {
            listView.Clear();
            for (int i = 0; i < columns.Length; i++)
            {
                ColumnHeader header = new ColumnHeader();
                header.Text = columns[i];
                listView.Columns.Add(header);
            }
            AdjustListViewColumns(ref listView);
        }

        /// <summary>
        /// Replaces the items inside BeginUpdate/EndUpdate and selects the first one, so a
        /// non-empty list never starts blank. An empty array leaves SelectedIndex at -1.
        /// </summary>
        private void SetComboBox(ComboBox cbxToSet, string[] szItem)
        {
            cbxToSet.BeginUpdate();
            cbxToSet.Items.Clear();
            for (int i = 0; i < szItem.Length; i++)
            {
                cbxToSet.Items.Add(szItem[i]);
            }
            if (cbxToSet.Items.Count > 0)
            {
                cbxToSet.SelectedIndex = 0;
            }
            cbxToSet.EndUpdate();
        }

        /// <summary>
        /// Copies the codes so they stay in step with the combo items. byCode must be as long as
        /// szType and in ascending order for RefreshType.
        /// </summary>
        public void SetTypeComboBox(string[] szType, byte[] byCode)
        {
            this.SetComboBox(this.cbxTypeCode, szType);
            this.m_bySupportTypeCode = new byte[byCode.Length];
            Array.Copy(byCode, this.m_bySupportTypeCode, byCode.Length);
        }

        /// <summary>
        /// Column 0 always gets the automatic width -2. Any other column gets -2 as soon as one row
        /// has non-empty text in it, and 0 otherwise, so a column whose cells are all blank
        /// disappears. Example: with no rows yet, as right after SetListViewColumns in Load,
        /// columns 1–3 drop to width 0.
        /// </summary>
        private static void AdjustListViewColumns(ref ListView listView)
        {
            listView.BeginUpdate();
            for (int i = 0; i < listView.Columns.Count; i++)
            {
                if (i == 0)
                {
                    listView.Columns[i].Width = -2;
                }
                else
                {
                    bool bEmptyColumn = true;
                    foreach (ListViewItem item in listView.Items)
                    {
                        if (item.SubItems[i].Text != "")
                        {
                            bEmptyColumn = false;
                            listView.Columns[i].Width = -2;
                            break;
                        }
                    }
                    if (bEmptyColumn)
                    {
                        listView.Columns[i].Width = 0;
                    }
                }
            }
            listView.EndUpdate();
        }

        /// <summary>
        /// Public form of the static helper, bound to the channel list.
        /// </summary>
        public void AdjustListViewColumns()
        {
            AdjustListViewColumns(ref this.lvChOverview);
        }

        /// <summary>
        /// Allocates the per-channel buffers, indicator images and combos that the timers and
        /// GetRes use, then builds the 16 rows. Only after all that does it start the connect
        /// thread; polling itself waits on bConnected.
        /// </summary>
        private void formDiagnostic_2017_Load(object sender, EventArgs e)
        {
            byte idx;
            this.m_TypeCodeStringTable = new LANNOTRA_TypeCodeString();
            this.m_byAIChTypeCode = new byte[m_byAITotalCh];
            this.RSSI = new PictureBox[4];
            this.PubFun = new PublicFun();
            this.AI_Value = new byte[m_byAITotalCh, 2];
            this.CJC_Value = new byte[2];
            this.BK_Value = new byte[2];
            // Places three indicators 30 pixels apart, at x = 146, 176 and 206 inside groupBox1,
            // all starting on image 0. Tag holds the slot index.
            for (idx = 0; idx < 3; idx++)
            {
                this.RSSI[idx] = new PictureBox();
                this.RSSI[idx].Image = this.imgLEDList.Images[0];
                this.RSSI[idx].Location = new Point(146 + (30 * idx), 45);
                this.RSSI[idx].Size = new Size(24, 24);
                this.RSSI[idx].Tag = idx;
                this.RSSI[idx].BringToFront();
                this.groupBox1.Controls.Add(this.RSSI[idx]);
            }
            // Every channel shows type code 8 until the parameter reply supplies the real codes.
            for (idx = 0; idx < m_byAITotalCh; idx++)
            {
                this.m_byAIChTypeCode[idx] = 8;
            }
            SetListViewColumns(ref this.lvChOverview, this.DataAreaColumnNames);
            // Codes offered in the type combo. They are ascending, which RefreshType's binary
            // search needs, and their names come from the type-code string table.
            byte[] typeCode = new byte[] { 7, 8, 9, 10, 11, 12, 13, 0x1a };
            string[] szType = new string[typeCode.Length];
            for (idx = 0; idx < typeCode.Length; idx++)
            {
                szType[idx] = this.m_TypeCodeStringTable[typeCode[idx]];
            }
            this.SetTypeComboBox(szType, typeCode);
            // The filter combo's index is the value written to the device, so 60Hz is sent as 0
            // and 50Hz as 1. The same holds for the wire-detection combo, with Disable as 0 and
            // Enable as 1.
            string[] szIntegerTimeBase = new string[2];
            szIntegerTimeBase[0] = "60Hz";
            szIntegerTimeBase[1] = "50Hz";
            this.SetComboBox(this.cbxFilterRejection, szIntegerTimeBase);
            string[] szCJCLimitEnabled = new string[2];
            szCJCLimitEnabled[0] = "Disable";
            szCJCLimitEnabled[1] = "Enable";
            this.SetComboBox(this.cbxWireDetection, szCJCLimitEnabled);
            this.lvChOverview.BeginUpdate();
            // One row per channel, labelled with its number, with placeholder asterisks in Value
            // and Ch Status until the first refresh.
            for (idx = 0; idx < m_byAITotalCh; idx++)
            {
                ListViewItem item = new ListViewItem(idx.ToString());
                for (int i = 0; i < MainForm.NUM_DATACOLUMN; i++)
                {
                    item.SubItems.Add("");
                }
                item.SubItems[MainForm.IDX_COLUMN_TYPE].Text = this.m_TypeCodeStringTable[this.m_byAIChTypeCode[idx]];
                item.SubItems[MainForm.IDX_COLUMN_VALUE].Text = "*****";
                item.SubItems[MainForm.IDX_COLUMN_CH_STATUS].Text = "*****";
                this.lvChOverview.Items.Add(item);
            }
            this.lvChOverview.EndUpdate();
            this.AdjustListViewColumns();
            this.numPollInterval.Value = 1000M;
            this.timerConnect.Enabled = true;
            // UpdateDataListView is the single path through which GetRes and RefreshAIValue write
            // list cells, and it marshals to the UI thread when needed.
            this.UpdateDataListView = new DataListViewCallback(this.DataListView_ThreadUpdate);
            // Runs as a background thread so it does not keep the process alive on its own.
            this.Thread_CntToTCP = new Thread(new ThreadStart(this.ConnectToTCP));
            this.Thread_CntToTCP.IsBackground = true;
            this.Thread_CntToTCP.Start();
        }

        private void timerConnect_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same teardown as btn_Exit_Click: stops polling, shuts down and closes the shared socket
        /// when connected, and aborts the connect thread. A failure while closing still sets
        /// bConnected to false, so the flag never stays true after this handler.
        /// </summary>
        private void formDiagnostic_2017_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.timerReqCmd.Enabled = false;
            if (this.TCPSoc.bConnected)
            {
                try
                {
                    this.TCPSoc.TcpSocket.Shutdown(SocketShutdown.Both);
                    this.TCPSoc.TcpSocket.Disconnect(false);
                    this.TCPSoc.TcpSocket.Close();
                    this.TCPSoc.bConnected = false;
                }
                catch
                {
                    this.TCPSoc.bConnected = false;
                }
            }
            if ((this.Thread_CntToTCP != null) && this.Thread_CntToTCP.IsAlive)
            {
                this.Thread_CntToTCP.Abort();
            }
        }

        /// <summary>
        /// Builds a Modbus TCP read request. It has a 6-byte header with zero transaction and
        /// protocol ids and a length of 6, then unit id DP.NetID[0], the function code, a 2-byte
        /// start register and a 2-byte register count. Example: FC 4, RefNum 0, Count 17 gives 00
        /// 00 00 00 00 06 id 04 00 00 00 11. Function codes other than 3 and 4 send nothing. The
        /// reply is not read here; callers follow with GetRes.
        /// </summary>
        private void SendModbusReqCMD(byte FC, byte RefNum, byte Count)
        {
            byte[] HeaderBuffer = new byte[6];
            byte[] tmpByteBuffer = new byte[8];
            this.TCPSoc.SendBufer = new byte[255];
            switch (FC)
            {
                case 3:
                    HeaderBuffer[0] = 0;
                    HeaderBuffer[1] = 0;
                    HeaderBuffer[2] = 0;
                    HeaderBuffer[3] = 0;
                    HeaderBuffer[4] = 0;
                    HeaderBuffer[5] = 6;
                    tmpByteBuffer[0] = this.DP.NetID[0];
                    tmpByteBuffer[1] = FC;
                    // RefNum and Count are bytes, so the shifted high bytes are always 0. Only
                    // registers 0–255 and counts up to 255 can be requested.
                    tmpByteBuffer[2] = (byte)((RefNum >> 8) & 0xff);
                    tmpByteBuffer[3] = (byte)(RefNum & 0xff);
                    tmpByteBuffer[4] = (byte)((Count >> 8) & 0xff);
                    tmpByteBuffer[5] = (byte)(Count & 0xff);
                    this.TCPSoc.SendBufer = new byte[12];
                    Array.Copy(HeaderBuffer, 0, this.TCPSoc.SendBufer, 0, 6);
                    Array.Copy(tmpByteBuffer, 0, this.TCPSoc.SendBufer, 6, 6);
                    try
                    {
                        this.TCPSoc.TcpSocket.Send(this.TCPSoc.SendBufer);
                    }
                    catch
                    {
                        // A failed parameter read leaves bFirstReadPar false, so the next tick
                        // retries the parameter read instead of moving on to values.
                        this.bFirstReadPar = false;
                    }
                    break;

                case 4:
                    HeaderBuffer[0] = 0;
                    HeaderBuffer[1] = 0;
                    HeaderBuffer[2] = 0;
                    HeaderBuffer[3] = 0;
                    HeaderBuffer[4] = 0;
                    HeaderBuffer[5] = 6;
                    tmpByteBuffer[0] = this.DP.NetID[0];
                    tmpByteBuffer[1] = FC;
                    tmpByteBuffer[2] = (byte)((RefNum >> 8) & 0xff);
                    tmpByteBuffer[3] = (byte)(RefNum & 0xff);
                    tmpByteBuffer[4] = (byte)((Count >> 8) & 0xff);
                    tmpByteBuffer[5] = (byte)(Count & 0xff);
                    this.TCPSoc.SendBufer = new byte[12];
                    Array.Copy(HeaderBuffer, 0, this.TCPSoc.SendBufer, 0, 6);
                    Array.Copy(tmpByteBuffer, 0, this.TCPSoc.SendBufer, 6, 6);
                    try
                    {
                        this.TCPSoc.TcpSocket.Send(this.TCPSoc.SendBufer);
                    }
                    catch
                    {
                        // A failed value read counts toward the limit checked below.
                        this.ReadERIndex++;
                    }
                    break;
            }
            // More than 20 counted failures mark the link down, and the counter restarts from 0.
            // The connect thread sees the flag on its next one-second pass and reconnects.
            if (this.ReadERIndex > 20)
            {
                this.TCPSoc.bConnected = false;
                this.ReadERIndex = 0;
            }
        }

        /// <summary>
        /// Precondition: the offset must lie within numChCJCOffset's range of -40.9 to 40.9, since
        /// NumericUpDown.Value throws outside Minimum and Maximum.
        /// </summary>
        public void RefreshChCJCOffset(float fOffset)
        {
            this.numChCJCOffset.Value = Convert.ToDecimal(fOffset);
        }

        /// <summary>
        /// Each tick sends one request and then blocks in GetRes on the UI thread for up to the
        /// 1000 ms receive timeout, so each request and its reply finish before the next tick.
        /// Before the parameters are known, it reads 28 holding registers from 50 and forces the
        /// interval to 1000 ms. Afterwards it reads 17 input registers from 0, and the interval
        /// stays as last set until numPollInterval changes it.
        /// </summary>
        private void timerReqCmd_Tick(object sender, EventArgs e)
        {
            if (this.TCPSoc.bConnected)
            {
                if (!this.bFirstReadPar)
                {
                    this.SendModbusReqCMD(3, 50, 28);
                    this.timerReqCmd.Interval = 1000;
                    this.TxCnt++;
                }
                else
                {
                    this.SendModbusReqCMD(4, 0, 17);
                    this.TxCnt++;
                }
                this.GetRes();
            }
        }

        /// <summary>
        /// Takes effect from the next tick; numPollInterval's 100–5000 range keeps the value valid
        /// for Timer.Interval. While bFirstReadPar is false, each tick resets the interval to 1000.
        /// </summary>
        private void numPollInterval_ValueChanged(object sender, EventArgs e)
        {
            this.timerReqCmd.Interval = Convert.ToInt32(this.numPollInterval.Value);
        }

        /// <summary>
        /// Joins the numbers with ", " and trims the last separator. {3} gives "Selected Channel
        /// (3)" and {3, 5} gives "Selected Channel (3, 5)".
        /// </summary>
        public void RefreshChSelectString(int[] i_iSelCh)
        {
            string szText = "Selected Channel";
            string szSelCh = " (";
            for (int i = 0; i < i_iSelCh.Length; i++)
            {
                szSelCh = szSelCh + i_iSelCh[i].ToString() + ", ";
            }
            szSelCh = szSelCh.Substring(0, szSelCh.Length - 2);
            szSelCh = szSelCh + ")";
            this.gbxSelCh.Text = szText + szSelCh;
        }

        /// <summary>
        /// Looks the code up in the sorted supported list and selects the matching combo item. A
        /// code not in the list leaves the current selection as it is.
        /// </summary>
        public void RefreshType(byte byTypeCode)
        {
            int index = Array.BinarySearch(this.m_bySupportTypeCode, byTypeCode);
            if (index >= 0)
            {
                this.cbxTypeCode.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Acts on the first selected row only, so with several rows selected the lowest one wins;
        /// an empty selection changes nothing. It stores the row as SelectedCH, updates the group
        /// title and type combo, and loads that channel's offset from DP.
        /// </summary>
        private void lvChOverview_SelectedIndexChanged(object sender, EventArgs e)
        {
            int[] i_iSelCh = new int[1];
            byte[] buffer = new byte[2];
            for (byte i = 0; i < this.lvChOverview.Items.Count; i++)
            {
                if (this.lvChOverview.Items[i].Selected)
                {
                    this.SelectedCH = i;
                    i_iSelCh[0] = i;
                    this.RefreshChSelectString(i_iSelCh);
                    this.RefreshType(this.m_byAIChTypeCode[this.lvChOverview.SelectedIndices[0]]);
                    // DP keeps the offset's high byte at [i,0] and its low byte at [i,1]. They are
                    // handed to BAToInt16 low byte first, and the result is divided by 10 to give
                    // degrees with one decimal.
                    buffer[0] = this.DP.AI_CH_TC_OFS[i, 1];
                    buffer[1] = this.DP.AI_CH_TC_OFS[i, 0];
                    this.RefreshChCJCOffset(this.PubFun.BAToInt16(buffer, 0) / 10f);
                    return;
                }
            }
        }

        /// <summary>
        /// Writes strVal[i] into column idxColumn of row i. Called from another thread, it
        /// re-invokes itself on the list view's thread and waits. Only changed cells are written,
        /// which limits redrawing on each one-second refresh. Values beyond the row count are
        /// dropped, and a null array does nothing.
        /// </summary>
        private void DataListView_ThreadUpdate(int idxColumn, string[] strVal)
        {
            if (this.lvChOverview.InvokeRequired)
            {
                DataListViewCallback method = new DataListViewCallback(this.DataListView_ThreadUpdate);
                this.lvChOverview.Invoke(method, new object[] { idxColumn, strVal });
            }
            else
            {
                if (strVal != null)
                {
                    for (int i = 0; i < strVal.Length; i++)
                    {
                        if (i >= this.lvChOverview.Items.Count)
                        {
                            break;
                        }
                        if (this.lvChOverview.Items[i].SubItems[idxColumn].Text != strVal[i])
                        {
                            this.lvChOverview.Items[i].SubItems[idxColumn].Text = strVal[i];
                        }
                    }
                }
            }
        }

        private void timerRefreshCJCValue_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Read both when a setting is sent and again when GetRes handles its confirmation, so the
        /// state at confirmation decides which channels are recorded as changed.
        /// </summary>
        private bool IschbxSetAll
        {
            get
            {
                return this.chbxSetAll.Checked;
            }
        }

        private bool IsShowHex
        {
            get
            {
                return this.chbxShowHex.Checked;
            }
        }

        private bool IsEnableCJC
        {
            get
            {
                return this.chbxCJCOffsetEnable.Checked;
            }
        }

        /// <summary>
        /// True when bit bitNumber of b is set, counting from 0 at the least significant bit.
        /// GetBit(0x05, 2) is true and GetBit(0x05, 1) is false.
        /// </summary>
        private static bool GetBit(byte b, int bitNumber)
        {
            return ((b & (1 << bitNumber)) != 0);
        }

        /// <summary>
        /// Rebuilds the Type, Value and Ch Status columns from AI_Value, szType and AI_Select_Type
        /// on every refresh tick. It sends nothing and only shows the latest bytes GetRes stored.
        /// While disconnected, values and status show asterisks. While connected, single-ended mode
        /// (AI_Select_Type 1) shows all 16 channels as SE; otherwise channels 0–7 are DF and 8–15
        /// are N/A.
        /// </summary>
        private void RefreshAIValue()
        {
            string[] strVal = new string[m_byAITotalCh];
            string[] szChStatus = new string[m_byAITotalCh];
            uint[] dwAIValue = new uint[m_byAITotalCh];
            float[] fAIValue = new float[m_byAITotalCh];
            byte[] tmpUINT = new byte[2];
            string[] szType = new string[m_byAITotalCh];
            // Hex mode prints the raw 16-bit reading. Bytes 0x01 and 0xF4 give "0x1F4", with no
            // leading zeros because {0:X} has no width.
            if (this.IsShowHex)
            {
                for (int j = 0; j < m_byAITotalCh; j++)
                {
                    if (this.TCPSoc.bConnected)
                    {
                        if (this.AI_Select_Type == 1)
                        {
                            szChStatus[j] = "SE";
                            szType[j] = this.szType[j];
                        }
                        else if (j <= 7)
                        {
                            szChStatus[j] = "DF";
                            szType[j] = this.szType[j];
                        }
                        else
                        {
                            szChStatus[j] = "N/A";
                            szType[j] = "N/A";
                        }
                    }
                    else
                    {
                        szChStatus[j] = "*****";
                    }
                    dwAIValue[j] = Convert.ToUInt32(this.AI_Value[j, 0] << 8) + this.AI_Value[j, 1];
                    if (this.TCPSoc.bConnected)
                    {
                        if (this.AI_Select_Type == 1)
                        {
                            strVal[j] = "0x" + string.Format("{0:X}", dwAIValue[j]);
                        }
                        else if (j <= 7)
                        {
                            strVal[j] = "0x" + string.Format("{0:X}", dwAIValue[j]);
                        }
                        else
                        {
                            strVal[j] = "N/A";
                        }
                    }
                    else
                    {
                        strVal[j] = "*****";
                    }
                }
                this.UpdateDataListView(MainForm.IDX_COLUMN_TYPE, szType);
                this.UpdateDataListView(MainForm.IDX_COLUMN_VALUE, strVal);
                this.UpdateDataListView(MainForm.IDX_COLUMN_CH_STATUS, szChStatus);
            }
            else
            {
                for (int i = 0; i < m_byAITotalCh; i++)
                {
                    if (this.TCPSoc.bConnected)
                    {
                        if (this.AI_Select_Type == 1)
                        {
                            szChStatus[i] = "SE";
                            szType[i] = this.szType[i];
                        }
                        else if (i <= 7)
                        {
                            szChStatus[i] = "DF";
                            szType[i] = this.szType[i];
                        }
                        else
                        {
                            szChStatus[i] = "N/A";
                            szType[i] = "N/A";
                        }
                    }
                    else
                    {
                        szChStatus[i] = "*****";
                    }
                    // tmpUINT holds the reading low byte first; the branches below rebuild the
                    // number from it in different ways.
                    tmpUINT[0] = this.AI_Value[i, 1];
                    tmpUINT[1] = this.AI_Value[i, 0];
                    // Type codes 7 and 0x1a treat the reading as unsigned: (high << 8) + low,
                    // divided by 10 and scaled by the coefficient for the channel's type; code 7
                    // then adds 4. Example: bytes 0x00 0x64 give 100 / 10 = 10, times the
                    // coefficient, plus 4 for code 7. Other codes go through BAToInt16 before the
                    // same divide and scale. The coefficient is picked by the type DP last read,
                    // not by the combo.
                    if ((this.DP.AI_CH_TypeCode[i] == 7) || (this.DP.AI_CH_TypeCode[i] == 0x1a))
                    {
                        if (this.DP.AI_CH_TypeCode[i] == 7)
                        {
                            fAIValue[i] = ((((tmpUINT[1] << 8) + tmpUINT[0]) / 10f) * (float)this.PubFun.ADC_ENG_FORMAT_COEF[this.DP.AI_CH_TypeCode[i]]) + 4f;
                        }
                        else
                        {
                            fAIValue[i] = (((tmpUINT[1] << 8) + tmpUINT[0]) / 10f) * (float)this.PubFun.ADC_ENG_FORMAT_COEF[this.DP.AI_CH_TypeCode[i]];
                        }
                    }
                    else
                    {
                        fAIValue[i] = ((float)Convert.ToDecimal(this.PubFun.BAToInt16(tmpUINT, 0) / 10f)) * (float)this.PubFun.ADC_ENG_FORMAT_COEF[this.DP.AI_CH_TypeCode[i]];
                    }
                    if (this.TCPSoc.bConnected)
                    {
                        if (this.AI_Select_Type == 1)
                        {
                            // Four decimals, formatted in the current culture.
                            strVal[i] = fAIValue[i].ToString("0.0000");
                        }
                        else if (i <= 7)
                        {
                            strVal[i] = fAIValue[i].ToString("0.0000");
                        }
                        else
                        {
                            strVal[i] = "N/A";
                        }
                    }
                    else
                    {
                        strVal[i] = "*****";
                    }
                }
                this.UpdateDataListView(MainForm.IDX_COLUMN_TYPE, szType);
                this.UpdateDataListView(MainForm.IDX_COLUMN_VALUE, strVal);
                this.UpdateDataListView(MainForm.IDX_COLUMN_CH_STATUS, szChStatus);
            }
            // Widths are recomputed after each refresh, so a column that gets text becomes visible
            // again.
            this.AdjustListViewColumns();
        }

        private void timerRefreshAIValue_Tick(object sender, EventArgs e)
        {
            this.RefreshAIValue();
        }

        /// <summary>
        /// Shows the device's filter index. An index past the last item blanks the combo
        /// (SelectedIndex -1), and btnSetDeviceSetting_Click then refuses to send.
        /// </summary>
        public void RefreshFilterRejection(int i_iIdx)
        {
            if (i_iIdx > (this.cbxFilterRejection.Items.Count - 1))
            {
                this.cbxFilterRejection.SelectedIndex = -1;
            }
            else
            {
                this.cbxFilterRejection.SelectedIndex = i_iIdx;
            }
        }

        /// <summary>
        /// Same rule as RefreshFilterRejection, for the wire-detection combo.
        /// </summary>
        public void RefreshWireDetection(int i_iIdx)
        {
            if (i_iIdx > (this.cbxWireDetection.Items.Count - 1))
            {
                this.cbxWireDetection.SelectedIndex = -1;
            }
            else
            {
                this.cbxWireDetection.SelectedIndex = i_iIdx;
            }
        }

        /// <summary>
        /// Stops polling and value refresh while the modal NetworkConfig dialog is open. It hands
        /// the dialog the same address, DevicePar and TCPSocket and clears DirectConfig on the
        /// shared socket first. Both timers restart once ShowDialog returns.
        /// </summary>
        private void btnConfig_Click(object sender, EventArgs e)
        {
            this.timerReqCmd.Stop();
            this.timerReqCmd.Enabled = false;
            this.timerRefreshAIValue.Enabled = false;
            this.TCPSoc.DirectConfig = false;
            this.Diagnostic_NetworkConfig = new NetworkConfig(this._ipAddress, this.DP, this.TCPSoc);
            this.Diagnostic_NetworkConfig.Text = "WF-2017 NetworkConfig (" + this._ipAddress + ")";
            this.Diagnostic_NetworkConfig.ShowDialog();
            this.timerReqCmd.Start();
            this.timerReqCmd.Enabled = true;
            this.timerRefreshAIValue.Enabled = true;
        }

        /// <summary>
        /// Runs on the background thread. Once a second it calls TCP_connection when bConnected is
        /// false. It leaves the loop on the first exception, including the ThreadAbortException
        /// raised when a close handler calls Abort. The critical region tells a hosting runtime
        /// that interrupting this thread may affect other work.
        /// </summary>
        private void ConnectToTCP()
        {
            Thread.BeginCriticalRegion();
            while (true)
            {
                try
                {
                    if (!this.TCPSoc.bConnected)
                    {
                        this.TCPSoc.TCP_connection(this._ipAddress);
                    }
                }
                catch (Exception)
                {
                    break;
                }
                Thread.Sleep(1000);
            }
            Thread.EndCriticalRegion();
        }

        /// <summary>
        /// Once a second, writes the CJC temperature into txtCJCTemp through ThreadUI. It reads
        /// CJC_Value as a count in tenths, high byte first: 0x00 0xFA gives 250 / 10 = 25.0,
        /// formatted with {0:N} and the culture's default decimals. Any exception ends the loop.
        /// </summary>
        private void RefreshCJCValue()
        {
            Thread.BeginCriticalRegion();
            while (true)
            {
                try
                {
                    this.ThreadUI(string.Format("{0:N}", ((this.CJC_Value[0] << 8) + this.CJC_Value[1]) / 10f), this.txtCJCTemp);
                }
                catch (Exception)
                {
                    break;
                }
                Thread.Sleep(1000);
            }
            Thread.EndCriticalRegion();
        }

        /// <summary>
        /// Sets a control's text from any thread. When called off the form's thread, it re-invokes
        /// itself synchronously on that thread.
        /// </summary>
        private void ThreadUI(string Str, Control ctl)
        {
            if (this.InvokeRequired)
            {
                UICallBack method = new UICallBack(this.ThreadUI);
                object[] args = new object[] { Str, ctl };
                this.Invoke(method, args);
            }
            else
            {
                ctl.Text = Str;
            }
        }

        /// <summary>
        /// Writes the selected type code with function 16, either to register 0x33 + channel or,
        /// with Set All, to all 16 registers from 0x33. It then reads the reply and sends the
        /// confirmation. Polling is paused for the whole exchange and restarted on every exit path,
        /// including the early refusals.
        /// </summary>
        private void btnSetType_Click(object sender, EventArgs e)
        {
            byte len = 0;
            byte[] tmpByteBuffer = new byte[255];
            byte[] HeaderBuffer = new byte[8];
            ushort TxSuccess = 0;
            this.timerReqCmd.Stop();
            this.timerReqCmd.Enabled = false;
            Thread.Sleep(500);
            Array.Clear(tmpByteBuffer, 0, 255);
            if (!this.IschbxSetAll)
            {
                // Nine PDU bytes: unit id, function 0x10, start register (2), register count 1
                // (2), byte count 2, and the value, with high byte 0 and the code as low byte.
                // Example: channel 3 writes register 0x36.
                len = 9;
                tmpByteBuffer[0] = this.DP.NetID[0];
                tmpByteBuffer[1] = 0x10;
                tmpByteBuffer[2] = 0;
                tmpByteBuffer[3] = (byte)(0x33 + this.SelectedCH);
                tmpByteBuffer[4] = 0;
                tmpByteBuffer[5] = 1;
                tmpByteBuffer[6] = 2;
                tmpByteBuffer[7] = 0;
                tmpByteBuffer[8] = this.m_bySupportTypeCode[this.cbxTypeCode.SelectedIndex];
                if (this.AI_Select_Type == 1)
                {
                    // Single-ended mode refuses type codes 6, 7, 13 and 0x1a, logging the message
                    // and sending nothing. Polling is restarted before the return.
                    if (((this.m_bySupportTypeCode[this.cbxTypeCode.SelectedIndex] == 6) || (this.m_bySupportTypeCode[this.cbxTypeCode.SelectedIndex] == 7)) || ((this.m_bySupportTypeCode[this.cbxTypeCode.SelectedIndex] == 13) || (this.m_bySupportTypeCode[this.cbxTypeCode.SelectedIndex] == 0x1a)))
                    {
                        this.PutMeesageToLog("In Single-Ended mode, it doesn't support the current measurement!");
                        this.timerReqCmd.Start();
                        return;
                    }
                }
                else if (this.SelectedCH > 7)
                {
                    // In differential mode only channels 0–7 exist, so a write to 8–15 is refused.
                    this.PutMeesageToLog("In Differential mode, this channel doesn't support !");
                    this.timerReqCmd.Start();
                    return;
                }
            }
            else
            {
                // Set All writes 16 registers with a byte count of 32, so the PDU is 7 + 32 = 39
                // bytes. Each channel's value sits at offsets 7 + 2i (high byte, always 0) and 8 +
                // 2i; channel 15 ends at offset 38.
                len = 39;
                tmpByteBuffer[0] = this.DP.NetID[0];
                tmpByteBuffer[1] = 0x10;
                tmpByteBuffer[2] = 0;
                tmpByteBuffer[3] = 0x33;
                tmpByteBuffer[4] = 0;
                tmpByteBuffer[5] = m_byAITotalCh;
                tmpByteBuffer[6] = 32;
                if (this.AI_Select_Type == 1)
                {
                    if (((this.m_bySupportTypeCode[this.cbxTypeCode.SelectedIndex] == 6) || (this.m_bySupportTypeCode[this.cbxTypeCode.SelectedIndex] == 7)) || ((this.m_bySupportTypeCode[this.cbxTypeCode.SelectedIndex] == 13) || (this.m_bySupportTypeCode[this.cbxTypeCode.SelectedIndex] == 0x1a)))
                    {
                        this.PutMeesageToLog("In Single-Ended mode, it doesn't support the current measurement!");
                        this.timerReqCmd.Start();
                        return;
                    }
                    for (int i = 0; i < m_byAITotalCh; i++)
                    {
                        tmpByteBuffer[7 + (i * 2)] = 0;
                        tmpByteBuffer[8 + (i * 2)] = this.m_bySupportTypeCode[this.cbxTypeCode.SelectedIndex];
                    }
                }
                else
                {
                    // Differential mode still writes all 16 registers, but channels 8–15 get back
                    // the codes DP last read, so only channels 0–7 take the new code.
                    for (int i = 0; i < m_byAITotalCh; i++)
                    {
                        if (i < (m_byAITotalCh / 2))
                        {
                            tmpByteBuffer[7 + (i * 2)] = 0;
                            tmpByteBuffer[8 + (i * 2)] = this.m_bySupportTypeCode[this.cbxTypeCode.SelectedIndex];
                        }
                        else
                        {
                            tmpByteBuffer[7 + (i * 2)] = 0;
                            tmpByteBuffer[8 + (i * 2)] = this.DP.AI_CH_TypeCode[i];
                        }
                    }
                }
            }
            // The header's last byte counts the unit id and PDU, which is len. The send buffer is
            // sized 6 + len.
            if (!this.TCPSoc.bConnected)
            {
                this.PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                HeaderBuffer[0] = 0;
                HeaderBuffer[1] = 0;
                HeaderBuffer[2] = 0;
                HeaderBuffer[3] = 0;
                HeaderBuffer[4] = 0;
                HeaderBuffer[5] = len;
                this.TCPSoc.SendBufer = new byte[6 + len];
                Array.Copy(HeaderBuffer, 0, this.TCPSoc.SendBufer, 0, 6);
                Array.Copy(tmpByteBuffer, 0, this.TCPSoc.SendBufer, 6, len);
                try
                {
                    this.TCPSoc.TcpSocket.Send(this.TCPSoc.SendBufer);
                    TxSuccess = 1;
                }
                catch
                {
                    TxSuccess = 0;
                }
                if (TxSuccess == 0)
                {
                    this.PutMeesageToLog("Configuration Error !");
                }
                else
                {
                    // The first GetRes reads the reply to the write itself; its start-register low
                    // byte is at most 0x42, not 0xff, so nothing is applied. SetType is set after
                    // that read and before the confirmation, so the confirmation reply read by the
                    // second GetRes is the one that updates szType and DP.
                    this.GetRes();
                    this.SetType = 1;
                    this.SendConfirmCMD(0xff, 0x504a);
                    this.GetRes();
                }
            }
            this.timerReqCmd.Start();
            this.timerReqCmd.Enabled = true;
        }

        /// <summary>
        /// Writes Value to the single register RefNum with function 16. Because RefNum is a byte,
        /// only registers 0–255 can be reached, and every caller uses 0xff with the same value. It
        /// neither pauses polling nor reads the reply; its callers do both.
        /// </summary>
        private void SendConfirmCMD(byte RefNum, ushort Value)
        {
            byte len = 0;
            byte[] tmpByteBuffer = new byte[255];
            byte[] HeaderBuffer = new byte[8];
            ushort TxSuccess = 0;
            Array.Clear(tmpByteBuffer, 0, 255);
            len = 9;
            tmpByteBuffer[0] = this.DP.NetID[0];
            tmpByteBuffer[1] = 0x10;
            tmpByteBuffer[2] = (byte)((RefNum >> 8) & 0xff);
            tmpByteBuffer[3] = (byte)(RefNum & 0xff);
            tmpByteBuffer[4] = 0;
            tmpByteBuffer[5] = 1;
            tmpByteBuffer[6] = 2;
            tmpByteBuffer[7] = (byte)((Value >> 8) & 0xff);
            tmpByteBuffer[8] = (byte)(Value & 0xff);
            if (!this.TCPSoc.bConnected)
            {
                this.PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                HeaderBuffer[0] = 0;
                HeaderBuffer[1] = 0;
                HeaderBuffer[2] = 0;
                HeaderBuffer[3] = 0;
                HeaderBuffer[4] = 0;
                HeaderBuffer[5] = len;
                this.TCPSoc.SendBufer = new byte[6 + len];
                Array.Copy(HeaderBuffer, 0, this.TCPSoc.SendBufer, 0, 6);
                Array.Copy(tmpByteBuffer, 0, this.TCPSoc.SendBufer, 6, len);
                try
                {
                    this.TCPSoc.TcpSocket.Send(this.TCPSoc.SendBufer);
                    TxSuccess = 1;
                }
                catch
                {
                    TxSuccess = 0;
                }
                if (TxSuccess == 0)
                {
                    this.PutMeesageToLog("Configuration Error !");
                }
            }
        }

        /// <summary>
        /// Sends the offset in tenths of a degree as a 16-bit two's-complement word, high byte
        /// first: -2.5 becomes -25, sent as 0xFF 0xE7. A single-channel write goes to register 0x40
        /// + channel. Set All writes the first 10 registers from 0x40 (byte count 20, 27-byte PDU),
        /// and the confirmation then copies the value into the same 10 DP slots.
        /// </summary>
        private void btnSetChCJCOffset_Click(object sender, EventArgs e)
        {
            byte len = 0;
            byte[] tmpByteBuffer = new byte[255];
            byte[] HeaderBuffer = new byte[8];
            ushort TxSuccess = 0;
            // Convert.ToInt32 rounds to the nearest integer, so float error in value × 10 does not
            // drop a tenth.
            this.iCJCCHOffset = Convert.ToInt32(Convert.ToSingle(this.numChCJCOffset.Value) * 10f);
            this.timerReqCmd.Stop();
            this.timerReqCmd.Enabled = false;
            Thread.Sleep(500);
            Array.Clear(tmpByteBuffer, 0, 255);
            if (!this.IschbxSetAll)
            {
                len = 9;
                tmpByteBuffer[0] = this.DP.NetID[0];
                tmpByteBuffer[1] = 0x10;
                tmpByteBuffer[2] = 0;
                tmpByteBuffer[3] = (byte)(0x40 + this.SelectedCH);
                tmpByteBuffer[4] = 0;
                tmpByteBuffer[5] = 1;
                tmpByteBuffer[6] = 2;
                tmpByteBuffer[7] = (byte)((this.iCJCCHOffset >> 8) & 0xff);
                tmpByteBuffer[8] = (byte)(this.iCJCCHOffset & 0xff);
            }
            else
            {
                len = 27;
                tmpByteBuffer[0] = this.DP.NetID[0];
                tmpByteBuffer[1] = 0x10;
                tmpByteBuffer[2] = 0;
                tmpByteBuffer[3] = 0x40;
                tmpByteBuffer[4] = 0;
                tmpByteBuffer[5] = 10;
                tmpByteBuffer[6] = 20;
                for (int i = 0; i < 10; i++)
                {
                    tmpByteBuffer[7 + (i * 2)] = (byte)((this.iCJCCHOffset >> 8) & 0xff);
                    tmpByteBuffer[8 + (i * 2)] = (byte)(this.iCJCCHOffset & 0xff);
                }
            }
            if (!this.TCPSoc.bConnected)
            {
                this.PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                HeaderBuffer[0] = 0;
                HeaderBuffer[1] = 0;
                HeaderBuffer[2] = 0;
                HeaderBuffer[3] = 0;
                HeaderBuffer[4] = 0;
                HeaderBuffer[5] = len;
                this.TCPSoc.SendBufer = new byte[6 + len];
                Array.Copy(HeaderBuffer, 0, this.TCPSoc.SendBufer, 0, 6);
                Array.Copy(tmpByteBuffer, 0, this.TCPSoc.SendBufer, 6, len);
                try
                {
                    this.TCPSoc.TcpSocket.Send(this.TCPSoc.SendBufer);
                    TxSuccess = 1;
                }
                catch
                {
                    TxSuccess = 0;
                }
                if (TxSuccess == 0)
                {
                    this.PutMeesageToLog(string.Format("Set CJC CH {0} Offset Error !", this.SelectedCH));
                }
                else
                {
                    this.GetRes();
                    this.SetType = 2;
                    this.SendConfirmCMD(0xff, 0x504a);
                    this.GetRes();
                }
            }
            this.timerReqCmd.Start();
            this.timerReqCmd.Enabled = true;
        }

        /// <summary>
        /// Writes the enable flag, 0 or 1 from CJCSetting, as the low byte of register 0x3e. It
        /// follows the same pause, write, reply, confirm and reply sequence as the type write, with
        /// SetType 4 marking its confirmation.
        /// </summary>
        private void SetCJCEnable(byte by_CJCEnable)
        {
            byte len = 0;
            byte[] tmpByteBuffer = new byte[255];
            byte[] HeaderBuffer = new byte[8];
            ushort TxSuccess = 0;
            this.timerReqCmd.Stop();
            this.timerReqCmd.Enabled = false;
            Thread.Sleep(500);
            Array.Clear(tmpByteBuffer, 0, 255);
            len = 9;
            tmpByteBuffer[0] = this.DP.NetID[0];
            tmpByteBuffer[1] = 0x10;
            tmpByteBuffer[2] = 0;
            tmpByteBuffer[3] = 0x3e;
            tmpByteBuffer[4] = 0;
            tmpByteBuffer[5] = 1;
            tmpByteBuffer[6] = 2;
            tmpByteBuffer[7] = 0;
            tmpByteBuffer[8] = by_CJCEnable;
            if (!this.TCPSoc.bConnected)
            {
                this.PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                HeaderBuffer[0] = 0;
                HeaderBuffer[1] = 0;
                HeaderBuffer[2] = 0;
                HeaderBuffer[3] = 0;
                HeaderBuffer[4] = 0;
                HeaderBuffer[5] = len;
                this.TCPSoc.SendBufer = new byte[6 + len];
                Array.Copy(HeaderBuffer, 0, this.TCPSoc.SendBufer, 0, 6);
                Array.Copy(tmpByteBuffer, 0, this.TCPSoc.SendBufer, 6, len);
                try
                {
                    this.TCPSoc.TcpSocket.Send(this.TCPSoc.SendBufer);
                    TxSuccess = 1;
                }
                catch
                {
                    TxSuccess = 0;
                }
                if (TxSuccess == 0)
                {
                    this.PutMeesageToLog("Set CJC enable failure !");
                }
                else
                {
                    this.GetRes();
                    this.SetType = 4;
                    this.SendConfirmCMD(0xff, 0x504a);
                    this.GetRes();
                }
            }
            this.timerReqCmd.Start();
            this.timerReqCmd.Enabled = true;
        }

        /// <summary>
        /// Same sequence for register 0x3f, carrying the offset in tenths as a two's-complement
        /// word, high byte first. SetType 5 marks its confirmation, and that confirmation only
        /// writes a log line; DP is not updated.
        /// </summary>
        private void SetCJCOffset(int iCJCOffset)
        {
            byte len = 0;
            byte[] tmpByteBuffer = new byte[255];
            byte[] HeaderBuffer = new byte[8];
            ushort TxSuccess = 0;
            this.timerReqCmd.Stop();
            this.timerReqCmd.Enabled = false;
            Thread.Sleep(500);
            Array.Clear(tmpByteBuffer, 0, 255);
            len = 9;
            tmpByteBuffer[0] = this.DP.NetID[0];
            tmpByteBuffer[1] = 0x10;
            tmpByteBuffer[2] = 0;
            tmpByteBuffer[3] = 0x3f;
            tmpByteBuffer[4] = 0;
            tmpByteBuffer[5] = 1;
            tmpByteBuffer[6] = 2;
            tmpByteBuffer[7] = (byte)((iCJCOffset >> 8) & 0xff);
            tmpByteBuffer[8] = (byte)(iCJCOffset & 0xff);
            if (!this.TCPSoc.bConnected)
            {
                this.PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                HeaderBuffer[0] = 0;
                HeaderBuffer[1] = 0;
                HeaderBuffer[2] = 0;
                HeaderBuffer[3] = 0;
                HeaderBuffer[4] = 0;
                HeaderBuffer[5] = len;
                this.TCPSoc.SendBufer = new byte[6 + len];
                Array.Copy(HeaderBuffer, 0, this.TCPSoc.SendBufer, 0, 6);
                Array.Copy(tmpByteBuffer, 0, this.TCPSoc.SendBufer, 6, len);
                try
                {
                    this.TCPSoc.TcpSocket.Send(this.TCPSoc.SendBufer);
                    TxSuccess = 1;
                }
                catch
                {
                    TxSuccess = 0;
                }
                if (TxSuccess == 0)
                {
                    this.PutMeesageToLog("Set CJC offset failure !");
                }
                else
                {
                    this.GetRes();
                    this.SetType = 5;
                    this.SendConfirmCMD(0xff, 0x504a);
                    this.GetRes();
                }
            }
            this.timerReqCmd.Start();
            this.timerReqCmd.Enabled = true;
        }

        /// <summary>
        /// Writes the enable flag first, then the offset, each as its own full exchange with its
        /// own 500 ms pause and confirmation. A failure in the first does not stop the second.
        /// </summary>
        private void CJCSetting(bool bCJCEnable, int iCJCOffset)
        {
            this.SetCJCEnable(Convert.ToByte(bCJCEnable));
            this.SetCJCOffset(iCJCOffset);
        }

        /// <summary>
        /// Example: 12.3 in numCJCOffset becomes 123, sent as 0x00 0x7B.
        /// </summary>
        private void btnSetCJCOffset_Click(object sender, EventArgs e)
        {
            int iCJCOffset = Convert.ToInt32(Convert.ToSingle(this.numCJCOffset.Value) * 10f);
            this.CJCSetting(this.IsEnableCJC, iCJCOffset);
        }

        /// <summary>
        /// Writes registers 0x4b–0x4d (75–77) in one request: 0, the filter index and the
        /// wire-detection index, each as the low byte of its register. That gives a 6-byte payload
        /// and a 13-byte PDU. These are the registers whose low bytes GetRes reads into AI_MOD_FMT,
        /// AI_ADC_FLT and AI_BRK_DET, and the confirmation (SetType 3) copies the sent values
        /// there.
        /// </summary>
        private void btnSetDeviceSetting_Click(object sender, EventArgs e)
        {
            byte len = 0;
            byte[] tmpByteBuffer = new byte[255];
            byte[] HeaderBuffer = new byte[8];
            ushort TxSuccess = 0;
            // A blank choice (a filter or wire detection value the device reported that the list
            // lacks) has no index to send.
            if ((this.cbxFilterRejection.SelectedIndex < 0) || (this.cbxWireDetection.SelectedIndex < 0))
            {
                this.PutMeesageToLog("Device Setting Error !");
                return;
            }
            this.timerReqCmd.Stop();
            this.timerReqCmd.Enabled = false;
            Thread.Sleep(500);
            Array.Clear(tmpByteBuffer, 0, 255);
            len = 13;
            tmpByteBuffer[0] = this.DP.NetID[0];
            tmpByteBuffer[1] = 0x10;
            tmpByteBuffer[2] = 0;
            tmpByteBuffer[3] = 0x4b;
            tmpByteBuffer[4] = 0;
            tmpByteBuffer[5] = 3;
            tmpByteBuffer[6] = 6;
            tmpByteBuffer[7] = 0;
            tmpByteBuffer[8] = 0;
            tmpByteBuffer[9] = 0;
            tmpByteBuffer[10] = Convert.ToByte(this.cbxFilterRejection.SelectedIndex);
            tmpByteBuffer[11] = 0;
            tmpByteBuffer[12] = Convert.ToByte(this.cbxWireDetection.SelectedIndex);
            if (!this.TCPSoc.bConnected)
            {
                this.PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                HeaderBuffer[0] = 0;
                HeaderBuffer[1] = 0;
                HeaderBuffer[2] = 0;
                HeaderBuffer[3] = 0;
                HeaderBuffer[4] = 0;
                HeaderBuffer[5] = len;
                this.TCPSoc.SendBufer = new byte[6 + len];
                Array.Copy(HeaderBuffer, 0, this.TCPSoc.SendBufer, 0, 6);
                Array.Copy(tmpByteBuffer, 0, this.TCPSoc.SendBufer, 6, len);
                try
                {
                    this.TCPSoc.TcpSocket.Send(this.TCPSoc.SendBufer);
                    TxSuccess = 1;
                }
                catch
                {
                    TxSuccess = 0;
                }
                if (TxSuccess == 0)
                {
                    this.PutMeesageToLog("Device Setting Error !");
                }
                else
                {
                    this.GetRes();
                    this.SetType = 3;
                    this.SendConfirmCMD(0xff, 0x504a);
                    this.GetRes();
                }
            }
            this.timerReqCmd.Start();
            this.timerReqCmd.Enabled = true;
        }

        /// <summary>
        /// Refreshes the title once a second from the connection flag shared with the connect
        /// thread.
        /// </summary>
        private void timerRefreshCNTStatus_Tick(object sender, EventArgs e)
        {
            if (this.TCPSoc.bConnected)
            {
                this.Text = "WF-2017 Diagnostic (" + this._ipAddress + ") - Connect";
            }
            else
            {
                this.Text = "WF-2017 Diagnostic (" + this._ipAddress + ") - Disconnect";
            }
        }

        /// <summary>
        /// Appends the message with the local date and time, then selects it so the list box
        /// scrolls to the newest line. Every caller in this class runs on the UI thread.
        /// </summary>
        private void PutMeesageToLog(string i_szLog)
        {
            this.lbLog.Items.Add(DateTime.Now.ToString() + " : " + i_szLog);
            this.lbLog.SelectedIndex = this.lbLog.Items.Count - 1;
        }

        private void LogClr_Click(object sender, EventArgs e)
        {
            this.lbLog.Items.Clear();
        }

        /// <summary>
        /// Shows the raw value, then sets the three indicators by range, using the imgLEDList order
        /// 0 LedB, 1 LedR, 2 LedY, 3 LedG. A value of 0 sets all three to 0; 1–40 sets 3, 2, 1;
        /// 41–60 sets 0, 2, 1; 61–80 sets 0, 0, 1; above 80 sets all to 0. Example: 50 gives LedB,
        /// LedY, LedR.
        /// </summary>
        private void DisplayRSSI(byte RSSIval)
        {
            this.txtRSSI.Text = RSSIval.ToString();
            if (RSSIval == 0)
            {
                this.RSSI[0].Image = this.imgLEDList.Images[0];
                this.RSSI[1].Image = this.imgLEDList.Images[0];
                this.RSSI[2].Image = this.imgLEDList.Images[0];
            }
            else if ((RSSIval > 0) && (RSSIval <= 40))
            {
                this.RSSI[0].Image = this.imgLEDList.Images[3];
                this.RSSI[1].Image = this.imgLEDList.Images[2];
                this.RSSI[2].Image = this.imgLEDList.Images[1];
            }
            else if ((RSSIval > 40) && (RSSIval <= 60))
            {
                this.RSSI[0].Image = this.imgLEDList.Images[0];
                this.RSSI[1].Image = this.imgLEDList.Images[2];
                this.RSSI[2].Image = this.imgLEDList.Images[1];
            }
            else if ((RSSIval > 60) && (RSSIval <= 80))
            {
                this.RSSI[0].Image = this.imgLEDList.Images[0];
                this.RSSI[1].Image = this.imgLEDList.Images[0];
                this.RSSI[2].Image = this.imgLEDList.Images[1];
            }
            else if (RSSIval > 80)
            {
                this.RSSI[0].Image = this.imgLEDList.Images[0];
                this.RSSI[1].Image = this.imgLEDList.Images[0];
                this.RSSI[2].Image = this.imgLEDList.Images[0];
            }
        }

        /// <summary>
        /// Reads one holding register at 0xf6 with function 3 (a 6-byte PDU), and GetRes displays
        /// the result. GetRes recognises the reply by its byte count of 2.
        /// </summary>
        private void btnGetRSSI_Click(object sender, EventArgs e)
        {
            byte len = 0;
            byte[] tmpByteBuffer = new byte[255];
            byte[] HeaderBuffer = new byte[8];
            ushort TxSuccess = 0;
            this.timerReqCmd.Stop();
            this.timerReqCmd.Enabled = false;
            Thread.Sleep(500);
            Array.Clear(tmpByteBuffer, 0, 255);
            len = 6;
            tmpByteBuffer[0] = this.DP.NetID[0];
            tmpByteBuffer[1] = 3;
            tmpByteBuffer[2] = 0;
            tmpByteBuffer[3] = 0xf6;
            tmpByteBuffer[4] = 0;
            tmpByteBuffer[5] = 1;
            if (!this.TCPSoc.bConnected)
            {
                this.PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                HeaderBuffer[0] = 0;
                HeaderBuffer[1] = 0;
                HeaderBuffer[2] = 0;
                HeaderBuffer[3] = 0;
                HeaderBuffer[4] = 0;
                HeaderBuffer[5] = len;
                this.TCPSoc.SendBufer = new byte[6 + len];
                Array.Copy(HeaderBuffer, 0, this.TCPSoc.SendBufer, 0, 6);
                Array.Copy(tmpByteBuffer, 0, this.TCPSoc.SendBufer, 6, len);
                try
                {
                    this.TCPSoc.TcpSocket.Send(this.TCPSoc.SendBufer);
                    TxSuccess = 1;
                }
                catch
                {
                    TxSuccess = 0;
                }
                if (TxSuccess == 0)
                {
                    this.PutMeesageToLog("Configuration Error !");
                }
                else
                {
                    this.GetRes();
                }
            }
            this.timerReqCmd.Start();
            this.timerReqCmd.Enabled = true;
        }

        /// <summary>
        /// Reads one reply of up to 256 bytes with a 1000 ms timeout and blocks the UI thread while
        /// waiting. It acts only on reply shapes matching the requests here, checked by unit id,
        /// function code and the byte at offset 8 or 9. Every miss, whether reported through
        /// scError or thrown, adds one to ReadERIndex, and only a parsed value reply resets it.
        /// </summary>
        private void GetRes()
        {
            int ch = 0;
            int byteOffset = 0;
            if (this.ExitGetResLoop != 1)
            {
                if (this.TCPSoc.bConnected)
                {
                    if (this.ShowCnt == 1)
                    {
                        this.PutMeesageToLog("Tx=" + this.TxCnt.ToString() + ",Rx=" + this.RxCnt.ToString());
                    }
                    try
                    {
                        SocketError scError;
                        this.TCPSoc.ReceiveBufer = new byte[256];
                        this.TCPSoc.TcpSocket.ReceiveTimeout = 1000;
                        // Bytes 0–5 are the Modbus TCP header, byte 6 is the unit id, byte 7 is
                        // the function code, byte 8 is the byte count of a read reply, and data
                        // starts at byte 9.
                        int rxLen = this.TCPSoc.TcpSocket.Receive(this.TCPSoc.ReceiveBufer, 0, this.TCPSoc.ReceiveBufer.Length, SocketFlags.None, out scError);
                        if ((rxLen == 0) || (scError != SocketError.Success))
                        {
                            this.ReadERIndex++;
                        }
                        else
                        {
                            // A byte count of 56 (28 × 2) marks the reply to the
                            // 28-register parameter read from register 50. Offsets 60, 62 and
                            // 64 are the low bytes of registers 75–77, the same registers
                            // btnSetDeviceSetting writes.
                            if (((this.TCPSoc.ReceiveBufer[6] == this.DP.NetID[0]) && (this.TCPSoc.ReceiveBufer[7] == 3)) && (this.TCPSoc.ReceiveBufer[8] == 56))
                            {
                                // Register 50 carries the channel enable bytes, with its high byte
                                // going to AI_CH_Enable[0].
                                this.DP.AI_CH_Enable[0] = this.TCPSoc.ReceiveBufer[9];
                                this.DP.AI_CH_Enable[1] = this.TCPSoc.ReceiveBufer[10];
                                ch = 0;
                                while (ch < m_byAITotalCh)
                                {
                                    // Type codes sit in the low bytes of registers 51–66, at
                                    // offsets 12, 14, … 42; the high bytes are skipped. These are
                                    // the registers btnSetType_Click writes.
                                    this.DP.AI_CH_TypeCode[ch] = this.TCPSoc.ReceiveBufer[12 + (ch * 2)];
                                    ch++;
                                }
                                this.DP.AI_MOD_FMT[0] = this.TCPSoc.ReceiveBufer[60];
                                this.DP.AI_ADC_FLT[0] = this.TCPSoc.ReceiveBufer[62];
                                this.DP.AI_BRK_DET[0] = this.TCPSoc.ReceiveBufer[64];
                                for (byte i = 0; i < m_byAITotalCh; i++)
                                {
                                    this.m_byAIChTypeCode[i] = this.DP.AI_CH_TypeCode[i];
                                    this.szType[i] = this.m_TypeCodeStringTable[this.DP.AI_CH_TypeCode[i]];
                                }
                                this.UpdateDataListView(MainForm.IDX_COLUMN_TYPE, this.szType);
                                // The CJC checkbox and offset are filled from the CJC fields DP
                                // already holds, not from this reply.
                                this.chbxCJCOffsetEnable.Checked = Convert.ToBoolean(this.DP.AI_CJC_Enable[0]);
                                this.numCJCOffset.Value = Convert.ToDecimal(this.PubFun.BAToInt16(this.DP.AI_CJC_OFS, 0) / 10f);
                                this.RefreshFilterRejection(this.DP.AI_ADC_FLT[0]);
                                this.RefreshWireDetection(this.DP.AI_BRK_DET[0]);
                                // From now on, poll ticks send the value read instead of the
                                // parameter read.
                                this.bFirstReadPar = true;
                                this.RxCnt++;
                            }
                            // A byte count of 34 (17 × 2) marks the value reply. The first
                            // 32 bytes are the 16 channels, high byte first, and offset 42 is
                            // the low byte of the 17th register.
                            if (((this.TCPSoc.ReceiveBufer[6] == this.DP.NetID[0]) && (this.TCPSoc.ReceiveBufer[7] == 4)) && (this.TCPSoc.ReceiveBufer[8] == 34))
                            {
                                ch = 0;
                                while (ch < m_byAITotalCh)
                                {
                                    this.AI_Value[ch, 0] = this.TCPSoc.ReceiveBufer[9 + byteOffset];
                                    this.AI_Value[ch, 1] = this.TCPSoc.ReceiveBufer[10 + byteOffset];
                                    byteOffset += 2;
                                    ch++;
                                }
                                this.AI_Select_Type = this.TCPSoc.ReceiveBufer[42];
                                this.ReadERIndex = 0;
                                this.RxCnt++;
                            }
                            // A write reply echoes the start register at offsets 8–9. A low byte
                            // of 0xff marks the confirmation register, which separates the reply
                            // to SendConfirmCMD from the reply to the setting write itself.
                            if (((this.TCPSoc.ReceiveBufer[6] == this.DP.NetID[0]) && (this.TCPSoc.ReceiveBufer[7] == 0x10)) && (this.TCPSoc.ReceiveBufer[9] == 0xff))
                            {
                                if (this.SetType == 1)
                                {
                                    // Reads the Set All checkbox and the type combo as they are
                                    // now, not as they were at send time; they decide which
                                    // channels are recorded as changed.
                                    if (!this.IschbxSetAll)
                                    {
                                        this.szType[this.SelectedCH] = this.m_TypeCodeStringTable[this.m_bySupportTypeCode[this.cbxTypeCode.SelectedIndex]];
                                        this.DP.AI_CH_TypeCode[this.SelectedCH] = this.m_bySupportTypeCode[this.cbxTypeCode.SelectedIndex];
                                        this.m_byAIChTypeCode[this.SelectedCH] = this.m_bySupportTypeCode[this.cbxTypeCode.SelectedIndex];
                                    }
                                    else if (this.AI_Select_Type == 1)
                                    {
                                        for (int i = 0; i < m_byAITotalCh; i++)
                                        {
                                            this.szType[i] = this.m_TypeCodeStringTable[this.m_bySupportTypeCode[this.cbxTypeCode.SelectedIndex]];
                                            this.DP.AI_CH_TypeCode[i] = this.m_bySupportTypeCode[this.cbxTypeCode.SelectedIndex];
                                            this.m_byAIChTypeCode[i] = this.m_bySupportTypeCode[this.cbxTypeCode.SelectedIndex];
                                        }
                                    }
                                    else
                                    {
                                        for (int i = 0; i < (m_byAITotalCh / 2); i++)
                                        {
                                            this.szType[i] = this.m_TypeCodeStringTable[this.m_bySupportTypeCode[this.cbxTypeCode.SelectedIndex]];
                                            this.DP.AI_CH_TypeCode[i] = this.m_bySupportTypeCode[this.cbxTypeCode.SelectedIndex];
                                            this.m_byAIChTypeCode[i] = this.m_bySupportTypeCode[this.cbxTypeCode.SelectedIndex];
                                        }
                                    }
                                    this.PutMeesageToLog("Config Type Code OK");
                                }
                                else if (this.SetType == 2)
                                {
                                    if (!this.IschbxSetAll)
                                    {
                                        this.DP.AI_CH_TC_OFS[this.SelectedCH, 0] = (byte)((this.iCJCCHOffset >> 8) & 0xff);
                                        this.DP.AI_CH_TC_OFS[this.SelectedCH, 1] = (byte)(this.iCJCCHOffset & 0xff);
                                    }
                                    else
                                    {
                                        // Mirrors the Set All send, which covers only the first 10
                                        // channels.
                                        for (int i = 0; i < 10; i++)
                                        {
                                            this.DP.AI_CH_TC_OFS[i, 0] = (byte)((this.iCJCCHOffset >> 8) & 0xff);
                                            this.DP.AI_CH_TC_OFS[i, 1] = (byte)(this.iCJCCHOffset & 0xff);
                                        }
                                    }
                                    this.PutMeesageToLog("Config CJC Offset OK");
                                }
                                else if (this.SetType == 3)
                                {
                                    this.DP.AI_MOD_FMT[0] = 0;
                                    this.DP.AI_ADC_FLT[0] = Convert.ToByte(this.cbxFilterRejection.SelectedIndex);
                                    this.DP.AI_BRK_DET[0] = Convert.ToByte(this.cbxWireDetection.SelectedIndex);
                                    this.PutMeesageToLog("Config Device Setting OK");
                                }
                                else if (this.SetType == 4)
                                {
                                    this.PutMeesageToLog("Config CJC Enable OK");
                                }
                                else if (this.SetType == 5)
                                {
                                    this.PutMeesageToLog("Config CJC Offset OK");
                                }
                                this.SetType = 0;
                            }
                            // A function-3 reply with byte count 2 is taken as the RSSI reply; the
                            // value shown is the register's low byte.
                            if (((this.TCPSoc.ReceiveBufer[6] == this.DP.NetID[0]) && (this.TCPSoc.ReceiveBufer[7] == 3)) && (this.TCPSoc.ReceiveBufer[8] == 2))
                            {
                                this.DisplayRSSI(this.TCPSoc.ReceiveBufer[10]);
                            }
                        }
                    }
                    catch
                    {
                        this.ReadERIndex++;
                    }
                    if (this.ReadERIndex > 20)
                    {
                        this.TCPSoc.bConnected = false;
                        this.ReadERIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Sets ExitGetResLoop before anything else, so no later GetRes touches the socket. It then
        /// closes the socket, aborts the connect thread and closes the form, which also runs
        /// formDiagnostic_2017_FormClosed.
        /// </summary>
        private void btn_Exit_Click(object sender, EventArgs e)
        {
            this.ExitGetResLoop = 1;
            this.timerReqCmd.Stop();
            this.timerReqCmd.Enabled = false;
            if (this.TCPSoc.bConnected)
            {
                try
                {
                    this.TCPSoc.TcpSocket.Shutdown(SocketShutdown.Both);
                    this.TCPSoc.TcpSocket.Disconnect(false);
                    this.TCPSoc.TcpSocket.Close();
                    this.TCPSoc.bConnected = false;
                }
                catch
                {
                    this.TCPSoc.bConnected = false;
                }
            }
            if ((this.Thread_CntToTCP != null) && this.Thread_CntToTCP.IsAlive)
            {
                this.Thread_CntToTCP.Abort();
            }
            base.Close();
        }

        /// <summary>
        /// label_ShowCnt is an 8×8 label with no text, so this toggle is reached by double-clicking
        /// that spot. While on, GetRes logs the Tx/Rx counts before each receive.
        /// </summary>
        private void label_ShowCnt_DoubleClick(object sender, EventArgs e)
        {
            if (this.ShowCnt == 1)
            {
                this.ShowCnt = 0;
            }
            else
            {
                this.ShowCnt = 1;
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns the four timers and the image list created
        /// with it, before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the window. Both CJC offset spinners allow -40.9 to 40.9 in steps of 0.1: the
        /// decimal arrays carry 409 with scale 1, plus the sign bit for the minimum. The CJC group,
        /// the wire-detection controls and the per-channel offset controls start hidden.
        /// timerReqCmd, timerRefreshCNTStatus and timerRefreshAIValue are enabled here, before Load
        /// runs, and the Load and FormClosed handlers are wired at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formDiagnostic_2017));
            this.labPollInterval = new Label();
            this.numPollInterval = new NumericUpDown();
            this.chbxShowHex = new CheckBox();
            this.panel1 = new Panel();
            this.gbxCJCOffset = new GroupBox();
            this.label2 = new Label();
            this.txtCJCTemp = new TextBox();
            this.labCJCTemp = new Label();
            this.labCJCOffset = new Label();
            this.btnSetCJCOffset = new Button();
            this.labelDegreeC = new Label();
            this.numCJCOffset = new NumericUpDown();
            this.chbxCJCOffsetEnable = new CheckBox();
            this.gbxDeviceSetting = new GroupBox();
            this.btnSetDeviceSetting = new Button();
            this.cbxWireDetection = new ComboBox();
            this.cbxFilterRejection = new ComboBox();
            this.labWireDetection = new Label();
            this.labFilterRejection = new Label();
            this.groupBox2 = new GroupBox();
            this.lvChOverview = new ListView();
            this.groupBox1 = new GroupBox();
            this.btnGetRSSI = new Button();
            this.label3 = new Label();
            this.txtRSSI = new TextBox();
            this.gbxSelCh = new GroupBox();
            this.chbxSetAll = new CheckBox();
            this.label1 = new Label();
            this.labChCJCEnable = new Label();
            this.numChCJCOffset = new NumericUpDown();
            this.btnSetChCJCOffset = new Button();
            this.btnSetType = new Button();
            this.cbxTypeCode = new ComboBox();
            this.labType = new Label();
            this.timerConnect = new Timer(this.components);
            this.timerReqCmd = new Timer(this.components);
            this.timerRefreshCNTStatus = new Timer(this.components);
            this.timerRefreshAIValue = new Timer(this.components);
            this.btnConfig = new Button();
            this.lbLog = new ListBox();
            this.LogClr = new Button();
            this.imgLEDList = new ImageList(this.components);
            this.btn_Exit = new Button();
            this.label_ShowCnt = new Label();
            ((ISupportInitialize)this.numPollInterval).BeginInit();
            this.panel1.SuspendLayout();
            this.gbxCJCOffset.SuspendLayout();
            ((ISupportInitialize)this.numCJCOffset).BeginInit();
            this.gbxDeviceSetting.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbxSelCh.SuspendLayout();
            ((ISupportInitialize)this.numChCJCOffset).BeginInit();
            base.SuspendLayout();
            this.labPollInterval.AutoSize = true;
            this.labPollInterval.Location = new Point(6, 24);
            this.labPollInterval.Name = "labPollInterval";
            this.labPollInterval.Size = new Size(62, 13);
            this.labPollInterval.TabIndex = 7;
            this.labPollInterval.Text = "Poll Interval";
            this.numPollInterval.Location = new Point(74, 20);
            this.numPollInterval.Maximum = new decimal(new int[] { 5000, 0, 0, 0 });
            this.numPollInterval.Minimum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numPollInterval.Name = "numPollInterval";
            this.numPollInterval.Size = new Size(63, 20);
            this.numPollInterval.TabIndex = 6;
            this.numPollInterval.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numPollInterval.ValueChanged += new EventHandler(this.numPollInterval_ValueChanged);
            this.chbxShowHex.AutoSize = true;
            this.chbxShowHex.Location = new Point(180, 23);
            this.chbxShowHex.Name = "chbxShowHex";
            this.chbxShowHex.Size = new Size(73, 17);
            this.chbxShowHex.TabIndex = 5;
            this.chbxShowHex.Text = "Show hex";
            this.chbxShowHex.UseVisualStyleBackColor = true;
            this.panel1.Controls.Add(this.gbxCJCOffset);
            this.panel1.Controls.Add(this.gbxDeviceSetting);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Location = new Point(12, 13);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(663, 420);
            this.panel1.TabIndex = 8;
            this.gbxCJCOffset.Controls.Add(this.label2);
            this.gbxCJCOffset.Controls.Add(this.txtCJCTemp);
            this.gbxCJCOffset.Controls.Add(this.labCJCTemp);
            this.gbxCJCOffset.Controls.Add(this.labCJCOffset);
            this.gbxCJCOffset.Controls.Add(this.btnSetCJCOffset);
            this.gbxCJCOffset.Controls.Add(this.labelDegreeC);
            this.gbxCJCOffset.Controls.Add(this.numCJCOffset);
            this.gbxCJCOffset.Controls.Add(this.chbxCJCOffsetEnable);
            this.gbxCJCOffset.Location = new Point(336, 315);
            this.gbxCJCOffset.Name = "gbxCJCOffset";
            this.gbxCJCOffset.Size = new Size(300, 81);
            this.gbxCJCOffset.TabIndex = 11;
            this.gbxCJCOffset.TabStop = false;
            this.gbxCJCOffset.Text = "CJC";
            this.gbxCJCOffset.Visible = false;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(210, 23);
            this.label2.Name = "label2";
            this.label2.Size = new Size(16, 13);
            this.label2.TabIndex = 18;
            this.label2.Text = "'C";
            this.txtCJCTemp.Enabled = false;
            this.txtCJCTemp.Location = new Point(138, 17);
            this.txtCJCTemp.Name = "txtCJCTemp";
            this.txtCJCTemp.Size = new Size(67, 20);
            this.txtCJCTemp.TabIndex = 17;
            this.labCJCTemp.AutoSize = true;
            this.labCJCTemp.Location = new Point(6, 23);
            this.labCJCTemp.Name = "labCJCTemp";
            this.labCJCTemp.Size = new Size(89, 13);
            this.labCJCTemp.TabIndex = 16;
            this.labCJCTemp.Text = "CJC Temperature";
            this.labCJCOffset.AutoSize = true;
            this.labCJCOffset.Location = new Point(99, 52);
            this.labCJCOffset.Name = "labCJCOffset";
            this.labCJCOffset.Size = new Size(35, 13);
            this.labCJCOffset.TabIndex = 15;
            this.labCJCOffset.Text = "Offset";
            this.btnSetCJCOffset.Location = new Point(239, 46);
            this.btnSetCJCOffset.Name = "btnSetCJCOffset";
            this.btnSetCJCOffset.Size = new Size(55, 25);
            this.btnSetCJCOffset.TabIndex = 14;
            this.btnSetCJCOffset.Text = "Set";
            this.btnSetCJCOffset.UseVisualStyleBackColor = true;
            this.btnSetCJCOffset.Click += new EventHandler(this.btnSetCJCOffset_Click);
            this.labelDegreeC.AutoSize = true;
            this.labelDegreeC.Location = new Point(211, 53);
            this.labelDegreeC.Name = "labelDegreeC";
            this.labelDegreeC.Size = new Size(16, 13);
            this.labelDegreeC.TabIndex = 2;
            this.labelDegreeC.Text = "'C";
            this.numCJCOffset.DecimalPlaces = 1;
            this.numCJCOffset.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numCJCOffset.Location = new Point(138, 48);
            this.numCJCOffset.Maximum = new decimal(new int[] { 409, 0, 0, 65536 });
            this.numCJCOffset.Minimum = new decimal(new int[] { 409, 0, 0, -2147418112 });
            this.numCJCOffset.Name = "numCJCOffset";
            this.numCJCOffset.Size = new Size(67, 20);
            this.numCJCOffset.TabIndex = 13;
            this.chbxCJCOffsetEnable.AutoSize = true;
            this.chbxCJCOffsetEnable.Location = new Point(8, 51);
            this.chbxCJCOffsetEnable.Name = "chbxCJCOffsetEnable";
            this.chbxCJCOffsetEnable.Size = new Size(59, 17);
            this.chbxCJCOffsetEnable.TabIndex = 12;
            this.chbxCJCOffsetEnable.Text = "Enable";
            this.chbxCJCOffsetEnable.UseVisualStyleBackColor = true;
            this.gbxDeviceSetting.Controls.Add(this.btnSetDeviceSetting);
            this.gbxDeviceSetting.Controls.Add(this.cbxWireDetection);
            this.gbxDeviceSetting.Controls.Add(this.cbxFilterRejection);
            this.gbxDeviceSetting.Controls.Add(this.labWireDetection);
            this.gbxDeviceSetting.Controls.Add(this.labFilterRejection);
            this.gbxDeviceSetting.Location = new Point(336, 210);
            this.gbxDeviceSetting.Name = "gbxDeviceSetting";
            this.gbxDeviceSetting.Size = new Size(300, 96);
            this.gbxDeviceSetting.TabIndex = 10;
            this.gbxDeviceSetting.TabStop = false;
            this.gbxDeviceSetting.Text = "Device Setting";
            this.btnSetDeviceSetting.Location = new Point(239, 23);
            this.btnSetDeviceSetting.Name = "btnSetDeviceSetting";
            this.btnSetDeviceSetting.Size = new Size(55, 25);
            this.btnSetDeviceSetting.TabIndex = 11;
            this.btnSetDeviceSetting.Text = "Set";
            this.btnSetDeviceSetting.UseVisualStyleBackColor = true;
            this.btnSetDeviceSetting.Click += new EventHandler(this.btnSetDeviceSetting_Click);
            this.cbxWireDetection.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxWireDetection.FormattingEnabled = true;
            this.cbxWireDetection.Location = new Point(88, 60);
            this.cbxWireDetection.Name = "cbxWireDetection";
            this.cbxWireDetection.Size = new Size(144, 21);
            this.cbxWireDetection.TabIndex = 10;
            this.cbxWireDetection.Visible = false;
            this.cbxFilterRejection.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxFilterRejection.FormattingEnabled = true;
            this.cbxFilterRejection.Location = new Point(88, 25);
            this.cbxFilterRejection.Name = "cbxFilterRejection";
            this.cbxFilterRejection.Size = new Size(144, 21);
            this.cbxFilterRejection.TabIndex = 9;
            this.labWireDetection.AutoSize = true;
            this.labWireDetection.Location = new Point(6, 63);
            this.labWireDetection.Name = "labWireDetection";
            this.labWireDetection.Size = new Size(78, 13);
            this.labWireDetection.TabIndex = 0;
            this.labWireDetection.Text = "Wire Detection";
            this.labWireDetection.Visible = false;
            this.labFilterRejection.AutoSize = true;
            this.labFilterRejection.Location = new Point(6, 28);
            this.labFilterRejection.Name = "labFilterRejection";
            this.labFilterRejection.Size = new Size(77, 13);
            this.labFilterRejection.TabIndex = 0;
            this.labFilterRejection.Text = "Filter Rejection";
            this.groupBox2.Controls.Add(this.lvChOverview);
            this.groupBox2.Location = new Point(16, 9);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(298, 388);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Analog Input";
            this.lvChOverview.Activation = ItemActivation.TwoClick;
            this.lvChOverview.FullRowSelect = true;
            this.lvChOverview.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.lvChOverview.HideSelection = false;
            this.lvChOverview.Location = new Point(16, 23);
            this.lvChOverview.Name = "lvChOverview";
            this.lvChOverview.Size = new Size(267, 354);
            this.lvChOverview.TabIndex = 10;
            this.lvChOverview.UseCompatibleStateImageBehavior = false;
            this.lvChOverview.View = View.Details;
            this.lvChOverview.SelectedIndexChanged += new EventHandler(this.lvChOverview_SelectedIndexChanged);
            this.groupBox1.Controls.Add(this.btnGetRSSI);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtRSSI);
            this.groupBox1.Controls.Add(this.labPollInterval);
            this.groupBox1.Controls.Add(this.chbxShowHex);
            this.groupBox1.Controls.Add(this.numPollInterval);
            this.groupBox1.Location = new Point(336, 9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(299, 81);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Display Setting";
            this.btnGetRSSI.Location = new Point(239, 49);
            this.btnGetRSSI.Name = "btnGetRSSI";
            this.btnGetRSSI.Size = new Size(55, 25);
            this.btnGetRSSI.TabIndex = 11;
            this.btnGetRSSI.Text = "Get";
            this.btnGetRSSI.UseVisualStyleBackColor = true;
            this.btnGetRSSI.Click += new EventHandler(this.btnGetRSSI_Click);
            this.label3.AutoSize = true;
            this.label3.Location = new Point(6, 52);
            this.label3.Name = "label3";
            this.label3.Size = new Size(62, 13);
            this.label3.TabIndex = 20;
            this.label3.Text = "RSSI Value";
            this.txtRSSI.Enabled = false;
            this.txtRSSI.Location = new Point(74, 49);
            this.txtRSSI.Name = "txtRSSI";
            this.txtRSSI.Size = new Size(63, 20);
            this.txtRSSI.TabIndex = 19;
            this.gbxSelCh.Controls.Add(this.chbxSetAll);
            this.gbxSelCh.Controls.Add(this.label1);
            this.gbxSelCh.Controls.Add(this.labChCJCEnable);
            this.gbxSelCh.Controls.Add(this.numChCJCOffset);
            this.gbxSelCh.Controls.Add(this.btnSetChCJCOffset);
            this.gbxSelCh.Controls.Add(this.btnSetType);
            this.gbxSelCh.Controls.Add(this.cbxTypeCode);
            this.gbxSelCh.Controls.Add(this.labType);
            this.gbxSelCh.Location = new Point(348, 109);
            this.gbxSelCh.Name = "gbxSelCh";
            this.gbxSelCh.Size = new Size(300, 107);
            this.gbxSelCh.TabIndex = 9;
            this.gbxSelCh.TabStop = false;
            this.gbxSelCh.Text = "Selected Channel";
            this.chbxSetAll.AutoSize = true;
            this.chbxSetAll.Location = new Point(8, 21);
            this.chbxSetAll.Name = "chbxSetAll";
            this.chbxSetAll.Size = new Size(56, 17);
            this.chbxSetAll.TabIndex = 1;
            this.chbxSetAll.Text = "Set All";
            this.chbxSetAll.UseVisualStyleBackColor = true;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(193, 78);
            this.label1.Name = "label1";
            this.label1.Size = new Size(16, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "'C";
            this.label1.Visible = false;
            this.labChCJCEnable.AutoSize = true;
            this.labChCJCEnable.Location = new Point(6, 77);
            this.labChCJCEnable.Name = "labChCJCEnable";
            this.labChCJCEnable.Size = new Size(57, 13);
            this.labChCJCEnable.TabIndex = 5;
            this.labChCJCEnable.Text = "CJC Offset";
            this.labChCJCEnable.Visible = false;
            this.numChCJCOffset.DecimalPlaces = 1;
            this.numChCJCOffset.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numChCJCOffset.Location = new Point(88, 73);
            this.numChCJCOffset.Maximum = new decimal(new int[] { 409, 0, 0, 65536 });
            this.numChCJCOffset.Minimum = new decimal(new int[] { 409, 0, 0, -2147418112 });
            this.numChCJCOffset.Name = "numChCJCOffset";
            this.numChCJCOffset.Size = new Size(99, 20);
            this.numChCJCOffset.TabIndex = 6;
            this.numChCJCOffset.Visible = false;
            this.btnSetChCJCOffset.Location = new Point(239, 73);
            this.btnSetChCJCOffset.Name = "btnSetChCJCOffset";
            this.btnSetChCJCOffset.Size = new Size(55, 25);
            this.btnSetChCJCOffset.TabIndex = 7;
            this.btnSetChCJCOffset.Text = "Set";
            this.btnSetChCJCOffset.UseVisualStyleBackColor = true;
            this.btnSetChCJCOffset.Visible = false;
            this.btnSetChCJCOffset.Click += new EventHandler(this.btnSetChCJCOffset_Click);
            this.btnSetType.Location = new Point(239, 39);
            this.btnSetType.Name = "btnSetType";
            this.btnSetType.Size = new Size(55, 25);
            this.btnSetType.TabIndex = 3;
            this.btnSetType.Text = "Set";
            this.btnSetType.UseVisualStyleBackColor = true;
            this.btnSetType.Click += new EventHandler(this.btnSetType_Click);
            this.cbxTypeCode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxTypeCode.FormattingEnabled = true;
            this.cbxTypeCode.Location = new Point(88, 41);
            this.cbxTypeCode.Name = "cbxTypeCode";
            this.cbxTypeCode.Size = new Size(144, 21);
            this.cbxTypeCode.TabIndex = 2;
            this.labType.AutoSize = true;
            this.labType.Location = new Point(6, 44);
            this.labType.Name = "labType";
            this.labType.Size = new Size(31, 13);
            this.labType.TabIndex = 0;
            this.labType.Text = "Type";
            this.timerConnect.Interval = 1000;
            this.timerConnect.Tick += new EventHandler(this.timerConnect_Tick);
            this.timerReqCmd.Enabled = true;
            this.timerReqCmd.Tick += new EventHandler(this.timerReqCmd_Tick);
            this.timerRefreshCNTStatus.Enabled = true;
            this.timerRefreshCNTStatus.Interval = 1000;
            this.timerRefreshCNTStatus.Tick += new EventHandler(this.timerRefreshCNTStatus_Tick);
            this.timerRefreshAIValue.Enabled = true;
            this.timerRefreshAIValue.Interval = 1000;
            this.timerRefreshAIValue.Tick += new EventHandler(this.timerRefreshAIValue_Tick);
            this.btnConfig.Location = new Point(552, 428);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Size = new Size(96, 40);
            this.btnConfig.TabIndex = 3;
            this.btnConfig.Text = "Network\r\nConfiguration";
            this.btnConfig.UseVisualStyleBackColor = true;
            this.btnConfig.Click += new EventHandler(this.btnConfig_Click);
            this.lbLog.FormattingEnabled = true;
            this.lbLog.Location = new Point(28, 428);
            this.lbLog.Name = "lbLog";
            this.lbLog.Size = new Size(518, 108);
            this.lbLog.TabIndex = 10;
            this.LogClr.Location = new Point(552, 473);
            this.LogClr.Name = "LogClr";
            this.LogClr.Size = new Size(96, 29);
            this.LogClr.TabIndex = 3;
            this.LogClr.Text = "Log Clear";
            this.LogClr.UseVisualStyleBackColor = true;
            this.LogClr.Click += new EventHandler(this.LogClr_Click);
            this.imgLEDList.ImageStream = (ImageListStreamer)resources.GetObject("imgLEDList.ImageStream");
            this.imgLEDList.TransparentColor = Color.Transparent;
            this.imgLEDList.Images.SetKeyName(0, "LedB");
            this.imgLEDList.Images.SetKeyName(1, "LedR");
            this.imgLEDList.Images.SetKeyName(2, "LedY");
            this.imgLEDList.Images.SetKeyName(3, "LedG");
            this.btn_Exit.Location = new Point(552, 507);
            this.btn_Exit.Name = "btn_Exit";
            this.btn_Exit.Size = new Size(96, 29);
            this.btn_Exit.TabIndex = 24;
            this.btn_Exit.Text = "Exit";
            this.btn_Exit.UseVisualStyleBackColor = true;
            this.btn_Exit.Click += new EventHandler(this.btn_Exit_Click);
            this.label_ShowCnt.Location = new Point(25, 539);
            this.label_ShowCnt.Name = "label_ShowCnt";
            this.label_ShowCnt.Size = new Size(8, 8);
            this.label_ShowCnt.TabIndex = 25;
            this.label_ShowCnt.DoubleClick += new EventHandler(this.label_ShowCnt_DoubleClick);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(686, 561);
            base.Controls.Add(this.label_ShowCnt);
            base.Controls.Add(this.btn_Exit);
            base.Controls.Add(this.btnConfig);
            base.Controls.Add(this.lbLog);
            base.Controls.Add(this.gbxSelCh);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.LogClr);
            base.FormBorderStyle = FormBorderStyle.Fixed3D;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.Name = "formDiagnostic_2017";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "WF-2017";
            base.FormClosed += new FormClosedEventHandler(this.formDiagnostic_2017_FormClosed);
            base.Load += new EventHandler(this.formDiagnostic_2017_Load);
            ((ISupportInitialize)this.numPollInterval).EndInit();
            this.panel1.ResumeLayout(false);
            this.gbxCJCOffset.ResumeLayout(false);
            this.gbxCJCOffset.PerformLayout();
            ((ISupportInitialize)this.numCJCOffset).EndInit();
            this.gbxDeviceSetting.ResumeLayout(false);
            this.gbxDeviceSetting.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbxSelCh.ResumeLayout(false);
            this.gbxSelCh.PerformLayout();
            ((ISupportInitialize)this.numChCJCOffset).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Signature behind UpdateDataListView: the column to fill and one string per row, in row
        /// order.
        /// </summary>
        public delegate void DataListViewCallback(int idxColumn, string[] strVal);

        /// <summary>
        /// Matches the key order set on imgLEDList: 0 LedB, 1 LedR, 2 LedY, 3 LedG.
        /// </summary>
        public enum ImgList
        {
            LED_Black,
            LED_Red,
            LED_Yellow,
            LED_Green
        }

        /// <summary>
        /// Signature ThreadUI uses to re-invoke itself on the form's thread.
        /// </summary>
        private delegate void UICallBack(string myStr, Control ctl);
    }
}
