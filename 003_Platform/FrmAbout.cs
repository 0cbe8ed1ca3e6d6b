/*
 * Shows the about dialog; when FrmAbout_Load runs, the version label is set to a fixed prefix
 * followed by ConfigSys.AppVer.
 */
using System;
using System.Windows.Forms;
using Selvetix.TreedNote.WinPc.Sys;

namespace Selvetix.TreedNote.WinPc.WinUI
{
    /// <summary>
    /// 关于
    /// </summary>
    public partial class FrmAbout : Form
    {
        public FrmAbout()
        {
            InitializeComponent();
        }

        private void FrmAbout_Load(object sender, EventArgs e)
        {
            lblVer.Text = "版本 " + ConfigSys.AppVer;
        }
    }
}
