/*
 * Shows the running assembly's name and version in a fixed dialog that OK closes.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace WF2KUtility
{
    public partial class About : Form
    {
        public About()
        {
            InitializeComponent();
            AssemblyName assemblyName = Assembly.GetExecutingAssembly().GetName();
            labProductName.Text = assemblyName.Name;
            labVersion.Text = "Version " + assemblyName.Version.ToString();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
