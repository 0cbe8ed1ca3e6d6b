/*
 * Enforces the note limit for free accounts and prompts membership renewal, both driven by the
 * member end date that ConfigCenter reads.
 */
using System;
using System.Windows.Forms;
using Selvetix.TreedNote.WinPc.Sys;
using Selvetix.TreedNote.WinPc.WinUI.Comm;

namespace Selvetix.TreedNote.WinPc.WinUI.Account
{
    /// <summary>
    /// 账户限制：免费账户的笔记数量，会员续期提醒
    /// </summary>
    public class UserLimit
    {
        /// <summary>
        /// 免费账户的笔记数量上限
        /// </summary>
        public const int FREE_NOTE_SUM = 200;

        /// <summary>
        /// 免费账户(无会员期或会员已到期)的笔记数量是否已达上限，达到时提示用户
        /// </summary>
        /// <param name="owner">提示框的所属窗口</param>
        /// <returns>true 已达上限</returns>
        public static bool IsFreeUserOutNoteSum(Form owner)
        {
            // An end date of today or later counts as an active member, so there is no limit. A
            // missing or past date falls through to the note count.
            if (ConfigCenter.EndDate != null && ConfigCenter.EndDate.Value >= DateTime.Now.Date)
            {
                return false;
            }
            // Below 200 notes this returns false. At 200 or more the message is shown and true is
            // returned, so the caller can refuse the new note.
            if (new NoteSys().GetNoteCount(2) < FREE_NOTE_SUM)
            {
                return false;
            }
            MessageBoxMy.WinMsg(owner, "免费账户最多可保存 " + FREE_NOTE_SUM.ToString() + " 个笔记，请升级至会员账户。", MessageBoxIcon.Information);
            return true;
        }

        /// <summary>
        /// 会员期将到期(7天内)或已到期(15天内)时，提醒续期
        /// </summary>
        public void ToBuyAlarm()
        {
            if (ConfigCenter.EndDate == null)
            {
                return;
            }
            // Whole days left until the end date: 3 days ahead gives 3 and opens the account
            // dialog, and 10 days past gives -10 and also opens it. Exactly 7 or -15 do not.
            int days = (ConfigCenter.EndDate.Value - DateTime.Now.Date).Days;
            if (days < 7 && days > -15)
            {
                new FrmMyAccount().ShowDialog(ConfigCenter.MainForm);
            }
        }
    }
}
