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
            AssemblyName Name = Assembly.GetExecutingAssembly().GetName();
            labProductName.Text = Name.Name;
            labVersion.Text = "Version " + Name.Version.ToString();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
