/*
 * Static helpers for prompt dialogs. WinMsg shows the standard MessageBox with a fixed caption and
 * an OK button. Every MsgBoxMy overload builds a Controls.FrmMessage and shows it modally over
 * frm. The shorter overloads fill in defaults for what they omit: the Info icon, fixed caption and
 * button texts, and isOkDef true.
 */
using System.Windows.Forms;

namespace Selvetix.TreedNote.WinPc.WinUI.Comm
{
    /// <summary>
    /// 自定义对话框
    /// </summary>
    public static class MessageBoxMy
    {
        /// <summary>
        /// Icon choice passed to FrmMessage; WinMsg takes the Windows Forms MessageBoxIcon instead.
        /// </summary>
        public enum emMsgIcon
        {
            Info,
            Warning,
            Error,
            Question
        }

        public static void WinMsg(IWin32Window frm, string msg, MessageBoxIcon icon)
        {
            MessageBox.Show(frm, msg, "提醒消息", MessageBoxButtons.OK, icon);
        }

        /// <summary>
        /// Returns the result of ShowDialog, so the call blocks until the dialog closes.
        /// </summary>
        public static DialogResult MsgBoxMy(IWin32Window frm, string msg)
        {
            return new Controls.FrmMessage(msg, "提醒", "确 定", "取 消", emMsgIcon.Info, true).ShowDialog(frm);
        }

        public static DialogResult MsgBoxMy(IWin32Window frm, string msg, bool isOkDef)
        {
            return (new Controls.FrmMessage(msg, "提醒", "确 定", "取 消", emMsgIcon.Info, isOkDef)).ShowDialog(frm);
        }

        public static DialogResult MsgBoxMy(IWin32Window frm, string msg, string title)
        {
            return new Controls.FrmMessage(msg, title, "确 定", "取 消", emMsgIcon.Info, true).ShowDialog(frm);
        }

        public static DialogResult MsgBoxMy(IWin32Window frm, string msg, string title, emMsgIcon icon)
        {
            return new Controls.FrmMessage(msg, title, "确 定", "取 消", icon, true).ShowDialog(frm);
        }

        public static DialogResult MsgBoxMy(IWin32Window frm, string msg, string title, emMsgIcon icon, bool isOkDef)
        {
            return new Controls.FrmMessage(msg, title, "确 定", "取 消", icon, isOkDef).ShowDialog(frm);
        }

        public static DialogResult MsgBoxMy(IWin32Window frm, string msg, string title, string okBtnTxt, string noBtnTxt, emMsgIcon icon)
        {
            return new Controls.FrmMessage(msg, title, okBtnTxt, noBtnTxt, icon, true).ShowDialog(frm);
        }

        /// <summary>
        /// The most general form; every other MsgBoxMy overload differs only in supplying fixed
        /// values for what it leaves out.
        /// </summary>
        public static DialogResult MsgBoxMy(IWin32Window frm, string msg, string title, string okBtnTxt, string noBtnTxt, emMsgIcon icon, bool isOkDef)
        {
            return new Controls.FrmMessage(msg, title, okBtnTxt, noBtnTxt, icon, isOkDef).ShowDialog(frm);
        }
    }
}
