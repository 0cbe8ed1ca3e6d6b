/*
 * Login dialog that checks the email and password against the server. When the server cannot be
 * reached, the user is offered a retry. On success the credentials are stored in ConfigSys and the
 * dialog closes with DialogResult.OK. Signing in with a different email resets the local config
 * and re-initialises sync before the new account is stored.
 */
using System;
using System.Windows.Forms;
using Selvetix.TreedNote.WinPc.Sys;
using Selvetix.TreedNote.WinPc.WinUI.Comm;

namespace Selvetix.TreedNote.WinPc.WinUI.Account
{
    /// <summary>
    /// 登录窗口：Email、密码联网验证
    /// </summary>
    public partial class FrmLogin : Form
    {
        private emLoginType mLoginType;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="loginType">登录类型</param>
        public FrmLogin(emLoginType loginType)
        {
            InitializeComponent();
            mLoginType = loginType;
        }

        private void FrmLogin_Load(object sender, EventArgs e)
        {
            txtEmail.Text = ConfigSys.UserEmail;
            // The VerifyErr login type shows a re-login prompt; any other type starts with an
            // empty message.
            lblMsg.Text = mLoginType == emLoginType.VerifyErr ? "同步身份验证失败，请重新登录" : "";
            // A remembered email puts focus in the password box, so the user only needs to type
            // the password.
            this.ActiveControl = txtEmail.Text == "" ? txtEmail : txtPw;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // Only the email is trimmed; spaces in the password count as part of it.
            string email = txtEmail.Text.Trim();
            string pw = txtPw.Text;
            if (email == "")
            {
                DisMsg("请输入Email");
                txtEmail.Focus();
                return;
            }
            if (pw == "")
            {
                DisMsg("请输入密码");
                txtPw.Focus();
                return;
            }

            // VerifyUser has already shown the reason in lblMsg; returning here leaves the dialog
            // open for another try.
            if (!VerifyUser(email, pw))
            {
                return;
            }

            //登录其它账户时，清除原账户的数据
            string oldEmail = ConfigSys.UserEmail;
            if (!email.Equals(oldEmail, StringComparison.OrdinalIgnoreCase))
            {
                // An empty old email means no earlier account, so there is nothing to clear.
                if (oldEmail != "")
                {
                    ConfigSys configSys = new ConfigSys();
                    configSys.ClearAll();
                    configSys.LoadClientConfig();
                    configSys.LoadUserConfig();
                    // This runs after both config loads so that sync is initialised with the
                    // freshly loaded sync times.
                    SyncDataSys.GetInstance().InitConfig(ConfigSys.LastSyncTime, ConfigSys.ServerSyncTime,
                        SyncDataSys.SyncUrl, SyncDataSys.SyncVerifyUrl, ConfigCenter.DeviceId);
                }
                // This also runs on a first login, when oldEmail is empty.
                new ConfigSys().AddSampleAfterNewUser();
            }
            ConfigSys.UserEmail = email;
            ConfigSys.UserPw = pw;

            // Setting DialogResult on a modal form closes it, and the caller receives OK.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 联网验证账户和密码，无法连接服务器时可重试
        /// </summary>
        private bool VerifyUser(string email, string pw)
        {
            // The loop repeats only when the user picks retry after a -2 result; every other path
            // returns.
            while (true)
            {
                this.Cursor = Cursors.WaitCursor;
                // The call blocks the UI thread, so the wait cursor is shown for its duration.
                // Results: -1 means bad credentials, -2 means no connection, -5 means service
                // paused, and any value above 0 means success.
                int code = SyncDataSys.UserSyncVerifyWeb(email, pw);
                this.Cursor = Cursors.Default;
                switch (code)
                {
                    case -1:
                        DisMsg("Email或密码错误");
                        return false;
                    case -2:
                        DisMsg("无法连接服务器");
                        if (MessageBoxMy.MsgBoxMy(this, "无法连接服务器，请检查网络连接后重试", "登录", "重 试", "取 消", MessageBoxMy.emMsgIcon.Error) == DialogResult.OK)
                        {
                            continue;
                        }
                        return false;
                    case -5:
                        DisMsg("服务暂停，请稍候再试");
                        return false;
                }
                if (code > 0)
                {
                    return true;
                }
                // Covers 0 and any other negative code not handled above.
                DisMsg("登录验证错误，请稍候再试");
                return false;
            }
        }

        private void DisMsg(string msg)
        {
            lblMsg.Text = msg;
        }
    }
}
