using Selvetix.TreedNote.WinPc.Entity;
using Selvetix.TreedNote.WinPc.WinUI.Comm;
using System;
using System.IO;
using System.Windows.Forms;

namespace Selvetix.TreedNote.WinPc.WinUI.Notes
{
    /// <summary>
    /// 导出笔记
    /// </summary>
    public partial class FrmOutNote : Form
    {
        private Note mNote;
        private bool mIsWord;
        private NoteListParam mParam;

        /// <summary>
        /// 导出笔记树为Word或Pdf
        /// </summary>
        /// <param name="note"></param>
        /// <param name="isWord">true:Word false:Pdf</param>
        public FrmOutNote(Note note, bool isWord)
        {
            InitializeComponent();
            mNote = note;
            mIsWord = isWord;
        }

        /// <summary>
        /// 导出列表为Html
        /// </summary>
        /// <param name="param"></param>
        public FrmOutNote(NoteListParam param)
        {
            InitializeComponent();
            mParam = param;
        }

        private void FrmOutNote_Load(object sender, EventArgs e)
        {
            string dir = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            ShareHelper sh = new ShareHelper();
            if (mParam == null)
            {
                Text = mIsWord ? "导出为Word" : "导出为Pdf";
                lblInfo.Text = "导出 " + mNote.Title + " 及其下级笔记";
                txtPath.Text = Path.Combine(dir, sh.GetFileName(mNote.Title) + (mIsWord ? ".doc" : ".pdf"));
            }
            else
            {
                Text = "导出为Html";
                lblInfo.Text = "导出 " + mParam.GetName();
                txtPath.Text = Path.Combine(dir, sh.GetFileName(mParam.GetName()));
            }
        }

        /// <summary>
        /// 选择导出位置
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (mParam == null)
            {
                using (SaveFileDialog saveDialog = new SaveFileDialog())
                {
                    saveDialog.Filter = mIsWord ? "Word文档|*.doc" : "Pdf文件|*.pdf";
                    saveDialog.DefaultExt = mIsWord ? "doc" : "pdf";
                    saveDialog.OverwritePrompt = false;
                    saveDialog.InitialDirectory = Path.GetDirectoryName(txtPath.Text);
                    saveDialog.FileName = Path.GetFileName(txtPath.Text);
                    if (saveDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        txtPath.Text = saveDialog.FileName;
                    }
                }
            }
            else
            {
                using (FolderBrowserDialog folderDialog = new FolderBrowserDialog())
                {
                    folderDialog.Description = "选择导出位置，将在其中新建文件夹";
                    folderDialog.SelectedPath = Path.GetDirectoryName(txtPath.Text);
                    if (folderDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        txtPath.Text = Path.Combine(folderDialog.SelectedPath, Path.GetFileName(txtPath.Text));
                    }
                }
            }
        }

        /// <summary>
        /// 导 出
        /// </summary>
        private void btnOut_Click(object sender, EventArgs e)
        {
            lblMsg.Text = "正在导出...";
            btnOut.Enabled = false;
            Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            ShareHelper sh = new ShareHelper();
            bool isSuccess = false;
            try
            {
                if (mParam == null)
                {
                    //导出方法自己加扩展名
                    string path = Path.Combine(Path.GetDirectoryName(txtPath.Text), Path.GetFileNameWithoutExtension(txtPath.Text));
                    isSuccess = mIsWord ? sh.OutNoteTreeToWord(mNote, path) : sh.OutNoteTreeToPdf(mNote, path);
                }
                else
                {
                    isSuccess = sh.OutToHtml(txtPath.Text, mParam);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(Log.FormatException(ex, "outNote"));
            }

            Cursor = Cursors.Default;
            btnOut.Enabled = true;
            if (!isSuccess)
            {
                lblMsg.Text = "导出失败";
                return;
            }
            lblMsg.Text = "";
            MessageBoxMy.WinMsg(this, "导出成功", MessageBoxIcon.Information);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
