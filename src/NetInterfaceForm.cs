/*
 * Lists each IPv4 unicast address of each adapter, one row per address. On OK, it copies the
 * selected row's address into the shared DevicePar. Closing without a selection, including OK on
 * an empty list, raises the shared failure flag in FormClosed.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;

namespace WF2KUtility
{
    /// <summary>
    /// Lets the user choose the network adapter that the search is sent from. OK writes the chosen
    /// address into DP.SelectNetworkIP; any other way of closing sets PubFun.IsNetInterfaceNG = 1.
    /// </summary>
    public partial class NetInterfaceForm : Form
    {
        PublicFun PubFun;      // [out]  IsNetInterfaceNG
        DevicePar DP;          // [out]  SelectNetworkIP
        /// <summary>
        /// Runs parallel to lbAdapter.Items: index i of each holds the same address, and
        /// btnOK_Click relies on that. An adapter with two IPv4 addresses gives two rows.
        /// </summary>
        List<String> AdapterIP = new List<String>();
        bool bSelected = false;

        public NetInterfaceForm(PublicFun PubFun, DevicePar DP)
        {
            InitializeComponent();
            this.PubFun = PubFun;
            this.DP = DP;

            foreach (NetworkInterface Adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                foreach (UnicastIPAddressInformation Addr in Adapter.GetIPProperties().UnicastAddresses)
                {
                    if (Addr.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        AdapterIP.Add(Addr.Address.ToString());
                        lbAdapter.Items.Add(Adapter.Name + " (" + Addr.Address.ToString() + ")");
                    }
                }
            }
            if (lbAdapter.Items.Count > 0)
                lbAdapter.SelectedIndex = 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lbAdapter.SelectedIndex >= 0)
            {
                DP.SelectNetworkIP = AdapterIP[lbAdapter.SelectedIndex];
                bSelected = true;
            }
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs on every close, including the title-bar box and Esc through CancelButton, so
        /// bSelected alone keeps the flag from being set.
        /// </summary>
        private void NetInterfaceForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!bSelected)
                PubFun.IsNetInterfaceNG = 1;
        }
    }
}
