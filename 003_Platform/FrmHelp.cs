/*
 * Shows the designer-built list of shortcut keys; the close button, which is also the form's
 * cancel button, closes it.
 */
using System;
using System.Windows.Forms;

namespace Selvetix.TreedNote.WinPc.WinUI
{
    /// <summary>
    /// 帮助，快捷键说明
    /// </summary>
    public partial class FrmHelp : Form
    {
        public FrmHelp()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
