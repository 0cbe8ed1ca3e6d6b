/*
 * Hosts one FrmNote editor inside panMain as a standalone window for adding, merging or editing a
 * note. Callers pick a mode with SetAddParam, SetMarge or SetEdit and then show the form. Those
 * calls reach mFrmNote directly, because it exists from field initialisation, and Load later
 * embeds it as a child. Closing stores the window size, auto-saves, disposes the editor and clears
 * mFrmNote, which is why the other handlers check it for null.
 */
using Selvetix.TreedNote.WinPc.Entity;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Selvetix.TreedNote.WinPc.WinUI.Notes
{
    /// <summary>
    /// 笔记选择列表事件 参数
    /// </summary>
    public sealed class NoteSelectHandleArgs : EventArgs
    {
        public Note note;

        public NoteSelectHandleArgs(Note n)
        {
            note = n;
        }
    }

    public sealed class NoteAddArgs : EventArgs
    {
        public emNoteDoType doType;
        /// <summary>
        /// The constructor, the only one declared, always overwrites these defaults.
        /// </summary>
        public string noteId = Note.NOTE_ROOT_ID;
        public string tagId = "";

        public NoteAddArgs(emNoteDoType doType, string noteId, string tagId)
        {
            this.doType = doType;
            this.noteId = noteId;
            this.tagId = tagId;
        }
    }

    public partial class FrmNoteOne : Form
    {
        private FrmNote mFrmNote = new FrmNote();

        public FrmNoteOne()
        {
            InitializeComponent();
        }

        private void FrmNoteOne_Load(object sender, EventArgs e)
        {
            // The size comes from the value written in FormClosing.
            Size = Comm.ConfigCenter.NoteOneFormSize;
            mFrmNote.Size = panMain.Size;
            // TopLevel must be false before Parent is set, since a top-level form cannot be placed
            // inside a control.
            mFrmNote.TopLevel = false;
            mFrmNote.TopPanelDisplay = false;
            mFrmNote.Parent = panMain;
            mFrmNote.Dock = DockStyle.Fill;
            mFrmNote.Show();
        }

        /// <summary>
        /// 设置新增笔记参数
        /// </summary>
        /// <param name="doType">类型，如当前，子级，同级</param>
        /// <param name="noteId">如是当前或子级，是选中节点的ID,如是同级，是选中节点父节点Id</param>
        /// <param name="tagId">如果添加时焦点在标签上，传标签ID</param>
        public void SetAddParam(emNoteDoType doType, string noteId, string tagId)
        {
            mFrmNote.SetAddParam(doType, noteId, tagId);
            SetBtn(true);
            // Puts the caret in the title field so typing starts there.
            mFrmNote.SetTitleFocus();
        }

        public void SetMarge(string margeIds)
        {
            this.Text = "合并笔记";
            mFrmNote.SetMarge(margeIds);
            this.SetBtn(true);
        }

        /// <summary>
        /// 设置按钮状态，添加模式与编辑模式按钮显示不同
        /// </summary>
        /// <param name="isAdd"></param>
        private void SetBtn(bool isAdd)
        {
            // Add and merge modes pass true and hide both controls; edit mode passes false and
            // shows them.
            btnToRecycle.Visible = lblTime.Visible =  !isAdd;
        }

        public void SetEdit(Note note)
        {
            // A null note leaves nothing to edit, so the window closes at once.
            if (note == null)
            {
                Close();
                return;
            }

            Text = note.Title;
            mFrmNote.SetEdit(note);
            SetBtn(false);
            lblTime.Text = "创建:" + DateTimeSys.ToShortDateTimeStr(note.CreateTime) + " 最后编辑:" + DateTimeSys.ToShortDateTimeStr(note.LastEditTime);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmNoteOne_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (mFrmNote == null)
            {
                return;
            }

            //保存窗体大小
            if (WindowState == FormWindowState.Normal)
            {
                // Only a normal window's size is kept; otherwise a maximised or minimised size
                // would be restored as the normal size next time.
                Comm.ConfigCenter.NoteOneFormSize = Size;
            }

           if(!mFrmNote.Disposing)

            {
                // Auto-save runs before close and dispose; afterwards mFrmNote is null, so later
                // Activated, Deactivate or button handlers skip it.
                mFrmNote.AutoSave();
                mFrmNote.Close();
                mFrmNote.Dispose();
                mFrmNote = null;
            }
        }   

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (mFrmNote == null)
            {
                return;
            }

            // The form closes only when Save reports success; otherwise it stays open.
            if (mFrmNote.Save(false, false))
            {
                Close();
            }
        }

        private void btnToRecycle_Click(object sender, EventArgs e)
        {
            NoteHelper help = new NoteHelper();
            // The note shown in the editor goes to the recycle bin, and the window closes only
            // when that succeeds.
            if (help.ToRecycle(this, mFrmNote.GetEditNote()))
            {
                Close();
            }
        }

        private void FrmNoteOne_Deactivate(object sender, EventArgs e)
        {
            if (mFrmNote != null)
            {
                // Keeps the editor's focused control while the window is inactive, paired with
                // RestoreFocus in Activated.
                mFrmNote.SaveFocus();
            }
        }

        private void FrmNoteOne_Activated(object sender, EventArgs e)
        {
            if (mFrmNote != null)
            {
                mFrmNote.RestoreFocus();
            }
        }
    }
}
