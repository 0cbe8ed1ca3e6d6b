/*
 * Shows invite text in a read-only box and lets the user copy it to the clipboard. If
 * ConfigSys.InviteCode already holds a value, that value is shown straight away. Otherwise the
 * form fetches the text once on a BackgroundWorker, caches it back into ConfigSys.InviteCode, and
 * enables the copy button when the result is non-empty.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using Selvetix.TreedNote.WinPc.Sys;
using Selvetix.TreedNote.WinPc.WinUI.Comm;

namespace Selvetix.TreedNote.WinPc.WinUI.Account
{
    /// <summary>
    /// 邀请好友
    /// </summary>
    public partial class FrmInvite : Form
    {
        /// <summary>
        /// Created only when no cached invite code exists, so it stays null on the cached path.
        /// </summary>
        BackgroundWorker bwInvite;

        public FrmInvite()
        {
            InitializeComponent();
        }

        private void FrmInvite_Load(object sender, EventArgs e)
        {
            if (ConfigSys.InviteCode != "")
            {
                txtInvite.Text = ConfigSys.InviteCode;
                // The designer starts btnCopy disabled, so copying is only possible once there is
                // text to copy.
                btnCopy.Enabled = true;
                return;
            }
            txtInvite.Text = "获取邀请信息...";
            bwInvite = new BackgroundWorker();
            bwInvite.DoWork += new DoWorkEventHandler(bwInvite_DoWork);
            bwInvite.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwInvite_RunWorkerCompleted);
            bwInvite.RunWorkerAsync();
        }

        //获取邀请信息
        void bwInvite_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs off the UI thread and touches no controls. The email is URL-encoded as UTF-8 so
            // characters such as '+' or '@' survive the query string.
            e.Result = HttpMy.Get(ConfigCenter.GetInviteInfoUrl + "?t=info&em="
                + System.Web.HttpUtility.UrlEncode(ConfigCenter.UserEmail, Encoding.UTF8));
        }

        /// <summary>
        /// BackgroundWorker raises this on the thread that started it (the UI thread here), which
        /// is why the controls can be updated directly.
        /// </summary>
        void bwInvite_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                // On error nothing is cached and the copy button stays disabled, so reopening the
                // form tries the request again.
                txtInvite.Text = "网络错误：" + e.Error.Message;
                return;
            }
            // The response passes through Tool.Html2Text and is cached, so later opens take the
            // early return in FrmInvite_Load.
            ConfigSys.InviteCode = Tool.Html2Text(e.Result.ToString());
            txtInvite.Text = ConfigSys.InviteCode;
            btnCopy.Enabled = ConfigSys.InviteCode != "";
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(txtInvite.Text);
            Tool.DisFrmMsg("已复制到剪贴板", this);
        }
    }
}
