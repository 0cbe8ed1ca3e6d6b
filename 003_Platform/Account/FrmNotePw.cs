/*
 * Password prompt that closes with DialogResult.OK only when the entry exactly matches
 * ConfigCenter.EntryPw.
 */
using System;
using System.Windows.Forms;
using Selvetix.TreedNote.WinPc.WinUI.Comm;

namespace Selvetix.TreedNote.WinPc.WinUI.Account
{
    /// <summary>
    /// 输入笔记密码
    /// </summary>
    public partial class FrmNotePw : Form
    {
        public FrmNotePw()
        {
            InitializeComponent();
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            if (txtPw.Text != ConfigCenter.EntryPw)
            {
                Tool.DisFrmMsg("笔记密码错误", this);
                // On a mismatch the text is selected so the next attempt overwrites it.
                txtPw.SelectAll();
                txtPw.Focus();
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
