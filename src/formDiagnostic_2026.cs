/*
 * Runs a diagnostic window for a Modbus TCP device with five analog inputs, two analog outputs,
 * two digital inputs and three digital outputs, sharing a TCPSocket and a DevicePar with its
 * caller. A background thread redials whenever the link is marked down. On the UI thread,
 * timerReqCmd first reads the configuration and the AO types, then requests one data block per
 * tick, and GetRes routes each reply into buffers by function code, byte count and the SetType and
 * Get_Type flags. timerRefreshDataValue paints those buffers or a two-second read-back view, and
 * timerSetAO writes AO spinners that have changed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Collections;
using System.Threading;

namespace WF2KUtility
{
    public partial class formDiagnostic_2026 : Form
    {
        /// <summary>
        /// Builds only the designer controls. _ipAddress, DP and TCPSoc stay null, and Load, the
        /// polling timers and ConnectToTCP all read them, so the three-argument constructor is the
        /// one that gives the form a device to talk to.
        /// </summary>
        public formDiagnostic_2026()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Header texts for lvChOverview. SetListViewColumns turns each into one column, so every
        /// row built in Load must carry a subitem at each index that MainForm.IDX_COLUMN_TYPE and
        /// MainForm.IDX_COLUMN_VALUE point at.
        /// </summary>
        private readonly string[] DataAreaColumnNames = { "Ch", "Type", "Value" };
        /// <summary>
        /// Hook for writing list view text from any thread. idxColumn picks the subitem column, and
        /// strVal holds one string per row, where the row index equals the channel number.
        /// </summary>
        public delegate void DataListViewCallback(int idxColumn, string[] strVal);
        /// <summary>
        /// Stays null until Load points it at DataListView_ThreadUpdate. RefreshAIValue and GetRes
        /// call it unguarded, so neither may run before Load has finished.
        /// </summary>
        public DataListViewCallback UpdateDataListView;
        private bool[] m_byAIChEnable = new bool[m_byAITotalCh];
        /// <summary>
        /// Per-channel AI type codes as last read from, or confirmed written to, the device.
        /// lvChOverview_SelectedIndexChanged hands the selected row's code to RefreshType, which
        /// moves cbxAITypeCode to match.
        /// </summary>
        private byte[] m_byAIChTypeCode;
        /// <summary>
        /// Display names of the AI type codes. GetRes fills it from the configuration reply and
        /// again after a confirmed type write, and RefreshAIValue copies it into the Type column
        /// while connected.
        /// </summary>
        private string[] szAIType = new string[m_byAITotalCh];
        /// <summary>
        /// Type codes paired item by item with cbxAITypeCode: combo SelectedIndex i stands for
        /// m_AISupportTypeCode[i]. RefreshType looks codes up with Array.BinarySearch, so the array
        /// must stay in ascending order, which the codes set in Load (7 to 13, then 26) are.
        /// </summary>
        private byte[] m_AISupportTypeCode;
        /// <summary>
        /// The same index-for-index pairing for cbxAOTypeCode. Load fills it with codes 48 to 53,
        /// in combo order.
        /// </summary>
        private byte[] m_AOSupportTypeCode;
        /// <summary>
        /// Filled by SetAOSlewRateComboBox together with cbxAOSlewRate, which the designer sets
        /// disabled and hidden.
        /// </summary>
        private byte[] m_AOSupportSlewRate;
        /// <summary>
        /// Indexer from a type code byte to its display text, used for the list view, the AO type
        /// labels and both type combo boxes. ChangeAODropDownList compares label text against fixed
        /// strings, so those strings and this table have to agree.
        /// </summary>
        private LANNOTRA_TypeCodeString m_TypeCodeStringTable;
        private LANNOTRA_SlewRateVString m_SlewRateVStringTable;
        private LANNOTRA_SlewRateIString m_SlewRateIStringTable;
        private NetworkConfig Diagnostic_NetworkConfig;
        /// <summary>
        /// Raw AI registers from the latest FC4 reply, one row per channel, with [i,0] the high
        /// byte and [i,1] the low byte. RefreshAIValue reads them on every refresh tick, so a
        /// channel keeps showing its last value while replies fail.
        /// </summary>
        private byte[,] AIValue;
        /// <summary>
        /// AO type codes per channel, kept in step with DP.AO_CH_TypeCode whenever GetRes reads or
        /// confirms a type.
        /// </summary>
        private byte[] m_byAOChTypeCode;
        /// <summary>
        /// Signal-level lamps built in Load. The array has four slots, but Load creates, and
        /// DisplayRSSI paints, only the first three.
        /// </summary>
        public PictureBox[] RSSI;
        public PictureBox[] DI;
        public PictureBox[] DO;
        /// <summary>
        /// Raw AO read-back from the FC3 request for registers 0 and 1, with [ch,0] the high byte
        /// and [ch,1] the low byte.
        /// </summary>
        private byte[,] AOValue;
        /// <summary>
        /// The AO word per channel that RefreshAOValue last pushed into the spinners. Comparing
        /// against it makes the spinners change only when the device word or type changes, so a
        /// value the user is editing is not overwritten on every tick.
        /// </summary>
        private ushort[] GetTmpAOValue;
        /// <summary>
        /// AO words captured from the engineering spinners just before a power-on value read.
        /// timerDOFlagReset puts them back once the read-back has been shown.
        /// </summary>
        private ushort[] TmpPAOValue;
        /// <summary>
        /// The same capture taken before a Safe Value read, restored by timerDOFlagReset when the
        /// shown read-back is the Safe Value one.
        /// </summary>
        private ushort[] TmpSAOValue;
        /// <summary>
        /// Last engineering value timerSetAO sent for each channel. A spinner that differs from its
        /// entry is written to the device on the next tick. Entries start at 0, so the first tick
        /// after the spinners are filled writes every channel whose spinner is not exactly 0.
        /// </summary>
        private decimal[] SetTmpAOValue;
        /// <summary>
        /// Hex-mode counterpart of SetTmpAOValue, compared against the hex spinners while Show hex
        /// is ticked.
        /// </summary>
        private decimal[] SetTmpAOValueHex;
        /// <summary>
        /// Type code each channel had when RefreshAOValue last converted it. A type change forces
        /// the spinners to be rewritten even if the word is the same.
        /// </summary>
        private byte[] TmpAOTypeCode;
        /// <summary>
        /// One byte of coil states from the FC1 reply, with bit i for DO channel i. DOPB_Click
        /// toggles from it, and the DO value buttons store it as the power-on or Safe Value
        /// pattern.
        /// </summary>
        private byte[] DOValue;
        /// <summary>
        /// Channel of the DO lamp the mouse last moved over. DOPB_Click writes that coil, so a
        /// click relies on MouseMove having fired on the same lamp first.
        /// </summary>
        private short DOPB_NowTag;
        /// <summary>
        /// Selects what timerRefreshDataValue paints: 0 the live values, 1 and 2 the DO power-on
        /// and Safe Value read-backs, 3 and 4 the AO ones. GetRes sets 1 to 4 and starts
        /// timerDOFlagReset, whose tick sets it back to 0.
        /// </summary>
        private byte ImageFlag;
        /// <summary>
        /// DIValue[0] holds the FC2 input bits, with bit i for DI channel i. Only that first byte
        /// is written.
        /// </summary>
        private byte[] DIValue;
        /// <summary>
        /// Runs ConnectToTCP. FormClosed and btn_Exit_Click abort it when they tear the connection
        /// down.
        /// </summary>
        private Thread Thread_CntToTCP;
        /// <summary>
        /// AI row last selected in lvChOverview. btnSetType writes register 51 plus this index, and
        /// GetRes updates the same entry when the write is confirmed.
        /// </summary>
        private byte SelectedCH;
        /// <summary>
        /// Failure counter for sends and receives. The AI, DI, DO and AO value replies reset it to
        /// 0. Once it passes 20, the socket is marked disconnected so ConnectToTCP dials again, and
        /// the count starts over.
        /// </summary>
        private byte ReadERIndex;
        /// <summary>
        /// AO channel last clicked. btnSetAOType_Click writes register 61 plus this index, and
        /// GetRes uses it when that write is confirmed.
        /// </summary>
        private byte SelectedAOCH;
        /// <summary>
        /// Position in the four-step poll rotation of timerReqCmd_Tick: 0 AI values, 1 DI, 2 DO, 3
        /// AO values, then back to 0.
        /// </summary>
        private byte RefreshFlag;
        /// <summary>
        /// Names the settings write whose register 255 echo is awaited: 1 AI type, 3 device
        /// setting, 6 AO type, 7 and 8 AO power-on and Safe Value, 9 and 10 the DO ones. GetRes
        /// also has branches for 4 and 5. While it is nonzero, GetRes ignores AI and AO value
        /// replies. The echo of the register 255 write logs the result and clears it.
        /// </summary>
        private byte SetType;
        /// <summary>
        /// Names the FC3 read-back in flight: 1 AO power-on, 2 AO Safe Value, 3 DO power-on, 4 DO
        /// Safe Value. While it is nonzero, GetRes routes FC3 replies to that read-back and skips
        /// the AO type and live value branches. The matching branch sets it back to 0.
        /// </summary>
        private byte Get_Type;
        /// <summary>
        /// Set to 1 by btn_Exit_Click and never cleared in this form. After that, GetRes returns at
        /// once without reading.
        /// </summary>
        private byte ExitGetResLoop;
        /// <summary>
        /// Request and parsed-reply counters. GetRes logs both before each read while ShowCnt is 1.
        /// </summary>
        private long TxCnt;
        private long RxCnt;
        /// <summary>
        /// 0 or 1, toggled by double-clicking the 8 by 8 px label_ShowCnt.
        /// </summary>
        private byte ShowCnt;

        /// <summary>
        /// Channel counts that size the value buffers and every per-channel loop. The instance
        /// field initializers above already use m_byAITotalCh. Static fields are set when the type
        /// is initialized, before any instance exists, so those arrays get 5 slots.
        /// </summary>
        private static byte m_byAITotalCh = 5;
        private static byte m_byAOTotalCh = 2;
        /// <summary>
        /// Three coils, all addressed through the single byte DOValue[0], so each channel is one
        /// bit of it.
        /// </summary>
        private static byte DOTotalCH = 3;
        private static byte DITotalCH = 2;

        /// <summary>
        /// Device address passed to TCP_connection and shown in the window titles.
        /// </summary>
        private string _ipAddress;
        /// <summary>
        /// DP holds the unit id and the device parameters this form reads and updates. TCPSoc holds
        /// the socket, its send and receive buffers and the bConnected flag that ConnectToTCP, the
        /// timers and every button handler share.
        /// </summary>
        private DevicePar DP;
        private TCPSocket TCPSoc;
        private PublicFun PubFun;

        /// <summary>
        /// ControlBox = false removes the title-bar buttons, so the window is closed through
        /// btn_Exit_Click. That handler stops polling, closes the socket and aborts the connect
        /// thread before calling Close.
        /// </summary>
        public formDiagnostic_2026(string ip, DevicePar DP, TCPSocket TCPSoc)
        {
            InitializeComponent();
            ControlBox = false;
            this._ipAddress = ip;
            this.DP = DP;
            this.TCPSoc = TCPSoc;
        }
        //------------------------------------------------------------------------------

        //------------------------------------------------------------------------------
        private static void SetListViewColumns(ref ListView listView, string[] columns)
        {
            // Clear drops both the items and the columns, so Load calls this before it adds any
            // rows. AdjustListViewColumns then sizes the new columns, and on an empty list every
            // column after the first ends at width 0.
            listView.Clear();
            for (int i = 0; i < columns.Length; i++)
            {
                ColumnHeader ch = new ColumnHeader();
                ch.Text = columns[i];
                listView.Columns.Add(ch);
            }
            AdjustListViewColumns(ref listView);
        }
        //------------------------------------------------------------------------------
        //------------------------------------------------------------------------------
        public enum ImgList : int
        {
            /// <summary>
            /// Names for image positions 0 to 3, whose keys the designer sets to LedB, LedR, LedY
            /// and LedG in all three image lists. The code below indexes Images with the plain
            /// numbers.
            /// </summary>
            LED_Black = 0,
            LED_Red, LED_Yellow, LED_Green
        }
        //------------------------------------------------------------------------------
        //------------------------------------------------------------------------------
        private void SetComboBox(ComboBox cbxToSet, string[] szItem)
        {
            // Replaces all items in one BeginUpdate/EndUpdate pass and selects the first item when
            // there is one, so a filled list never starts blank. Setting SelectedIndex raises the
            // combo's SelectedIndexChanged event.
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

        //------------------------------------------------------------------------------
        //------------------------------------------------------------------------------
        public void SetAITypeComboBox(string[] szType, byte[] byCode)
        {
            // szType and byCode must have the same length and order. The codes are copied into a
            // new array, so later changes to byCode do not reach m_AISupportTypeCode.
            SetComboBox(cbxAITypeCode, szType);
            m_AISupportTypeCode = new byte[byCode.Length];
            Array.Copy(byCode, m_AISupportTypeCode, byCode.Length);
        }
        //------------------------------------------------------------------------------
        //------------------------------------------------------------------------------
        public void SetAOTypeComboBox(string[] szType, byte[] byCode)
        {
            // AO counterpart: combo position i stands for m_AOSupportTypeCode[i], which
            // btnSetAOType_Click and GetRes index with cbxAOTypeCode.SelectedIndex.
            SetComboBox(cbxAOTypeCode, szType);
            m_AOSupportTypeCode = new byte[byCode.Length];
            Array.Copy(byCode, m_AOSupportTypeCode, byCode.Length);
        }
        //------------------------------------------------------------------------------
        //------------------------------------------------------------------------------
        public void SetAOSlewRateComboBox(string[] szType, byte[] byCode)
        {
            // Same pairing for the slew rate list.
            SetComboBox(cbxAOSlewRate, szType);
            m_AOSupportSlewRate = new byte[byCode.Length];
            Array.Copy(byCode, m_AOSupportSlewRate, byCode.Length);
        }
        //------------------------------------------------------------------------------
        //------------------------------------------------------------------------------
        private static void AdjustListViewColumns(ref ListView listView)
        {
            // Width -2 is the ListView setting that auto-sizes a column, and width 0 hides it. The
            // first column is always auto-sized. Any other column is auto-sized as soon as one row
            // has text in it, and hidden while every row is empty. Every item needs a subitem at
            // each column index, or SubItems[idx] throws.
            listView.BeginUpdate();
            for (int idx = 0; idx < listView.Columns.Count; idx++)
            {
                if (idx == 0)
                {
                    listView.Columns[idx].Width = -2;
                    continue;
                }
                bool bAllEmpty = true;
                foreach (ListViewItem lvi in listView.Items)
                {
                    if (lvi.SubItems[idx].Text != "")
                    {
                        bAllEmpty = false;
                        listView.Columns[idx].Width = -2;
                        break;
                    }
                }
                if (bAllEmpty)
                {
                    listView.Columns[idx].Width = 0;
                }
            }
            listView.EndUpdate();
        }

        //------------------------------------------------------------------------------
        //------------------------------------------------------------------------------
        public void AdjustListViewColumns()
        {
            // Instance entry point used after each refresh; it passes the form's own list view by
            // ref to the static worker.
            AdjustListViewColumns(ref lvChOverview);
        }
        //------------------------------------------------------------------------------
        //------------------------------------------------------------------------------
        private void formDiagnostic_2026_Load(object sender, EventArgs e)
        {
            byte i;
            // Builds the run-time state in order: lookup tables and buffers, the LED picture
            // boxes, the list view rows and the type combos, and last the connect thread. The
            // buffers must exist before the timers tick, because every refresh and poll reads
            // them.
            m_TypeCodeStringTable = new LANNOTRA_TypeCodeString();
            m_SlewRateVStringTable = new LANNOTRA_SlewRateVString();
            m_SlewRateIStringTable = new LANNOTRA_SlewRateIString();

            // Eight AI type codes and six AO type codes are offered. These counts size the support
            // arrays that the switches below fill.
            int NumOfAISupportTypeCode = 8;
            m_byAIChTypeCode = new byte[m_byAITotalCh];

            byte[] supportType;
            string[] supportTypeName;
            int NumOfAOSupportTypeCode = 6;
            m_byAOChTypeCode = new byte[m_byAOTotalCh];

            // Four RSSI slots, of which the loop below fills three.
            RSSI = new PictureBox[4];
            DO = new PictureBox[DOTotalCH];
            DI = new PictureBox[DITotalCH];

            PubFun = new PublicFun();
            AIValue = new byte[m_byAITotalCh, 2];
            AOValue = new byte[m_byAOTotalCh, 2];
            GetTmpAOValue = new ushort[m_byAOTotalCh];
            TmpPAOValue = new ushort[m_byAOTotalCh];
            TmpSAOValue = new ushort[m_byAOTotalCh];
            SetTmpAOValue = new decimal[m_byAOTotalCh];
            SetTmpAOValueHex = new decimal[m_byAOTotalCh];
            TmpAOTypeCode = new byte[m_byAOTotalCh];
            // DIValue has two bytes and DOValue one. The refresh and set code reads only element 0
            // of each.
            DIValue = new byte[2];
            DOValue = new byte[1];

            // Three RSSI lamps, each 24 px square, sit in a row above txtRSSI, 21 px apart. With
            // txtRSSI at (84, 80) they land at x = 82, 103 and 124, all at y = 57.
            for (i = 0; i < 3; i++)
            {
                RSSI[i] = new PictureBox();
                RSSI[i].Image = RSSI_ImgLEDList.Images[0];
                RSSI[i].Location = new Point((txtRSSI.Location.X - 2) + i * 21, txtRSSI.Location.Y - 23);
                RSSI[i].Size = new Size(24, 24);
                RSSI[i].Tag = i;
                RSSI[i].BringToFront();
                groupBox1.Controls.Add(RSSI[i]);
            }
            ////------------------------------------------------------------------------------
            for (i = 0; i < DITotalCH; i++)
            {
                // Each DI lamp is 48 by 24 px, placed 65 px right of DI_LSB with one row per
                // channel 62 px apart. With DI_LSB at (11, 43), channel 0 lands at (76, 38) and
                // channel 1 at (76, 100), beside the MSB label. Indexes from 8 on would take the
                // second formula; with DITotalCH at 2, both channels take the first.
                DI[i] = new PictureBox();
                DI[i].Image = DI_ImgLEDList.Images[0];
                if (i < 8)
                {
                    DI[i].Location = new Point(DI_LSB.Location.X + 65, DI_LSB.Location.Y - 5 + (62 * i));
                }
                else
                {
                    DI[i].Location = new Point(DI_LSB.Location.X + 65 * (i - 8), DI_LSB.Location.Y - 5 + (63 * i));
                }
                DI[i].Size = new Size(48, 24);
                DI[i].Tag = i;
                DI[i].BringToFront();
                groupBox4.Controls.Add(DI[i]);
            }
            ////------------------------------------------------------------------------------
            for (i = 0; i < DOTotalCH; i++)
            {
                // DO lamps stack 49 px apart from DO_LSB at (6, 22), so channels 0, 1 and 2 land
                // at (71, 17), (71, 66) and (71, 115). Each lamp also gets the mouse handlers that
                // make it a toggle: MouseMove records its Tag in DOPB_NowTag, and Click writes
                // that coil.
                DO[i] = new PictureBox();
                DO[i].Image = DO_ImgLEDList.Images[0];
                if (i < 8)
                {
                    DO[i].Location = new Point(DO_LSB.Location.X + 65, DO_LSB.Location.Y - 5 + (49 * i));
                }
                else
                {
                    DO[i].Location = new Point(DO_LSB.Location.X + 65 * (i - 8), DO_LSB.Location.Y - 5 + (61 * i));
                }
                DO[i].Size = new Size(48, 24);
                DO[i].Tag = i;
                DO[i].BringToFront();
                DO[i].Tag = i;
                DO[i].MouseMove += new MouseEventHandler(this.DOPB_MouseMove);
                DO[i].MouseLeave += new EventHandler(this.DOPB_MouseLeave);
                DO[i].Click += new EventHandler(this.DOPB_Click);
                groupBox5.Controls.Add(DO[i]);
            }

            ////------------------------------------------------------------------------------

            SetListViewColumns(ref lvChOverview, DataAreaColumnNames);

            //---------------------
            for (i = 0; i < m_byAITotalCh; i++)
            {
                // Every AI channel starts as type 8 in the local table until GetRes parses the
                // configuration reply.
                m_byAIChTypeCode[i] = 8;
            }
            //---------------------
            supportType = new byte[NumOfAISupportTypeCode];
            supportTypeName = new string[NumOfAISupportTypeCode];
            // The switch maps combo positions 0 to 7 to codes 7 through 13 and then 26, so
            // choosing the last entry sends type 26.
            for (i = 0; i < NumOfAISupportTypeCode; i++)
            {
                switch (i)
                {
                    case 0: supportType[i] = 7;
                        break;
                    case 1: supportType[i] = 8;
                        break;
                    case 2: supportType[i] = 9;
                        break;
                    case 3: supportType[i] = 10;
                        break;
                    case 4: supportType[i] = 11;
                        break;
                    case 5: supportType[i] = 12;
                        break;
                    case 6: supportType[i] = 13;
                        break;
                    case 7: supportType[i] = 26;
                        break;
                }
            }

            // Names come from the same table the list view uses, so combo text and Type column
            // text match for the same code.
            for (i = 0; i < NumOfAISupportTypeCode; i++)
            {
                supportTypeName[i] = m_TypeCodeStringTable[supportType[i]];
            }
            //---------------------
            SetAITypeComboBox(supportTypeName, supportType);
            //---------------------
            //---------------------
            for (i = 0; i < m_byAOTotalCh; i++)
                m_byAOChTypeCode[i] = 51;

            // AO channels start as code 51. The six combo entries map to codes 48 through 53 in
            // order, so the SelectedIndex of 3 set below stands for 51 and matches that default.
            supportType = new byte[NumOfAOSupportTypeCode];
            supportTypeName = new string[NumOfAOSupportTypeCode];
            for (i = 0; i < NumOfAOSupportTypeCode; i++)
            {
                switch (i)
                {
                    case 0: supportType[i] = 48; //0 ~ +20 mA
                        break;
                    case 1: supportType[i] = 49; //+4 ~ +20 mA
                        break;
                    case 2: supportType[i] = 50; //0 ~ +10 V
                        break;
                    case 3: supportType[i] = 51; //-10 ~ +10 V
                        break;
                    case 4: supportType[i] = 52; //0 ~ +5 V
                        break;
                    case 5: supportType[i] = 53; //-5 ~ +5 V
                        break;
                }
            }

            for (i = 0; i < NumOfAOSupportTypeCode; i++)
            {
                supportTypeName[i] = m_TypeCodeStringTable[supportType[i]];
            }
            //---------------------
            SetAOTypeComboBox(supportTypeName, supportType);
            cbxAOTypeCode.SelectedIndex = 3;

            //---------------------
            SetComboBox(cbxFilterRejection, new string[2] { "60Hz", "50Hz" });

            //----------------------------------
            lvChOverview.BeginUpdate();
            // One row per AI channel, with the channel number as its text and
            // MainForm.NUM_DATACOLUMN empty subitems. The Value column shows ***** until a
            // connected refresh replaces it.
            for (i = 0; i < m_byAITotalCh; i++)
            {
                ListViewItem lvi = new ListViewItem(i.ToString());
                for (int j = 0; j < MainForm.NUM_DATACOLUMN; j++)
                    lvi.SubItems.Add("");
                lvi.SubItems[MainForm.IDX_COLUMN_TYPE].Text = m_TypeCodeStringTable[m_byAIChTypeCode[i]];
                lvi.SubItems[MainForm.IDX_COLUMN_VALUE].Text = "*****";
                lvChOverview.Items.Add(lvi);
            }
            lvChOverview.EndUpdate();
            this.AdjustListViewColumns();
            // Same value the designer already sets, so no ValueChanged fires. The interval is
            // applied directly below instead.
            numPollInterval.Value = 500;
            timerConnect.Enabled = true;

            // Must be assigned before the connect thread starts. Once it connects, the poll timer
            // drives GetRes and the refresh timer drives RefreshAIValue, and both call this
            // delegate.
            UpdateDataListView = DataListView_ThreadUpdate;

            // IsBackground lets the process end while the loop is still sleeping. FormClosed and
            // btn_Exit_Click also abort it.
            Thread_CntToTCP = new System.Threading.Thread(ConnectToTCP);
            Thread_CntToTCP.IsBackground = true;
            Thread_CntToTCP.Start();
            // 500 ms per poll step. numPollInterval_ValueChanged changes this later.
            timerReqCmd.Interval = 500;
        }
        //--------------------------------

        //--------------------------------
        protected void DOPB_MouseMove(object sender, EventArgs e)
        {
            // Tag holds the byte channel index set in Load, and Convert.ToInt16 unboxes it into
            // DOPB_NowTag.
            PictureBox mypic = (PictureBox)sender;
            DOPB_NowTag = Convert.ToInt16(mypic.Tag);
            this.Cursor = Cursors.Hand;
        }
        //--------------------------------

        //--------------------------------
        protected void DOPB_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }
        //--------------------------------
        //--------------------------------
        protected void DOPB_Click(object sender, EventArgs e)
        {
            // Toggles one DO channel with Modbus write single coil (function 5). If bit
            // DOPB_NowTag of DOValue is clear it sends 0xFF00 to switch the coil on, otherwise
            // 0x0000. For DOValue[0] = 0b010 and tag 1 the bit is set, so the frame carries
            // 0x0000. The reply is not read here and is left for the next GetRes; the lamp changes
            // when a later FC1 poll returns the new state.
            byte by_Length = 0;
            byte by_FC = 0;
            byte by_Value = 0;
            byte[] S_FRAME = new byte[255];
            byte[] PROTOCOL = new byte[8];

            // Polling is paused for the write and restarted at the end whether or not the send
            // succeeds. The UI thread is blocked for the 500 ms Sleep.
            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            Thread.Sleep(500);

            if (!TCPSoc.bConnected)
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                Array.Clear(S_FRAME, 0, 255);
                by_Length = 6;
                by_FC = 5;
                if (((DOValue[0] >> DOPB_NowTag) & 0x01) != 1)
                    by_Value = 0xFF;
                else
                    by_Value = 0;

                // Modbus TCP header: transaction and protocol ids stay 0, and byte 5 of the length
                // field counts the bytes after the header, that is the unit id plus the PDU (6
                // here).
                PROTOCOL[0] = 0x00;
                PROTOCOL[1] = 0x00;
                PROTOCOL[2] = 0x00;
                PROTOCOL[3] = 0x00;
                PROTOCOL[4] = 0x00;
                PROTOCOL[5] = by_Length;

                // PDU: unit id, function 5, coil address high and low, value high byte 0xFF or
                // 0x00, and low byte 0.
                S_FRAME[0] = DP.NetID[0];
                S_FRAME[1] = by_FC;
                S_FRAME[2] = (byte)(DOPB_NowTag >> 8);
                S_FRAME[3] = (byte)DOPB_NowTag;
                S_FRAME[4] = by_Value;
                S_FRAME[5] = 0x00;

                // SendBufer is replaced with an array of exactly 6 + by_Length bytes, so only the
                // header and the used part of S_FRAME go out.
                TCPSoc.SendBufer = new byte[6 + by_Length];
                Array.Copy(PROTOCOL, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(S_FRAME, 0, TCPSoc.SendBufer, 6, by_Length);

                try { TCPSoc.TcpSocket.Send(TCPSoc.SendBufer); }
                catch
                {
                    PutMeesageToLog("Digital Output Error !");
                }
            }
            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }
        //--------------------------------

        //--------------------------------
        private void timerConnect_Tick(object sender, EventArgs e)
        {
        }
        //--------------------------------

        //--------------------------------
        private void formDiagnostic_2026_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Polling stops first, so no later tick sends on a socket that is being closed.
            timerReqCmd.Enabled = false;
            // A closed modal dialog is only hidden: its timers would go on showing and writing the
            // AO values through the shared DevicePar and socket.
            timerRefreshDataValue.Enabled = false;
            timerSetAO.Enabled = false;
            //Close TCP Connection
            if (TCPSoc.bConnected)
            {
                // Shutdown, Disconnect(false) and Close run in that order. If any of them throws,
                // the flag is still cleared, so the rest of the program treats the link as down.
                try
                {
                    TCPSoc.TcpSocket.Shutdown(System.Net.Sockets.SocketShutdown.Both);
                    TCPSoc.TcpSocket.Disconnect(false);
                    TCPSoc.TcpSocket.Close();
                    TCPSoc.bConnected = false;
                }
                catch
                {
                    TCPSoc.bConnected = false;
                }
            }

            // Abort ends the reconnect loop. Without it, the loop would dial the device again
            // within a second of bConnected being cleared.
            if ((Thread_CntToTCP != null) && (Thread_CntToTCP.IsAlive))
            {
                Thread_CntToTCP.Abort();
            }

        }
        //--------------------------------

        //--------------------------------
        private void SendModbusReqCMD(byte FC, byte RefNum, byte Count)
        {
            // Builds a 12-byte Modbus TCP read request: a zeroed header with length 6, then unit
            // id, FC, start register and quantity, each as a high-low byte pair. RefNum and Count
            // are bytes, so their high bytes are always 0 and neither can exceed 255. For example,
            // FC4, 0, 17 goes out as 00 00 00 00 00 06, the unit id, then 04 00 00 00 11. Nothing
            // is read here; callers follow with GetRes.
            byte[] PROTOCOL = new byte[6];
            byte[] S_FRAME = new byte[8];

            // Replaced again in each case below with a 12-byte array. For an FC outside 1 to 4
            // nothing is sent.
            TCPSoc.SendBufer = new byte[255];

            switch (FC)
            {
                case (byte)ModbusProtocol.FC1:
                    PROTOCOL[0] = 0;
                    PROTOCOL[1] = 0;
                    PROTOCOL[2] = 0;
                    PROTOCOL[3] = 0;
                    PROTOCOL[4] = 0;
                    PROTOCOL[5] = 6;
                    S_FRAME[0] = DP.NetID[0];
                    S_FRAME[1] = FC;
                    S_FRAME[2] = Convert.ToByte((RefNum >> 8) & 0xFF);
                    S_FRAME[3] = Convert.ToByte(RefNum & 0xFF);
                    S_FRAME[4] = Convert.ToByte((Count >> 8) & 0xFF);
                    S_FRAME[5] = Convert.ToByte(Count & 0xFF);
                    TCPSoc.SendBufer = new byte[0x0C];
                    Array.Copy(PROTOCOL, 0, TCPSoc.SendBufer, 0, 6);
                    Array.Copy(S_FRAME, 0, TCPSoc.SendBufer, 6, 6);
                    try
                    {
                        TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                    }
                    catch
                    {
                        // A failed send counts toward the error limit checked at the end of the
                        // method.
                        this.ReadERIndex = (byte)(this.ReadERIndex + 1);
                    }
                    break;

                case (byte)ModbusProtocol.FC2:
                    PROTOCOL[0] = 0;
                    PROTOCOL[1] = 0;
                    PROTOCOL[2] = 0;
                    PROTOCOL[3] = 0;
                    PROTOCOL[4] = 0;
                    PROTOCOL[5] = 6;
                    S_FRAME[0] = DP.NetID[0];
                    S_FRAME[1] = FC;
                    S_FRAME[2] = Convert.ToByte((RefNum >> 8) & 0xFF);
                    S_FRAME[3] = Convert.ToByte(RefNum & 0xFF);
                    S_FRAME[4] = Convert.ToByte((Count >> 8) & 0xFF);
                    S_FRAME[5] = Convert.ToByte(Count & 0xFF);
                    TCPSoc.SendBufer = new byte[0x0C];
                    Array.Copy(PROTOCOL, 0, TCPSoc.SendBufer, 0, 6);
                    Array.Copy(S_FRAME, 0, TCPSoc.SendBufer, 6, 6);
                    try
                    {
                        this.TCPSoc.TcpSocket.Send(this.TCPSoc.SendBufer);
                    }
                    catch
                    {
                        this.ReadERIndex = (byte)(this.ReadERIndex + 1);
                    }
                    break;

                case (byte)ModbusProtocol.FC3:
                    PROTOCOL[0] = 0;
                    PROTOCOL[1] = 0;
                    PROTOCOL[2] = 0;
                    PROTOCOL[3] = 0;
                    PROTOCOL[4] = 0;
                    PROTOCOL[5] = 6;
                    S_FRAME[0] = DP.NetID[0];
                    S_FRAME[1] = FC;
                    S_FRAME[2] = Convert.ToByte((RefNum >> 8) & 0xFF);
                    S_FRAME[3] = Convert.ToByte(RefNum & 0xFF);
                    S_FRAME[4] = Convert.ToByte((Count >> 8) & 0xFF);
                    S_FRAME[5] = Convert.ToByte(Count & 0xFF);
                    TCPSoc.SendBufer = new byte[0x0C];
                    Array.Copy(PROTOCOL, 0, TCPSoc.SendBufer, 0, 6);
                    Array.Copy(S_FRAME, 0, TCPSoc.SendBufer, 6, 6);
                    try
                    {
                        TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                    }
                    catch
                    {
                        this.ReadERIndex = (byte)(this.ReadERIndex + 1);
                        // SendBufer[11] is the low byte of the quantity. A failed FC3 send with
                        // any quantity other than 2 clears bFirstReadPar, so the next tick
                        // restarts the configuration read. The 2-register AO value poll leaves the
                        // flag as it is.
                        if (this.TCPSoc.SendBufer[11] != 2)
                        {
                            this.bFirstReadPar = false;
                        }
                    }
                    break;

                case (byte)ModbusProtocol.FC4:
                    PROTOCOL[0] = 0;
                    PROTOCOL[1] = 0;
                    PROTOCOL[2] = 0;
                    PROTOCOL[3] = 0;
                    PROTOCOL[4] = 0;
                    PROTOCOL[5] = 6;
                    S_FRAME[0] = DP.NetID[0];
                    S_FRAME[1] = FC;
                    S_FRAME[2] = Convert.ToByte((RefNum >> 8) & 0xFF);
                    S_FRAME[3] = Convert.ToByte(RefNum & 0xFF);
                    S_FRAME[4] = Convert.ToByte((Count >> 8) & 0xFF);
                    S_FRAME[5] = Convert.ToByte(Count & 0xFF);
                    TCPSoc.SendBufer = new byte[0x0C];
                    Array.Copy(PROTOCOL, 0, TCPSoc.SendBufer, 0, 6);
                    Array.Copy(S_FRAME, 0, TCPSoc.SendBufer, 6, 6);
                    try
                    {
                        TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                    }
                    catch
                    {
                        ReadERIndex = (byte)(ReadERIndex + 1);
                    }
                    break;
            }
            // More than 20 failures mark the link down. ConnectToTCP then reconnects on its next
            // pass, and the count starts over.
            if (ReadERIndex > 20)
            {
                TCPSoc.bConnected = false;
                ReadERIndex = 0;
            }
        }
        //--------------------------------

        //--------------------------------
        private void timerReqCmd_Tick(object sender, EventArgs e)
        {
            // Each tick sends one request and reads one reply through GetRes, all on the UI
            // thread, so a slow reply holds the window for up to the 1000 ms receive timeout.
            // Nothing is sent while the socket is down.
            if (TCPSoc.bConnected)
            {
                // bFirstReadPar is false until the device configuration has been read. Register 50
                // for 28 registers returns the AI enables, types and device settings, and a parsed
                // reply sets the flag. Only then are registers 61 to 63, the AO types, read. The
                // flag is cleared before that second read, so it is the AO type reply, which sets
                // it again, that moves the form on to the data rotation.
                if (!this.bFirstReadPar)
                {
                    this.SendModbusReqCMD((byte)ModbusProtocol.FC3, 50, 28);
                    TxCnt++;
                    GetRes();
                    // Only an AO type reply that follows a parsed AI setup ends the reading.
                    if (!this.bFirstReadPar)
                        return;
                    this.bFirstReadPar = false;
                    this.SendModbusReqCMD((byte)ModbusProtocol.FC3, 61, 3);
                    TxCnt++;
                    this.GetRes();
                    return;
                }
                // One request per tick in a fixed rotation: FC4 registers 0 to 16 (AI values, 34
                // bytes back), FC2 inputs 0 and 1, FC1 coils 0 to 2, and FC3 registers 0 and 1 (AO
                // values). At the default 500 ms, each block is refreshed every 2 s.
                switch (RefreshFlag)
                {
                    case 0:
                        SendModbusReqCMD((byte)ModbusProtocol.FC4, 0, 17);
                        TxCnt++;
                        RefreshFlag = 1;
                        break;
                    case 1:
                        SendModbusReqCMD((byte)ModbusProtocol.FC2, 0, 2);
                        TxCnt++;
                        RefreshFlag = 2;
                        break;
                    case 2:
                        SendModbusReqCMD((byte)ModbusProtocol.FC1, 0, 3);
                        TxCnt++;
                        RefreshFlag = 3;
                        break;
                    case 3:
                        SendModbusReqCMD((byte)ModbusProtocol.FC3, 0, 2);
                        TxCnt++;
                        RefreshFlag = 0;
                        break;
                    default:
                        RefreshFlag = 0;
                        break;
                }


                GetRes();
            }
        } //--------------------------------
        //--------------------------------

        //--------------------------------
        private void numPollInterval_ValueChanged(object sender, EventArgs e)
        {
            // The spinner range is 100 to 5000, so the poll step stays within those milliseconds,
            // and a full four-step rotation takes four times the value.
            timerReqCmd.Interval = Convert.ToInt32(numPollInterval.Value);
        }
        //--------------------------------

        //--------------------------------
        public void RefreshChSelectString(int[] i_iSelCh)
        {
            // Joins the channel numbers with ", " and drops the last separator with Substring. For
            // { 2 } the group box title becomes "Selected Channel (2)"; for { 0, 3 } it becomes
            // "Selected Channel (0, 3)".
            string defaultString = "Selected Channel";
            string finalString = " (";
            for (int i = 0; i < i_iSelCh.Length; i++)
            {
                finalString = finalString + i_iSelCh[i].ToString() + ", ";
            }
            finalString = finalString.Substring(0, finalString.Length - 2);
            finalString += ")";
            gbxSelCh.Text = defaultString + finalString;
        }
        //--------------------------------

        //--------------------------------
        public void RefreshAOChSelectString(string i_iSelCh)
        {
            string defaultString = "Selected Channel";
            // Also stores the channel as SelectedAOCH, which btnSetAOType_Click and the
            // confirmed-type branch of GetRes use. The string must parse as a byte, or
            // Convert.ToByte throws.
            this.SelectedAOCH = Convert.ToByte(i_iSelCh);
            string finalString = " (";
            finalString += i_iSelCh;
            finalString += ")";
            gbxSelAOCh.Text = defaultString + finalString;
        }
        //--------------------------------

        //--------------------------------
        public void RefreshType(byte byTypeCode)
        {
            // BinarySearch returns a negative value when the code is not offered, and the combo
            // then keeps its current selection.
            int iIndex = Array.BinarySearch(m_AISupportTypeCode, byTypeCode);
            if (iIndex >= 0)
            {
                cbxAITypeCode.SelectedIndex = iIndex;
            }
        }
        //--------------------------------

        //--------------------------------
        private void lvChOverview_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Acts on the first selected row only: it becomes SelectedCH, titles the group box and
            // moves cbxAITypeCode to that channel's type. With no row selected, as happens midway
            // while the selection moves between rows, the loop finds nothing and no state changes.
            int[] nChSel = new int[1];
            byte[] by_TCOFS = new byte[2];
            for (byte i = 0; i < lvChOverview.Items.Count; i++)
            {
                if (lvChOverview.Items[i].Selected)
                {
                    this.SelectedCH = i;
                    nChSel[0] = i;
                    RefreshChSelectString(nChSel);
                    RefreshType(m_byAIChTypeCode[lvChOverview.SelectedIndices[0]]);

                    by_TCOFS[0] = DP.AI_CH_TC_OFS[i, 1];
                    by_TCOFS[1] = DP.AI_CH_TC_OFS[i, 0];
                    break;
                }
            }
        }
        //--------------------------------
        //--------------------------------

        //--------------------------------
        private void DataListView_ThreadUpdate(int idxColumn, string[] strVal)
        {
            // Called from a non-UI thread, it re-invokes itself through Invoke, which blocks until
            // the UI thread has run it. On the UI thread it writes strVal[i] into row i of column
            // idxColumn only where the text differs, so unchanged cells are not reassigned. Rows
            // past the shorter of the two lengths are left alone, and a null array does nothing.
            if (lvChOverview.InvokeRequired)
            {
                lvChOverview.Invoke(new DataListViewCallback(this.DataListView_ThreadUpdate), idxColumn, strVal);
            }
            else
            {
                if (strVal == null) return;
                int MaximumCount = Math.Min(lvChOverview.Items.Count, strVal.Length);
                for (int i = 0; i < MaximumCount; i++)
                {
                    if (lvChOverview.Items[i].SubItems[idxColumn].Text != strVal[i]) lvChOverview.Items[i].SubItems[idxColumn].Text = strVal[i];
                }
            }
        }
        //--------------------------------
        //--------------------------------
        private bool IschbxSetAIAll
        {
            get { return chbxSetAIAll.Checked; }
        }
        //--------------------------------

        //--------------------------------
        private bool IschbxSetAOAll
        {
            get { return chbxSetAOAll.Checked; }
        }
        //--------------------------------

        //--------------------------------
        private bool IsShowHex
        {
            get { return chbxShowHex.Checked; }
        }
        //--------------------------------

        //--------------------------------
        private static bool GetBit(Byte b, int bitNumber)
        {
            // bitNumber 0 is the least significant bit: GetBit(0x05, 2) is true and GetBit(0x05,
            // 1) is false.
            bool IsSet = (b & (1 << bitNumber)) != 0;

            return IsSet;
        }
        //--------------------------------

        //--------------------------------
        private bool bFirstReadPar = false; //first get modbus data
        /// <summary>
        /// Turns the raw AIValue words into Type and Value column text for all five rows. Hex mode
        /// shows the 16-bit word as 0x plus upper-case hex digits without padding. Otherwise the
        /// word is scaled by the coefficient that PubFun.ADC_ENG_FORMAT_COEF holds for the
        /// channel's type code in DP. While disconnected, every value reads *****.
        /// </summary>
        private void RefreshAIValue()
        {
            string[] szValue = new string[m_byAITotalCh];
            string[] szErrorCode = new string[m_byAITotalCh];
            UInt32[] dwAIValue = new UInt32[m_byAITotalCh];
            float[] fAIValue = new float[m_byAITotalCh];

            byte[] AIBuffer = new byte[2];
            string[] szChType = new string[m_byAITotalCh];
            if (IsShowHex)
            {
                for (int i = 0; i < m_byAITotalCh; i++)
                {
                    if (TCPSoc.bConnected)
                    {
                        szChType[i] = szAIType[i];
                    }
                    else
                    {
                        szErrorCode[i] = "*****";
                    }

                    // High byte first: AIValue[i,0] = 0x01 and AIValue[i,1] = 0x2C give 0x12C,
                    // shown as "0x12C".
                    dwAIValue[i] = Convert.ToUInt32(AIValue[i, 0] << 8) + AIValue[i, 1];

                    if (TCPSoc.bConnected)
                    {
                        szValue[i] = "0x" + string.Format("{0:X}", dwAIValue[i]);
                    }
                    else
                    {
                        szValue[i] = "*****";
                    }
                }
                UpdateDataListView(MainForm.IDX_COLUMN_TYPE, szChType);
                UpdateDataListView(MainForm.IDX_COLUMN_VALUE, szValue);

            }
            else
            {
                for (int i = 0; i < m_byAITotalCh; i++)
                {
                    if (TCPSoc.bConnected)
                    {
                        szChType[i] = szAIType[i];
                    }
                    else
                    {
                        szErrorCode[i] = "*****";
                    }
                    // The bytes are swapped into AIBuffer low byte first, so AIBuffer[1] is the
                    // high byte.
                    AIBuffer[0] = AIValue[i, 1];
                    AIBuffer[1] = AIValue[i, 0];

                    // Types 7 and 26 read the word as unsigned: raw / 10 times the coefficient,
                    // and type 7 adds 4 to the result. For raw 0x03E8 = 1000 the base is 100
                    // before the coefficient. Every other type passes the low-byte-first buffer
                    // through PubFun.BAToInt16 before the same scaling.
                    if ((DP.AI_CH_TypeCode[i] == 7) || (DP.AI_CH_TypeCode[i] == 26))
                    {
                        if (DP.AI_CH_TypeCode[i] == 7)
                        {
                            fAIValue[i] = (((AIBuffer[1] << 8) + AIBuffer[0]) / 10f) * (float)PubFun.ADC_ENG_FORMAT_COEF[DP.AI_CH_TypeCode[i]] + 4;
                        }
                        else
                        {
                            fAIValue[i] = (((AIBuffer[1] << 8) + AIBuffer[0]) / 10f) * (float)PubFun.ADC_ENG_FORMAT_COEF[DP.AI_CH_TypeCode[i]];
                        }
                    }
                    else
                    {
                        fAIValue[i] = (float)Convert.ToDecimal((PubFun.BAToInt16(AIBuffer, 0)) / 10f) * (float)PubFun.ADC_ENG_FORMAT_COEF[DP.AI_CH_TypeCode[i]];

                    }

                    if (TCPSoc.bConnected)
                    {
                        // Four decimals, formatted with the current culture's decimal separator.
                        szValue[i] = fAIValue[i].ToString("0.0000");
                    }
                    else
                    {
                        szValue[i] = "*****";
                    }
                }
                UpdateDataListView(MainForm.IDX_COLUMN_TYPE, szChType);
                UpdateDataListView(MainForm.IDX_COLUMN_VALUE, szValue);

            }
            // Re-run after every update, so a column is shown once any row has text and hidden
            // while all its rows are empty.
            AdjustListViewColumns();
        }
        //--------------------------------

        //--------------------------------
        private void RefreshAOValue()
        {
            // Copies each AO word into its two spinners only when the word or the channel's type
            // code has changed since the last copy. The engineering spinner gets the result of
            // AOValueConvertToDec and the hex spinner the raw word. Assigning a Value outside a
            // spinner's Minimum..Maximum throws, so RefreshAONumericUpDown must already have set
            // the range for the type, which GetRes does when it reads the AO types.
            decimal decimalVal = 0;
            byte i = 0;
            ushort TmpHex = 0;
            for (i = 0; i < m_byAOTotalCh; i++)
            {
                // Example with type 51: bytes 0x40 and 0x00 give 0x4000 = 16384, which
                // AOValueConvertToDec turns into 20 × (16384 + 32768) / 65535 − 10 ≈ 5.0 V.
                TmpHex = (ushort)((AOValue[i, 0] << 8) + AOValue[i, 1]);
                if ((GetTmpAOValue[i] != TmpHex) || (TmpAOTypeCode[i] != DP.AO_CH_TypeCode[i]))
                {
                    GetTmpAOValue[i] = TmpHex;
                    TmpAOTypeCode[i] = DP.AO_CH_TypeCode[i];
                    AOValueConvertToDec(DP.AO_CH_TypeCode[i], GetTmpAOValue[i], out decimalVal);
                    if (i == 0)
                    {
                        upAOCh0.Value = decimalVal;
                        upAOCh0hex.Value = TmpHex;
                    }
                    else
                    {
                        upAOCh1.Value = decimalVal;
                        upAOCh1hex.Value = TmpHex;
                    }

                }
            }
        }
        //--------------------------------

        //--------------------------------
        private void RefreshDIValue()
        {
            // Bit i of DIValue[0] picks the lamp image: a set bit shows image 3 (LedG), a clear
            // bit image 0 (LedB).
            for (int i = 0; i < DITotalCH; i++)
            {
                if (i < 8)
                {
                    if (((DIValue[0] >> i) & 0x01) != 1)
                    {
                        DI[i].Image = DI_ImgLEDList.Images[0];
                    }
                    else
                    {
                        DI[i].Image = DI_ImgLEDList.Images[3];
                    }
                }
            }
        }//--------------------------------

        //--------------------------------
        private void RefreshDOValue()
        {
            // Live outputs use image 1 (LedR) for a set bit. For DOValue[0] = 0x05, channels 0 and
            // 2 show image 1 and channel 1 shows image 0.
            for (int i = 0; i < DOTotalCH; i++)
            {
                if (((DOValue[0] >> i) & 0x01) != 1)
                {
                    DO[i].Image = DO_ImgLEDList.Images[0];
                }
                else
                {
                    DO[i].Image = DO_ImgLEDList.Images[1];
                }
            }
        } 
        //--------------------------------

        //--------------------------------
        private void timerRefreshDataValue_Tick(object sender, EventArgs e)
        {
            // Runs every 500 ms on the UI thread and only repaints from what GetRes stored; it
            // sends nothing. Cases 1 to 4 repaint the read-back held in DP on every tick until
            // timerDOFlagReset sets ImageFlag back to 0, 2000 ms after it was started. The AO
            // cases turn the spinners red and show AOStatus, and timerSetAO skips its writes while
            // AOStatus is visible, so read-back values are not sent as live outputs.
            switch (ImageFlag)
            {
                case 0:
                    RefreshAIValue();
                    RefreshDIValue();
                    RefreshDOValue();
                    RefreshAOValue();
                    break;
                case 1:
                    RefreshDOConfigValue(DP.DO_PWROnValue[0]);
                    DOStatus.Text = "Power On Value";
                    DOStatus.Visible = true;
                    break;
                case 2:
                    RefreshDOConfigValue(DP.DO_SafeValue[0]);
                    DOStatus.Text = "Safe Value";
                    DOStatus.Visible = true;
                    break;
                case 3:
                    RefreshAOConfigValue(0, DP.AO_PWROnValue[0]);
                    RefreshAOConfigValue(1, DP.AO_PWROnValue[1]);
                    upAOCh0.ForeColor = Color.Red;
                    upAOCh1.ForeColor = Color.Red;
                    upAOCh0hex.ForeColor = Color.Red;
                    upAOCh1hex.ForeColor = Color.Red;
                    AOStatus.Text = "Power On Value";
                    AOStatus.Visible = true;
                    break;
                case 4:
                    RefreshAOConfigValue(0, DP.AO_SafeValue[0]);
                    RefreshAOConfigValue(1, DP.AO_SafeValue[1]);
                    upAOCh0.ForeColor = Color.Red;
                    upAOCh1.ForeColor = Color.Red;
                    upAOCh0hex.ForeColor = Color.Red;
                    upAOCh1hex.ForeColor = Color.Red;
                    AOStatus.Text = "Safe Value";
                    AOStatus.Visible = true;
                    break;
            }

        }
        //--------------------------------

        //--------------------------------
        private void RefreshDOConfigValue(byte bValueL)
        {
            // Paints a stored DO pattern rather than the live coils: a set bit i shows image 2
            // (LedY) and a clear bit image 0.
            for (int i = 0; i < DOTotalCH; i++)
            {
                if (((bValueL >> i) & 0x01) != 1)
                {
                    DO[i].Image = DO_ImgLEDList.Images[0];
                }
                else
                {
                    DO[i].Image = DO_ImgLEDList.Images[2];
                }
            }
        }
        //--------------------------------

        //--------------------------------
        private void RefreshAOConfigValue(byte ch, ushort usValue)
        {
            // Shows a stored AO word on one channel, converted with the channel's current type
            // code. Unlike RefreshAOValue it always assigns, and it leaves GetTmpAOValue
            // untouched, so a later live refresh rewrites the spinners only if the device word
            // differs from the cached one.
            decimal decimalVal = 0;
            AOValueConvertToDec(DP.AO_CH_TypeCode[ch], usValue, out decimalVal);
            if (ch == 0)
            {
                upAOCh0.Value = decimalVal;
                upAOCh0hex.Value = usValue;
            }
            else
            {
                upAOCh1.Value = decimalVal;
                upAOCh1hex.Value = usValue;
            }

        }
        //--------------------------------


        //--------------------------------
        public void RefreshFilterRejection(int i_iIdx)
        {
            // Indexes past the last item clear the selection. With the two items Load adds, 0
            // selects 60Hz, 1 selects 50Hz, and 2 or more leave the box blank, which
            // btnSetDeviceSetting_Click then refuses to send. GetRes passes a byte, so the value
            // is never negative.
            if (i_iIdx > cbxFilterRejection.Items.Count - 1)
            {
                cbxFilterRejection.SelectedIndex = -1;
            }
            else
            {
                cbxFilterRejection.SelectedIndex = i_iIdx;
            }
        }
        //--------------------------------

        //--------------------------------
        private void btnConfig_Click(object sender, EventArgs e)
        {
            // Polling and display refresh stop while the modal NetworkConfig dialog, built with
            // the same address, DevicePar and socket, is open. ShowDialog blocks until the dialog
            // closes, and both timers restart afterwards. DirectConfig is cleared before the
            // dialog is created.
            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            timerRefreshDataValue.Enabled = false;
            TCPSoc.DirectConfig = false;
            Diagnostic_NetworkConfig = new NetworkConfig(_ipAddress, DP, TCPSoc);
            Diagnostic_NetworkConfig.Text = "WF-2026 NetworkConfig" + " (" + _ipAddress + ")";


            Diagnostic_NetworkConfig.ShowDialog();
            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
            timerRefreshDataValue.Enabled = true;
        }
        //--------------------------------

        //--------------------------------
        private void ConnectToTCP()
        {
            // Background loop that calls TCP_connection whenever bConnected is false, checking
            // once a second. An exception from TCP_connection ends the loop, and this form makes
            // no further reconnect attempts after that. Elsewhere in this form the link is only
            // marked down; reconnecting happens here alone.
            System.Threading.Thread.BeginCriticalRegion();
            while (true)
            {
                try
                {
                    if (!TCPSoc.bConnected)
                    { TCPSoc.TCP_connection(_ipAddress); }

                }
                catch (Exception) { break; }

                Thread.Sleep(1000);
            }
            System.Threading.Thread.EndCriticalRegion();
        }
        //--------------------------------

        //--------------------------------
        private void ThreadUI(string Str, Control ctl)
        {
            // Sets a control's text from any thread: off the UI thread it calls itself back
            // through the form's Invoke and waits; on the UI thread it assigns directly.
            if (this.InvokeRequired)
            {
                UICallBack CallBack = new UICallBack(ThreadUI);
                Invoke(CallBack, new object[] { Str, ctl });
            }
            else
            {
                ctl.Text = Str;
            }
        }
        delegate void UICallBack(String myStr, Control ctl);
        //--------------------------------

        //--------------------------------
        private void btnSetType_Click(object sender, EventArgs e)
        {
            // Writes the chosen AI type code with FC16 to register 51 + SelectedCH, or to all five
            // registers 51 to 55 when Set All is ticked, then sends the register 255 confirm
            // write. The first GetRes takes the echo of the type write. SetType = 1 is set before
            // the confirm, so the second GetRes, on an echo whose address low byte is 0xFF, copies
            // the new code into szAIType, DP and m_byAIChTypeCode and logs success.
            byte by_Length = 0;
            byte[] S_FRAME = new byte[255];
            byte[] PROTOCOL = new byte[8];
            ushort TxSuccess = 0;

            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            Thread.Sleep(500);
            Array.Clear(S_FRAME, 0, 255);
            if (!IschbxSetAIAll)
            {
                // Single-register frame of 9 bytes: unit, 16, address 00 and 51 + channel,
                // quantity 00 01, byte count 2, value 00 and the code. For channel 2 with type 13
                // this is the unit id, then 10 00 35 00 01 02 00 0D.
                by_Length = 9;
                S_FRAME[0] = DP.NetID[0];
                S_FRAME[1] = (byte)ModbusProtocol.FC16;
                S_FRAME[2] = 0;
                S_FRAME[3] = (byte)(51 + SelectedCH);
                S_FRAME[4] = 0;
                S_FRAME[5] = 1;
                S_FRAME[6] = 2;
                S_FRAME[7] = 0;
                S_FRAME[8] = m_AISupportTypeCode[cbxAITypeCode.SelectedIndex];
            }
            else
            {
                // Five registers, ten data bytes, 7 + 10 = 17 bytes. Each register gets the same
                // code in its low byte.
                by_Length = 17;
                S_FRAME[0] = DP.NetID[0];
                S_FRAME[1] = (byte)ModbusProtocol.FC16;
                S_FRAME[2] = 0;
                S_FRAME[3] = 51;
                S_FRAME[4] = 0;
                S_FRAME[5] = m_byAITotalCh;
                S_FRAME[6] = 10;
                for (int i = 0; i < m_byAITotalCh; i++)
                {
                    S_FRAME[7 + (i * 2)] = 0;
                    S_FRAME[8 + (i * 2)] = m_AISupportTypeCode[cbxAITypeCode.SelectedIndex];
                }
            }

            // The frame is built before the connection check, so a click while disconnected only
            // logs the message and restarts polling.
            if (!TCPSoc.bConnected)
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                PROTOCOL[0] = 0x00;
                PROTOCOL[1] = 0x00;
                PROTOCOL[2] = 0x00;
                PROTOCOL[3] = 0x00;
                PROTOCOL[4] = 0x00;
                PROTOCOL[5] = by_Length;
                TCPSoc.SendBufer = new byte[6 + by_Length];
                Array.Copy(PROTOCOL, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(S_FRAME, 0, TCPSoc.SendBufer, 6, by_Length);

                try { TCPSoc.TcpSocket.Send(TCPSoc.SendBufer); TxSuccess = 1; }
                catch { TxSuccess = 0; }

                if (TxSuccess == 0)
                {
                    PutMeesageToLog("Configuration Error !");
                }
                else
                {
                    GetRes();
                    SetType = 1;
                    SendConfirmCMD(255, 0x504A);
                    GetRes();
                }
            }
            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }
        //--------------------------------
        
        //--------------------------------
        private void SendConfirmCMD(byte RefNum, ushort Value)
        {
            // FC16 write of the single register RefNum with the word Value, high byte first.
            // Callers use register 255 and 0x504A after a settings write. The reply is not read
            // here, so each caller follows with GetRes, which keys the SetType result on the
            // echo's address low byte of 0xFF.
            byte by_Length = 0;
            byte[] S_FRAME = new byte[255];
            byte[] PROTOCOL = new byte[8];
            ushort TxSuccess = 0;

            Array.Clear(S_FRAME, 0, 255);

            by_Length = 9;
            S_FRAME[0] = DP.NetID[0];
            S_FRAME[1] = (byte)ModbusProtocol.FC16;
            S_FRAME[2] = Convert.ToByte((RefNum >> 8) & 0xFF);
            S_FRAME[3] = Convert.ToByte(RefNum & 0xFF);
            S_FRAME[4] = 0;
            S_FRAME[5] = 1;
            S_FRAME[6] = 2;
            S_FRAME[7] = Convert.ToByte((Value >> 8) & 0xFF);
            S_FRAME[8] = Convert.ToByte(Value & 0xFF);

            if (!TCPSoc.bConnected)
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
                return;
            }
            else
            {
                PROTOCOL[0] = 0x00;
                PROTOCOL[1] = 0x00;
                PROTOCOL[2] = 0x00;
                PROTOCOL[3] = 0x00;
                PROTOCOL[4] = 0x00;
                PROTOCOL[5] = by_Length;
                TCPSoc.SendBufer = new byte[6 + by_Length];
                Array.Copy(PROTOCOL, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(S_FRAME, 0, TCPSoc.SendBufer, 6, by_Length);

                try { TCPSoc.TcpSocket.Send(TCPSoc.SendBufer); TxSuccess = 1; }
                catch { TxSuccess = 0; }

                if (TxSuccess == 0)
                {
                    PutMeesageToLog("Configuration Error !");
                }
            }
        }
        //--------------------------------

        //--------------------------------
        private void SetCJCEnable(byte by_CJCEnable)
        {
            // Writes by_CJCEnable to register 62 and reads the reply with its own blocking Receive
            // instead of GetRes, so SetType is not involved and no OK message is logged. A reply
            // with the wrong unit id or function code logs a failure. After a successful send, the
            // confirm write follows whatever the reply said, and its echo is left for the next
            // GetRes.
            byte by_Length = 0;
            byte[] S_FRAME = new byte[255];
            byte[] PROTOCOL = new byte[8];
            ushort TxSuccess = 0;

            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            Array.Clear(S_FRAME, 0, 255);

            by_Length = 9;
            S_FRAME[0] = DP.NetID[0];
            S_FRAME[1] = (byte)ModbusProtocol.FC16;
            S_FRAME[2] = 0;
            S_FRAME[3] = 62;
            S_FRAME[4] = 0;
            S_FRAME[5] = 1;
            S_FRAME[6] = 2;
            S_FRAME[7] = 0;
            S_FRAME[8] = by_CJCEnable;


            if (!TCPSoc.bConnected)
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                PROTOCOL[0] = 0x00;
                PROTOCOL[1] = 0x00;
                PROTOCOL[2] = 0x00;
                PROTOCOL[3] = 0x00;
                PROTOCOL[4] = 0x00;
                PROTOCOL[5] = by_Length;
                TCPSoc.SendBufer = new byte[6 + by_Length];
                Array.Copy(PROTOCOL, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(S_FRAME, 0, TCPSoc.SendBufer, 6, by_Length);

                try { TCPSoc.TcpSocket.Send(TCPSoc.SendBufer); TxSuccess = 1; }
                catch { TxSuccess = 0; }

                if (TxSuccess == 0)
                {
                    PutMeesageToLog("Set CJC enable failure !");
                }
                else
                {
                    TCPSoc.ReceiveBufer = new byte[256];
                    try
                    {
                        TCPSoc.TcpSocket.Receive(TCPSoc.ReceiveBufer);
                        // Either field differing reports failure, so an exception reply is one.
                        if (TCPSoc.ReceiveBufer[6] != DP.NetID[0] || TCPSoc.ReceiveBufer[7] != (byte)ModbusProtocol.FC16)
                        {
                            PutMeesageToLog("Set CJC enable failure !");
                        }
                    }
                    catch
                    {
                        PutMeesageToLog("Set CJC enable failure !");
                    }
                    SendConfirmCMD(255, 0x504A);
                }
            }
            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }
        //--------------------------------

        //--------------------------------
        private void SetCJCOffset(int iCJCOffset)
        {
            // Same exchange as SetCJCEnable, for register 63. Once GetRes has run, the socket's
            // 1000 ms ReceiveTimeout also bounds the Receive here.
            byte by_Length = 0;
            byte[] S_FRAME = new byte[255];
            byte[] PROTOCOL = new byte[8];
            ushort TxSuccess = 0;

            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            Array.Clear(S_FRAME, 0, 255);

            by_Length = 9;
            S_FRAME[0] = DP.NetID[0];
            S_FRAME[1] = (byte)ModbusProtocol.FC16;
            S_FRAME[2] = 0;
            S_FRAME[3] = 63;
            S_FRAME[4] = 0;
            S_FRAME[5] = 1;
            S_FRAME[6] = 2;
            // The offset goes out as a 16-bit word, high byte first: 300 becomes 01 2C, and a
            // negative offset keeps the low 16 bits of its two's complement, so -1 becomes FF FF.
            S_FRAME[7] = Convert.ToByte((iCJCOffset >> 8) & 0xFF);
            S_FRAME[8] = Convert.ToByte(iCJCOffset & 0xFF);

            if (!TCPSoc.bConnected)
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                PROTOCOL[0] = 0x00;
                PROTOCOL[1] = 0x00;
                PROTOCOL[2] = 0x00;
                PROTOCOL[3] = 0x00;
                PROTOCOL[4] = 0x00;
                PROTOCOL[5] = by_Length;
                TCPSoc.SendBufer = new byte[6 + by_Length];
                Array.Copy(PROTOCOL, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(S_FRAME, 0, TCPSoc.SendBufer, 6, by_Length);

                try { TCPSoc.TcpSocket.Send(TCPSoc.SendBufer); TxSuccess = 1; }
                catch { TxSuccess = 0; }

                if (TxSuccess == 0)
                {
                    PutMeesageToLog("Set CJC offset failure !");
                }
                else
                {
                    TCPSoc.ReceiveBufer = new byte[256];
                    try
                    {
                        TCPSoc.TcpSocket.Receive(TCPSoc.ReceiveBufer);
                        if (TCPSoc.ReceiveBufer[6] != DP.NetID[0] || TCPSoc.ReceiveBufer[7] != (byte)ModbusProtocol.FC16)
                        {
                            PutMeesageToLog("Set CJC offset failure !");
                        }
                    }
                    catch
                    {
                        PutMeesageToLog("Set CJC offset failure !");
                    }
                    SendConfirmCMD(255, 0x504A);
                }
            }
            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }
        //--------------------------------

        //--------------------------------
        private void CJCSetting(bool bCJCEnable, int iCJCOffset)
        {
            // Enable first, then offset. Each call pauses and restarts polling on its own, and
            // Convert.ToByte(bool) gives 1 or 0.
            SetCJCEnable(Convert.ToByte(bCJCEnable));
            SetCJCOffset(iCJCOffset);
        }
        //--------------------------------

        //--------------------------------
        private void btnSetDeviceSetting_Click(object sender, EventArgs e)
        {
            // Writes registers 75, 76 and 77 in one FC16 frame of 13 bytes (7 + 6) with the values
            // 0, the filter index and 0. The low byte of register 76 is the byte the configuration
            // reply returns at ReceiveBufer[62], so choosing 50Hz sends 1 and a later
            // configuration read selects 50Hz again.
            byte by_Length = 0;
            byte[] S_FRAME = new byte[255];
            byte[] PROTOCOL = new byte[8];
            ushort TxSuccess = 0;

            // A blank choice (a filter value the device reported that the list lacks) has no
            // index to send.
            if (cbxFilterRejection.SelectedIndex < 0)
            {
                PutMeesageToLog("Device Setting Error !");
                return;
            }
            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            Thread.Sleep(500);
            Array.Clear(S_FRAME, 0, 255);
            by_Length = 13;
            S_FRAME[0] = DP.NetID[0];
            S_FRAME[1] = (byte)ModbusProtocol.FC16;
            S_FRAME[2] = 0;
            S_FRAME[3] = 75;
            S_FRAME[4] = 0;
            S_FRAME[5] = 3;
            S_FRAME[6] = 6;
            S_FRAME[7] = 0;
            S_FRAME[8] = 0;
            S_FRAME[9] = 0;
            S_FRAME[10] = Convert.ToByte(cbxFilterRejection.SelectedIndex);
            S_FRAME[11] = 0;
            S_FRAME[12] = 0;
            if (!TCPSoc.bConnected)
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                PROTOCOL[0] = 0x00;
                PROTOCOL[1] = 0x00;
                PROTOCOL[2] = 0x00;
                PROTOCOL[3] = 0x00;
                PROTOCOL[4] = 0x00;
                PROTOCOL[5] = by_Length;
                TCPSoc.SendBufer = new byte[6 + by_Length];
                Array.Copy(PROTOCOL, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(S_FRAME, 0, TCPSoc.SendBufer, 6, by_Length);

                try { TCPSoc.TcpSocket.Send(TCPSoc.SendBufer); TxSuccess = 1; }
                catch { TxSuccess = 0; }

                if (TxSuccess == 0)
                {
                    PutMeesageToLog("Device Setting Error !");
                }
                else
                {
                    GetRes();
                    // SetType 3 makes the confirm echo store 0 as the mode byte and the filter
                    // index in DP before logging.
                    SetType = 3;
                    SendConfirmCMD(255, 0x504A);
                    GetRes();
                }
            }
            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }
        //--------------------------------

        //--------------------------------
        private void timerRefreshCNTStatus_Tick(object sender, EventArgs e)
        {
            // The title shows the device address and the link state, refreshed once a second from
            // bConnected.
            if (TCPSoc.bConnected)
            {
                this.Text = "WF-2026 " + "Diagnostic " + "(" + _ipAddress + ") - Connect";
            }
            else
            {
                this.Text = "WF-2026 " + "Diagnostic " + "(" + _ipAddress + ") - Disconnect";
            }


        }
        //--------------------------------

        //--------------------------------
        private void PutMeesageToLog(string i_szLog)
        {
            // Each entry is the local time plus the text, and selecting the last item scrolls the
            // list to it. It touches lbLog directly, so it must run on the UI thread, as every
            // caller in this form does.
            lbLog.Items.Add(DateTime.Now.ToString() + " : " + i_szLog);
            lbLog.SelectedIndex = (lbLog.Items.Count - 1);
        }
        //--------------------------------

        //--------------------------------
        private void LogClr_Click(object sender, EventArgs e)
        {
            lbLog.Items.Clear();
        }
        //--------------------------------

        //--------------------------------
        private void DisplayRSSI(byte RSSIval)
        {
            // Maps the value to three lamps, left to right. 0 shows image 0 on all three. 1 to 40
            // shows images 3, 2, 1 (LedG, LedY, LedR). 41 to 60 shows 0, 2, 1. 61 to 80 shows 0,
            // 0, 1. Above 80 shows image 0 on all three again. For 55 the lamps read image 0,
            // LedY, LedR.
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
            else if ((RSSIval > 80))
            {
                RSSI[0].Image = RSSI_ImgLEDList.Images[0];
                RSSI[1].Image = RSSI_ImgLEDList.Images[0];
                RSSI[2].Image = RSSI_ImgLEDList.Images[0];
            }
        }
        //------------------------------------------------------------------------------

        //--------------------------------
        private void btnGetRSSI_Click(object sender, EventArgs e)
        {
            // FC3 read of one register, 246. GetRes shows the reply through DisplayRSSI.
            byte by_Length = 0;
            byte[] S_FRAME = new byte[255];
            byte[] PROTOCOL = new byte[8];
            ushort TxSuccess = 0;

            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            Thread.Sleep(500);
            Array.Clear(S_FRAME, 0, 255);
            by_Length = 6;
            S_FRAME[0] = DP.NetID[0];
            S_FRAME[1] = (byte)ModbusProtocol.FC3;
            S_FRAME[2] = 0;
            S_FRAME[3] = 246;
            S_FRAME[4] = 0;
            S_FRAME[5] = 1;
            if (!TCPSoc.bConnected)
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                PROTOCOL[0] = 0x00;
                PROTOCOL[1] = 0x00;
                PROTOCOL[2] = 0x00;
                PROTOCOL[3] = 0x00;
                PROTOCOL[4] = 0x00;
                PROTOCOL[5] = by_Length;
                TCPSoc.SendBufer = new byte[6 + by_Length];
                Array.Copy(PROTOCOL, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(S_FRAME, 0, TCPSoc.SendBufer, 6, by_Length);

                try { TCPSoc.TcpSocket.Send(TCPSoc.SendBufer); TxSuccess = 1; }
                catch { TxSuccess = 0; }

                if (TxSuccess == 0)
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
        //--------------------------------

        //--------------------------------
        private void GetRes()
        {
            // Reads one reply into a fresh 256-byte buffer and decodes it at fixed offsets. Bytes
            // 0 to 5 are the Modbus TCP header, 6 the unit id and 7 the function code. Byte 8 is
            // the byte count for reads, or the start address high byte for FC16 echoes, and data
            // starts at 9. Every block below is tested against the same buffer. Data replies reset
            // ReadERIndex; empty reads, socket errors and exceptions raise it, and once it passes
            // 20 the link is marked down.
            int i = 0;
            int byteOffset = 0;

            if (ExitGetResLoop == 1)
            {
                return;
            }
            else
            {
                if (TCPSoc.bConnected)
                {
                    // Debug trace of the running counters, switched on by double-clicking
                    // label_ShowCnt.
                    if (ShowCnt == 1) { PutMeesageToLog("Tx=" + TxCnt + ",Rx=" + RxCnt); }

                    try
                    {
                        TCPSoc.ReceiveBufer = new byte[256];
                        SocketError soErr = SocketError.Success;
                        // The 1000 ms timeout stays on the socket after this call, so it also
                        // bounds the Receive calls in SetCJCEnable and SetCJCOffset.
                        TCPSoc.TcpSocket.ReceiveTimeout = 1000; //初步設定1000ms

                        int iCnt = TCPSoc.TcpSocket.Receive(
                            TCPSoc.ReceiveBufer,
                            0,
                            TCPSoc.ReceiveBufer.Length,
                            SocketFlags.None,
                            out soErr);

                        // This Receive overload reports failures, timeouts among them, through
                        // soErr instead of throwing. Zero bytes with Success means the peer shut
                        // the connection down.
                        if ((iCnt == 0) || (soErr != SocketError.Success))
                        {
                            ReadERIndex = (byte)(ReadERIndex + 1);
                            goto error;
                        }

                        // Reply to the FC3 read of 28 registers from 50 (0x38 = 56 bytes).
                        // Register 50 + k sits at bytes 9 + 2k (high) and 10 + 2k (low). Bytes 9
                        // and 10 are therefore register 50, the type codes are the low bytes of
                        // registers 51 to 55 at 12, 14, 16, 18 and 20, and bytes 60, 62 and 64 are
                        // the low bytes of registers 75, 76 and 77.
                        if ((this.TCPSoc.ReceiveBufer[6] == this.DP.NetID[0]) && (this.TCPSoc.ReceiveBufer[7] == 3) && (this.TCPSoc.ReceiveBufer[8] == 0x38))
                        {
                            DP.AI_CH_Enable[0] = this.TCPSoc.ReceiveBufer[9];
                            DP.AI_CH_Enable[1] = this.TCPSoc.ReceiveBufer[10];

                            //AIParameter
                            for (i = 0; i < m_byAITotalCh; i++)
                            {
                                DP.AI_CH_TypeCode[i] = this.TCPSoc.ReceiveBufer[12 + (i * 2)];
                            }
                            DP.AI_MOD_FMT[0] = this.TCPSoc.ReceiveBufer[60];
                            DP.AI_ADC_FLT[0] = this.TCPSoc.ReceiveBufer[62];
                            DP.AI_BRK_DET[0] = this.TCPSoc.ReceiveBufer[64];

                            for (byte d = 0; d < m_byAITotalCh; d++)
                            {
                                m_byAIChTypeCode[d] = DP.AI_CH_TypeCode[d];
                                // Names are looked up here, so the Type column is current even
                                // before the next refresh tick.
                                szAIType[d] = m_TypeCodeStringTable[DP.AI_CH_TypeCode[d]];
                            }

                            UpdateDataListView(MainForm.IDX_COLUMN_TYPE, szAIType);

                            RefreshFilterRejection(DP.AI_ADC_FLT[0]);
                            // Setting bFirstReadPar lets timerReqCmd_Tick go on to the AO type
                            // read.
                            bFirstReadPar = true;
                            RxCnt++;
                        }

                        // Reply to registers 61 to 63 (6 bytes). The AO type codes are the low
                        // bytes of 61 and 62 at offsets 10 and 12. Each channel's spinner range is
                        // reset for its type before its label changes, and ChangeAODropDownList
                        // later matches against that label text. The Get_Type check keeps a 6-byte
                        // DO Safe Value read-back out of this branch.
                        if ((TCPSoc.ReceiveBufer[6] == DP.NetID[0]) && (TCPSoc.ReceiveBufer[7] == 3) && (TCPSoc.ReceiveBufer[8] == 0x06) && (Get_Type == 0))
                        {
                            for (i = 0; i < m_byAOTotalCh; i++)
                            {
                                DP.AO_CH_TypeCode[i] = TCPSoc.ReceiveBufer[10 + (i * 2)];
                            }

                            for (byte f = 0; f < m_byAOTotalCh; f++)
                            {
                                m_byAOChTypeCode[f] = DP.AO_CH_TypeCode[f];
                                RefreshAONumericUpDown(f, DP.AO_CH_TypeCode[f]);
                                switch (f)
                                {
                                    case 0:
                                        lab_AO0TypeCode.Text = m_TypeCodeStringTable[DP.AO_CH_TypeCode[0]];
                                        break;
                                    case 1:
                                        lab_AO1TypeCode.Text = m_TypeCodeStringTable[DP.AO_CH_TypeCode[1]];
                                        break;
                                }
                            }

                            bFirstReadPar = true;
                            RxCnt++;
                        }


                        // FC4 reply for 17 registers (34 bytes). Only the first five, one per AI
                        // channel, are kept. The reply is ignored while a settings confirm
                        // (SetType) or a read-back (Get_Type) is pending.
                        if ((TCPSoc.ReceiveBufer[6] == DP.NetID[0]) && (TCPSoc.ReceiveBufer[7] == 4) && (TCPSoc.ReceiveBufer[8] == 34) && (SetType == 0) && (Get_Type == 0))
                        {
                            for (i = 0; i < m_byAITotalCh; i++)
                            {
                                // byteOffset steps two bytes per channel. Register i is read high byte
                                // first into AIValue[i,0].
                                AIValue[i, 0] = TCPSoc.ReceiveBufer[9 + byteOffset];
                                AIValue[i, 1] = TCPSoc.ReceiveBufer[10 + byteOffset];
                                byteOffset += 2;
                            }
                            ReadERIndex = 0;
                            RxCnt++;
                        }
                        //--------------------
                        if ((TCPSoc.ReceiveBufer[6] == DP.NetID[0]) && (TCPSoc.ReceiveBufer[7] == 2) && (TCPSoc.ReceiveBufer[8] <= 2))
                        {
                            // FC2 reply. The input bits for both channels arrive in the first data
                            // byte, bit 0 for channel 0.
                            DIValue[0] = TCPSoc.ReceiveBufer[9];
                            ReadERIndex = 0;
                            RxCnt++;
                        }
                        //--------------------
                        if ((TCPSoc.ReceiveBufer[6] == DP.NetID[0]) && (TCPSoc.ReceiveBufer[7] == 1) && (TCPSoc.ReceiveBufer[8] <= 2))
                        {
                            // FC1 reply. The three coil bits arrive in the first data byte, bit 0
                            // for channel 0.
                            DOValue[0] = TCPSoc.ReceiveBufer[9];
                            ReadERIndex = 0;
                            RxCnt++;
                        }
                        //--------------------
                        if ((TCPSoc.ReceiveBufer[6] == DP.NetID[0]) && (TCPSoc.ReceiveBufer[7] == 3) && (TCPSoc.ReceiveBufer[8] == 0x04) && (SetType == 0) && (Get_Type == 0))
                        {
                            // FC3 reply with 4 data bytes, registers 0 and 1, high byte first per
                            // channel. A DO power-on read-back also carries 4 bytes, and the
                            // Get_Type check keeps it out. byteOffset is still 0 here, because the
                            // FC4 block above cannot match the same reply.
                            for (i = 0; i < m_byAOTotalCh; i++)
                            {
                                AOValue[i, 0] = TCPSoc.ReceiveBufer[9 + byteOffset];
                                AOValue[i, 1] = TCPSoc.ReceiveBufer[10 + byteOffset];
                                byteOffset += 2;
                            }
                            ReadERIndex = 0;
                            // The first such reply starts timerSetAO, which from then on writes
                            // spinner changes back every 2 s.
                            timerSetAO.Enabled = true; //Write RV61, RV62
                            RxCnt++;
                        }
                        //--------------------
                        if ((TCPSoc.ReceiveBufer[6] == DP.NetID[0]) && (TCPSoc.ReceiveBufer[7] == 16) && (TCPSoc.ReceiveBufer[9] == 0) && (TCPSoc.ReceiveBufer[11] == 1))
                        {
                            // This matches an FC16 echo whose start address low byte is 0 and
                            // whose quantity low byte is 1, the echo of the single-register write
                            // SetAOValueToModbus sends for channel 0. That method does not read
                            // it, so it arrives here on a later GetRes.
                            PutMeesageToLog("Set Analog Output OK");
                        }

                        //--------------------
                        if ((TCPSoc.ReceiveBufer[6] == DP.NetID[0]) && (TCPSoc.ReceiveBufer[7] == 16) && (TCPSoc.ReceiveBufer[9] == 0xFF))
                        {
                            // Echo of the write to register 255 (address low byte 0xFF at offset
                            // 9). SetType tells which settings write it belongs to. Types 1, 3 and
                            // 6 also copy the chosen values into the local tables and DP, using
                            // the combo selections as they stand when the echo is read. SetType is
                            // cleared at the end whatever its value.
                            if (SetType == 1)
                            {
                                if (!IschbxSetAIAll)
                                {
                                    // Only the selected AI channel changes. With Set All, every
                                    // channel takes the same code.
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
                                PutMeesageToLog("Config AI Type Code OK");
                            }
                            else
                                if (SetType == 3)
                                {
                                    DP.AI_MOD_FMT[0] = 0;
                                    DP.AI_ADC_FLT[0] = Convert.ToByte(cbxFilterRejection.SelectedIndex);
                                    PutMeesageToLog("Config Device Setting OK");
                                }
                                else
                                    if (SetType == 4)
                                    {
                                        PutMeesageToLog("Config CJC Enable OK");
                                    }
                                    else
                                        if (SetType == 5)
                                        {
                                            PutMeesageToLog("Config CJC Offset OK");
                                        }
                                        else
                                            if (SetType == 6)
                                            {
                                                if (!IschbxSetAOAll)
                                                {
                                                    // Same for AO. The spinner range is reset for the
                                                    // new type, which clamps the shown value into the
                                                    // new range. With Set All, both channels and both
                                                    // labels take the chosen code.
                                                    DP.AO_CH_TypeCode[SelectedAOCH] = m_AOSupportTypeCode[cbxAOTypeCode.SelectedIndex];
                                                    m_byAOChTypeCode[SelectedAOCH] = m_AOSupportTypeCode[cbxAOTypeCode.SelectedIndex];
                                                    if (SelectedAOCH == 0)
                                                    {
                                                        lab_AO0TypeCode.Text = m_TypeCodeStringTable[m_AOSupportTypeCode[cbxAOTypeCode.SelectedIndex]];
                                                        RefreshAONumericUpDown(0, m_AOSupportTypeCode[cbxAOTypeCode.SelectedIndex]);
                                                    }
                                                    else
                                                    {
                                                        lab_AO1TypeCode.Text = m_TypeCodeStringTable[m_AOSupportTypeCode[cbxAOTypeCode.SelectedIndex]];
                                                        RefreshAONumericUpDown(1, m_AOSupportTypeCode[cbxAOTypeCode.SelectedIndex]);
                                                    }
                                                }
                                                else
                                                {
                                                    for (int k = 0; k < m_byAOTotalCh; k++)
                                                    {
                                                        DP.AO_CH_TypeCode[k] = m_AOSupportTypeCode[cbxAOTypeCode.SelectedIndex];
                                                        m_byAOChTypeCode[k] = m_AOSupportTypeCode[cbxAOTypeCode.SelectedIndex];
                                                        RefreshAONumericUpDown((byte)k, m_AOSupportTypeCode[cbxAOTypeCode.SelectedIndex]);
                                                        lab_AO0TypeCode.Text = m_TypeCodeStringTable[m_AOSupportTypeCode[cbxAOTypeCode.SelectedIndex]];
                                                        lab_AO1TypeCode.Text = m_TypeCodeStringTable[m_AOSupportTypeCode[cbxAOTypeCode.SelectedIndex]];
                                                    }
                                                }
                                                PutMeesageToLog("Config AO Type Code OK");
                                            }
                                            else
                                                if (SetType == 7)
                                                {
                                                    PutMeesageToLog("Config AO Power On Value OK");
                                                }
                                                else
                                                    if (SetType == 8)
                                                    {
                                                        PutMeesageToLog("Config AO Safe Value OK");
                                                    }
                                                    else
                                                        if (SetType == 9)
                                                        {
                                                            PutMeesageToLog("Config DO Power On Value OK");
                                                        }
                                                        else
                                                            if (SetType == 10)
                                                            {
                                                                PutMeesageToLog("Config DO Safe Value OK");
                                                            }

                            SetType = 0;
                        }

                        // Any FC3 reply with 2 data bytes is taken as the RSSI register and shown
                        // from its low byte at offset 10.
                        if ((TCPSoc.ReceiveBufer[6] == DP.NetID[0]) && (TCPSoc.ReceiveBufer[7] == 3) && (TCPSoc.ReceiveBufer[8] == 2))
                        {
                            DisplayRSSI(TCPSoc.ReceiveBufer[10]);
                        }

                        // Read-back of registers 0x0109 to 0x010B. The flags low byte is at 10,
                        // bit 0 for channel 0 and bit 1 for channel 1, followed by the two AO
                        // words at 11-12 and 13-14. Channel 1's flag is stored as 0 or 2, and
                        // Convert.ToBoolean treats any nonzero value as true. No byte count is
                        // checked, so while Get_Type is 1 any FC3 reply lands here. ImageFlag 3
                        // then shows the values for one 2 s reset interval.
                        if ((TCPSoc.ReceiveBufer[6] == DP.NetID[0]) && (TCPSoc.ReceiveBufer[7] == 3) && (this.Get_Type == 1))
                        {
                            DP.AO_PWROnValFlag[0] = (byte)(TCPSoc.ReceiveBufer[10] & 0x01);
                            DP.AO_PWROnValFlag[1] = (byte)(TCPSoc.ReceiveBufer[10] & 0x02);

                            cbSetPO0Value.Checked = Convert.ToBoolean(DP.AO_PWROnValFlag[0]);
                            cbSetPO1Value.Checked = Convert.ToBoolean(DP.AO_PWROnValFlag[1]);

                            DP.AO_PWROnValue[0] = (ushort)((TCPSoc.ReceiveBufer[11] << 8) + TCPSoc.ReceiveBufer[12]);
                            DP.AO_PWROnValue[1] = (ushort)((TCPSoc.ReceiveBufer[13] << 8) + TCPSoc.ReceiveBufer[14]);
                            Get_Type = 0;
                            this.ImageFlag = 3;
                            this.timerDOFlagReset.Enabled = true;
                        }
                        // Safe Value read-back of registers 0x0105 to 0x0108 (8 data bytes). The
                        // flags are decoded the same way as the power-on values.
                        if ((TCPSoc.ReceiveBufer[6] == DP.NetID[0]) && (TCPSoc.ReceiveBufer[7] == 3) && (this.Get_Type == 2))
                        {

                            DP.AO_SafeValFlag[0] = (byte)(TCPSoc.ReceiveBufer[10] & 0x01);
                            DP.AO_SafeValFlag[1] = (byte)(TCPSoc.ReceiveBufer[10] & 0x02);

                            cbSetS0Value.Checked = Convert.ToBoolean(DP.AO_SafeValFlag[0]);
                            cbSetS1Value.Checked = Convert.ToBoolean(DP.AO_SafeValFlag[1]);

                            // The register layout from 0x0105 is flags, timeout in ms, Ch0 value,
                            // Ch1 value. This matches btnSetAOSValue_Click. Assigning the timeout
                            // to the NumericUpDown throws if the device returns a value outside
                            // 1000..25000. The catch below then counts that as a read failure;
                            // Get_Type is cleared first, so later FC3 replies are parsed again.
                            Get_Type = 0;
                            nAOSVTimeout.Value = (TCPSoc.ReceiveBufer[11] << 8) + TCPSoc.ReceiveBufer[12];
                            DP.AO_SafeValue[0] = (ushort)((TCPSoc.ReceiveBufer[13] << 8) + TCPSoc.ReceiveBufer[14]);
                            DP.AO_SafeValue[1] = (ushort)((TCPSoc.ReceiveBufer[15] << 8) + TCPSoc.ReceiveBufer[16]);
                            this.ImageFlag = 4;
                            this.timerDOFlagReset.Enabled = true;
                        }
                        // Registers 0xCD and 0xCE (4 bytes): the flag is the low byte of the
                        // first, at 10, and the DO pattern is the low byte of the second, at 12,
                        // as btnSetDOPOValue_Click writes them.
                        if ((TCPSoc.ReceiveBufer[6] == DP.NetID[0]) && (TCPSoc.ReceiveBufer[7] == 3) && (TCPSoc.ReceiveBufer[8] == 4) && (this.Get_Type == 3))
                        {
                            DP.DO_PWROnValFlag[0] = TCPSoc.ReceiveBufer[10];
                            cbSetDOPOValue.Checked = Convert.ToBoolean(DP.DO_PWROnValFlag[0]);

                            DP.DO_PWROnValue[0] = TCPSoc.ReceiveBufer[12];
                            this.ImageFlag = 1;
                            this.timerDOFlagReset.Enabled = true;
                            Get_Type = 0;
                        }
                        // Registers 0xCF to 0xD1 (6 bytes). The flag at 10 must be 0 or 1 for the
                        // reply to be accepted, the pattern is at 12 and the timeout word at
                        // 13-14. Get_Type is cleared before the timeout goes into nDOSVTimeout.
                        // That spinner's 1000 to 25000 range makes an out-of-range value throw;
                        // the catch then counts an error and ImageFlag stays unchanged, so no
                        // read-back is shown.
                        if ((TCPSoc.ReceiveBufer[6] == DP.NetID[0]) && (TCPSoc.ReceiveBufer[7] == 3) && (TCPSoc.ReceiveBufer[8] == 6) && (TCPSoc.ReceiveBufer[10] <= 1) && (this.Get_Type == 4))
                        {
                            DP.DO_SafeValFlag[0] = TCPSoc.ReceiveBufer[10];
                            cbSetDOSValue.Checked = Convert.ToBoolean(DP.DO_SafeValFlag[0]);

                            DP.DO_SafeValue[0] = TCPSoc.ReceiveBufer[12];
                            Get_Type = 0;
                            nDOSVTimeout.Value = (TCPSoc.ReceiveBufer[13] << 8) + TCPSoc.ReceiveBufer[14];

                            this.ImageFlag = 2;
                            this.timerDOFlagReset.Enabled = true;
                        }
                    }
                    catch
                    {
                        // Any exception while decoding, including range errors raised by the
                        // control assignments above, counts as one failed read.
                        ReadERIndex = (byte)(ReadERIndex + 1);
                    }

                // Reached after a normal decode, an empty read or a socket error, so the failure
                // limit is checked on every path.
                error:
                    if (ReadERIndex > 20)
                    {
                        TCPSoc.bConnected = false;
                        ReadERIndex = 0;
                    }
                }
            }
        }
        //--------------------------------

        //--------------------------------
        private void cbxAOTypeCode_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        //--------------------------------

        //--------------------------------
        private void RefreshAONumericUpDown(byte CH, byte TypeCode)
        {
            // Sets one channel's spinner limits, step and unit label for its AO type code. Each
            // engineering step is 1% of the span: 0.2 for 0 to 20 mA, 0.16 for 4 to 20 mA, 0.1 for
            // 0 to 10 V, 0.2 for -10 to 10 V, 0.05 for 0 to 5 V and 0.1 for -5 to 5 V. Changing
            // Minimum or Maximum clamps the current Value, so a shown -3 V becomes 4 when a
            // channel switches to 4 to 20 mA. timerSetAO then writes that clamped value. Codes
            // other than 48 to 53 change nothing.
            switch (CH)
            {
                case 0:
                    switch (TypeCode)
                    {
                        case 48:
                            upAOCh0.Increment = new decimal(0.2);
                            upAOCh0.Maximum = new decimal(20);
                            upAOCh0.Minimum = new decimal(0);
                            upAOCh0hex.Increment = 656;
                            upAOCh0hex.Maximum = new decimal(65535);
                            upAOCh0hex.Minimum = new decimal(0);
                            AO_label0.Text = "mA";
                            break;

                        case 49:
                            upAOCh0.Increment = new decimal(0.16);
                            upAOCh0.Maximum = new decimal(20);
                            upAOCh0.Minimum = new decimal(4);
                            upAOCh0hex.Increment = 656;
                            upAOCh0hex.Maximum = new decimal(65535);
                            upAOCh0hex.Minimum = new decimal(0);
                            AO_label0.Text = "mA";
                            break;
                        //
                        case 50:
                            upAOCh0.Increment = new decimal(0.1);
                            upAOCh0.Maximum = new decimal(10);
                            upAOCh0.Minimum = new decimal(0);
                            upAOCh0hex.Increment = 656;
                            upAOCh0hex.Maximum = new decimal(65535);
                            upAOCh0hex.Minimum = new decimal(0);
                            AO_label0.Text = "V";
                            break;

                        case 51:
                            upAOCh0.Increment = new decimal(0.2);
                            upAOCh0.Maximum = new decimal(10);
                            upAOCh0.Minimum = new decimal(-10);
                            upAOCh0hex.Increment = 656;
                            upAOCh0hex.Maximum = new decimal(65535);
                            upAOCh0hex.Minimum = new decimal(0);
                            AO_label0.Text = "V";
                            break;

                        case 52:
                            upAOCh0.Increment = new decimal(0.05);
                            upAOCh0.Maximum = new decimal(5);
                            upAOCh0.Minimum = new decimal(0);
                            upAOCh0hex.Increment = 656;
                            upAOCh0hex.Maximum = new decimal(65535);
                            upAOCh0hex.Minimum = new decimal(0);
                            AO_label0.Text = "V";
                            break;

                        case 53:
                            upAOCh0.Increment = new decimal(0.1);
                            upAOCh0.Maximum = new decimal(5);
                            upAOCh0.Minimum = new decimal(-5);
                            upAOCh0hex.Increment = 656;
                            upAOCh0hex.Maximum = new decimal(65535);
                            upAOCh0hex.Minimum = new decimal(0);
                            AO_label0.Text = "V";
                            break;

                        default:
                            break;
                    }
                    break;

                case 1:
                    switch (TypeCode)
                    {
                        case 48:
                            upAOCh1.Increment = new decimal(0.2);
                            upAOCh1.Maximum = new decimal(20);
                            upAOCh1.Minimum = new decimal(0);
                            upAOCh1hex.Increment = 1;
                            upAOCh1hex.Maximum = new decimal(65535);
                            upAOCh1hex.Minimum = new decimal(0);
                            AO_label1.Text = "mA";
                            break;
                        case 49:
                            upAOCh1.Increment = new decimal(0.16);
                            upAOCh1.Maximum = new decimal(20);
                            upAOCh1.Minimum = new decimal(4);
                            upAOCh1hex.Increment = 1;
                            upAOCh1hex.Maximum = new decimal(65535);
                            upAOCh1hex.Minimum = new decimal(0);
                            AO_label1.Text = "mA";
                            break;
                        //
                        case 50:
                            upAOCh1.Increment = new decimal(0.1);
                            upAOCh1.Maximum = new decimal(10);
                            upAOCh1.Minimum = new decimal(0);
                            upAOCh1hex.Increment = 1;
                            upAOCh1hex.Maximum = new decimal(65535);
                            upAOCh1hex.Minimum = new decimal(0);
                            AO_label1.Text = "V";
                            break;

                        case 51:
                            upAOCh1.Increment = new decimal(0.2);
                            upAOCh1.Maximum = new decimal(10);
                            upAOCh1.Minimum = new decimal(-10);
                            upAOCh1hex.Increment = 1;
                            upAOCh1hex.Maximum = new decimal(65535);
                            upAOCh1hex.Minimum = new decimal(0);
                            AO_label1.Text = "V";
                            break;

                        case 52:
                            upAOCh1.Increment = new decimal(0.05);
                            upAOCh1.Maximum = new decimal(5);
                            upAOCh1.Minimum = new decimal(0);
                            upAOCh1hex.Increment = 1;
                            upAOCh1hex.Maximum = new decimal(65535);
                            upAOCh1hex.Minimum = new decimal(0);
                            AO_label1.Text = "V";
                            break;

                        case 53:
                            upAOCh1.Increment = new decimal(0.1);
                            upAOCh1.Maximum = new decimal(5);
                            upAOCh1.Minimum = new decimal(-5);
                            upAOCh1hex.Increment = 1;
                            upAOCh1hex.Maximum = new decimal(65535);
                            upAOCh1hex.Minimum = new decimal(0);
                            AO_label1.Text = "V";
                            break;

                        default:
                            break;
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Clicking any part of an AO row, whether the spinner or its labels, makes that channel
        /// the target of btnSetAOType_Click and moves cbxAOTypeCode to the channel's current type.
        /// </summary>
        private void upAOCh0_MouseDown(object sender, MouseEventArgs e)
        {
            RefreshAOChSelectString("0");
            ChangeAODropDownList(0);
        }
        //--------------------------------

        //--------------------------------
        private void upAOCh1_MouseDown(object sender, MouseEventArgs e)
        {
            RefreshAOChSelectString("1");
            ChangeAODropDownList(1);
        }
        //--------------------------------

        //--------------------------------
        private void ChangeAODropDownList(byte CH)
        {
            // Recovers the combo index from the label text, not from the stored code. The six
            // strings must match what m_TypeCodeStringTable returns for codes 48 to 53, in combo
            // order. Text that matches none of them leaves the selection as it is.
            switch (CH)
            {
                case 0:
                    if (lab_AO0TypeCode.Text.CompareTo("0 ~ +20 mA") == 0)
                        cbxAOTypeCode.SelectedIndex = 0;
                    else if (lab_AO0TypeCode.Text.CompareTo("+4 ~ +20 mA") == 0)
                        cbxAOTypeCode.SelectedIndex = 1;
                    else if (lab_AO0TypeCode.Text.CompareTo("0 ~ +10 V") == 0)
                        cbxAOTypeCode.SelectedIndex = 2;
                    else if (lab_AO0TypeCode.Text.CompareTo("-10 ~ +10 V") == 0)
                        cbxAOTypeCode.SelectedIndex = 3;
                    else if (lab_AO0TypeCode.Text.CompareTo("0 ~ +5 V") == 0)
                        cbxAOTypeCode.SelectedIndex = 4;
                    else if (lab_AO0TypeCode.Text.CompareTo("-5 ~ +5 V") == 0)
                        cbxAOTypeCode.SelectedIndex = 5;

                    break;

                case 1:
                    if (lab_AO1TypeCode.Text.CompareTo("0 ~ +20 mA") == 0)
                        cbxAOTypeCode.SelectedIndex = 0;
                    else if (lab_AO1TypeCode.Text.CompareTo("+4 ~ +20 mA") == 0)
                        cbxAOTypeCode.SelectedIndex = 1;
                    else if (lab_AO1TypeCode.Text.CompareTo("0 ~ +10 V") == 0)
                        cbxAOTypeCode.SelectedIndex = 2;
                    else if (lab_AO1TypeCode.Text.CompareTo("-10 ~ +10 V") == 0)
                        cbxAOTypeCode.SelectedIndex = 3;
                    else if (lab_AO1TypeCode.Text.CompareTo("0 ~ +5 V") == 0)
                        cbxAOTypeCode.SelectedIndex = 4;
                    else if (lab_AO1TypeCode.Text.CompareTo("-5 ~ +5 V") == 0)
                        cbxAOTypeCode.SelectedIndex = 5;
                    break;
            }
        }
        //--------------------------------

        //--------------------------------
        private void btnSetDOPOValue_Click(object sender, EventArgs e)
        {
            // Stores the current live DO pattern as the power-on value, with the Enable box as its
            // flag, in one FC16 write of registers 0xCD and 0xCE. The frame is 11 bytes, so (11 −
            // 7) / 2 = 2 registers with 4 data bytes. It then writes 0x5048 to register 255, sets
            // SetType 9 once that send succeeds, and reads the echo. A failed send jumps to Skip,
            // which restarts polling without the confirm.
            byte by_Length = 0;
            byte by_FC = 0;
            byte[] S_FRAME = new byte[255];
            byte[] PROTOCOL = new byte[8];

            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            Thread.Sleep(500);

            if (!TCPSoc.bConnected)
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                if (cbSetDOPOValue.Checked)
                    DP.DO_PWROnValFlag[0] = 0x01;
                else
                    DP.DO_PWROnValFlag[0] = 0x00;
                // The stored pattern is whatever the last FC1 poll returned; there is no separate
                // selection for it.
                DP.DO_PWROnValue[0] = DOValue[0];
                Array.Clear(S_FRAME, 0, 255);
                by_Length = 11;
                by_FC = 16;
                PROTOCOL[0] = 0x00;
                PROTOCOL[1] = 0x00;
                PROTOCOL[2] = 0x00;
                PROTOCOL[3] = 0x00;
                PROTOCOL[4] = 0x00;
                PROTOCOL[5] = by_Length;

                S_FRAME[0] = DP.NetID[0];
                S_FRAME[1] = by_FC;
                S_FRAME[2] = 0x00;
                S_FRAME[3] = 0xCd;
                S_FRAME[4] = 0x00;
                S_FRAME[5] = Convert.ToByte((by_Length - 7) / 2);
                S_FRAME[6] = Convert.ToByte(by_Length - 7);
                S_FRAME[7] = 0x00; //High Byte
                S_FRAME[8] = DP.DO_PWROnValFlag[0];
                S_FRAME[9] = 0x00;//High Byte
                S_FRAME[10] = DP.DO_PWROnValue[0]; //Low Byte
                TCPSoc.SendBufer = new byte[6 + by_Length];
                Array.Copy(PROTOCOL, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(S_FRAME, 0, TCPSoc.SendBufer, 6, by_Length);
                try
                {
                    TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                }
                catch
                {
                    PutMeesageToLog("Config Power On Value Error !");
                    goto Skip;
                }

                // Takes the echo of the value write before the confirm goes out, so the second
                // GetRes reads the confirm echo with SetType already 9.
                GetRes();
                //Send confirm command
                Array.Clear(S_FRAME, 0, 255);
                by_Length = 9;
                by_FC = 16;
                PROTOCOL[0] = 0x00;
                PROTOCOL[1] = 0x00;
                PROTOCOL[2] = 0x00;
                PROTOCOL[3] = 0x00;
                PROTOCOL[4] = 0x00;
                PROTOCOL[5] = by_Length;

                S_FRAME[0] = DP.NetID[0];
                S_FRAME[1] = by_FC;
                S_FRAME[2] = 0x00;
                S_FRAME[3] = 0xFF;
                S_FRAME[4] = 0x00;
                S_FRAME[5] = Convert.ToByte((by_Length - 7) / 2);
                S_FRAME[6] = Convert.ToByte(by_Length - 7);
                S_FRAME[7] = 0x50;
                S_FRAME[8] = 0x48;
                TCPSoc.SendBufer = new byte[6 + by_Length];
                Array.Copy(PROTOCOL, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(S_FRAME, 0, TCPSoc.SendBufer, 6, by_Length);
                try
                {
                    TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                    this.SetType = 9;
                }
                catch
                {
                    goto Skip;
                }
                GetRes();
            }
        Skip:
            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }
        //--------------------------------

        //--------------------------------
        private void btnGetDOPOValue_Click(object sender, EventArgs e)
        {
            // FC3 read of registers 0xCD and 0xCE. Get_Type 3 is set only after the send succeeds.
            // GetRes then fills DP, ticks the Enable box and sets ImageFlag 1, which shows the
            // stored pattern in yellow for one reset interval.
            byte by_Length = 0;
            byte by_FC = 0;
            byte[] S_FRAME = new byte[255];
            byte[] PROTOCOL = new byte[8];

            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            Thread.Sleep(500);

            if (!TCPSoc.bConnected)
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {   
                Array.Clear(S_FRAME, 0, 255);

                by_Length = 6;
                by_FC = 3;
                PROTOCOL[0] = 0x00;
                PROTOCOL[1] = 0x00;
                PROTOCOL[2] = 0x00;
                PROTOCOL[3] = 0x00;
                PROTOCOL[4] = 0x00;
                PROTOCOL[5] = by_Length;

                S_FRAME[0] = DP.NetID[0];
                S_FRAME[1] = by_FC;
                S_FRAME[2] = 0x00;
                S_FRAME[3] = 0xCd;
                S_FRAME[4] = 0x00;
                S_FRAME[5] = 0x02;
                TCPSoc.SendBufer = new byte[6 + by_Length];
                Array.Copy(PROTOCOL, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(S_FRAME, 0, TCPSoc.SendBufer, 6, by_Length);
                try
                {
                    TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                    Get_Type = 3;
                }
                catch
                {
                    PutMeesageToLog("Get Power On Value Error !");
                    goto Skip;
                }
                GetRes();
            }
        Skip:
            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }
        //--------------------------------

        //--------------------------------
        private void timerDOFlagReset_Tick(object sender, EventArgs e)
        {
            // Runs once, 2000 ms after a read-back was shown. It returns the display to live
            // values and, when an AO read-back was shown, puts the words captured before the read
            // back into the spinners. It then resets the colors, hides both status labels and
            // disables itself. The restored words pass through the same spinners as any edit, so
            // timerSetAO compares them with the last values it wrote.
            ImageFlag = 0;
            DOStatus.Visible = false;
            // While an AO read-back is on show, its label text tells which saved set to restore:
            // the power-on or the safe-value codes.
            if (AOStatus.Visible && AOStatus.Text.CompareTo("Power On Value") == 0)
            {
                RefreshAOConfigValue(0, TmpPAOValue[0]);
                RefreshAOConfigValue(1, TmpPAOValue[1]);
            }
            else if (AOStatus.Visible && AOStatus.Text.CompareTo("Safe Value") == 0)
            {
                RefreshAOConfigValue(0, TmpSAOValue[0]);
                RefreshAOConfigValue(1, TmpSAOValue[1]);
            }
            upAOCh0.ForeColor = Color.Black;
            upAOCh1.ForeColor = Color.Black;
            upAOCh0hex.ForeColor = Color.Black;
            upAOCh1hex.ForeColor = Color.Black;
            AOStatus.Visible = false;
            timerDOFlagReset.Enabled = false;
        }
        //--------------------------------

        //--------------------------------
        private void btnSetDOSValue_Click(object sender, EventArgs e)
        {
            // Writes the flag, the live DO pattern and the timeout to registers 0xCF to 0xD1: 13
            // bytes, 3 registers with 6 data bytes. The register 255 confirm follows with SetType
            // 10.
            byte by_Length = 0;
            byte by_FC = 0;
            byte[] S_FRAME = new byte[255];
            byte[] PROTOCOL = new byte[8];
            int iSVTimeout = 0;

            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            Thread.Sleep(500);

            if (!TCPSoc.bConnected)
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                if (cbSetDOSValue.Checked)
                    DP.DO_SafeValFlag[0] = 0x01;
                else
                    DP.DO_SafeValFlag[0] = 0x00;
                DP.DO_SafeValue[0] = DOValue[0];
                iSVTimeout = Convert.ToInt32(nDOSVTimeout.Value);
                Array.Clear(S_FRAME, 0, 255);
                by_Length = 13;
                by_FC = 16;
                PROTOCOL[0] = 0x00;
                PROTOCOL[1] = 0x00;
                PROTOCOL[2] = 0x00;
                PROTOCOL[3] = 0x00;
                PROTOCOL[4] = 0x00;
                PROTOCOL[5] = by_Length;

                S_FRAME[0] = DP.NetID[0];
                S_FRAME[1] = by_FC;
                S_FRAME[2] = 0x00;
                S_FRAME[3] = 0xCf;
                S_FRAME[4] = 0x00;
                S_FRAME[5] = Convert.ToByte((by_Length - 7) / 2);
                S_FRAME[6] = Convert.ToByte(by_Length - 7);
                S_FRAME[7] = 0x00; //High Byte
                S_FRAME[8] = DP.DO_SafeValFlag[0];
                S_FRAME[9] = 0x00;//High Byte
                S_FRAME[10] = DP.DO_SafeValue[0]; //Low Byte
                // Timeout in ms as a big-endian word: 5000 goes out as 13 88.
                S_FRAME[11] = Convert.ToByte((iSVTimeout >> 8) & 0xFF);
                S_FRAME[12] = Convert.ToByte(iSVTimeout & 0xFF);
                TCPSoc.SendBufer = new byte[6 + by_Length];
                Array.Copy(PROTOCOL, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(S_FRAME, 0, TCPSoc.SendBufer, 6, by_Length);
                try
                {
                    TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                }
                catch
                {
                    PutMeesageToLog("Config Safe Value Error !");
                    goto Skip;
                }
                GetRes();
                //Send confirm command
                Array.Clear(S_FRAME, 0, 255);
                by_Length = 9;
                by_FC = 16;
                PROTOCOL[0] = 0x00;
                PROTOCOL[1] = 0x00;
                PROTOCOL[2] = 0x00;
                PROTOCOL[3] = 0x00;
                PROTOCOL[4] = 0x00;
                PROTOCOL[5] = by_Length;

                S_FRAME[0] = DP.NetID[0];
                S_FRAME[1] = by_FC;
                S_FRAME[2] = 0x00;
                S_FRAME[3] = 0xFF;
                S_FRAME[4] = 0x00;
                S_FRAME[5] = Convert.ToByte((by_Length - 7) / 2);
                S_FRAME[6] = Convert.ToByte(by_Length - 7);
                S_FRAME[7] = 0x50;
                S_FRAME[8] = 0x48;
                TCPSoc.SendBufer = new byte[6 + by_Length];
                Array.Copy(PROTOCOL, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(S_FRAME, 0, TCPSoc.SendBufer, 6, by_Length);
                try
                {
                    TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                    this.SetType = 10;
                }
                catch
                {
                    goto Skip;
                }
                GetRes();
            }
        Skip:
            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }
        //--------------------------------

        //--------------------------------
        private void btnGetDOSValue_Click(object sender, EventArgs e)
        {
            // Reads registers 0xCF to 0xD1. Get_Type 4 routes the 6-byte reply to the DO Safe
            // Value branch of GetRes, which also updates the timeout spinner.
            byte by_Length = 0;
            byte by_FC = 0;
            byte[] S_FRAME = new byte[255];
            byte[] PROTOCOL = new byte[8];

            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            Thread.Sleep(500);

            if (!TCPSoc.bConnected)
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                Array.Clear(S_FRAME, 0, 255);

                by_Length = 6;
                by_FC = 3;
                PROTOCOL[0] = 0x00;
                PROTOCOL[1] = 0x00;
                PROTOCOL[2] = 0x00;
                PROTOCOL[3] = 0x00;
                PROTOCOL[4] = 0x00;
                PROTOCOL[5] = by_Length;

                S_FRAME[0] = DP.NetID[0];
                S_FRAME[1] = by_FC;
                S_FRAME[2] = 0x00;
                S_FRAME[3] = 0xCf;
                S_FRAME[4] = 0x00;
                S_FRAME[5] = 3;
                TCPSoc.SendBufer = new byte[6 + by_Length];
                Array.Copy(PROTOCOL, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(S_FRAME, 0, TCPSoc.SendBufer, 6, by_Length);
                try
                {
                    TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                    Get_Type = 4;
                }
                catch
                {
                    PutMeesageToLog("Get Safe Value Error !");
                    goto Skip;

                }
                GetRes();
            }
        Skip:
            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }
        //--------------------------------

        //--------------------------------
        private void btnSetAOType_Click(object sender, EventArgs e)
        {
            // Writes the selected AO type code to register 61 + SelectedAOCH, or to 61 and 62 with
            // Set All, then the register 255 confirm. SetType 6 makes the confirm echo update DP,
            // the labels and the spinner ranges.
            byte by_Length = 0;
            byte[] S_FRAME = new byte[255];
            byte[] PROTOCOL = new byte[8];
            ushort TxSuccess = 0;

            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            Thread.Sleep(500);
            Array.Clear(S_FRAME, 0, 255);
            if (!IschbxSetAOAll)
            {
                by_Length = 9;
                S_FRAME[0] = DP.NetID[0];
                S_FRAME[1] = (byte)ModbusProtocol.FC16;
                S_FRAME[2] = 0;
                // For channel 1 and code 50 the frame is the unit id, then 10 00 3E 00 01 02 00
                // 32.
                S_FRAME[3] = (byte)(61 + this.SelectedAOCH);
                S_FRAME[4] = 0;
                S_FRAME[5] = 1;
                S_FRAME[6] = 2;
                S_FRAME[7] = 0;
                S_FRAME[8] = m_AOSupportTypeCode[cbxAOTypeCode.SelectedIndex];
            }
            else
            {
                // Both AO type registers, 61 and 62: 2 registers, 4 data bytes, 7 + 4 = 11.
                by_Length = 11;
                S_FRAME[0] = DP.NetID[0];
                S_FRAME[1] = (byte)ModbusProtocol.FC16;
                S_FRAME[2] = 0;
                S_FRAME[3] = 61;
                S_FRAME[4] = 0;
                S_FRAME[5] = m_byAOTotalCh;
                S_FRAME[6] = 4;
                for (int i = 0; i < m_byAOTotalCh; i++)
                {
                    S_FRAME[7 + (i * 2)] = 0;
                    S_FRAME[8 + (i * 2)] = m_AOSupportTypeCode[cbxAOTypeCode.SelectedIndex];
                }
            }

            if (!TCPSoc.bConnected)
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                PROTOCOL[0] = 0x00;
                PROTOCOL[1] = 0x00;
                PROTOCOL[2] = 0x00;
                PROTOCOL[3] = 0x00;
                PROTOCOL[4] = 0x00;
                PROTOCOL[5] = by_Length;
                TCPSoc.SendBufer = new byte[6 + by_Length];
                Array.Copy(PROTOCOL, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(S_FRAME, 0, TCPSoc.SendBufer, 6, by_Length);

              
                try { TCPSoc.TcpSocket.Send(TCPSoc.SendBufer); TxSuccess = 1; }
                catch { TxSuccess = 0; }

                if (TxSuccess == 0)
                {
                    PutMeesageToLog("Configuration Error !");
                }
                else
                {
                    GetRes();
                    SetType = 6;
                    SendConfirmCMD(255, 0x504A);
                    GetRes();
                }
            }
            timerReqCmd.Start();
            timerReqCmd.Enabled = true;

        }
        //--------------------------------

        //--------------------------------
        private void labChCJCEnable_MouseDown(object sender, MouseEventArgs e)
        {
            // These handlers only retitle the AO group. Unlike upAOCh0_MouseDown, they do not move
            // cbxAOTypeCode.
            RefreshAOChSelectString("0");
        }
        //--------------------------------

        //--------------------------------
        private void label4_MouseDown(object sender, MouseEventArgs e)
        {
            RefreshAOChSelectString("0");
        }

        private void labAOCh0_MouseDown(object sender, MouseEventArgs e)
        {
            RefreshAOChSelectString("0");
        }
        //--------------------------------

        private void labAOCh1_MouseDown(object sender, MouseEventArgs e)
        {
            RefreshAOChSelectString("1");
        }



        //--------------------------------
        //AO value: decimal to hex
        private void AOValueConvertToHex(byte bType, decimal decimalVal, out ushort hexVal)
        {
            // Inverse of AOValueConvertToDec: turns an engineering value into the 16-bit word for
            // the given type. Unipolar types scale the span onto 0..65535, so 10 mA on type 48
            // gives 65535 × 10 / 20 = 32767.5, truncated to 32767 (0x7FFF). Unknown types return
            // 0.
            double fTemp = 0;
            hexVal = 0;

            fTemp = Convert.ToDouble(decimalVal);

            switch (bType)
            {

                case 48:
                    {
                        hexVal = (ushort)(65535 * fTemp / 20);
                        break;
                    }

                case 49:
                    {
                        // 4 mA maps to 0 and 20 mA to 65535. 12 mA gives 65535 × 8 / 16 = 32767.5,
                        // truncated to 32767.
                        hexVal = (ushort)(65535 * (fTemp - 4) / 16);
                        break;
                    }
                case 50:
                    {
                        hexVal = (ushort)(65535 * fTemp / 10);
                        break;
                    }

                case 51:
                    {
                        // Bipolar types shift by 32768 and pass through short, so the word is
                        // two's complement. 0 V gives 32767.5 − 32768 = −0.5, truncated to 0; +10
                        // V gives 32767 (0x7FFF) and −10 V gives −32768, which becomes 0x8000.
                        hexVal = (ushort)(short)(65535 * (fTemp + 10) / 20 - 32768);
                        break;
                    }

                case 52:
                    {
                        hexVal = (ushort)(65535 * fTemp / 5);
                        break;
                    }
                case 53:
                    {
                        hexVal = (ushort)(short)(65535 * (fTemp + 5) / 10 - 32768);
                        break;
                    }
            }
        }
        //--------------------------------

        //--------------------------------
        //AO value: hex to decimal
        private void AOValueConvertToDec(byte bType, ushort hexVal, out decimal decimalVal)
        {
            // Reverse mapping used for display. Unipolar words scale straight onto the span, and
            // bipolar words are read as signed first. The double result goes through
            // Convert.ToDecimal, so it carries more places than the spinners' two decimals show.
            // Unknown types give 0.
            double fTemp = 0;
            short iTemp = 0;

            decimalVal = 0;
            switch (bType)
            {
                case 48:
                    {
                        fTemp = (20 * (hexVal & 0xFFFF)) / 65535d;
                        break;
                    }

                case 49:
                    {
                        fTemp = (16 * (hexVal & 0xFFFF)) / 65535d + 4;
                        break;
                    }
                case 50:
                    {
                        fTemp = (10 * (hexVal & 0xFFFF)) / 65535d;
                        break;
                    }

                case 51:
                    {
                        iTemp = (short)(hexVal & 0xFFFF);
                        // For type 51, 0x8000 is −32768 as a short and gives −10 V, and 0x7FFF
                        // gives +10 V.
                        fTemp = (20 * (iTemp + 32768)) / 65535d - 10;
                        break;
                    }

                case 52:
                    {
                        fTemp = (5 * (hexVal & 0xFFFF)) / 65535d;
                        break;
                    }
                case 53:
                    {
                        iTemp = (short)(hexVal & 0xFFFF);
                        // For type 53, 0xC000 is −16384, giving 10 × 16384 / 65535 − 5 ≈ −2.5 V.
                        fTemp = (10 * (iTemp + 32768)) / 65535d - 5;
                        break;
                    }
            }
            decimalVal = Convert.ToDecimal(fTemp);
        }
        //--------------------------------

        //--------------------------------
        private void SetAOValueToModbus(byte ch, ushort hexVal)
        {
            // Writes one AO word to holding register ch (0 or 1) with FC16, high byte first. The
            // echo is not read here and is left for a later GetRes. Each call pauses polling and
            // sleeps 500 ms, so a tick that writes both channels blocks the UI for about a second.
            byte by_Length = 0;
            byte by_FC = 0;
            byte[] S_FRAME = new byte[255];
            byte[] PROTOCOL = new byte[8];
            byte AOCH = ch;
            byte NumOfCH = 1;

            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            Thread.Sleep(500);

            if (!TCPSoc.bConnected)
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                Array.Clear(S_FRAME, 0, 255);
                by_Length = 9;
                by_FC = 16;
                PROTOCOL[0] = 0x00;
                PROTOCOL[1] = 0x00;
                PROTOCOL[2] = 0x00;
                PROTOCOL[3] = 0x00;
                PROTOCOL[4] = 0x00;
                PROTOCOL[5] = by_Length;

                S_FRAME[0] = DP.NetID[0];
                S_FRAME[1] = by_FC;
                S_FRAME[2] = 0x00;
                S_FRAME[3] = AOCH;
                S_FRAME[4] = 0x00;
                S_FRAME[5] = NumOfCH;
                S_FRAME[6] = (byte)(NumOfCH * 2);
                S_FRAME[7] = (byte)((hexVal >> 8) & 0xFF); //High Byte
                S_FRAME[8] = (byte)(hexVal & 0xFF); //Low Byte
                TCPSoc.SendBufer = new byte[6 + by_Length];
                Array.Copy(PROTOCOL, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(S_FRAME, 0, TCPSoc.SendBufer, 6, by_Length);
                try
                {
                    TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                }
                catch
                {
                    PutMeesageToLog("Analog Output Error !");
                }
            }
            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }
        //--------------------------------

        //--------------------------------
        private void timerSetAO_Tick(object sender, EventArgs e)
        {
            // Every 2 s, once the first AO value reply has enabled it, sends each channel whose
            // active spinner differs from the value last sent, recording the new value first. The
            // active spinner is hex or engineering, as Show hex selects. Engineering values are
            // converted with the channel's current type code. While AOStatus is visible the
            // spinners hold a read-back, so nothing is sent.
            byte i = 0;
            ushort hexVal = 0;

            if (this.AOStatus.Visible)
            {
                return;
            }
            for (i = 0; i < m_byAOTotalCh; i++)
            {
                switch (i)
                {
                    case 0:
                        if (IsShowHex)
                        {
                            if (this.SetTmpAOValueHex[i] != this.upAOCh0hex.Value)
                            {
                                SetTmpAOValueHex[i] = this.upAOCh0hex.Value;
                                // The hex spinner's decimal is cast straight to ushort; its range
                                // is 0..65535.
                                SetAOValueToModbus(i, (ushort)SetTmpAOValueHex[i]);
                            }
                        }
                        else
                        {
                            if (SetTmpAOValue[i] != this.upAOCh0.Value)
                            {
                                SetTmpAOValue[i] = this.upAOCh0.Value;
                                AOValueConvertToHex(DP.AO_CH_TypeCode[i], SetTmpAOValue[i], out hexVal);
                                SetAOValueToModbus(i, hexVal);
                            }
                        }
                        break;
                    case 1:
                        if (IsShowHex)
                        {
                            if (SetTmpAOValueHex[i] != this.upAOCh1hex.Value)
                            {
                                SetTmpAOValueHex[i] = this.upAOCh1hex.Value;
                                SetAOValueToModbus(i, (ushort)SetTmpAOValueHex[i]);
                            }
                        }
                        else
                        {
                            if (SetTmpAOValue[i] != this.upAOCh1.Value)
                            {
                                SetTmpAOValue[i] = this.upAOCh1.Value;
                                AOValueConvertToHex(DP.AO_CH_TypeCode[i], SetTmpAOValue[i], out hexVal);
                                SetAOValueToModbus(i, hexVal);
                            }
                        }
                        break;
                }
            }
        }
        //--------------------------------

        //--------------------------------
        private Byte ConvertToByte(BitArray bits)
        {
            // BitArray.CopyTo packs element 0 into the least significant bit, so { true, false,
            // ... } gives 1, { false, true, ... } gives 2, and both set give 3. Any length other
            // than 8 throws.
            if (bits.Count != 8)
            {
                throw new ArgumentException("bits");
            }
            byte[] bytes = new byte[1];
            bits.CopyTo(bytes, 0);
            return bytes[0];
        }
        //--------------------------------

        //--------------------------------
        private void btnSetAOPOValue_Click(object sender, EventArgs e)
        {
            // Writes registers 0x0109 to 0x010B: the enable bits from the two Ch boxes, then both
            // AO words from the spinners of the active mode, hex as typed or engineering converted
            // per type. The frame is 13 bytes, 3 registers with 6 data bytes. The confirm write
            // follows with SetType 7, as in the DO handlers.
            byte by_Length = 0;
            byte by_FC = 0;
            byte[] S_FRAME = new byte[255];
            byte[] PROTOCOL = new byte[8];
            ushort[] AOValueHex = new ushort[2];
            byte bChEnable;
            bool[] boTemp = { cbSetPO0Value.Checked, cbSetPO1Value.Checked, false, false, false, false, false, false };
            bChEnable = ConvertToByte(new BitArray(boTemp));

            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            Thread.Sleep(500);

            if (!TCPSoc.bConnected)
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                if (IsShowHex)
                {
                    AOValueHex[0] = (ushort)upAOCh0hex.Value;
                    AOValueHex[1] = (ushort)upAOCh1hex.Value;

                }
                else
                {
                    AOValueConvertToHex(DP.AO_CH_TypeCode[0], upAOCh0.Value, out AOValueHex[0]);
                    AOValueConvertToHex(DP.AO_CH_TypeCode[1], upAOCh1.Value, out AOValueHex[1]);
                }

                Array.Clear(S_FRAME, 0, 255);
                by_Length = 13;
                by_FC = 16;
                PROTOCOL[0] = 0x00;
                PROTOCOL[1] = 0x00;
                PROTOCOL[2] = 0x00;
                PROTOCOL[3] = 0x00;
                PROTOCOL[4] = 0x00;
                PROTOCOL[5] = by_Length;

                S_FRAME[0] = DP.NetID[0];
                S_FRAME[1] = by_FC;
                S_FRAME[2] = 0x01;
                S_FRAME[3] = 0x09;
                S_FRAME[4] = 0x00;
                S_FRAME[5] = Convert.ToByte((by_Length - 7) / 2);
                S_FRAME[6] = Convert.ToByte(by_Length - 7);
                S_FRAME[7] = 0x00; //High Byte
                // Low byte of the flags register: with only Ch1 enabled this is 2, and the
                // register reads 00 02.
                S_FRAME[8] = bChEnable;
                S_FRAME[9] = (byte)((AOValueHex[0] >> 8) & 0xFF);
                S_FRAME[10] = (byte)(AOValueHex[0] & 0xFF);
                S_FRAME[11] = (byte)((AOValueHex[1] >> 8) & 0xFF);
                S_FRAME[12] = (byte)(AOValueHex[1] & 0xFF);
                TCPSoc.SendBufer = new byte[6 + by_Length];
                Array.Copy(PROTOCOL, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(S_FRAME, 0, TCPSoc.SendBufer, 6, by_Length);
                try
                {
                    TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                }
                catch
                {
                    PutMeesageToLog("Config AO Power On Value Error !");
                    goto Skip;
                }
                GetRes();
                //Send confirm command
                Array.Clear(S_FRAME, 0, 255);
                by_Length = 9;
                by_FC = 16;
                PROTOCOL[0] = 0x00;
                PROTOCOL[1] = 0x00;
                PROTOCOL[2] = 0x00;
                PROTOCOL[3] = 0x00;
                PROTOCOL[4] = 0x00;
                PROTOCOL[5] = by_Length;

                S_FRAME[0] = DP.NetID[0];
                S_FRAME[1] = by_FC;
                S_FRAME[2] = 0x00;
                S_FRAME[3] = 0xFF;
                S_FRAME[4] = 0x00;
                S_FRAME[5] = Convert.ToByte((by_Length - 7) / 2);
                S_FRAME[6] = Convert.ToByte(by_Length - 7);
                S_FRAME[7] = 0x50;
                S_FRAME[8] = 0x48;
                TCPSoc.SendBufer = new byte[6 + by_Length];
                Array.Copy(PROTOCOL, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(S_FRAME, 0, TCPSoc.SendBufer, 6, by_Length);
                try
                {
                    TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                    this.SetType = 7;
                }
                catch
                {
                    goto Skip;
                }
                GetRes();
            }
        Skip:
            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }
        //--------------------------------

        //--------------------------------
        private void btnSetAOSValue_Click(object sender, EventArgs e)
        {
            // Same as the power-on write, but to registers 0x0105 to 0x0108 with the timeout
            // inserted after the flags: 15 bytes, 4 registers, 8 data bytes. SetType 8 labels the
            // confirm echo.
            byte by_Length = 0;
            byte by_FC = 0;
            byte[] S_FRAME = new byte[255];
            byte[] PROTOCOL = new byte[8];
            ushort[] AOValueHex = new ushort[2];
            int iSVTimeout = 0;
            byte bChEnable;
            bool[] boTemp = { cbSetS0Value.Checked, cbSetS1Value.Checked, false, false, false, false, false, false };
            bChEnable = ConvertToByte(new BitArray(boTemp));

            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            Thread.Sleep(500);

            if (!TCPSoc.bConnected)
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                if (IsShowHex)
                {
                    AOValueHex[0] = (ushort)upAOCh0hex.Value;
                    AOValueHex[1] = (ushort)upAOCh1hex.Value;

                }
                else
                {
                    AOValueConvertToHex(DP.AO_CH_TypeCode[0], upAOCh0.Value, out AOValueHex[0]);
                    AOValueConvertToHex(DP.AO_CH_TypeCode[1], upAOCh1.Value, out AOValueHex[1]);
                }

                iSVTimeout = Convert.ToInt32(nAOSVTimeout.Value);
                Array.Clear(S_FRAME, 0, 255);
                by_Length = 15;
                by_FC = 16;
                PROTOCOL[0] = 0x00;
                PROTOCOL[1] = 0x00;
                PROTOCOL[2] = 0x00;
                PROTOCOL[3] = 0x00;
                PROTOCOL[4] = 0x00;
                PROTOCOL[5] = by_Length;

                S_FRAME[0] = DP.NetID[0];
                S_FRAME[1] = by_FC;
                S_FRAME[2] = 0x01;
                S_FRAME[3] = 0x05;
                S_FRAME[4] = 0x00;
                S_FRAME[5] = Convert.ToByte((by_Length - 7) / 2);
                S_FRAME[6] = Convert.ToByte(by_Length - 7);
                S_FRAME[7] = 0x00; //High Byte
                S_FRAME[8] = bChEnable;
                // For a 5000 ms timeout with both channels enabled, the data starts 00 03 13 88,
                // followed by the two words.
                S_FRAME[9] = Convert.ToByte((iSVTimeout >> 8) & 0xFF);
                S_FRAME[10] = Convert.ToByte(iSVTimeout & 0xFF);
                S_FRAME[11] = (byte)((AOValueHex[0] >> 8) & 0xFF);
                S_FRAME[12] = (byte)(AOValueHex[0] & 0xFF);
                S_FRAME[13] = (byte)((AOValueHex[1] >> 8) & 0xFF);
                S_FRAME[14] = (byte)(AOValueHex[1] & 0xFF);
                TCPSoc.SendBufer = new byte[6 + by_Length];
                Array.Copy(PROTOCOL, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(S_FRAME, 0, TCPSoc.SendBufer, 6, by_Length);
                try
                {
                    TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                }
                catch
                {
                    PutMeesageToLog("Config AO Safe Value Error !");
                    goto Skip;
                }
                GetRes();
                //Send confirm command
                Array.Clear(S_FRAME, 0, 255);
                by_Length = 9;
                by_FC = 16;
                PROTOCOL[0] = 0x00;
                PROTOCOL[1] = 0x00;
                PROTOCOL[2] = 0x00;
                PROTOCOL[3] = 0x00;
                PROTOCOL[4] = 0x00;
                PROTOCOL[5] = by_Length;

                S_FRAME[0] = DP.NetID[0];
                S_FRAME[1] = by_FC;
                S_FRAME[2] = 0x00;
                S_FRAME[3] = 0xFF;
                S_FRAME[4] = 0x00;
                S_FRAME[5] = Convert.ToByte((by_Length - 7) / 2);
                S_FRAME[6] = Convert.ToByte(by_Length - 7);
                S_FRAME[7] = 0x50;
                S_FRAME[8] = 0x48;
                TCPSoc.SendBufer = new byte[6 + by_Length];
                Array.Copy(PROTOCOL, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(S_FRAME, 0, TCPSoc.SendBufer, 6, by_Length);
                try
                {
                    TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                    this.SetType = 8;
                }
                catch
                {
                    goto Skip;
                }
                GetRes();
            }
        Skip:
            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }
        //--------------------------------

        //--------------------------------
        private void btnGetPOValue_Click(object sender, EventArgs e)
        {
            // Saves the current engineering spinner values as words in TmpPAOValue, in either
            // mode, then reads registers 0x0109 to 0x010B. GetRes shows the stored values in red
            // for one reset interval, and timerDOFlagReset then puts the saved words back.
            byte by_Length = 0;
            byte by_FC = 0;
            byte[] S_FRAME = new byte[255];
            byte[] PROTOCOL = new byte[8];

            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            Thread.Sleep(500);

            if (!TCPSoc.bConnected)
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                // Captured before the read, because the read-back branch overwrites the spinners
                // with the stored values.
                AOValueConvertToHex(DP.AO_CH_TypeCode[0], upAOCh0.Value, out TmpPAOValue[0]);
                AOValueConvertToHex(DP.AO_CH_TypeCode[1], upAOCh1.Value, out TmpPAOValue[1]);

                Array.Clear(S_FRAME, 0, 255);

                by_Length = 6;
                by_FC = 3;
                PROTOCOL[0] = 0x00;
                PROTOCOL[1] = 0x00;
                PROTOCOL[2] = 0x00;
                PROTOCOL[3] = 0x00;
                PROTOCOL[4] = 0x00;
                PROTOCOL[5] = by_Length;

                S_FRAME[0] = DP.NetID[0];
                S_FRAME[1] = by_FC;
                S_FRAME[2] = 0x01;
                S_FRAME[3] = 0x09;
                S_FRAME[4] = 0x00;
                S_FRAME[5] = 0x03;
                TCPSoc.SendBufer = new byte[6 + by_Length];
                Array.Copy(PROTOCOL, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(S_FRAME, 0, TCPSoc.SendBufer, 6, by_Length);
                try
                {
                    // Get_Type is set before the send, so a reply cannot arrive before the parser
                    // is armed. A failed send clears it again, so the next FC3 reply is not diverted.
                    Get_Type = 1;
                    TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                }
                catch
                {
                    Get_Type = 0;
                    PutMeesageToLog("Get AO Power On Value Error !");
                    goto Skip;
                }
                GetRes();
            }
        Skip:
            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }
        //--------------------------------

        //--------------------------------
        private void btnGetSValue_Click(object sender, EventArgs e)
        {
            // Same for the Safe Value block: four registers from 0x0105, captured into
            // TmpSAOValue. Get_Type 2 is set only once the send has succeeded.
            byte by_Length = 0;
            byte by_FC = 0;
            byte[] S_FRAME = new byte[255];
            byte[] PROTOCOL = new byte[8];

            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            Thread.Sleep(500);

            if (!TCPSoc.bConnected)
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                AOValueConvertToHex(DP.AO_CH_TypeCode[0], upAOCh0.Value, out TmpSAOValue[0]);
                AOValueConvertToHex(DP.AO_CH_TypeCode[1], upAOCh1.Value, out TmpSAOValue[1]);

                Array.Clear(S_FRAME, 0, 255);

                by_Length = 6;
                by_FC = 3;
                PROTOCOL[0] = 0x00;
                PROTOCOL[1] = 0x00;
                PROTOCOL[2] = 0x00;
                PROTOCOL[3] = 0x00;
                PROTOCOL[4] = 0x00;
                PROTOCOL[5] = by_Length;

                S_FRAME[0] = DP.NetID[0];
                S_FRAME[1] = by_FC;
                S_FRAME[2] = 0x01;
                S_FRAME[3] = 0x05;
                S_FRAME[4] = 0x00;
                S_FRAME[5] = 0x04;
                TCPSoc.SendBufer = new byte[6 + by_Length];
                Array.Copy(PROTOCOL, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(S_FRAME, 0, TCPSoc.SendBufer, 6, by_Length);
                try
                {
                    TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                    Get_Type = 2;
                }
                catch
                {
                    PutMeesageToLog("Get AO Safe Value Error !");
                    goto Skip;
                }
                GetRes();
            }
        Skip:
            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }
        //--------------------------------

        //---------------------------------
        private void chbxShowHex_CheckedChanged(object sender, EventArgs e)
        {
            // Swaps which spinner pair is visible and enabled. RefreshAOValue keeps filling both
            // pairs. timerSetAO and the value writers read whichever pair IsShowHex selects, so
            // the first tick after a switch compares that pair against its own last-sent entries.
            // The AI Value column also switches between raw hex and scaled values on the next
            // refresh.
            if (IsShowHex)
            {
                upAOCh0hex.Visible = true;
                upAOCh0hex.Enabled = true;
                upAOCh1hex.Visible = true;
                upAOCh1hex.Enabled = true;
                Hex_label0.Visible = true;
                Hex_label1.Visible = true;
                upAOCh0.Visible = false;
                upAOCh0.Enabled = false;
                upAOCh1.Visible = false;
                upAOCh1.Enabled = false;
            }
            else
            {
                upAOCh0hex.Visible = false;
                upAOCh0hex.Enabled = false;
                upAOCh1hex.Visible = false;
                upAOCh1hex.Enabled = false;
                Hex_label0.Visible = false;
                Hex_label1.Visible = false;
                upAOCh0.Visible = true;
                upAOCh0.Enabled = true;
                upAOCh1.Visible = true;
                upAOCh1.Enabled = true;
            }
        }

        /// <summary>
        /// ExitGetResLoop is set first, so any GetRes reached during shutdown returns without
        /// reading. The socket and thread teardown that FormClosed also does follows. Close then
        /// raises FormClosed, which finds bConnected already false and skips the socket part.
        /// </summary>
        private void btn_Exit_Click(object sender, EventArgs e)
        {
            this.ExitGetResLoop = 1;
            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;

            if (TCPSoc.bConnected)
            {
                try
                {
                    TCPSoc.TcpSocket.Shutdown(System.Net.Sockets.SocketShutdown.Both);
                    TCPSoc.TcpSocket.Disconnect(false);
                    TCPSoc.TcpSocket.Close();
                    TCPSoc.bConnected = false;
                }
                catch
                {
                    TCPSoc.bConnected = false;
                }
            }

            if ((Thread_CntToTCP != null) && (Thread_CntToTCP.IsAlive))
            {
                Thread_CntToTCP.Abort();
            }

            this.Close();
        }

        /// <summary>
        /// A hidden 8 by 8 px switch for the Tx and Rx trace that GetRes writes to the log.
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
        //---------------------------------
    }
}
