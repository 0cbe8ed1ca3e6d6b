/*
 * Message dialog whose texts, icon and default button are supplied to the constructor after the
 * designer layout is built. The OK and Cancel buttons close the dialog through the DialogResult
 * values set in the designer.
 */
using System.Drawing;
using System.Windows.Forms;
using Selvetix.TreedNote.WinPc.WinUI.Comm;

namespace Selvetix.TreedNote.WinPc.WinUI.Controls
{
    /// <summary>
    /// 自定义对话框窗体
    /// </summary>
    public partial class FrmMessage : Form
    {
        public FrmMessage(string msg, string title, string okBtnText, string cancelBtnText, MessageBoxMy.emMsgIcon icon, bool isOkDefault)
        {
            // Must run first, because it creates the controls that are filled in below.
            InitializeComponent();

            this.Text = title;
            lblMsg.Text = msg;
            btnOk.Text = okBtnText;
            btnCancel.Text = cancelBtnText;
            picIcon.Image = GetIcon(icon).ToBitmap();

            //默认按钮
            if (isOkDefault)
            {
                // The chosen button both answers Enter and gets the initial focus, so isOkDefault
                // = false makes Enter cancel.
                this.AcceptButton = btnOk;
                this.ActiveControl = btnOk;
            }
            else
            {
                this.AcceptButton = btnCancel;
                this.ActiveControl = btnCancel;
            }
        }

        private static Icon GetIcon(MessageBoxMy.emMsgIcon icon)
        {
            switch (icon)
            {
                case MessageBoxMy.emMsgIcon.Warning:
                    return SystemIcons.Warning;
                case MessageBoxMy.emMsgIcon.Error:
                    return SystemIcons.Error;
                case MessageBoxMy.emMsgIcon.Question:
                    return SystemIcons.Question;
                default:
                    // Covers Information and any value not listed above.
                    return SystemIcons.Information;
            }
        }
    }
}
