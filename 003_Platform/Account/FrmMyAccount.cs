/*
 * Shows the account email and the membership end date, or "免费账户" when there is none. It also shows
 * an optional renewal reminder passed to the constructor. The link calls Tool.ToWeb with "buy".
 */
using System;
using System.Windows.Forms;
using Selvetix.TreedNote.WinPc.Entity;
using Selvetix.TreedNote.WinPc.WinUI.Comm;

namespace Selvetix.TreedNote.WinPc.WinUI.Account
{
    /// <summary>
    /// 我的账户
    /// </summary>
    public partial class FrmMyAccount : Form
    {
        /// <summary>
        /// Starts empty, so the parameterless constructor shows no reminder.
        /// </summary>
        private string mMsg = "";

        public FrmMyAccount()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="msg">续期提醒</param>
        public FrmMyAccount(string msg)
            : this()
        {
            mMsg = msg;
        }

        private void FrmMyAccount_Load(object sender, EventArgs e)
        {
            lblEmail.Text = ConfigCenter.UserEmail;
            // A null EndDate is treated as a free account.
            lblEndDate.Text = ConfigCenter.EndDate == null ? "免费账户" : ConfigCenter.EndDate.ToDateStr();
            lblMsg.Text = mMsg;
        }

        //续期
        private void lnkBuy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            new Tool().ToWeb("buy");
        }
    }
}
