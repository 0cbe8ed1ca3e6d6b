/*
 * Dialog for setting the note password: when a password already exists, the old one must be typed
 * first, and the new one must be non-empty and typed twice the same before it is stored through
 * ConfigSys and the dialog closes with OK.
 */
using System;
using System.Windows.Forms;
using Selvetix.TreedNote.WinPc.Sys;
using Selvetix.TreedNote.WinPc.WinUI.Comm;

namespace Selvetix.TreedNote.WinPc.WinUI.Account
{
    /// <summary>
    /// 设置笔记密码
    /// </summary>
    public partial class FrmNotePwSet : Form
    {
        public FrmNotePwSet()
        {
            InitializeComponent();
        }

        private void FrmNotePwSet_Load(object sender, EventArgs e)
        {
            //未设置过密码时，不需要输入原密码
            if (String.IsNullOrEmpty(ConfigCenter.EntryPw))
            {
                panOld.Visible = false;
                // Shrinks the form by the hidden panel's height so no blank gap is left where the
                // old-password field was.
                this.Height -= panOld.Height;
            }
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // The old password is compared only when one exists, which matches the panel hidden in
            // Load. Each failing check shows its message, focuses its field and returns, so
            // nothing is saved.
            if (!String.IsNullOrEmpty(ConfigCenter.EntryPw) && txtOldPw.Text != ConfigCenter.EntryPw)
            {
                Tool.DisFrmMsg("原密码错误", this);
                txtOldPw.Focus();
                return;
            }
            if (txtPw.Text == "")
            {
                Tool.DisFrmMsg("密码不能为空", this);
                txtPw.Focus();
                return;
            }
            if (txtPw.Text != txtPw2.Text)
            {
                Tool.DisFrmMsg("两次输入的密码不一致", this);
                txtPw2.Focus();
                return;
            }
            ConfigSys.EntryPw = txtPw.Text;
            Tool.DisMsgAtMain("笔记密码已设置");
            // Setting DialogResult on a modal form closes it and hands OK back to the caller.
            this.DialogResult = DialogResult.OK;
        }
    }
}
