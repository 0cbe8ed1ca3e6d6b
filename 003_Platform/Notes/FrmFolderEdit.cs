/*
 * Creates a folder or edits a folder's name and parent. The constructor only stores the note and
 * the mode. The load handler derives the starting parent id, SetParentText turns that id into a
 * label through the folder cache, and the parent button lets FrmFolderSelect replace the id. On
 * confirm, the trimmed title and chosen parent go to NoteSys, and the form closes with OK only if
 * the save is accepted.
 */
using Selvetix.TreedNote.WinPc.Entity;
using Selvetix.TreedNote.WinPc.Sys;
using Selvetix.TreedNote.WinPc.WinUI.Comm;
using System;
using System.Windows.Forms;

namespace Selvetix.TreedNote.WinPc.WinUI.Notes
{
    /// <summary>
    /// 新建/修改文件夹
    /// </summary>
    public partial class FrmFolderEdit : Form
    {
        /// <summary>
        /// When creating, this is the parent folder (null means root); when editing, it is the
        /// folder being changed.
        /// </summary>
        private Note mNote;
        private bool mIsEdit;
        /// <summary>
        /// Parent id to save; it starts at the root id and is overwritten in Load and after each
        /// accepted folder selection.
        /// </summary>
        private string mParentId = Note.NOTE_ROOT_ID;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="note">新建时为上级文件夹(null或"0"为根目录)，修改时为要修改的文件夹</param>
        /// <param name="isEdit">是否修改</param>
        public FrmFolderEdit(Note note, bool isEdit)
        {
            InitializeComponent();
            mNote = note;
            mIsEdit = isEdit;
        }

        private void FrmFolderEdit_Load(object sender, EventArgs e)
        {
            if (mIsEdit)
            {
                Text = "修改文件夹";
                txtTitle.Text = mNote.Title;
                mParentId = mNote.ParentId;
            }
            else
            {
                Text = "新建文件夹";
                mParentId = mNote == null ? Note.NOTE_ROOT_ID : mNote.NoteId;
            }
            SetParentText();
        }

        /// <summary>
        /// 显示上级
        /// </summary>
        private void SetParentText()
        {
            Note parent = NoteSys.GetFolderByIdFromCache(mParentId);
            // The root name is shown both when the id is the root and when the cache returns no
            // folder for it.
            btnParent.Text = parent == null || parent.NoteId == Note.NOTE_ROOT_ID ? NoteHelper.ROOT_NAME : parent.Title;
        }

        /// <summary>
        /// 选择上级
        /// </summary>
        private void btnParent_Click(object sender, EventArgs e)
        {
            using (FrmFolderSelect frm = new FrmFolderSelect(mParentId))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    mParentId = frm.SelectedNote.NoteId;
                    SetParentText();
                }
            }
        }

        /// <summary>
        /// 保 存
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // Trimming makes a title of only spaces count as empty.
            string title = txtTitle.Text.Trim();
            if (title == "")
            {
                Tool.DisFrmMsg("请输入文件夹名称", this);
                txtTitle.Focus();
                return;
            }

            NoteSys ns = new NoteSys();
            if (mIsEdit)
            {
                // The new title and parent are set on mNote.Clone(), not on mNote itself.
                Note n = mNote.Clone();
                n.Title = title;
                n.ParentId = mParentId;
                // -2 means the chosen parent is the folder itself or one of its descendants; any
                // other return value falls through to closing with OK.
                if (ns.SetFolderTitleAndParent(n) == -2)
                {
                    Tool.DisFrmMsg("上级不能是自己或子孙", this);
                    return;
                }
            }
            else
            {
                Note n = new Note();
                n.Title = title;
                n.ParentId = mParentId;
                // On failure the dialog stays open with its input kept, so the user can try again.
                if (!ns.AddFolder(n))
                {
                    Tool.DisFrmMsg("保存失败", this);
                    return;
                }
            }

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
