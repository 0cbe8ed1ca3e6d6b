/*
 * Options dialog: on load the two check boxes mirror ConfigCenter.IsExit and ConfigSys.AutoLogin.
 * Confirming writes both back and returns OK, while the cancel button leaves both settings
 * unchanged.
 */
using System;
using System.Windows.Forms;
using Selvetix.TreedNote.WinPc.Sys;
using Selvetix.TreedNote.WinPc.WinUI.Account;
using Selvetix.TreedNote.WinPc.WinUI.Comm;

namespace Selvetix.TreedNote.WinPc.WinUI
{
    /// <summary>
    /// 选项设置
    /// </summary>
    public partial class FrmSet : Form
    {
        public FrmSet()
        {
            InitializeComponent();
        }

        private void FrmSet_Load(object sender, EventArgs e)
        {
            chkIsExit.Checked = ConfigCenter.IsExit;
            chkAutoLogin.Checked = ConfigSys.AutoLogin;
        }

        private void btnNotePw_Click(object sender, EventArgs e)
        {
            // Opened modally over this dialog, apart from the confirm or cancel choice made here.
            new FrmNotePwSet().ShowDialog(this);
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            ConfigCenter.IsExit = chkIsExit.Checked;
            ConfigSys.AutoLogin = chkAutoLogin.Checked;
            // Setting DialogResult on a modal dialog closes it, so no Close call is needed.
            this.DialogResult = DialogResult.OK;
        }
    }
}
