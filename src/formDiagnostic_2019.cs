/*
 * Shows a live diagnostic view of a ten-channel analog input device over Modbus TCP through a
 * shared TCPSocket, and writes the device's configuration registers. A Windows Forms timer drives
 * polling: until parameters have been parsed each tick reads registers 50 to 77 with function 3,
 * after that it reads registers 0 to 11 with function 4, and GetRes blocks for each reply and
 * parses it into DP and the private byte arrays. A second timer turns those arrays into list view
 * text, while two background threads keep the socket connected and push the CJC temperature to its
 * text box. Each write handler stops polling, sends a function 16 write, reads its reply, then
 * writes 20554 to register 0xFF and reads that reply, and SetType tells GetRes which cached
 * settings to update when the second reply arrives. More than 20 failed sends or receives clear
 * the connected flag, which hands control back to the reconnect thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


using System.Net.Sockets;
using System.Threading;

namespace WF2KUtility
{
    public partial class formDiagnostic_2019 : Form
    {
        #region variable
        /// <summary>
        /// Channel count that sizes every per-channel array here and bounds each channel loop; it
        /// is static so the field initializers below can use it.
        /// </summary>
        static byte m_byAITotalCh = 10;
        /// <summary>
        /// Column headers of the overview list; the MainForm column indexes passed to
        /// UpdateDataListView address subitems of rows built under these headers.
        /// </summary>
        private readonly string[] DataAreaColumnNames = { "Ch", "Type", "Value", "Ch Status" };

        /// <summary>
        /// Image indexes in imgLEDList, in the order of its LedB, LedR, LedY and LedG keys;
        /// DisplayRSSI uses the raw numbers rather than these names.
        /// </summary>
        public enum ImgList
        {
            LED_Black = 0,
            LED_Red = 1,
            LED_Yellow = 2,
            LED_Green = 3,
        }

        /// <summary>
        /// Per-channel enable flags, rebuilt on each value refresh from the two bytes of
        /// DP.AI_CH_Enable.
        /// </summary>
        private bool[] m_byAIChEnable = new bool[m_byAITotalCh];

        private NetworkConfig Diagnostic_NetworkConfig;

        /// <summary>
        /// Type codes in the same order as the entries of cbxTypeCode, so a combo index maps to the
        /// code to write; RefreshType binary-searches it, which works because Load fills it in
        /// ascending order.
        /// </summary>
        private byte[] m_bySupportTypeCode = null;

        /// <summary>
        /// Gives the display name of a type code through its indexer.
        /// </summary>
        private LANNOTRA_TypeCodeString m_TypeCodeStringTable = null;
        /// <summary>
        /// Column writer used by the refresh code and GetRes; Load points it at
        /// DataListView_ThreadUpdate.
        /// </summary>
        public DataListViewCallback UpdateDataListView;
        /// <summary>
        /// Per-channel type codes as last read from or confirmed to the device; Load starts every
        /// channel at 8.
        /// </summary>
        private byte[] m_byAIChTypeCode = null;

        /// <summary>
        /// False until a parameter block reply is parsed; while false each poll requests parameters
        /// instead of values.
        /// </summary>
        private bool bFirstReadPar = false;

        /// <summary>
        /// Latest raw reading per channel, high byte at index 0 and low byte at index 1, filled
        /// from function 4 replies.
        /// </summary>
        private byte[,] AI_Value;
        /// <summary>
        /// CJC register from the function 4 reply, high byte first.
        /// </summary>
        private byte[] CJC_Value;
        /// <summary>
        /// Break status register, high byte at index 0 (bits for channels 8 and 9) and low byte at
        /// index 1 (bits for channels 0 to 7).
        /// </summary>
        private byte[] BK_Value;
        /// <summary>
        /// Scaled channel CJC offset last sent, kept so GetRes can copy it into DP.AI_CH_TC_OFS
        /// when the confirm reply arrives.
        /// </summary>
        private int iCJCCHOffset;
        /// <summary>
        /// Type names per channel for the list's type column, rewritten by parameter replies and by
        /// confirmed type writes.
        /// </summary>
        private string[] szType = new string[m_byAITotalCh];
        
        /// <summary>
        /// Signature ThreadUI uses to re-enter itself on the UI thread.
        /// </summary>
        private delegate void UICallBack(string myStr, Control ctl);
        public delegate void DataListViewCallback(int idxColumn, string[] strVal);

           
        /// <summary>
        /// Background threads started in Load and aborted when the form closes or Exit is pressed.
        /// </summary>
        private Thread Thread_CJC;
        private Thread Thread_CntToTCP;
           
        
        /// <summary>
        /// Row index of the channel chosen in the list, used as the register offset for
        /// single-channel writes; 0 until a row is selected.
        /// </summary>
        private byte SelectedCH;
        /// <summary>
        /// Counts failed sends and receives; past 20 the connection is marked lost and the count
        /// restarts. Only a good value reply resets it otherwise.
        /// </summary>
        private byte ReadERIndex;
        /// <summary>
        /// Kind of write waiting for its confirm reply: 1 type, 2 channel CJC offset, 3 device
        /// setting, 4 CJC enable, 5 CJC offset, 0 none.
        /// </summary>
        private byte SetType;
        /// <summary>
        /// Set to 1 by the Exit button so that GetRes makes no further reads.
        /// </summary>
        private byte ExitGetResLoop;
        /// <summary>
        /// Request and reply counters, logged on each GetRes call while ShowCnt is 1.
        /// </summary>
        private long TxCnt;
        private long RxCnt;
        /// <summary>
        /// Toggled between 0 and 1 by double-clicking label_ShowCnt.
        /// </summary>
        private byte ShowCnt;
        private string _ipAddress = null;
        /// <summary>
        /// Device parameters shared with the caller and with NetworkConfig; GetRes fills them from
        /// replies.
        /// </summary>
        DevicePar DP = null;
        TCPSocket TCPSoc = null;
        PublicFun PubFun = null;
        /// <summary>
        /// Signal indicator images created in Load; the array has four slots but only the first
        /// three are filled and used.
        /// </summary>
        public PictureBox[] RSSI;

        #endregion

        #region Control
        /// <summary>
        /// Whether type and channel offset writes go to all ten channels rather than the selected
        /// one; GetRes reads it again when applying a confirmed write.
        /// </summary>
        private bool IschbxSetAll
        {
            get
            {
                return chbxSetAll.Checked;
            }
        }

        private bool IsShowHex
        {
            get
            {
                return chbxShowHex.Checked;
            }
        }

        private bool IsEnableCJC
        {
            get
            {
                return chbxCJCOffsetEnable.Checked;
            }
        }

        /// <summary>
        /// Tests one bit, counting from 0 at the least significant end; for example GetBit(0x05, 2)
        /// is true and GetBit(0x05, 1) is false.
        /// </summary>
        private static bool GetBit(byte b, int bitNumber)
        {
            return (b & (1 << bitNumber)) != 0;
        }

        /// <summary>
        /// Rebuilds the type, value and status columns for all channels from the last parsed reply,
        /// then resizes the columns. It runs on the UI thread from timerRefreshAIValue, reads only
        /// the buffers GetRes fills and sends nothing itself.
        /// </summary>
        private void RefreshAIValue()
        {
            string[] szChValue = new string[m_byAITotalCh];
            string[] szChStatus = new string[m_byAITotalCh];
            uint[] FormatValue = new uint[m_byAITotalCh];
            float[] EGValue = new float[m_byAITotalCh];
            byte[] B = new byte[2];
           
            // The hex and engineering branches build status text and enable flags the same way and
            // differ only in how the value text is made.
            if (IsShowHex)
            {
                for (int i = 0; i < m_byAITotalCh; i++)
                {
                    if (TCPSoc.bConnected)
                    {
                        // A break status is shown only when the device reports wire detection as
                        // 1; otherwise the column shows N/A.
                        if (DP.AI_BRK_DET[0] == 1)
                        {
                            // Channels 0 to 7 map to bits of the low byte; channels 8 and 9 use
                            // bits 0 and 1 of the high byte, so channel 9 is GetBit(BK_Value[0],
                            // 1).
                            if (i < 8)
                            {
                                if (GetBit(BK_Value[1], i))
                                    szChStatus[i] = "Break";
                                else
                                    szChStatus[i] = "Good";
                            }
                            else
                            {
                                if (GetBit(BK_Value[0], i - 8))
                                    szChStatus[i] = "Break";
                                else
                                    szChStatus[i] = "Good";
                            }
                        }
                        else
                        {
                            szChStatus[i] = "N/A";
                        }
                    }
                    else
                    {
                        // Five asterisks mark that no live data is shown while disconnected.
                        szChStatus[i] = "*****";
                    }

                    // Same bit layout as the break status: low byte for channels 0 to 7, high byte
                    // for 8 and 9.
                    if (i < 8)
                    { 
                            m_byAIChEnable[i] = GetBit(DP.AI_CH_Enable[1], i);
                    }
                    else
                    {
                            m_byAIChEnable[i] = GetBit(DP.AI_CH_Enable[0], i-8);
                    }

                    

                    // Joins the two raw bytes as an unsigned 16-bit number: bytes 0x01 and 0x2C
                    // give 300, shown as 0x12C. The hex text has no leading zeros, and a negative
                    // reading appears in two's complement form, for example 0xFF38.
                    FormatValue[i] = Convert.ToUInt32(AI_Value[i, 0] << 8) + AI_Value[i, 1];
                    if (TCPSoc.bConnected)
                    {
                        szChValue[i] = "0x" + string.Format("{0:X}", FormatValue[i]);
                    }
                    else
                    {
                        szChValue[i] = "*****";
                    }
                    
                }
                // The type column is resent on every refresh, so type names changed by GetRes show
                // within one refresh period.
                UpdateDataListView(MainForm.IDX_COLUMN_TYPE, szType);
                UpdateDataListView(MainForm.IDX_COLUMN_VALUE, szChValue);
                UpdateDataListView(MainForm.IDX_COLUMN_CH_STATUS, szChStatus);       
            }
            else
            {
                for (int i = 0; i < m_byAITotalCh; i++)
                {
                    if (TCPSoc.bConnected)
                    {
                        if (DP.AI_BRK_DET[0] == 1)
                        {
                            if (i < 8)
                            {
                                if (GetBit(BK_Value[1], i))
                                    szChStatus[i] = "Break";
                                else
                                    szChStatus[i] = "Good";
                            }
                            else
                            {
                                if (GetBit(BK_Value[0], i - 8))
                                    szChStatus[i] = "Break";
                                else
                                    szChStatus[i] = "Good";
                            }
                        }
                        else
                        {
                            szChStatus[i] = "N/A";
                        }
                    }
                    else
                    {
                        szChStatus[i] = "*****";
                    }
                    if (i < 8)
                    {
                        m_byAIChEnable[i] = GetBit(DP.AI_CH_Enable[1], i);
                    }
                    else
                    {
                        m_byAIChEnable[i] = GetBit(DP.AI_CH_Enable[0], i - 8);
                    }

                     //Get the value

                    B[0] = AI_Value[i, 1];
                    // The bytes go to BAToInt16 low byte first, the reverse of AI_Value's order
                    // and the same order used for the CJC offsets elsewhere.
                    B[1] = AI_Value[i, 0];
                    // The engineering value is the signed reading divided by 10 and then scaled by
                    // the coefficient for the channel's type code: a raw 0x00FA is 250, so 25.0
                    // times the coefficient, shown with four decimals.
                    EGValue[i] = (float)Convert.ToDecimal(PubFun.BAToInt16(B, 0) / 10f) * (float)PubFun.ADC_ENG_FORMAT_COEF[DP.AI_CH_TypeCode[i]];
                    if (TCPSoc.bConnected)
                    {
                        szChValue[i] = EGValue[i].ToString("0.0000");
                    }
                    else
                    {
                        szChValue[i] = "*****";
                    }
                   
                }
                UpdateDataListView(MainForm.IDX_COLUMN_TYPE, szType);
                UpdateDataListView(MainForm.IDX_COLUMN_VALUE, szChValue);
                UpdateDataListView(MainForm.IDX_COLUMN_CH_STATUS, szChStatus);
            }

            // Columns whose cells are blank in every row collapse to zero width; the rest size to
            // fit.
            AdjustListViewColumns();
        }

        #endregion

        /// <summary>
        /// Builds only the controls; DP, TCPSoc and the address stay null.
        /// </summary>
        public formDiagnostic_2019()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor for a live device: it takes the address, the shared parameter object and the
        /// shared socket wrapper that every request and reply here goes through. The control box is
        /// hidden, so the window closes through the Exit button.
        /// </summary>
        public formDiagnostic_2019(string ip, DevicePar DP, TCPSocket TCPSoc)
        {
            InitializeComponent();
            this.ControlBox = false;

            this._ipAddress = ip;

            this.DP = DP;
            this.TCPSoc = TCPSoc;
        }

        #region Helper

        /// <summary>
        /// Replaces all columns with one header per name, then sizes them; Clear also removes rows,
        /// so rows must be added after this call.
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

        /// <summary>
        /// Refills a combo box inside one update and selects the first entry when there is one; an
        /// empty list leaves no selection.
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
        /// Loads the names into cbxTypeCode and keeps a copy of the codes, index for index, so
        /// SelectedIndex can be turned back into a code when writing.
        /// </summary>
        public void SetTypeComboBox(string[] szType, byte[] byCode)
        {
            SetComboBox(cbxTypeCode, szType);
            m_bySupportTypeCode = new byte[byCode.Length];
            Array.Copy(byCode, m_bySupportTypeCode, byCode.Length);
        }


        /// <summary>
        /// The first column and any column with a non-blank cell get width -2, which Windows Forms
        /// treats as size to fit contents and header; a column blank in every row gets 0 and
        /// disappears. With no rows, every column but the first is hidden.
        /// </summary>
        private static void AdjustListViewColumns(ref ListView listView)
        {
            listView.BeginUpdate();

            // Change columns to 'auto resize style'.
            for (int i = 0; i < listView.Columns.Count; i++)
            {
                if (i == 0)
                {
                    listView.Columns[i].Width = -2;
                }
                else
                {
                    bool bAllBlank = true;
                    foreach (ListViewItem item in listView.Items)
                    {
                        if (item.SubItems[i].Text != "")
                        {
                            bAllBlank = false;
                            listView.Columns[i].Width = -2;
                            break;
                        }
                    }
                    if (bAllBlank)
                    {
                        listView.Columns[i].Width = 0;
                    }
                }
            }
            listView.EndUpdate();
        }

        /// <summary>
        /// Applies the column sizing to the channel overview list.
        /// </summary>
        public void AdjustListViewColumns()
        {
            AdjustListViewColumns(ref lvChOverview);
        }



      
        #endregion

        /// <summary>
        /// Prepares buffers, controls and list rows, then starts both background threads; the
        /// buffers must exist before the first refresh tick or thread pass reads them.
        /// </summary>
        private void formDiagnostic_2019_Load(object sender, EventArgs e)
        {
            byte i = 0;
            // Number of type codes offered in the type combo.
            byte byTypeCodeCount = 18;
            m_TypeCodeStringTable = new LANNOTRA_TypeCodeString();
            m_byAIChTypeCode = new byte[m_byAITotalCh];
            RSSI = new PictureBox[4] ;
           
            PubFun = new PublicFun();

            AI_Value = new byte[m_byAITotalCh, 2];
            CJC_Value = new byte[2];
            BK_Value = new byte[2];


            // Creates three indicator images in the Display Setting group, 30 pixels apart
            // starting at x 146, each first showing the black image.
            for (byte j = 0; j < 3; j++)
            {
                RSSI[j]= new PictureBox();
                RSSI[j].Image = imgLEDList.Images[0];
                RSSI[j].Location = new Point(146 + 30 * j, 45);
                RSSI[j].Size = new Size(24, 24);
                RSSI[j].Tag = j;
                RSSI[j].BringToFront();
                groupBox1.Controls.Add(RSSI[j]);
            }
            



            // Every channel starts as type 8 until the first parameter reply replaces it.
            for (i = 0; i < m_byAITotalCh; i++)
            {
                m_byAIChTypeCode[i] = 8;
            }


            #region Data ListView
            // Columns are set before rows are added, because SetListViewColumns clears the list.
            SetListViewColumns(ref lvChOverview, DataAreaColumnNames);
            byte[] supportType = new byte[byTypeCodeCount];
            string[] supportTypeName = new string[byTypeCodeCount];

            #region Get 18 types code from LANNOTRA_TypeCode
            // Builds the ascending code list 0 to 6, 8, 9 and 14 to 22: index 7 gives 8, index 8
            // gives 9, index 9 gives 14 and index 17 gives 22. Codes 7 and 10 to 13 are left out,
            // so RefreshType leaves the combo unchanged for them.
            for (i = 0; i < byTypeCodeCount; i++)
            {

                if (i <= 6)
                {
                    supportType[i] = i;
                }
                if (i >= 7 && i <= 8)
                {
                    supportType[i] = System.Convert.ToByte(i + 1);
                }
                if (i >= 9)
                {
                    supportType[i] = System.Convert.ToByte(i + 5);
                }
            }


            // Looks up the display name for each code in the type code string table.
            for (i = 0; i < byTypeCodeCount; i++)
            {
                supportTypeName[i] = m_TypeCodeStringTable[supportType[i]];
            }
            #endregion

            SetTypeComboBox(supportTypeName, supportType);

            // The filter and wire detection entries are ordered so their indexes are the values
            // btnSetDeviceSetting writes and GetRes selects from the device's bytes.
            SetComboBox(cbxDataFormat, new string[] { "2'S Complement Hex", "Engineer Unit" });
            SetComboBox(cbxFilterRejection, new string[] { "60Hz", "50Hz" });
            SetComboBox(cbxWireDetection, new string[] { "Disable", "Enable" });

            lvChOverview.BeginUpdate();
            // One row per channel: the channel number plus NUM_DATACOLUMN blank subitems, with the
            // type, value and status cells then given their first text.
            for (byte t = 0; t < m_byAITotalCh; t++)
            {
                ListViewItem item = new ListViewItem(t.ToString());
                for (int c = 0; c < MainForm.NUM_DATACOLUMN; c++)
                {
                    item.SubItems.Add("");
                }
                item.SubItems[MainForm.IDX_COLUMN_TYPE].Text = m_TypeCodeStringTable[m_byAIChTypeCode[t]];
                // The value refresh shows szType before the first parameter reply fills it.
                szType[t] = item.SubItems[MainForm.IDX_COLUMN_TYPE].Text;
                item.SubItems[MainForm.IDX_COLUMN_VALUE].Text = "*****";
                item.SubItems[MainForm.IDX_COLUMN_CH_STATUS].Text = "*****";

                lvChOverview.Items.Add(item);
            }
            lvChOverview.EndUpdate();
            this.AdjustListViewColumns();
            #endregion

            #region setup control
            // This equals the designer value, so no ValueChanged event fires and timerReqCmd keeps
            // the timer's default 100 ms until the first parameter request sets 1000 ms.
            numPollInterval.Value = 1000;
             #endregion
           
            timerConnect.Enabled = true;

            // Assigned before the threads start and before any value refresh calls it.
            UpdateDataListView = new DataListViewCallback(DataListView_ThreadUpdate);

            // One thread shows the CJC temperature each second and the other keeps the socket
            // connected; both are background threads, so they do not keep the process alive.
            Thread_CJC = new Thread(RefreshCJCValue);
            Thread_CntToTCP = new Thread(ConnectToTCP);

            Thread_CJC.IsBackground = true;
            Thread_CntToTCP.IsBackground = true;

            Thread_CJC.Start();
            Thread_CntToTCP.Start();
        }

        /// <summary>
        /// Ticks once per second after Load enables it and does nothing.
        /// </summary>
        private void timerConnect_Tick(object sender, EventArgs e)
        {
        }

    


        /// <summary>
        /// Stops polling, shuts the socket down if it is still connected and aborts both threads.
        /// Any socket error while closing is ignored and the connection is marked down either way.
        /// </summary>
        private void formDiagnostic_2019_FormClosed(object sender, FormClosedEventArgs e)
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

            if (Thread_CJC != null && Thread_CJC.IsAlive)
            {
                Thread_CJC.Abort();
            }

            if ((Thread_CntToTCP != null) && (Thread_CntToTCP.IsAlive))
            {
                Thread_CntToTCP.Abort();
            }
        }
  
        /// <summary>
        /// Sends a 12-byte Modbus TCP read: a 6-byte header with transaction and protocol ids 0 and
        /// a length of 6, then unit id, function code, start register and register count, each
        /// 16-bit field high byte first. RefNum and Count are bytes, so their high bytes are always
        /// 0. It does not wait for a reply; callers follow it with GetRes.
        /// </summary>
        private void SendModbusReqCMD(byte FC, byte RefNum, byte Count)
        {
            byte[] MBAPHeader = new byte[6];
            byte[] MBReq = new byte[8];

            TCPSoc.SendBufer = new byte[255];

            switch (FC)
            {
                case 3:  // read Diagnostic Parameter => 50 ~ 77
                    MBAPHeader[0] = 0;  //ID
                    MBAPHeader[1] = 0;
                    MBAPHeader[2] = 0;  //protocol ID
                    MBAPHeader[3] = 0;
                    MBAPHeader[4] = 0;  //length
                    MBAPHeader[5] = 6;  //following byte

                    MBReq[0] = DP.NetID[0];
                    MBReq[1] = FC;
                    MBReq[2] = System.Convert.ToByte((RefNum >> 8) & 0xFF);
                    MBReq[3] = System.Convert.ToByte(RefNum & 0xFF);
                    MBReq[4] = System.Convert.ToByte((Count >> 8) & 0xFF);
                    MBReq[5] = System.Convert.ToByte(Count & 0xFF);
                    TCPSoc.SendBufer = new byte[6 + 6];
                    Array.Copy(MBAPHeader, 0, TCPSoc.SendBufer, 0, 6);
                    Array.Copy(MBReq, 0, TCPSoc.SendBufer, 6, 6);
                    try
                    {
                        TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                    }
                    catch
                    {
                        bFirstReadPar = false;
                    }
                    break;
                case 4:  // read AI Value, CJC Value, Break Status
                    MBAPHeader[0] = 0;  //ID
                    MBAPHeader[1] = 0;
                    MBAPHeader[2] = 0;  //protocol ID
                    MBAPHeader[3] = 0;
                    MBAPHeader[4] = 0;  //length
                    MBAPHeader[5] = 6;  //following byte

                    MBReq[0] = DP.NetID[0];
                    MBReq[1] = FC;
                    MBReq[2] = System.Convert.ToByte((RefNum >> 8) & 0xFF);
                    MBReq[3] = System.Convert.ToByte(RefNum & 0xFF);
                    MBReq[4] = System.Convert.ToByte((Count >> 8) & 0xFF);
                    MBReq[5] = System.Convert.ToByte(Count & 0xFF);
                    TCPSoc.SendBufer = new byte[6 + 6];
                    Array.Copy(MBAPHeader, 0, TCPSoc.SendBufer, 0, 6);
                    Array.Copy(MBReq, 0, TCPSoc.SendBufer, 6, 6);
                    try
                    {
                        TCPSoc.TcpSocket.Send(TCPSoc.SendBufer);
                    }
                    catch
                    {
                        // Only failed value requests count toward the disconnect limit in this
                        // method.
                        ReadERIndex++;
                    }
                    break;
            }
            // More than 20 counted failures mark the link down so ConnectToTCP reconnects on its
            // next pass.
            if (ReadERIndex > 20)
            {
                TCPSoc.bConnected = false;
                ReadERIndex = 0;
            }
        }


        /// <summary>
        /// Only the button that would change the channel's state is enabled: an enabled channel
        /// gets Disable, a disabled one gets Enable.
        /// </summary>
        public void RefreshChEnable(bool bEnable)
        {
            btnChEnable.Enabled = !bEnable;
            btnChDisable.Enabled = bEnable;
        }

        /// <summary>
        /// Shows a channel offset in degrees; NumericUpDown throws if the value lies outside its
        /// minimum and maximum.
        /// </summary>
        public void RefreshChCJCOffset(float fOffset)
        {
            numChCJCOffset.Value = Convert.ToDecimal(fOffset);
        }

        /// <summary>
        /// Runs on the UI thread at the poll interval. Until a parameter block has been parsed it
        /// requests 0x1C (28) registers from 50, that is 50 to 77; after that it requests the 12
        /// value registers from 0. GetRes then blocks up to a second for the reply, so a silent
        /// device stalls the window that long on each tick.
        /// </summary>
        private void timerReqCmd_Tick(object sender, EventArgs e)
        {
            if (TCPSoc.bConnected)
            {
                if (bFirstReadPar == false)
                {
                    SendModbusReqCMD(3, 0x32, 0x1C); // 0x32 => 50
                    // Each parameter request puts the poll interval at one second, overriding both
                    // the timer default and the poll interval control.
                    timerReqCmd.Interval = 1000;
                    TxCnt++;
                }
                else
                {
                    SendModbusReqCMD(4, 0x00, 12);
                    TxCnt++;
                }
                GetRes();
            }
        }

        /// <summary>
        /// Poll interval in milliseconds, which the control limits to 100 to 5000.
        /// </summary>
        private void numPollInterval_ValueChanged(object sender, EventArgs e)
        {
            timerReqCmd.Interval = System.Convert.ToInt32(numPollInterval.Value);
        }

        /// <summary>
        /// Builds the group title from channel numbers: {3} gives Selected Channel (3) and {1, 4}
        /// gives Selected Channel (1, 4); the trailing comma and space are cut before the bracket
        /// is closed.
        /// </summary>
        public void RefreshChSelectString(int[] i_iSelCh)
        {
            string szText = "Selected Channel";
            string szSelCh = " (";
            for (int i = 0; i < i_iSelCh.Length; i++)
            {
                szSelCh += i_iSelCh[i] + ", ";
            }
            szSelCh = szSelCh.Substring(0, szSelCh.Length - 2);
            szSelCh += ")";
            gbxSelCh.Text = szText + szSelCh;
        }


        /// <summary>
        /// Selects the combo entry for a type code; BinarySearch relies on m_bySupportTypeCode
        /// being ascending. A code not in the list gives a negative index and the selection stays
        /// as it was.
        /// </summary>
        public void RefreshType(byte byTypeCode)
        {
            int iIdx = Array.BinarySearch<byte>(m_bySupportTypeCode, byTypeCode);
            if (iIdx >= 0)
            {
                cbxTypeCode.SelectedIndex = iIdx;
            }

        }

        /// <summary>
        /// Copies the first selected row's channel, type, enable flag and CJC offset into the
        /// Selected Channel group. SelectedCH set here is the target of later single-channel
        /// writes.
        /// </summary>
        private void lvChOverview_SelectedIndexChanged(object sender, EventArgs e)
        {
            int[] i_iSelCh = new int[1];
            byte[] CJC_OFS_Value = new byte[2];

            for (byte j = 0; j < lvChOverview.Items.Count; j++)
            {
                if (lvChOverview.Items[j].Selected)
                {
                    #region UI Refresh
                    SelectedCH = j;
                    i_iSelCh[0] = j;
                    RefreshChSelectString(i_iSelCh);
                    RefreshType(m_byAIChTypeCode[lvChOverview.SelectedIndices[0]]);
                    RefreshChEnable(m_byAIChEnable[j]);
                    // DP stores the offset high byte at index 0; the bytes are swapped to low byte
                    // first, the order the other BAToInt16 calls here use, and the result is
                    // divided by 10, so a stored -15 shows as -1.5.
                    CJC_OFS_Value[0] = DP.AI_CH_TC_OFS[j, 1];
                    CJC_OFS_Value[1] = DP.AI_CH_TC_OFS[j, 0];
                    RefreshChCJCOffset(PubFun.BAToInt16(CJC_OFS_Value, 0) / 10f);

                    break;
                    #endregion
                }
            }
        }
        /// <summary>
        /// Writes one column of the overview list, marshalling to the UI thread when called from
        /// another thread. Only cells whose text differs are written, strings beyond the row count
        /// are ignored, and a null array does nothing.
        /// </summary>
        private void DataListView_ThreadUpdate(int idxColumn, string[] strVal)
        {
            if (lvChOverview.InvokeRequired)
            {
                lvChOverview.Invoke(new DataListViewCallback(DataListView_ThreadUpdate), new object[] { idxColumn, strVal });
                return;
            }
            if (strVal == null)
            {
                return;
            }

            for (int i = 0; i < strVal.Length; i++)
            {
                if (i >= lvChOverview.Items.Count)
                {
                    break;
                }
                if (lvChOverview.Items[i].SubItems[idxColumn].Text != strVal[i])
                {
                    lvChOverview.Items[i].SubItems[idxColumn].Text = strVal[i];
                }
            }
        }

        private void timerRefreshCJCValue_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Refreshes the value display once a second; btnConfig turns this timer off while the
        /// network dialog is open.
        /// </summary>
        private void timerRefreshAIValue_Tick(object sender, EventArgs e)
        {
            RefreshAIValue();
        }

        /// <summary>
        /// Selects the filter entry for a device value; a value past the end of the list clears the
        /// selection, for example 2 with the two entries 60Hz and 50Hz.
        /// </summary>
        public void RefreshFilterRejection(int i_iIdx)
        {
            if (i_iIdx > cbxFilterRejection.Items.Count - 1)
            {
                cbxFilterRejection.SelectedIndex = -1;
            }
            else
            {
                cbxFilterRejection.SelectedIndex = i_iIdx;
            }
        }

        /// <summary>
        /// Same rule as the filter: 0 and 1 select Disable and Enable, anything larger clears the
        /// selection.
        /// </summary>
        public void RefreshWireDetection(int i_iIdx)
        {
            if (i_iIdx > cbxWireDetection.Items.Count - 1)
            {
                cbxWireDetection.SelectedIndex = -1;
            }
            else
            {
                cbxWireDetection.SelectedIndex = i_iIdx;
            }
        }

        /// <summary>
        /// Pauses polling and value refresh while the modal network dialog uses the same DP and
        /// TCPSoc, then restarts both after ShowDialog returns.
        /// </summary>
        private void btnConfig_Click(object sender, EventArgs e)
        {
            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            timerRefreshAIValue.Enabled = false;

            TCPSoc.DirectConfig = false;

            Diagnostic_NetworkConfig = new NetworkConfig(_ipAddress, this.DP, this.TCPSoc);
            Diagnostic_NetworkConfig.Text = "WF-2019 NetworkConfig (" + _ipAddress + ")";
            Diagnostic_NetworkConfig.ShowDialog();

            timerReqCmd.Start();
            timerReqCmd.Enabled = true;

            timerRefreshAIValue.Enabled = true;
               
        }
        /// <summary>
        /// Background loop that calls TCP_connection once a second whenever the connected flag is
        /// false, which the failure limit, Exit and closing set. An exception from the connect call
        /// ends the loop and with it automatic reconnection.
        /// </summary>
        void ConnectToTCP()
        {
            Thread.BeginCriticalRegion();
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
                Thread.Sleep(1000);
            }
            Thread.EndCriticalRegion();
        }

        /// <summary>
        /// Background loop that shows the CJC register as degrees every second: bytes 0x00 and 0xFA
        /// give 250 / 10 = 25, and the N format shows 25.00 in the current culture. An exception,
        /// such as one from invoking on a closed form, ends the loop.
        /// </summary>
        void RefreshCJCValue()
        {
            Thread.BeginCriticalRegion();
            while (true)
            {

                try
                {
                    ThreadUI(String.Format("{0:N}", (((CJC_Value[0] << 8) + CJC_Value[1]) / 10f)), this.txtCJCTemp);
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
        /// Sets a control's text from any thread by re-invoking itself on the UI thread; Invoke
        /// waits until the UI thread has run it.
        /// </summary>
        private void ThreadUI(String Str, Control ctl)
        {
            if (this.InvokeRequired)
            {
                UICallBack uiCB = new UICallBack(ThreadUI);
                Invoke(uiCB, new object[] { Str, ctl });
            }
            else
            {
                ctl.Text = Str;
            }
        }

        /// <summary>
        /// Writes the selected type code to the selected channel at register 51 plus the channel,
        /// or to all ten channels from 51, then sends the confirm write. The cached type names and
        /// codes change only in GetRes when the confirm reply arrives.
        /// </summary>
        private void btnSetType_Click(object sender, EventArgs e)
        {
            byte byLen = 0;
            byte[] MBReq = new byte[255];
            byte[] MBAPHeader = new byte[8];
            int i;
            ushort TxSuccess;
            // Stopping polling here and starting it again at the end makes the next poll come a
            // full interval after this exchange.
            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            Thread.Sleep(500);

            Array.Clear(MBReq, 0, 255);
            if (IschbxSetAll == false)
            {
                #region set 1 channel
                // Function 16 frame for one register: unit id, function, start register, count 1,
                // byte count 2 and the two value bytes, 9 bytes in all, which also go in the
                // header's length byte.
                byLen = 0x09;
                MBReq[0] = DP.NetID[0];
                MBReq[1] = 16;
                MBReq[2] = 0;
                MBReq[3] = (byte)(51 + SelectedCH);
                MBReq[4] = 0;
                MBReq[5] = 1;
                MBReq[6] = 2;
                MBReq[7] = 0;
                MBReq[8] = m_bySupportTypeCode[cbxTypeCode.SelectedIndex];
                #endregion
            }
            else
            {
                #region Set all

                // All ten registers from 51 in one frame: 7 bytes of unit id, function, address,
                // count and byte count (20) plus 20 data bytes gives 27.
                byLen = 27;
                MBReq[0] = DP.NetID[0];
                MBReq[1] = 16;
                MBReq[2] = 0;
                MBReq[3] = 51;
                MBReq[4] = 0;
                MBReq[5] = m_byAITotalCh;
                MBReq[6] = 20;
                for (i = 0; i < m_byAITotalCh; i++)
                {
                    MBReq[7 + i * 2] = 0;
                    // Each register carries the type code in its low byte with a zero high byte.
                    MBReq[8 + i * 2] = m_bySupportTypeCode[cbxTypeCode.SelectedIndex];
                }
                #endregion
            }
            if (TCPSoc.bConnected == false)
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                MBAPHeader[0] = 0;  //ID
                MBAPHeader[1] = 0;
                MBAPHeader[2] = 0;  //protocol ID
                MBAPHeader[3] = 0;
                MBAPHeader[4] = 0;  //length
                MBAPHeader[5] = byLen;  //following byte
                TCPSoc.SendBufer = new byte[6 + byLen];
                Array.Copy(MBAPHeader, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(MBReq, 0, TCPSoc.SendBufer, 6, byLen);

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
                    // The first read takes the write's own reply, whose address byte is 51 to 60
                    // rather than 0xFF, so nothing is applied; SetType is set after it and before
                    // the confirm, so only the confirm reply applies the change.
                    GetRes();
                    SetType = 1;
                    SendConfirmCMD(0xFF, 20554);
                    GetRes();
                }
            }

            timerReqCmd.Start();
            timerReqCmd.Enabled = true;

        }

        /// <summary>
        /// Writes Value into register RefNum with function 16; every write handler calls it with
        /// 0xFF and 20554 after its own write. It only sends; the caller reads the reply with
        /// GetRes, and a send failure is only logged.
        /// </summary>
        private void SendConfirmCMD(byte RefNum, ushort Value)
        {
            byte byLen = 0;
            byte[] MBReq = new byte[255];
            byte[] MBAPHeader = new byte[8];
            ushort TxSuccess = 0;
            Array.Clear(MBReq, 0, 255);

            byLen = 0x09;  // 9 = 6 + 3
            MBReq[0] = DP.NetID[0];
            MBReq[1] = 16;
            // RefNum is a byte, so the address high byte is always 0.
            MBReq[2] = System.Convert.ToByte((RefNum >> 8) & 0xFF);
            MBReq[3] = System.Convert.ToByte(RefNum & 0xFF);
            MBReq[4] = 0;
            MBReq[5] = 1;
            MBReq[6] = 2;
            MBReq[7] = System.Convert.ToByte((Value >> 8) & 0xFF);
            MBReq[8] = System.Convert.ToByte(Value & 0xFF);

            if (TCPSoc.bConnected == false)
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                MBAPHeader[0] = 0;  //ID
                MBAPHeader[1] = 0;
                MBAPHeader[2] = 0;  //protocol ID
                MBAPHeader[3] = 0;
                MBAPHeader[4] = 0;  //length
                MBAPHeader[5] = byLen;  //following byte
                TCPSoc.SendBufer = new byte[6 + byLen];
                Array.Copy(MBAPHeader, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(MBReq, 0, TCPSoc.SendBufer, 6, byLen);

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
            }
        }

        /// <summary>
        /// Writes the channel CJC offset to register 64 plus the selected channel, or to all ten
        /// from 64, then sends the confirm write. The offset stays in iCJCCHOffset so GetRes can
        /// cache it once the device confirms.
        /// </summary>
        private void btnSetChCJCOffset_Click(object sender, EventArgs e)
        {
            byte byLen = 0;
            byte[] MBReq = new byte[255];
            byte[] MBAPHeader = new byte[8];
            ushort TxSuccess;
                   
            
            int i;
            
            // Scales the shown degrees by 10 into a whole number: -1.5 becomes -15, which goes out
            // as bytes 0xFF and 0xF1 because the shift and mask take the two low bytes of the int.
            iCJCCHOffset = Convert.ToInt32(Convert.ToSingle(numChCJCOffset.Value) * 10f);
            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            Thread.Sleep(500);

            Array.Clear(MBReq, 0, 255);
            if (IschbxSetAll == false)
            {
                #region set 1 channel
                byLen = 0x09;
                MBReq[0] = DP.NetID[0];
                MBReq[1] = 16;
                MBReq[2] = 0;
                MBReq[3] = (byte)(64 + SelectedCH);
                MBReq[4] = 0;
                MBReq[5] = 1;
                MBReq[6] = 2;
                MBReq[7] = System.Convert.ToByte((iCJCCHOffset >> 8) & 0xFF);
                MBReq[8] = System.Convert.ToByte(iCJCCHOffset & 0xFF);
                #endregion
            }
            else
            {
                #region Set all

                byLen = 27;
                MBReq[0] = DP.NetID[0];
                MBReq[1] = 16;
                MBReq[2] = 0;
                MBReq[3] = 64;
                MBReq[4] = 0;
                MBReq[5] = m_byAITotalCh;
                MBReq[6] = 20;
                for (i = 0; i < m_byAITotalCh; i++)
                {
                    MBReq[7 + i * 2] = System.Convert.ToByte((iCJCCHOffset >> 8) & 0xFF);
                    MBReq[8 + i * 2] = System.Convert.ToByte(iCJCCHOffset & 0xFF);
                }
                #endregion
            }
            if (TCPSoc.bConnected == false)
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                MBAPHeader[0] = 0;  //ID
                MBAPHeader[1] = 0;
                MBAPHeader[2] = 0;  //protocol ID
                MBAPHeader[3] = 0;
                MBAPHeader[4] = 0;  //length
                MBAPHeader[5] = byLen;  //following byte
                TCPSoc.SendBufer = new byte[6 + byLen];
                Array.Copy(MBAPHeader, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(MBReq, 0, TCPSoc.SendBufer, 6, byLen);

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
                    PutMeesageToLog(string.Format("Set CJC CH {0} Offset Error !", SelectedCH));
                }
                else
                {
                    GetRes();
                    SetType = 2;
                    SendConfirmCMD(0xFF, 20554);
                    GetRes();
                }
            }

            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }

        /// <summary>
        /// Writes the CJC enable flag, 0 or 1, to the low byte of register 62 and sends the confirm
        /// write.
        /// </summary>
        private void SetCJCEnable(byte by_CJCEnable)
        {
            byte byLen = 0;
            byte[] MBReq = new byte[255];
            byte[] MBAPHeader = new byte[8];
            ushort TxSuccess;
            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            Thread.Sleep(500);

            Array.Clear(MBReq, 0, 255);

            byLen = 0x09;  // 9 = 6 + 3
            MBReq[0] = DP.NetID[0];
            MBReq[1] = 16;
            MBReq[2] = 0;
            MBReq[3] = 62;
            MBReq[4] = 0;
            MBReq[5] = 1;
            MBReq[6] = 2;
            MBReq[7] = 0;
            MBReq[8] = by_CJCEnable;

            if (TCPSoc.bConnected == false)
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                MBAPHeader[0] = 0;  //ID
                MBAPHeader[1] = 0;
                MBAPHeader[2] = 0;  //protocol ID
                MBAPHeader[3] = 0;
                MBAPHeader[4] = 0;  //length
                MBAPHeader[5] = byLen;  //following byte
                TCPSoc.SendBufer = new byte[6 + byLen];
                Array.Copy(MBAPHeader, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(MBReq, 0, TCPSoc.SendBufer, 6, byLen);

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
                }
                else
                {
                    GetRes();
                    SetType = 4;
                    SendConfirmCMD(0xFF, 20554);
                    GetRes();
                }
            }

            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }

        /// <summary>
        /// Writes a scaled CJC offset to register 63 and sends the confirm write; for example 2.5
        /// degrees arrives here as 25 and goes out as bytes 0x00 and 0x19.
        /// </summary>
        private void SetCJCOffset(int iCJCOffset)
        {
            byte byLen = 0;
            byte[] MBReq = new byte[255];
            byte[] MBAPHeader = new byte[8];

            ushort TxSuccess;
            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            Thread.Sleep(500);

            Array.Clear(MBReq, 0, 255);

            byLen = 0x09;  // 9 = 6 + 3
            MBReq[0] = DP.NetID[0];
            MBReq[1] = 16;
            MBReq[2] = 0;
            MBReq[3] = 63;
            MBReq[4] = 0;
            MBReq[5] = 1;
            MBReq[6] = 2;
            MBReq[7] = System.Convert.ToByte((iCJCOffset >> 8) & 0xFF);
            MBReq[8] = System.Convert.ToByte(iCJCOffset & 0xFF);

            if (TCPSoc.bConnected == false)
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                MBAPHeader[0] = 0;  //ID
                MBAPHeader[1] = 0;
                MBAPHeader[2] = 0;  //protocol ID
                MBAPHeader[3] = 0;
                MBAPHeader[4] = 0;  //length
                MBAPHeader[5] = byLen;  //following byte
                TCPSoc.SendBufer = new byte[6 + byLen];
                Array.Copy(MBAPHeader, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(MBReq, 0, TCPSoc.SendBufer, 6, byLen);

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
                }
                else
                {
                    GetRes();
                    SetType = 5;
                    SendConfirmCMD(0xFF, 20554);
                    GetRes();
                }
            }

            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }

        /// <summary>
        /// Runs the enable write and then the offset write, each a full exchange with its own
        /// confirm, so one press sends the confirm write twice.
        /// </summary>
        private void CJCSetting(bool bCJCEnable, int iCJCOffset)
        {
            SetCJCEnable(System.Convert.ToByte(bCJCEnable));
            SetCJCOffset(iCJCOffset);
        }
        private void btnSetCJCOffset_Click(object sender, EventArgs e)
        {
            // Degrees times 10, so the control's single decimal place becomes an integer.
            int set_CJCOffset = Convert.ToInt32(Convert.ToSingle(numCJCOffset.Value) * 10f);
            CJCSetting(IsEnableCJC, set_CJCOffset);
        }

        /// <summary>
        /// Writes registers 75 to 77 in one frame, 0 for the data format followed by the filter
        /// rejection index and the wire detection index, then sends the confirm write.
        /// </summary>
        private void btnSetDeviceSetting_Click(object sender, EventArgs e)
        {
            byte byLen = 0;
            byte[] MBReq = new byte[255];
            byte[] MBAPHeader = new byte[8];
            ushort TxSuccess;
            // A blank choice (a filter or wire detection value the device reported that the list
            // lacks) has no index to send.
            if (cbxFilterRejection.SelectedIndex < 0 || cbxWireDetection.SelectedIndex < 0)
            {
                PutMeesageToLog("Device Setting Error !");
                return;
            }
            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            Thread.Sleep(500);

            Array.Clear(MBReq, 0, 255);

            // Seven request bytes before the data plus three registers of two bytes each.
            byLen = 0x0D;  // 13 = 12 + 3
            MBReq[0] = DP.NetID[0];
            MBReq[1] = 16;
            MBReq[2] = 0;
            MBReq[3] = 75;
            MBReq[4] = 0;
            MBReq[5] = 3;
            MBReq[6] = 6;

            // The data format register is written as 0, matching GetRes setting AI_MOD_FMT to 0 on
            // confirm.
            MBReq[7] = 0;
            MBReq[8] = 0;
            MBReq[9] = 0;

            MBReq[10] = System.Convert.ToByte(cbxFilterRejection.SelectedIndex);

            MBReq[11] = 0;
            MBReq[12] = System.Convert.ToByte(cbxWireDetection.SelectedIndex);

            if (TCPSoc.bConnected == false)
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                MBAPHeader[0] = 0;  //ID
                MBAPHeader[1] = 0;
                MBAPHeader[2] = 0;  //protocol ID
                MBAPHeader[3] = 0;
                MBAPHeader[4] = 0;  //length
                MBAPHeader[5] = byLen;  //following byte
                TCPSoc.SendBufer = new byte[6 + byLen];
                Array.Copy(MBAPHeader, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(MBReq, 0, TCPSoc.SendBufer, 6, byLen);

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
                }
                else
                {
                    GetRes();
                    SetType = 3;
                    SendConfirmCMD(0xFF, 20554);
                    GetRes();
                }
            }

            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }

        /// <summary>
        /// Shows the connection state in the window title once a second.
        /// </summary>
        private void timerRefreshCNTStatus_Tick(object sender, EventArgs e)
        {
            if (TCPSoc.bConnected)
            {
                this.Text = "WF-2019 Diagnostic (" + _ipAddress + ") - Connect";
            }
            else
            {
                this.Text = "WF-2019 Diagnostic (" + _ipAddress + ") - Disconnect";
            }
        }

        /// <summary>
        /// Appends a time-stamped line and selects it so the list scrolls to the newest entry.
        /// </summary>
        private void PutMeesageToLog(string i_szLog)
        {
            lbLog.Items.Add(System.DateTime.Now.ToString() + " : " + i_szLog);
            lbLog.SelectedIndex = lbLog.Items.Count - 1;
        }

        private void LogClr_Click(object sender, EventArgs e)
        {
            lbLog.Items.Clear();
        }

        /// <summary>
        /// Shows the reading as text and lights three indicators by range, with image 0 black, 1
        /// red, 2 yellow and 3 green: 0 is all black, 1 to 40 green, yellow, red, 41 to 60 black,
        /// yellow, red, 61 to 80 black, black, red, and above 80 all black. For example 55 gives
        /// black, yellow, red.
        /// </summary>
        private void DisplayRSSI(byte RSSIval)
        {
            txtRSSI.Text = RSSIval.ToString();
            if (RSSIval == 0)
            {
                RSSI[0].Image = imgLEDList.Images[0];
                RSSI[1].Image = imgLEDList.Images[0];
                RSSI[2].Image = imgLEDList.Images[0];
            }
            else if (RSSIval > 0 && RSSIval <= 40)
            {
                RSSI[0].Image = imgLEDList.Images[3];
                RSSI[1].Image = imgLEDList.Images[2];
                RSSI[2].Image = imgLEDList.Images[1];
            }
            else if (RSSIval > 40 && RSSIval <= 60)
            {
                RSSI[0].Image = imgLEDList.Images[0];
                RSSI[1].Image = imgLEDList.Images[2];
                RSSI[2].Image = imgLEDList.Images[1];
            }
            else if (RSSIval > 60 && RSSIval <= 80)
            {
                RSSI[0].Image = imgLEDList.Images[0];
                RSSI[1].Image = imgLEDList.Images[0];
                RSSI[2].Image = imgLEDList.Images[1];
            }
            else if (RSSIval > 80 )
            {
                RSSI[0].Image = imgLEDList.Images[0];
                RSSI[1].Image = imgLEDList.Images[0];
                RSSI[2].Image = imgLEDList.Images[0];
            }
        }
        
        /// <summary>
        /// Reads one register at 0xF6 with function 3 and lets GetRes show it; the reply is told
        /// apart from the parameter reply by its byte count of 2.
        /// </summary>
        private void btnGetRSSI_Click(object sender, EventArgs e)
        {
            byte byLen = 0;
            byte[] MBReq = new byte[255];
            byte[] MBAPHeader = new byte[8];
            ushort TxSuccess;
            timerReqCmd.Stop();
            timerReqCmd.Enabled = false;
            Thread.Sleep(500);

            Array.Clear(MBReq, 0, 255);

            // Unit id, function, two address bytes and two count bytes.
            byLen = 0x06;  // 6 = 5 + 1
            MBReq[0] = DP.NetID[0];
            MBReq[1] = 0x03;
            MBReq[2] = 0;
            MBReq[3] = 0xF6;
            MBReq[4] = 0;
            MBReq[5] = 1;

            if (TCPSoc.bConnected == false)
            {
                PutMeesageToLog("Wi-Fi Disconnected !");
            }
            else
            {
                MBAPHeader[0] = 0;  //ID
                MBAPHeader[1] = 0;
                MBAPHeader[2] = 0;  //protocol ID
                MBAPHeader[3] = 0;
                MBAPHeader[4] = 0;  //length
                MBAPHeader[5] = byLen;  //following byte
                TCPSoc.SendBufer = new byte[6 + byLen];
                Array.Copy(MBAPHeader, 0, TCPSoc.SendBufer, 0, 6);
                Array.Copy(MBReq, 0, TCPSoc.SendBufer, 6, byLen);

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
                    GetRes();
                }
            }
            timerReqCmd.Start();
            timerReqCmd.Enabled = true;
        }

        /// <summary>
        /// Reads one reply of up to 256 bytes, waiting up to one second, and dispatches on unit id,
        /// function code and byte count in the bytes after the 6-byte header. Each known layout
        /// updates DP, the raw buffers or the display; anything else is dropped. Callers send a
        /// request first and call this once per expected reply.
        /// </summary>
        private void GetRes()
        {
            int i = 0;
            int j = 0;
            // Once Exit has been pressed no further reads are made.
            if (ExitGetResLoop == 1) return;
            if (TCPSoc.bConnected)
            {
                if (ShowCnt == 1)
                {
                    PutMeesageToLog("Tx=" + TxCnt + ",Rx=" + RxCnt);
                }
                try
                {
                    TCPSoc.ReceiveBufer = new byte[256];
                    SocketError soErr = SocketError.Success;
                    TCPSoc.TcpSocket.ReceiveTimeout = 1000;
                    int rxLen = TCPSoc.TcpSocket.Receive(TCPSoc.ReceiveBufer, 0, TCPSoc.ReceiveBufer.Length, SocketFlags.None, out soErr);
          
                    // This Receive overload reports errors through soErr instead of throwing, so a
                    // zero-length read or any socket error, including the one-second timeout,
                    // counts as one failure.
                    if (rxLen == 0 || soErr != SocketError.Success)
                    {
                        ReadERIndex++;
                    }
                    else
                    {
                        #region Analysis

                        // Parameter reply: 56 data bytes for registers 50 to 77 starting at byte
                        // 9, so register 50 + n sits at bytes 9 + 2n and 10 + 2n.
                        if (TCPSoc.ReceiveBufer[6] == DP.NetID[0] && TCPSoc.ReceiveBufer[7] == 0x03 &&
                            TCPSoc.ReceiveBufer[8] == 56)
                        {
                            // Register 50 holds the channel enable bits, high byte first.
                            DP.AI_CH_Enable[0] = TCPSoc.ReceiveBufer[9];
                            DP.AI_CH_Enable[1] = TCPSoc.ReceiveBufer[10];

                            for (i = 0; i < m_byAITotalCh; i++)
                            {
                                // The type code for channel i is the low byte of register 51 + i.
                                DP.AI_CH_TypeCode[i] = TCPSoc.ReceiveBufer[12 + i * 2];
                            }

                            // The low byte of register 62 is the CJC enable flag; register 63 is
                            // the CJC offset, stored low byte at index 0 for BAToInt16.
                            DP.AI_CJC_Enable[0] = TCPSoc.ReceiveBufer[34];
                            DP.AI_CJC_OFS[1] = TCPSoc.ReceiveBufer[35];
                            DP.AI_CJC_OFS[0] = TCPSoc.ReceiveBufer[36];

                            for (i = 0; i < m_byAITotalCh; i++)
                            {
                                // Registers 64 to 73 are the per-channel CJC offsets, kept high
                                // byte at index 0; j walks two bytes per channel.
                                DP.AI_CH_TC_OFS[i, 0] = TCPSoc.ReceiveBufer[37 + j];
                                DP.AI_CH_TC_OFS[i, 1] = TCPSoc.ReceiveBufer[38 + j];
                                j = j + 2;
                            }
                            // Low bytes of registers 75, 76 and 77: data format, filter rejection
                            // and wire detection, the same registers btnSetDeviceSetting writes.
                            DP.AI_MOD_FMT[0] = TCPSoc.ReceiveBufer[60];
                            DP.AI_ADC_FLT[0] = TCPSoc.ReceiveBufer[62];
                            DP.AI_BRK_DET[0] = TCPSoc.ReceiveBufer[64];

                            for (byte t = 0; t < m_byAITotalCh; t++)
                            {
                                m_byAIChTypeCode[t] = DP.AI_CH_TypeCode[t];
                                szType[t] = m_TypeCodeStringTable[DP.AI_CH_TypeCode[t]];

                            }
                            // Updates the type column at once instead of waiting for the next
                            // value refresh.
                            UpdateDataListView(MainForm.IDX_COLUMN_TYPE, szType);
                            chbxCJCOffsetEnable.Checked = System.Convert.ToBoolean(DP.AI_CJC_Enable[0]);
                            numCJCOffset.Value = System.Convert.ToDecimal((PubFun.BAToInt16(DP.AI_CJC_OFS, 0) / 10f));
                            cbxDataFormat.SelectedIndex = DP.AI_MOD_FMT[0];
                            RefreshFilterRejection(DP.AI_ADC_FLT[0]);
                            RefreshWireDetection(DP.AI_BRK_DET[0]);

                            // From here on each poll asks for values instead of parameters.
                            bFirstReadPar = true;
                            RxCnt++;
                        }
                        // Value reply: 24 data bytes for registers 0 to 11; j is still 0 here
                        // because a reply matches only one of the two read layouts.
                        if (TCPSoc.ReceiveBufer[6] == DP.NetID[0] && TCPSoc.ReceiveBufer[7] == 0x04 && TCPSoc.ReceiveBufer[8] == 24)
                        {
                            for (i = 0; i < m_byAITotalCh; i++)
                            {
                                AI_Value[i, 0] = TCPSoc.ReceiveBufer[9 + j];
                                AI_Value[i, 1] = TCPSoc.ReceiveBufer[10 + j];
                                j = j + 2;
                            }
                            // Register 10 is the CJC reading and register 11 the break bits, both
                            // kept high byte first.
                            CJC_Value[0] = TCPSoc.ReceiveBufer[29];
                            CJC_Value[1] = TCPSoc.ReceiveBufer[30];
                            BK_Value[0] = TCPSoc.ReceiveBufer[31];
                            BK_Value[1] = TCPSoc.ReceiveBufer[32];
                            // A good value reply clears the failure count.
                            ReadERIndex = 0;
                            RxCnt++;
                        }
                        // Confirm reply: a function 16 reply echoes the start address, and byte 9
                        // is its low byte, 0xFF only for the confirm write; the reply to the
                        // setting write itself carries its own address and falls through.
                        if (TCPSoc.ReceiveBufer[6] == DP.NetID[0] && TCPSoc.ReceiveBufer[7] == 0x10 && TCPSoc.ReceiveBufer[9] == 0xFF)
                        {
                            #region Confirm Reponse
                            #region Set Type
                            if (SetType == 1)
                            {
                                if (!IschbxSetAll)
                                {
                                    // The combo and the Set All box are read again when the
                                    // confirm arrives to decide which channels and which code to
                                    // cache.
                                    szType[SelectedCH] = m_TypeCodeStringTable[m_bySupportTypeCode[cbxTypeCode.SelectedIndex]];
                                    DP.AI_CH_TypeCode[SelectedCH] = m_bySupportTypeCode[cbxTypeCode.SelectedIndex];
                                    m_byAIChTypeCode[SelectedCH] = m_bySupportTypeCode[cbxTypeCode.SelectedIndex];
                                }
                                else
                                {
                                    for (int k = 0; k < m_byAITotalCh; k++)
                                    {
                                        szType[k] = m_TypeCodeStringTable[m_bySupportTypeCode[cbxTypeCode.SelectedIndex]];
                                        DP.AI_CH_TypeCode[k] = m_bySupportTypeCode[cbxTypeCode.SelectedIndex];
                                        m_byAIChTypeCode[k] = m_bySupportTypeCode[cbxTypeCode.SelectedIndex];
                                    }
                                }
                                PutMeesageToLog("Config Type Code OK");
                            }
                            #endregion

                            #region Set CJC Channel Offset
                            else if (SetType == 2)
                            {
                                if (!IschbxSetAll)
                                {
                                    DP.AI_CH_TC_OFS[SelectedCH, 0] = System.Convert.ToByte((iCJCCHOffset >> 8) & 0xFF);
                                    DP.AI_CH_TC_OFS[SelectedCH, 1] = System.Convert.ToByte(iCJCCHOffset & 0xFF);
                                }
                                else
                                {
                                    for (int k = 0; k < m_byAITotalCh; k++)
                                    {
                                        DP.AI_CH_TC_OFS[k, 0] = System.Convert.ToByte((iCJCCHOffset >> 8) & 0xFF);
                                        DP.AI_CH_TC_OFS[k, 1] = System.Convert.ToByte(iCJCCHOffset & 0xFF);
                                    }
                                }
                                PutMeesageToLog("Config CJC Offset OK");
                            }
                            #endregion
                            #region Set Device
                            else if (SetType == 3)
                            {
                                // The cache mirrors what was written: format 0 and the two combo
                                // indexes.
                                DP.AI_MOD_FMT[0] = 0;
                                DP.AI_ADC_FLT[0] = System.Convert.ToByte(cbxFilterRejection.SelectedIndex);
                                DP.AI_BRK_DET[0] = System.Convert.ToByte(cbxWireDetection.SelectedIndex);
                                PutMeesageToLog("Config Device Setting OK");
                            }
                            #endregion
                            #region Set CJC Enable
                            else if (SetType == 4)
                            {
                                PutMeesageToLog("Config CJC Enable OK");
                            }
                            #endregion
                            #region Set CJC Offset
                            else if (SetType == 5)
                            {
                                PutMeesageToLog("Config CJC Offset OK");
                            }
                            #endregion
                            // Cleared so a later confirm reply with no pending write changes
                            // nothing and logs nothing.
                            SetType = 0;
                            #endregion
                        }
                        // RSSI reply: function 3 with 2 data bytes; only the low byte, at index
                        // 10, is shown.
                        if (TCPSoc.ReceiveBufer[6] == DP.NetID[0] && TCPSoc.ReceiveBufer[7] == 0x03 && TCPSoc.ReceiveBufer[8] == 0x02)
                        {
                            DisplayRSSI(TCPSoc.ReceiveBufer[10]);
                        }
                        #endregion
                    }
                }
                catch
                {
                    ReadERIndex++;
                }

                // Receive failures share this limit with failed sends; more than 20 drop the
                // connection flag.
                if (ReadERIndex > 20)
                {
                    TCPSoc.bConnected = false;
                    ReadERIndex = 0;
                }
            }
        }

        /// <summary>
        /// Stops reads and polling, closes the socket, aborts the reconnect thread and closes the
        /// form, whose FormClosed handler then aborts the CJC thread. Aborting the reconnect thread
        /// stops it from opening the socket again once the flag is cleared.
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

            if ((Thread_CntToTCP != null) && (Thread_CntToTCP.IsAlive))
            {
                Thread_CntToTCP.Abort();
            }
            this.Close();
        }

        /// <summary>
        /// The 8 by 8 pixel label has no text, so this toggle is reached by double-clicking that
        /// small area; while on, each GetRes call logs the Tx and Rx counts.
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
