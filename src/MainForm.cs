/*
 * Lists networked modules found by a UDP broadcast search and opens a model-specific diagnostic or
 * configuration dialog for the chosen one. A scan, started from the button or a menu item, resets
 * the ARP cache through a batch file, starts the UDP host with the search request and arms a
 * 5-second timer. The timer's tick stops the host, parses each received packet with
 * ReceiveUDPSearch and adds one table row per new MAC address. ReceiveUDPSearch hands its results
 * back through the form's string fields and SSID arrays, so those fields hold valid data only
 * right after a call, and the tick reads them at once. Clicking a row, or the diagnostic button,
 * copies that row's addresses in byte form into the shared DevicePar object and passes it, with
 * the single shared TCPSocket, to the modal form for that row's model.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Text;
using System.Net;
using System.Data;
using System.Diagnostics;
using System.Threading;
using UART_NET;


namespace WF2KUtility
{
    public partial class MainForm : Form
    {       
        public int DO_Value = -1;

        /// <summary>
        /// Holds one row per accepted search reply, in the column order set up in MainForm_Load.
        /// The grid is bound to it, so added rows appear at once, and btnDiagnostic_Click reads
        /// them back by column index 0 to 7. It is cleared at the start of each scan and each SSID
        /// search.
        /// </summary>
        public readonly DataTable mDataTable = new DataTable();

        /// <summary>
        /// Holds the SSID names of the latest SSID reply, one per slot, filled by ReceiveUDPSearch
        /// up to SSIDNum entries and read by tmSearch_Tick. Nothing clears these arrays, so a slot
        /// the latest reply does not write keeps what an earlier reply put there.
        /// </summary>
        public string[] tmpSSID = new string[20];
        /// <summary>
        /// Holds the signal strength text for the SSID in the same slot of tmpSSID, and is filled
        /// and read in step with it.
        /// </summary>
        public string[] tmpRSSI = new string[20];
        /// <summary>
        /// Holds the security text for the SSID in the same slot of tmpSSID; the combo box shows it
        /// between the name and the strength.
        /// </summary>
        public string[] tmpSECU = new string[20];



        //-------------------
        const int SEARCH_BUFFER_SIZE = 20;

        /// <summary>
        /// Created in MainForm_Load with argument 0 and kept for the form's lifetime.
        /// btnDiagnostic_Click reads only the static IsIPConflict of its type, and that value
        /// decides whether any diagnostic opens.
        /// </summary>
        public TcpSocketHoster mTcpSocketHoster;
        /// <summary>
        /// Sends the search requests and collects the replies. A network scan calls Start and an
        /// SSID search calls GetSSID; tmSearch_Tick calls Stop before it reads GetBufferCount and
        /// GetBufferDArray.
        /// </summary>
        private TUdpSocketHoster mTUdpSocketHoster;
        /// <summary>
        /// The search request passed to mTUdpSocketHoster.Start. It is built once in MainForm_Load
        /// and reused by every scan.
        /// </summary>
        private UDPPacketBuffer mUDPPacketBuffer;
        
        /// <summary>
        /// Shared with NetInterfaceForm. Its IsNetInterfaceNG value, read after that dialog closes,
        /// decides whether a scan goes ahead.
        /// </summary>
        private PublicFun PubFun;
        /// <summary>
        /// Raw bytes of accepted device replies, indexed by the table row each packet was accepted
        /// for. There are 20 slots; replies that arrive after the twentieth row are not kept here,
        /// although their rows are still added.
        /// </summary>
        private byte[][] srhBuffer;
        //-------------------
        public static int IDX_COLUMN_CHANNEL = 0;
        public static int IDX_COLUMN_TYPE = 1;
        public static int IDX_COLUMN_VALUE = 2;
        public static int IDX_COLUMN_CH_STATUS = 3;
        public static int NUM_DATACOLUMN = 4;        
        
        //---------
        public string NAME;
        /// <summary>
        /// These fields, together with NAME above, receive the values of the last device reply
        /// parsed by ReceiveUDPSearch. tmSearch_Tick copies them into a table row straight after a
        /// call that returned 1. LOCK is parsed but goes into no column.
        /// </summary>
        public string ALIAS;
        public string LOCK;
        public string DHCP;
        public string IP;
        public string MASK;
        public string GATEWAY;
        public string MAC;
        public string MBID;
        /// <summary>
        /// Number of entries in the last SSID reply. ReceiveUDPSearch clamps it to 0 through 20 so
        /// that it can index the three tmp arrays.
        /// </summary>
        int SSIDNum;
        //---------
        private DevicePar DP = new DevicePar();
        //---------

        private TCPSocket TCPSoc = new TCPSocket();
        //---------
        private formDiagnostic_2015 Diagnostic_2015;
        /// <summary>
        /// One field per model-specific diagnostic form. Each holds the form created by the latest
        /// click on a row of that model, and the next such click replaces it.
        /// </summary>
        private formDiagnostic_2017 Diagnostic_2017;
        private formDiagnostic_2019 Diagnostic_2019;
        private formDiagnostic_2026 Diagnostic_2026;
        private formDiagnostic_2042 Diagnostic_2042;
        private formDiagnostic_2051 Diagnostic_2051;
        private formDiagnostic_R14 Diagnostic_R14;
        private formDiagnostic_2060 Diagnostic_2060;
        private formDiagnostic_2055 Diagnostic_2055;

        
        /// <summary>
        /// Forms for direct network configuration and pairing. Both receive the same DP and TCPSoc
        /// objects as the diagnostic forms.
        /// </summary>
        private NetworkConfig Diagnostic_NetworkConfig;
        private PairConnection Diagnostic_PairConnection;
        //---------

        private NetInterfaceForm NetInterface;


        //---------
        public MainForm()
        {
            // Builds the controls and wires every event handler, including Load. The sockets and
            // the table columns are created only in MainForm_Load, so they do not exist yet when
            // the constructor returns.
            InitializeComponent();
        }

        /// <summary>
        /// Creates the helper object, the socket hosts and the search request, defines the table
        /// columns and then binds the grid; the grid settings below depend on the binding happening
        /// first.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // PubFun must exist before any scan, because btnNetworkScan_Click writes its
            // IsNetInterfaceNG field first thing.
            PubFun = new PublicFun();
            // ASCII encoding keeps the request at one byte per character; any character outside 0
            // to 127 would become '?'.
            var encoding = new ASCIIEncoding();//英語(美國)[西歐，美國]
            //---------
            mTcpSocketHoster = new TcpSocketHoster(0);            
            // The UDP host is created with 54321 but is not started here; a scan starts it on the
            // interface address the user picks.
            mTUdpSocketHoster = new TUdpSocketHoster(54321);
            // The request text ends in a carriage return, and these bytes are what every scan
            // sends.
            byte[] SendBuf = encoding.GetBytes("LANNOTRA7188E,00\r");
            // Pairs the request with the all-ones broadcast address and 57188, so the request is
            // broadcast rather than sent to one module.
            mUDPPacketBuffer = new UDPPacketBuffer(SendBuf, "255.255.255.255", 57188);


            // Columns are added in the same order as the arguments of the Rows.Add call in
            // tmSearch_Tick and the cell indexes used in btnDiagnostic_Click: 0 name, 1 alias, 2
            // IP, 3 mask, 4 gateway, 5 MAC, 6 net ID, 7 DHCP. All of them are strings, so the
            // addresses are parsed again whenever a diagnostic opens.
            mDataTable.Columns.Add("Name", typeof(string));
            mDataTable.Columns.Add("Alias", typeof(string));
            mDataTable.Columns.Add("IP", typeof(string));                        
            mDataTable.Columns.Add("Mask", typeof(string));
            mDataTable.Columns.Add("Gateway", typeof(string));
            mDataTable.Columns.Add("MAC", typeof(string));
            mDataTable.Columns.Add("Net ID", typeof(string));
            mDataTable.Columns.Add("DHCP", typeof(string));
            
            // Twenty empty slots, which tmSearch_Tick fills as rows are accepted.
            srhBuffer = new byte[SEARCH_BUFFER_SIZE][];

            // Setting DataSource makes the grid generate one column per table column, so the width
            // lines after it can index columns 0 to 7. Placed before the binding, those lines
            // would index an empty column collection.
            dgvDeviceList.DataSource = mDataTable;
            dgvDeviceList.Columns[7].Width = 55;
            dgvDeviceList.Columns[6].Width = 55;
            dgvDeviceList.Columns[5].Width = 125;
            dgvDeviceList.Columns[4].Width = 110;
            dgvDeviceList.Columns[3].Width = 110;
            dgvDeviceList.Columns[2].Width = 110;
            dgvDeviceList.Columns[1].Width = 150;
            dgvDeviceList.Columns[0].Width = 75;
            //---------
            btnDiagnostic.Enabled = false;

            // With NotSortable, a header click does not reorder the rows, so the grid keeps the
            // order in which the replies were accepted.
            for (int i = 0; i < dgvDeviceList.Columns.Count; i++)
                dgvDeviceList.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;//DataGridView的 Column希望不要排序

            

            
        }

        public void AddMenuItemForTester(int itemCount, string ipAddress)
        {
        }
        //===================================================================
        //For Adapter SubMenu
        private void AdapterEvent(object sender, EventArgs e)
        {
        }
        //===================================================================
        public void ClearARP()
        {
            // The batch file is looked up next to the executable. If it is missing, Process.Start
            // throws, and nothing in this method catches that exception.
            string strCurPath = Application.StartupPath + "\\cARP.bat";
            ProcessStartInfo psi = new ProcessStartInfo(strCurPath);

            // Disposing the Process object releases only its handle; the batch itself keeps
            // running.
            using (Process bat = new Process())
            {
                bat.StartInfo = psi;
                bat.StartInfo.CreateNoWindow = true;
                // Start returns without waiting for the batch, so the scan that follows may begin
                // before the batch has finished.
                bat.Start();
            }
        }
        //===================================================================
        public void btnNetworkScan_Click(object sender, EventArgs e)
        {
            //------------
            PubFun.IsNetInterfaceNG = 0;
            // The interface dialog is modal and shares PubFun and DP with this form.
            // IsNetInterfaceNG is reset to 0 just before the dialog, so only a 1 written during
            // this dialog stops the scan. DP.SelectNetworkIP holds whatever address the dialog
            // left there.
            NetInterface = new NetInterfaceForm(PubFun, DP);
            NetInterface.ShowDialog();
            //------------
            ClearARP();

            // Any value other than 1 starts the scan. With 1, nothing below runs and the previous
            // table contents stay in place.
            if (PubFun.IsNetInterfaceNG != 1)
            {
                // Both buttons stay disabled until tmSearch_Tick turns them back on at the end of
                // the interval.
                btnDiagnostic.Enabled = false;
                btnNetworkScan.Enabled = false;
                // The timer acts as a one-shot: tmSearch_Tick switches it off, so each scan
                // collects replies for a single 5-second interval.
                tmSearch.Enabled = true;
                // Old rows are removed before new replies arrive. The srhBuffer slots are not
                // cleared; they are overwritten as rows are accepted again.
                mDataTable.Clear();
                // When the dialog left no address, the host is not started, but the timer still
                // fires and the tick reads whatever count the host reports.
                if (DP.SelectNetworkIP != null)
                {
                    // IPAddress.Parse throws a FormatException for text that is not an IP address.
                    mTUdpSocketHoster.Start(mUDPPacketBuffer, IPAddress.Parse(DP.SelectNetworkIP));
                }
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both Exit menu items are wired to this handler.
            Close();
        }

        private void downloadToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //---------
            About aboutForm = new About();
            // The About box is shown modally, so this form takes no input until it closes.
            aboutForm.ShowDialog();
        }

        
        /// <summary>
        /// Runs once per scan or SSID search, when the 5-second interval ends. It stops the UDP
        /// host, re-enables the buttons and then parses each buffered packet. A device reply that
        /// returns 1 becomes a table row unless its MAC was already seen; an SSID reply that
        /// returns 2 fills the combo box and adds one row. At the end it shows an error box if the
        /// grid has no rows.
        /// </summary>
        private void tmSearch_Tick(object sender, EventArgs e)
        {
            int i = 0, j = 0;
            string[] strMacBuf = { "" };
            // Stop is called before GetBufferCount and GetBufferDArray are read, so both are taken
            // after collection has ended.
            mTUdpSocketHoster.Stop();
            // strMacBuf gets one slot per received packet. With no packets it keeps its single
            // empty entry, and the loop below never runs to read it.
            if (mTUdpSocketHoster.GetBufferCount > 0)
                strMacBuf = new string[mTUdpSocketHoster.GetBufferCount];
            else { }
            // A value of 1 means the current reply's MAC has not yet been seen in this tick; it is
            // set again for each accepted reply.
            Byte Mac_Rep = 0;

            // Re-enabling the buttons and switching off the timer here makes this handler run once
            // per scan.
            btnNetworkScan.Enabled = true;
            btnDiagnostic.Enabled = true;
            tmSearch.Enabled = false;

            if (mTUdpSocketHoster.GetBufferCount > 0)
            {
                // Packet i of this array pairs with slot i of strMacBuf.
                byte[][] element = mTUdpSocketHoster.GetBufferDArray;
                for (i = 0; i < mTUdpSocketHoster.GetBufferCount; i++)
                {
                    // On a return of 1, ReceiveUDPSearch has filled NAME through MBID. Those
                    // fields are read below, before the next call overwrites them.
                    if (ReceiveUDPSearch(element[i]) == 1)
                    {
                        // The packet is stored at the index of the row it would become, before the
                        // duplicate check. If it turns out to be a duplicate, the next accepted
                        // packet overwrites the same slot, because the row count has not grown.
                        if (mDataTable.Rows.Count < srhBuffer.Length)
                            srhBuffer[mDataTable.Rows.Count] = element[i];

                        Mac_Rep = 1;
                        //避免重複搜尋到的資料被增至Table
                        for (j = 0; j < mTUdpSocketHoster.GetBufferCount; j++)
                        {
                            // The comparison runs over every slot, including slots for packets not
                            // yet reached, which are still null. Example: packets 0 and 2 carry
                            // the same MAC. Packet 0 is added and stores its MAC in slot 0, so
                            // packet 2 finds it there and is skipped.
                            if (strMacBuf[j] == MAC)
                            {
                                Mac_Rep = 0;
                            }
                        }
                        //如果有不重複的MAC Address資料才增至Table上
                        if (Mac_Rep == 1)
                        {
                            // The argument order must match the column order added in MainForm_Load.
                            mDataTable.Rows.Add(NAME, ALIAS, IP, MASK, GATEWAY,
                                                MAC, MBID, DHCP);
                            // The MAC goes into the slot with this packet's index, so later
                            // packets in the loop can see it.
                            strMacBuf[i] = MAC;
                        }
                        else { }
                    }
                    else if (ReceiveUDPSearch(element[i]) == 2)
                    {
                        // An SSID reply replaces the whole combo list, so when several SSID
                        // replies arrive in one tick, the last one wins.
                        SSIDList.Items.Clear();
                        for (j = 0; j < SSIDNum; j++)
                        {
                            // Each entry reads name / security / strength, one entry per slot
                            // below SSIDNum.
                            SSIDList.Items.Add(tmpSSID[j] + " / " + tmpSECU[j] + " / " + tmpRSSI[j]);
                        }
                        // The first entry is selected so the box shows a value; with SSIDNum 0 the
                        // list stays empty and nothing is selected. After that, the first two SSID
                        // names go into the Name and Alias columns of one new row, and the other
                        // columns stay empty.
                        if (SSIDList.Items.Count > 0)
                            SSIDList.SelectedIndex = 0;
                        //-----------
                        mDataTable.Rows.Add(tmpSSID[0], tmpSSID[1]);
                    }
                }
            }
            else
            {
                // No packets arrived at all: the diagnostic button is switched off again, and the
                // empty-grid check below shows the error box.
                btnDiagnostic.Enabled = false;
            }
            // RowCount equals the table's row count here, because users cannot add rows. SSID rows
            // count too, so an SSID reply on its own avoids the error box.
            if (dgvDeviceList.RowCount == 0)
            {
                System.Windows.Forms.MessageBox.Show("Can not find any modules.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                btnDiagnostic.Enabled = false;
            }
            else
            {
                btnDiagnostic.Enabled = true;
            }
        }
        //===================================================================
        private void btnDiagnostic_Click(object sender, EventArgs e)
        {
            //------------
            //------------
            if (!TcpSocketHoster.IsIPConflict)
            {
                //-------------------- 
                if (dgvDeviceList.CurrentRow.Cells[0].Value.ToString().Equals("WF-2019"))
                {
                    // Every branch below follows the same steps for the model name found in column
                    // 0. It stores the name in DP.SSID and copies the net ID and DHCP cells. It
                    // parses the IP, mask and gateway into bytes in reverse octet order, and the
                    // MAC in text order. Then it builds and shows the matching modal form with the
                    // row's IP text, DP and TCPSoc. A name that matches no branch opens nothing.
                    // While IsIPConflict is true, the whole click does nothing.
                    DP.SSID = Encoding.Default.GetBytes("WF-2019");
                    // The resize pads the name with zero bytes up to 20 (SEARCH_BUFFER_SIZE); a
                    // name longer than that would be cut to 20 bytes.
                    Array.Resize(ref DP.SSID, SEARCH_BUFFER_SIZE);
                    //----
                    DP.NetID[0] = Convert.ToByte(dgvDeviceList.CurrentRow.Cells[6].Value.ToString());//Net ID
                    // Both cells must hold a number from 0 to 255. Convert.ToByte throws
                    // otherwise, and an empty cell also throws.
                    DP.DHCP[0] = Convert.ToByte(dgvDeviceList.CurrentRow.Cells[7].Value.ToString());//DHCP狀態 DHCP:1 FIX IP:0

                    string ip = dgvDeviceList.CurrentRow.Cells[2].Value.ToString();//IP Address
                    string[] s1 = ip.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                    // Octets are stored last first: the text A.B.C.D gives IPaddr = {D, C, B, A}.
                    // An address with fewer than four parts makes s1[3] throw.
                    DP.IPaddr[0] = Convert.ToByte(s1[3]);
                    DP.IPaddr[1] = Convert.ToByte(s1[2]);
                    DP.IPaddr[2] = Convert.ToByte(s1[1]);
                    DP.IPaddr[3] = Convert.ToByte(s1[0]);

                    string mask = dgvDeviceList.CurrentRow.Cells[3].Value.ToString();//取出Mask Address字串
                    string[] ss1 = mask.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);//切開Mask Address字串
                    DP.Netmask[0] = Convert.ToByte(ss1[3]);
                    DP.Netmask[1] = Convert.ToByte(ss1[2]);
                    DP.Netmask[2] = Convert.ToByte(ss1[1]);
                    DP.Netmask[3] = Convert.ToByte(ss1[0]);

                    string gateway = dgvDeviceList.CurrentRow.Cells[4].Value.ToString();//取出Gateway Address字串
                    string[] sss1 = gateway.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);//切開Gateway Address字串
                    // The gateway uses the same reversed layout as the IP and the mask.
                    DP.Gateway[0] = Convert.ToByte(sss1[3]);
                    DP.Gateway[1] = Convert.ToByte(sss1[2]);
                    DP.Gateway[2] = Convert.ToByte(sss1[1]);
                    DP.Gateway[3] = Convert.ToByte(sss1[0]);

                    string mac = dgvDeviceList.CurrentRow.Cells[5].Value.ToString();//取出MAC Address字串
                    string[] sss2 = mac.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);//切開MAC Address字串
                    // Unlike the addresses, the MAC keeps its text order. Each colon-separated
                    // pair is read as hex, so "1F" becomes 31 in MACaddr. Fewer than six pairs
                    // makes the later indexes throw.
                    DP.MACaddr[0] = byte.Parse(sss2[0], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[1] = byte.Parse(sss2[1], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[2] = byte.Parse(sss2[2], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[3] = byte.Parse(sss2[3], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[4] = byte.Parse(sss2[4], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[5] = byte.Parse(sss2[5], System.Globalization.NumberStyles.HexNumber);

                    // The form receives the IP as text as well as the byte fields in DP.
                    // ShowDialog blocks until the form closes, and the next dialog reuses the same
                    // DP and TCPSoc.
                    Diagnostic_2019 = new formDiagnostic_2019(dgvDeviceList.CurrentRow.Cells[2].Value.ToString(), DP, TCPSoc);
                    Diagnostic_2019.Text = "WF-2019 Diagnostic" + " (" + dgvDeviceList.CurrentRow.Cells[2].Value.ToString() + ")";
                    //--------
                    Diagnostic_2019.ShowDialog();
                } 
                else if (dgvDeviceList.CurrentRow.Cells[0].Value.ToString().Equals("WF-2017"))
                {
                    //-------------
                    DP.SSID = Encoding.Default.GetBytes("WF-2017");
                    // This branch repeats the first one step for step, with its own name in
                    // DP.SSID and its own form type.
                    Array.Resize(ref DP.SSID, SEARCH_BUFFER_SIZE);
                    //-------------
                    DP.NetID[0] = Convert.ToByte(dgvDeviceList.CurrentRow.Cells[6].Value.ToString());//Net ID
                    DP.DHCP[0] = Convert.ToByte(dgvDeviceList.CurrentRow.Cells[7].Value.ToString());//DHCP狀態 DHCP:1 FIX IP:0
                    //-------------
                    string ip = dgvDeviceList.CurrentRow.Cells[2].Value.ToString();//IP Address
                    string[] s1 = ip.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                    // Reversed octet order again, as in the first branch.
                    DP.IPaddr[0] = Convert.ToByte(s1[3]);
                    DP.IPaddr[1] = Convert.ToByte(s1[2]);
                    DP.IPaddr[2] = Convert.ToByte(s1[1]);
                    DP.IPaddr[3] = Convert.ToByte(s1[0]);

                    string mask = dgvDeviceList.CurrentRow.Cells[3].Value.ToString();//取出Mask Address字串
                    string[] ss1 = mask.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);//切開Mask Address字串
                    DP.Netmask[0] = Convert.ToByte(ss1[3]);
                    DP.Netmask[1] = Convert.ToByte(ss1[2]);
                    DP.Netmask[2] = Convert.ToByte(ss1[1]);
                    DP.Netmask[3] = Convert.ToByte(ss1[0]);

                    string gateway = dgvDeviceList.CurrentRow.Cells[4].Value.ToString();//取出Gateway Address字串
                    string[] sss1 = gateway.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);//切開Gateway Address字串
                    DP.Gateway[0] = Convert.ToByte(sss1[3]);
                    DP.Gateway[1] = Convert.ToByte(sss1[2]);
                    DP.Gateway[2] = Convert.ToByte(sss1[1]);
                    DP.Gateway[3] = Convert.ToByte(sss1[0]);

                    string mac = dgvDeviceList.CurrentRow.Cells[5].Value.ToString();//取出MAC Address字串
                    string[] sss2 = mac.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);//切開MAC Address字串
                    // The MAC pairs are again parsed as hex, in text order.
                    DP.MACaddr[0] = byte.Parse(sss2[0], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[1] = byte.Parse(sss2[1], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[2] = byte.Parse(sss2[2], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[3] = byte.Parse(sss2[3], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[4] = byte.Parse(sss2[4], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[5] = byte.Parse(sss2[5], System.Globalization.NumberStyles.HexNumber);

                    // The form receives the shared DP that was just filled from this row.
                    Diagnostic_2017 = new formDiagnostic_2017(dgvDeviceList.CurrentRow.Cells[2].Value.ToString(), DP, TCPSoc);
                    Diagnostic_2017.Text = "WF-2017" + " Diagnostic" + " (" + dgvDeviceList.CurrentRow.Cells[2].Value.ToString() + ")";
                    Diagnostic_2017.ShowDialog();
                }
                else if (dgvDeviceList.CurrentRow.Cells[0].Value.ToString().Equals("WF-2051"))
                {
                    //-------------
                    DP.SSID = Encoding.Default.GetBytes("WF-2051");
                    // Same zero padding to 20 bytes as in the first branch.
                    Array.Resize(ref DP.SSID, SEARCH_BUFFER_SIZE);
                    //-------------
                    DP.NetID[0] = Convert.ToByte(dgvDeviceList.CurrentRow.Cells[6].Value.ToString());//Net ID
                    DP.DHCP[0] = Convert.ToByte(dgvDeviceList.CurrentRow.Cells[7].Value.ToString());//DHCP狀態 DHCP:1 FIX IP:0
                    //-------------
                    string ip = dgvDeviceList.CurrentRow.Cells[2].Value.ToString();//IP Address
                    string[] s1 = ip.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                    // Same octet reversal as above.
                    DP.IPaddr[0] = Convert.ToByte(s1[3]);
                    DP.IPaddr[1] = Convert.ToByte(s1[2]);
                    DP.IPaddr[2] = Convert.ToByte(s1[1]);
                    DP.IPaddr[3] = Convert.ToByte(s1[0]);

                    string mask = dgvDeviceList.CurrentRow.Cells[3].Value.ToString();//取出Mask Address字串
                    string[] ss1 = mask.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);//切開Mask Address字串
                    DP.Netmask[0] = Convert.ToByte(ss1[3]);
                    DP.Netmask[1] = Convert.ToByte(ss1[2]);
                    DP.Netmask[2] = Convert.ToByte(ss1[1]);
                    DP.Netmask[3] = Convert.ToByte(ss1[0]);

                    string gateway = dgvDeviceList.CurrentRow.Cells[4].Value.ToString();//取出Gateway Address字串
                    string[] sss1 = gateway.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);//切開Gateway Address字串
                    DP.Gateway[0] = Convert.ToByte(sss1[3]);
                    DP.Gateway[1] = Convert.ToByte(sss1[2]);
                    DP.Gateway[2] = Convert.ToByte(sss1[1]);
                    DP.Gateway[3] = Convert.ToByte(sss1[0]);

                    string mac = dgvDeviceList.CurrentRow.Cells[5].Value.ToString();//取出MAC Address字串
                    string[] sss2 = mac.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);//切開MAC Address字串
                    DP.MACaddr[0] = byte.Parse(sss2[0], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[1] = byte.Parse(sss2[1], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[2] = byte.Parse(sss2[2], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[3] = byte.Parse(sss2[3], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[4] = byte.Parse(sss2[4], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[5] = byte.Parse(sss2[5], System.Globalization.NumberStyles.HexNumber);

                    // Built the same way as the earlier forms: the IP text, DP and the shared
                    // TCPSoc.
                    Diagnostic_2051 = new formDiagnostic_2051(dgvDeviceList.CurrentRow.Cells[2].Value.ToString(), DP, TCPSoc);
                    Diagnostic_2051.Text = "WF-2051" + " Diagnostic" + " (" + dgvDeviceList.CurrentRow.Cells[2].Value.ToString() + ")";
                    Diagnostic_2051.ShowDialog();
                }
                else if (dgvDeviceList.CurrentRow.Cells[0].Value.ToString().Equals("WF-2042"))
                {
                    //-------------
                    DP.SSID = Encoding.Default.GetBytes("WF-2042");
                    // This branch again differs only in the name, the form type and the title.
                    Array.Resize(ref DP.SSID, SEARCH_BUFFER_SIZE);
                    //-------------
                    DP.NetID[0] = Convert.ToByte(dgvDeviceList.CurrentRow.Cells[6].Value.ToString());//Net ID
                    DP.DHCP[0] = Convert.ToByte(dgvDeviceList.CurrentRow.Cells[7].Value.ToString());//DHCP狀態 DHCP:1 FIX IP:0
                    //-------------
                    string ip = dgvDeviceList.CurrentRow.Cells[2].Value.ToString();//IP Address
                    string[] s1 = ip.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                    // A.B.C.D is again stored as {D, C, B, A}.
                    DP.IPaddr[0] = Convert.ToByte(s1[3]);
                    DP.IPaddr[1] = Convert.ToByte(s1[2]);
                    DP.IPaddr[2] = Convert.ToByte(s1[1]);
                    DP.IPaddr[3] = Convert.ToByte(s1[0]);

                    string mask = dgvDeviceList.CurrentRow.Cells[3].Value.ToString();//取出Mask Address字串
                    string[] ss1 = mask.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);//切開Mask Address字串
                    DP.Netmask[0] = Convert.ToByte(ss1[3]);
                    DP.Netmask[1] = Convert.ToByte(ss1[2]);
                    DP.Netmask[2] = Convert.ToByte(ss1[1]);
                    DP.Netmask[3] = Convert.ToByte(ss1[0]);

                    string gateway = dgvDeviceList.CurrentRow.Cells[4].Value.ToString();//取出Gateway Address字串
                    string[] sss1 = gateway.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);//切開Gateway Address字串
                    DP.Gateway[0] = Convert.ToByte(sss1[3]);
                    DP.Gateway[1] = Convert.ToByte(sss1[2]);
                    DP.Gateway[2] = Convert.ToByte(sss1[1]);
                    DP.Gateway[3] = Convert.ToByte(sss1[0]);

                    string mac = dgvDeviceList.CurrentRow.Cells[5].Value.ToString();//取出MAC Address字串
                    string[] sss2 = mac.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);//切開MAC Address字串
                    DP.MACaddr[0] = byte.Parse(sss2[0], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[1] = byte.Parse(sss2[1], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[2] = byte.Parse(sss2[2], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[3] = byte.Parse(sss2[3], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[4] = byte.Parse(sss2[4], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[5] = byte.Parse(sss2[5], System.Globalization.NumberStyles.HexNumber);

                    // Shown modally like the others, so only one diagnostic form is open at a
                    // time.
                    Diagnostic_2042 = new formDiagnostic_2042(dgvDeviceList.CurrentRow.Cells[2].Value.ToString(), DP, TCPSoc);
                    Diagnostic_2042.Text = "WF-2042" + " Diagnostic" + " (" + dgvDeviceList.CurrentRow.Cells[2].Value.ToString() + ")";
                    Diagnostic_2042.ShowDialog();
                }
                else if (dgvDeviceList.CurrentRow.Cells[0].Value.ToString().Equals("WF-2026"))
                {
                    //-------------
                    DP.SSID = Encoding.Default.GetBytes("WF-2026");
                    // Same sequence as the first branch for this model.
                    Array.Resize(ref DP.SSID, SEARCH_BUFFER_SIZE);
                    //-------------
                    DP.NetID[0] = Convert.ToByte(dgvDeviceList.CurrentRow.Cells[6].Value.ToString());//Net ID
                    DP.DHCP[0] = Convert.ToByte(dgvDeviceList.CurrentRow.Cells[7].Value.ToString());//DHCP狀態 DHCP:1 FIX IP:0
                    //-------------
                    string ip = dgvDeviceList.CurrentRow.Cells[2].Value.ToString();//IP Address
                    string[] s1 = ip.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                    DP.IPaddr[0] = Convert.ToByte(s1[3]);
                    DP.IPaddr[1] = Convert.ToByte(s1[2]);
                    DP.IPaddr[2] = Convert.ToByte(s1[1]);
                    DP.IPaddr[3] = Convert.ToByte(s1[0]);

                    string mask = dgvDeviceList.CurrentRow.Cells[3].Value.ToString();//取出Mask Address字串
                    string[] ss1 = mask.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);//切開Mask Address字串
                    DP.Netmask[0] = Convert.ToByte(ss1[3]);
                    DP.Netmask[1] = Convert.ToByte(ss1[2]);
                    DP.Netmask[2] = Convert.ToByte(ss1[1]);
                    DP.Netmask[3] = Convert.ToByte(ss1[0]);

                    string gateway = dgvDeviceList.CurrentRow.Cells[4].Value.ToString();//取出Gateway Address字串
                    string[] sss1 = gateway.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);//切開Gateway Address字串
                    DP.Gateway[0] = Convert.ToByte(sss1[3]);
                    DP.Gateway[1] = Convert.ToByte(sss1[2]);
                    DP.Gateway[2] = Convert.ToByte(sss1[1]);
                    DP.Gateway[3] = Convert.ToByte(sss1[0]);

                    string mac = dgvDeviceList.CurrentRow.Cells[5].Value.ToString();//取出MAC Address字串
                    string[] sss2 = mac.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);//切開MAC Address字串
                    DP.MACaddr[0] = byte.Parse(sss2[0], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[1] = byte.Parse(sss2[1], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[2] = byte.Parse(sss2[2], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[3] = byte.Parse(sss2[3], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[4] = byte.Parse(sss2[4], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[5] = byte.Parse(sss2[5], System.Globalization.NumberStyles.HexNumber);

                    // This form also receives the shared DP and TCPSoc.
                    Diagnostic_2026 = new formDiagnostic_2026(dgvDeviceList.CurrentRow.Cells[2].Value.ToString(), DP, TCPSoc);
                    Diagnostic_2026.Text = "WF-2026" + " Diagnostic" + " (" + dgvDeviceList.CurrentRow.Cells[2].Value.ToString() + ")";
                    Diagnostic_2026.ShowDialog();
                }
                else if (dgvDeviceList.CurrentRow.Cells[0].Value.ToString().Equals("WF-2015"))
                {
                    //-------------
                    DP.SSID = Encoding.Default.GetBytes("WF-2015");
                    // Same padding and copying steps as in the first branch.
                    Array.Resize(ref DP.SSID, SEARCH_BUFFER_SIZE);
                    //-------------
                    DP.NetID[0] = Convert.ToByte(dgvDeviceList.CurrentRow.Cells[6].Value.ToString());//Net ID
                    DP.DHCP[0] = Convert.ToByte(dgvDeviceList.CurrentRow.Cells[7].Value.ToString());//DHCP狀態 DHCP:1 FIX IP:0
                    //-------------
                    string ip = dgvDeviceList.CurrentRow.Cells[2].Value.ToString();//IP Address
                    string[] s1 = ip.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                    DP.IPaddr[0] = Convert.ToByte(s1[3]);
                    DP.IPaddr[1] = Convert.ToByte(s1[2]);
                    DP.IPaddr[2] = Convert.ToByte(s1[1]);
                    DP.IPaddr[3] = Convert.ToByte(s1[0]);

                    string mask = dgvDeviceList.CurrentRow.Cells[3].Value.ToString();//取出Mask Address字串
                    string[] ss1 = mask.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);//切開Mask Address字串
                    DP.Netmask[0] = Convert.ToByte(ss1[3]);
                    DP.Netmask[1] = Convert.ToByte(ss1[2]);
                    DP.Netmask[2] = Convert.ToByte(ss1[1]);
                    DP.Netmask[3] = Convert.ToByte(ss1[0]);

                    string gateway = dgvDeviceList.CurrentRow.Cells[4].Value.ToString();//取出Gateway Address字串
                    string[] sss1 = gateway.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);//切開Gateway Address字串
                    DP.Gateway[0] = Convert.ToByte(sss1[3]);
                    DP.Gateway[1] = Convert.ToByte(sss1[2]);
                    DP.Gateway[2] = Convert.ToByte(sss1[1]);
                    DP.Gateway[3] = Convert.ToByte(sss1[0]);

                    string mac = dgvDeviceList.CurrentRow.Cells[5].Value.ToString();//取出MAC Address字串
                    string[] sss2 = mac.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);//切開MAC Address字串
                    DP.MACaddr[0] = byte.Parse(sss2[0], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[1] = byte.Parse(sss2[1], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[2] = byte.Parse(sss2[2], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[3] = byte.Parse(sss2[3], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[4] = byte.Parse(sss2[4], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[5] = byte.Parse(sss2[5], System.Globalization.NumberStyles.HexNumber);

                    // Built and shown like the forms above.
                    Diagnostic_2015 = new formDiagnostic_2015(dgvDeviceList.CurrentRow.Cells[2].Value.ToString(), DP, TCPSoc);
                    Diagnostic_2015.Text = "WF-2015" + " Diagnostic" + " (" + dgvDeviceList.CurrentRow.Cells[2].Value.ToString() + ")";
                    Diagnostic_2015.ShowDialog();
                }
                else if (dgvDeviceList.CurrentRow.Cells[0].Value.ToString().Equals("WFM-R14"))
                {
                    //-------------
                    DP.SSID = Encoding.Default.GetBytes("WFM-R14");
                    // This branch compares column 0 against a name with a different prefix; the
                    // steps are the same.
                    Array.Resize(ref DP.SSID, SEARCH_BUFFER_SIZE);
                    //-------------
                    DP.NetID[0] = Convert.ToByte(dgvDeviceList.CurrentRow.Cells[6].Value.ToString());//Net ID
                    DP.DHCP[0] = Convert.ToByte(dgvDeviceList.CurrentRow.Cells[7].Value.ToString());//DHCP狀態 DHCP:1 FIX IP:0
                    //-------------
                    string ip = dgvDeviceList.CurrentRow.Cells[2].Value.ToString();//IP Address
                    string[] s1 = ip.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                    DP.IPaddr[0] = Convert.ToByte(s1[3]);
                    DP.IPaddr[1] = Convert.ToByte(s1[2]);
                    DP.IPaddr[2] = Convert.ToByte(s1[1]);
                    DP.IPaddr[3] = Convert.ToByte(s1[0]);

                    string mask = dgvDeviceList.CurrentRow.Cells[3].Value.ToString();//取出Mask Address字串
                    string[] ss1 = mask.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);//切開Mask Address字串
                    DP.Netmask[0] = Convert.ToByte(ss1[3]);
                    DP.Netmask[1] = Convert.ToByte(ss1[2]);
                    DP.Netmask[2] = Convert.ToByte(ss1[1]);
                    DP.Netmask[3] = Convert.ToByte(ss1[0]);

                    string gateway = dgvDeviceList.CurrentRow.Cells[4].Value.ToString();//取出Gateway Address字串
                    string[] sss1 = gateway.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);//切開Gateway Address字串
                    DP.Gateway[0] = Convert.ToByte(sss1[3]);
                    DP.Gateway[1] = Convert.ToByte(sss1[2]);
                    DP.Gateway[2] = Convert.ToByte(sss1[1]);
                    DP.Gateway[3] = Convert.ToByte(sss1[0]);

                    string mac = dgvDeviceList.CurrentRow.Cells[5].Value.ToString();//取出MAC Address字串
                    string[] sss2 = mac.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);//切開MAC Address字串
                    DP.MACaddr[0] = byte.Parse(sss2[0], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[1] = byte.Parse(sss2[1], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[2] = byte.Parse(sss2[2], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[3] = byte.Parse(sss2[3], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[4] = byte.Parse(sss2[4], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[5] = byte.Parse(sss2[5], System.Globalization.NumberStyles.HexNumber);

                    // Receives the same arguments as the other diagnostic forms.
                    Diagnostic_R14 = new formDiagnostic_R14(dgvDeviceList.CurrentRow.Cells[2].Value.ToString(), DP, TCPSoc);
                    Diagnostic_R14.Text = "WFM-14" + " Diagnostic" + " (" + dgvDeviceList.CurrentRow.Cells[2].Value.ToString() + ")";
                    Diagnostic_R14.ShowDialog();
                }
                else if (dgvDeviceList.CurrentRow.Cells[0].Value.ToString().Equals("WF-2060"))
                {
                    //-------------
                    DP.SSID = Encoding.Default.GetBytes("WF-2060");
                    // Same steps again for this model name.
                    Array.Resize(ref DP.SSID, SEARCH_BUFFER_SIZE);
                    //-------------
                    DP.NetID[0] = Convert.ToByte(dgvDeviceList.CurrentRow.Cells[6].Value.ToString());//Net ID
                    DP.DHCP[0] = Convert.ToByte(dgvDeviceList.CurrentRow.Cells[7].Value.ToString());//DHCP狀態 DHCP:1 FIX IP:0
                    //-------------
                    string ip = dgvDeviceList.CurrentRow.Cells[2].Value.ToString();//IP Address
                    string[] s1 = ip.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                    DP.IPaddr[0] = Convert.ToByte(s1[3]);
                    DP.IPaddr[1] = Convert.ToByte(s1[2]);
                    DP.IPaddr[2] = Convert.ToByte(s1[1]);
                    DP.IPaddr[3] = Convert.ToByte(s1[0]);

                    string mask = dgvDeviceList.CurrentRow.Cells[3].Value.ToString();//取出Mask Address字串
                    string[] ss1 = mask.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);//切開Mask Address字串
                    DP.Netmask[0] = Convert.ToByte(ss1[3]);
                    DP.Netmask[1] = Convert.ToByte(ss1[2]);
                    DP.Netmask[2] = Convert.ToByte(ss1[1]);
                    DP.Netmask[3] = Convert.ToByte(ss1[0]);

                    string gateway = dgvDeviceList.CurrentRow.Cells[4].Value.ToString();//取出Gateway Address字串
                    string[] sss1 = gateway.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);//切開Gateway Address字串
                    DP.Gateway[0] = Convert.ToByte(sss1[3]);
                    DP.Gateway[1] = Convert.ToByte(sss1[2]);
                    DP.Gateway[2] = Convert.ToByte(sss1[1]);
                    DP.Gateway[3] = Convert.ToByte(sss1[0]);

                    string mac = dgvDeviceList.CurrentRow.Cells[5].Value.ToString();//取出MAC Address字串
                    string[] sss2 = mac.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);//切開MAC Address字串
                    DP.MACaddr[0] = byte.Parse(sss2[0], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[1] = byte.Parse(sss2[1], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[2] = byte.Parse(sss2[2], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[3] = byte.Parse(sss2[3], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[4] = byte.Parse(sss2[4], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[5] = byte.Parse(sss2[5], System.Globalization.NumberStyles.HexNumber);

                    // Built with the row's IP text, DP and TCPSoc, like the other forms.
                    Diagnostic_2060 = new formDiagnostic_2060(dgvDeviceList.CurrentRow.Cells[2].Value.ToString(), DP, TCPSoc);
                    Diagnostic_2060.Text = "WF-2060" + " Diagnostic" + " (" + dgvDeviceList.CurrentRow.Cells[2].Value.ToString() + ")";
                    //--------
                    Diagnostic_2060.ShowDialog();
                }
                else if (dgvDeviceList.CurrentRow.Cells[0].Value.ToString().Equals("WF-2055"))
                {
                    //-------------
                    DP.SSID = Encoding.Default.GetBytes("WF-2055");
                    // The last branch; a name matched by none of them leaves DP unchanged and
                    // opens nothing.
                    Array.Resize(ref DP.SSID, SEARCH_BUFFER_SIZE);
                    //-------------
                    DP.NetID[0] = Convert.ToByte(dgvDeviceList.CurrentRow.Cells[6].Value.ToString());//Net ID
                    DP.DHCP[0] = Convert.ToByte(dgvDeviceList.CurrentRow.Cells[7].Value.ToString());//DHCP狀態 DHCP:1 FIX IP:0
                    //-------------
                    string ip = dgvDeviceList.CurrentRow.Cells[2].Value.ToString();//IP Address
                    string[] s1 = ip.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                    DP.IPaddr[0] = Convert.ToByte(s1[3]);
                    DP.IPaddr[1] = Convert.ToByte(s1[2]);
                    DP.IPaddr[2] = Convert.ToByte(s1[1]);
                    DP.IPaddr[3] = Convert.ToByte(s1[0]);

                    string mask = dgvDeviceList.CurrentRow.Cells[3].Value.ToString();//取出Mask Address字串
                    string[] ss1 = mask.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);//切開Mask Address字串
                    DP.Netmask[0] = Convert.ToByte(ss1[3]);
                    DP.Netmask[1] = Convert.ToByte(ss1[2]);
                    DP.Netmask[2] = Convert.ToByte(ss1[1]);
                    DP.Netmask[3] = Convert.ToByte(ss1[0]);

                    string gateway = dgvDeviceList.CurrentRow.Cells[4].Value.ToString();//取出Gateway Address字串
                    string[] sss1 = gateway.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);//切開Gateway Address字串
                    DP.Gateway[0] = Convert.ToByte(sss1[3]);
                    DP.Gateway[1] = Convert.ToByte(sss1[2]);
                    DP.Gateway[2] = Convert.ToByte(sss1[1]);
                    DP.Gateway[3] = Convert.ToByte(sss1[0]);

                    string mac = dgvDeviceList.CurrentRow.Cells[5].Value.ToString();//取出MAC Address字串
                    string[] sss2 = mac.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);//切開MAC Address字串
                    DP.MACaddr[0] = byte.Parse(sss2[0], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[1] = byte.Parse(sss2[1], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[2] = byte.Parse(sss2[2], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[3] = byte.Parse(sss2[3], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[4] = byte.Parse(sss2[4], System.Globalization.NumberStyles.HexNumber);
                    DP.MACaddr[5] = byte.Parse(sss2[5], System.Globalization.NumberStyles.HexNumber);

                    // Shown modally like every other diagnostic form.
                    Diagnostic_2055 = new formDiagnostic_2055(dgvDeviceList.CurrentRow.Cells[2].Value.ToString(), DP, TCPSoc);
                    Diagnostic_2055.Text = "WF-2055" + " Diagnostic" + " (" + dgvDeviceList.CurrentRow.Cells[2].Value.ToString() + ")";
                    Diagnostic_2055.ShowDialog();
                }
            }
            else
            {
            }
        }

        /// <summary>
        /// Any click on a cell opens the diagnostic for the current row. This includes a click on a
        /// header, which opens nothing while the grid has no current row.
        /// </summary>
        private void dgvDeviceList_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            //------------
            if (dgvDeviceList.CurrentRow != null)
                btnDiagnostic_Click(sender, e);
        }


        /// <summary>
        /// Parses one received packet as text and reports what kind it is. It returns 1 for a
        /// device reply whose name's first hyphen-separated part matches one of the two prefixes
        /// checked below, 2 for an SSID reply, and 0 otherwise. Results go into the form's fields
        /// rather than the return value, so the caller must read them before the next call. Each
        /// value is the text after its key up to the next separator, so a missing key makes the [1]
        /// index throw.
        /// </summary>
        public int ReceiveUDPSearch(byte[] rxbuf)
        {
            // ASCII decoding turns every byte above 127 into '?', so only plain text comes through
            // unchanged.
            string CVT_rxbuf = Encoding.ASCII.GetString(rxbuf);
            // With RemoveEmptyEntries, str1[0] is the text before the first NAME= whenever the
            // packet does not start with it. An empty packet leaves str1 with no entries, and
            // str1[0] then throws.
            string[] str1 = CVT_rxbuf.Split(new string[] { "NAME=" }, StringSplitOptions.RemoveEmptyEntries);

            // A packet counts as a device reply only when the text before NAME= is exactly this
            // header. Anything else falls through to the SSID check.
            if (str1[0] == "LANNOTRA7188E,80,")
            {
                //======Name======
                string[] str4 = str1[1].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                // The name runs up to the next comma: "NAME=AB-12,ALIAS=x" gives AB-12.
                NAME = str4[0];
                //----
                string[] s_n = NAME.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);

                // Only the part before the first hyphen is compared. AB-12 gives AB, which matches
                // neither prefix, so the method returns 0 with only NAME changed.
                if ((s_n[0] == "WF") || (s_n[0] == "WFM"))
                {
                    //======Alias======
                    string[] str5 = CVT_rxbuf.Split(new string[] { "ALIAS=" }, StringSplitOptions.RemoveEmptyEntries);
                    // Each key is split against the whole packet again, so the keys may appear in
                    // any order; only the first occurrence of each one counts. The same pattern is
                    // used for every field below.
                    string[] str6 = str5[1].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    ALIAS = str6[0];
                    //======Lock======
                    string[] str7 = CVT_rxbuf.Split(new string[] { "LOCK=" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] str8 = str7[1].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    LOCK = str8[0];
                    //======DHCP======
                    string[] str9 = CVT_rxbuf.Split(new string[] { "DHCP=" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] str10 = str9[1].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    DHCP = str10[0];
                    //======IP======
                    string[] str11 = CVT_rxbuf.Split(new string[] { "IP=" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] str12 = str11[1].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    // Splitting on IP= finds the first IP= in the text, and none of the other keys
                    // read here contains IP=.
                    IP = str12[0];
                    //======Mask======
                    string[] str13 = CVT_rxbuf.Split(new string[] { "MASK=" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] str14 = str13[1].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    MASK = str14[0];
                    //======Gateway======
                    string[] str15 = CVT_rxbuf.Split(new string[] { "GATEWAY=" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] str16 = str15[1].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    GATEWAY = str16[0];
                    //----MAC----
                    string[] str17 = CVT_rxbuf.Split(new string[] { "MAC=" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] str18 = str17[1].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    MAC = str18[0];
                    //----MBID----
                    string[] str19 = CVT_rxbuf.Split(new string[] { "MBID=" }, StringSplitOptions.RemoveEmptyEntries);
                    // MBID is the last field. It ends at a CR LF rather than a comma, so in a
                    // reply without that pair, everything after MBID= becomes the value.
                    string[] str20 = str19[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    MBID = str20[0];
                    //----
                    return 1;
                } 
                else { return 0; }
            }

            // The SSID check splits the same text on SSIDNum= and looks at what comes before it.
            CVT_rxbuf = Encoding.ASCII.GetString(rxbuf);
            string[] ssid1 = CVT_rxbuf.Split(new string[] { "SSIDNum=" }, StringSplitOptions.RemoveEmptyEntries);
            // The SSID reply uses a second header in front of SSIDNum=. The lists inside it are
            // separated by semicolons, not commas.
            if (ssid1[0] == "LANNOTRA7188E,60,")
            {
                //======SSIDNum======
                string[] ssid2 = ssid1[1].Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                // Convert.ToInt32 throws for text that is not a whole number.
                SSIDNum = Convert.ToInt32(ssid2[0]);
                // The count is clamped to between 0 and the shortest array length, 20: a count of
                // 25 becomes 20 and -3 becomes 0.
                SSIDNum = Math.Max(0, Math.Min(SSIDNum, Math.Min(tmpSSID.Length, Math.Min(tmpRSSI.Length, tmpSECU.Length))));
                //----SSID
                string[] ssid3 = CVT_rxbuf.Split(new string[] { "SSID=" }, StringSplitOptions.RemoveEmptyEntries);
                // SSID= does not match inside SSIDNum=, because a letter follows SSID there.
                string[] ssid4 = ssid3[1].Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

                // Copies at most SSIDNum names, and no more than the reply lists. With SSIDNum 3
                // and only two names, slot 2 keeps its previous value.
                for (int i = 0; i < SSIDNum && i < ssid4.Length; i++)
                {
                    tmpSSID[i] = ssid4[i];
                }
                //----RSSI
                string[] ssidrs1 = CVT_rxbuf.Split(new string[] { "RSSI=" }, StringSplitOptions.RemoveEmptyEntries);
                string[] ssidrs2 = ssidrs1[1].Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

                // Strengths fill the same slots as the names, in list order, so the n-th name
                // pairs with the n-th strength.
                for (int i = 0; i < SSIDNum && i < ssidrs2.Length; i++)
                {
                    tmpRSSI[i] = ssidrs2[i];
                }
                //----SECU
                string[] ssidse1 = CVT_rxbuf.Split(new string[] { "SECU=" }, StringSplitOptions.RemoveEmptyEntries);
                string[] ssidse2 = ssidse1[1].Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

                // Security values are matched to the names by position in the same way.
                for (int i = 0; i < SSIDNum && i < ssidse2.Length; i++)
                {
                    tmpSECU[i] = ssidse2[i];
                }
                //----
                return 2;
            }
            // Neither header matched, so the packet is ignored.
            return 0;
        }

        /// <summary>
        /// Starts an SSID search: it clears ARP, arms the timer, empties the table and asks the UDP
        /// host for the SSID list, and tmSearch_Tick handles the reply after the interval. Unlike a
        /// network scan, it shows no interface dialog and disables no buttons.
        /// </summary>
        private void btnSSIDSearch_Click(object sender, EventArgs e)
        {
            ClearARP();
            tmSearch.Enabled = true;
            mDataTable.Clear();
            // The request is sent after the timer is armed, so the 5-second window starts just
            // before the request goes out.
            mTUdpSocketHoster.GetSSID();
        }

        /// <summary>
        /// Opens network configuration for a module reached directly at the address of the
        /// NetworkConfigAddress setting in App.config (shipped as 192.168.255.1). DirectConfig is
        /// set on the shared TCPSoc before the form is built and is not reset afterwards.
        /// </summary>
        private void btnDeviceConfig_Click(object sender, EventArgs e)
        {
            //-------------------- 
            TCPSoc.DirectConfig = true;

            // AppSettings returns null when the key is absent, and that null is passed to the form
            // unchanged.
            Diagnostic_NetworkConfig = new NetworkConfig(System.Configuration.ConfigurationManager.AppSettings["NetworkConfigAddress"], DP, TCPSoc);
            Diagnostic_NetworkConfig.Text = "NetworkConfig ";
            //--------
            Diagnostic_NetworkConfig.ShowDialog();
        }

        /// <summary>
        /// Opens pairing at the address of the PairConnectionAddress setting in App.config (shipped
        /// as 192.168.255.2). This uses the same DirectConfig flag and the same shared TCPSoc as
        /// btnDeviceConfig_Click.
        /// </summary>
        private void btnPCConfig_Click(object sender, EventArgs e)
        {
            //-------------------- 
            TCPSoc.DirectConfig = true;

            // A missing PairConnectionAddress key likewise gives null, which reaches the form
            // unchanged.
            Diagnostic_PairConnection = new PairConnection(System.Configuration.ConfigurationManager.AppSettings["PairConnectionAddress"], DP, TCPSoc);
            Diagnostic_PairConnection.Text = "Pair Connection ";
            //--------
            Diagnostic_PairConnection.ShowDialog();
        }
    }
}
