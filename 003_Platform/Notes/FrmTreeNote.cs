/*
 * Hosts three borderless child forms inside one split window: a folder/tag list and a note tree
 * share the left panel, and a note editor fills the right. Load needs the Note passed to the
 * constructor; without one the window closes at once. BindList decides which left form is shown: a
 * Note-type param goes to the tree list, every other type to the note list, and the chosen form is
 * brought to the front. Events raised by the left forms are passed on to the editor, used to
 * rebind the left panel, or used to retitle the window. Window size and splitter position come
 * from ConfigCenter on load and are written back on closing.
 */
using System;
using System.Windows.Forms;
using Selvetix.TreedNote.WinPc.WinUI.Comm;
using Selvetix.TreedNote.WinPc.Sys;
using Selvetix.TreedNote.WinPc.Entity;

namespace Selvetix.TreedNote.WinPc.WinUI.Notes
{
    public partial class FrmTreeNote : Form
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used, which makes Load close the
        /// window.
        /// </summary>
        private Note mNote;
        private FrmNoteList mNoteListFrm = new FrmNoteList();
        private FrmTreeList mTreeListFrm = new FrmTreeList();
        private FrmNote mNoteFrm = new FrmNote();

        public FrmTreeNote()
        {
            InitializeComponent();
        }
        public FrmTreeNote(Note t)
        {
            InitializeComponent();
            mNote = t;
        }
        private void FrmTreeNote_Load(object sender, EventArgs e)
        {
            if (mNote == null)
            {
                this.Close();
                return;
            }
            this.Text = mNote.Title;
            this.Size = ConfigCenter.TreeNoteFrmSize;
            spList.SplitterDistance = ConfigCenter.TreeNoteFrmListViewWidth;   //将分隔线调制到指定位置
            // The child forms must be embedded before BindList, because BindList calls
            // BindNote/BindData on them and brings one of them to the front.
            this.InitInnerFrm();
            // A folder note opens as a listing of its children; any other note opens in the tree
            // list rooted at that note.
            this.BindList(new NoteListParam(mNote.NoteType == emNoteType.Folder ? emNoteListType.Folder : emNoteListType.Note, mNote.NoteId));
        }
        private void FrmTreeNote_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unsaved editor content is saved on every close, whatever the window state.
            mNoteFrm.AutoSave();
            // Size and splitter are stored only in the Normal state, so a maximized or minimized
            // size is never written to the config.
            if (this.WindowState == FormWindowState.Normal)
            {
                ConfigCenter.TreeNoteFrmSize = this.Size;
                ConfigCenter.TreeNoteFrmListViewWidth = spList.SplitterDistance;//获得分隔线位置
            }
        }
        private void FrmTreeNote_Deactivate(object sender, EventArgs e)
        {
            // Minimizing raises Deactivate, so a save happens here only in that case; a plain
            // switch to another window only records the editor focus.
            mNoteFrm.SaveFocus();
            if (this.WindowState == FormWindowState.Minimized)
            {
                mNoteFrm.AutoSave();
            }
        }
        private void FrmTreeNote_Activated(object sender, EventArgs e)
        {
            mNoteFrm.RestoreFocus();
        }

        private void InitInnerFrm()
        {
            // Both list forms sit docked in Panel1 on top of each other; only the one last brought
            // to the front in BindList is visible.
            this.InitFormToPanel(spList.Panel1, mNoteListFrm);
            this.InitFormToPanel(spList.Panel1, mTreeListFrm);
            this.InitFormToPanel(spList.Panel2, mNoteFrm);

            mNoteListFrm.NoteSelected += new NoteSelectHandler(NoteListFrm_NoteSelected);
            mNoteListFrm.NoteOpenAdd += new NoteAddHandler(NoteListFrm_NoteOpenAdd);
            mNoteListFrm.OpenTreeList += new NoteSelectHandler(NoteListFrm_OpenTreeList);
            mNoteListFrm.ListChanged += new EventHandler(NoteListFrm_ListChanged);
            mNoteListFrm.NoteCopyToOne+=new NoteAddHandler(mNoteListFrm_NoteCopyToOne);
            
            mTreeListFrm.ToParentClick += new EventHandler(TreeListFrm_ToParentClick);
            // The tree list reuses the note list's add and select handlers, so both lists drive
            // the editor the same way.
            mTreeListFrm.NoteOpenAdd += new NoteAddHandler(NoteListFrm_NoteOpenAdd);
            mTreeListFrm.NoteSelected += new NoteSelectHandler(NoteListFrm_NoteSelected);
            mTreeListFrm.NoteMerge += new NoteAddHandler(TreeListFrm_NoteMerge);
            mTreeListFrm.NoteCopyToOne+=new NoteAddHandler(mTreeListFrm_NoteCopyToOne);
            mTreeListFrm.ListChanged += new EventHandler(TreeListFrm_ListChanged);
            
            mNoteFrm.WebBrowerCtrlQEvent += new EventHandler(NoteFrm_WebBrowerCtrlQEvent);
        }
        void mNoteListFrm_NoteCopyToOne(NoteAddArgs arg)
        {
            mNoteFrm.SetCopyToOne(arg.noteId);//设置内容量合并模式
        }
        void mTreeListFrm_NoteCopyToOne(NoteAddArgs arg)
        {
            mNoteFrm.SetCopyToOne(arg.noteId);//设置内容量合并模式
        }
        void TreeListFrm_ListChanged(object sender, EventArgs e)
        {
            // In tree mode the window title follows the tree's current note.
            this.Text = mTreeListFrm.CurrNote.Title;
        }
        void NoteListFrm_ListChanged(object sender, EventArgs e)
        {
            // In list mode the title is the readable name of the current list param, for example a
            // tag name or a search text.
            this.Text = mNoteListFrm.CurrListParam.GetName();
        }
        /// <summary>
        /// An event from the editor's embedded browser closes the whole window.
        /// </summary>
        public void NoteFrm_WebBrowerCtrlQEvent(object sender, EventArgs e)
        {
            this.Close();
        }
        void TreeListFrm_NoteMerge(NoteAddArgs arg)
        {
            mNoteFrm.SetMarge(arg.noteId);//设置合并模式
        }
        void NoteListFrm_OpenTreeList(NoteSelectHandleArgs arg)
        {
            // Switches the left panel from the list to the tree rooted at the chosen note.
            this.BindList(new NoteListParam(emNoteListType.Note, arg.note.NoteId));
        }
        void TreeListFrm_ToParentClick(object sender, EventArgs e)
        {
            // Going up from the tree shows a folder listing of the current tree note's parent in
            // the note list.
            NoteListParam param = new NoteListParam();
            param.ListType = emNoteListType.Folder;
            param.ListFactor = mTreeListFrm.CurrNote.ParentId;
            this.BindList(param);
        }
        void NoteListFrm_NoteOpenAdd(NoteAddArgs arg)
        {
            mNoteFrm.SetAddParam(arg.doType, arg.noteId, arg.tagId);
        }
        void NoteListFrm_NoteSelected(NoteSelectHandleArgs e)
        {
            mNoteFrm.SetEdit(e.note);
        }
        private void InitFormToPanel(Panel panel, Form frm)
        {
            frm.Size = panel.Size;
            // TopLevel must be cleared before Parent is set; WinForms does not allow a top-level
            // form to become a child control.
            frm.TopLevel = false;
            frm.Parent = panel;
            frm.Dock = DockStyle.Fill;
            frm.Show();
        }
        /// <summary>
        /// The tree branch and the list branch return separately, so exactly one of the two left
        /// forms is rebound and raised per call.
        /// </summary>
        private void BindList(NoteListParam param)
        {
            if (param.ListType == emNoteListType.Note)
            {
                Note note = NoteSys.GetBase(param.ListFactor);
                // A note id that no longer loads falls back to the root folder listing; the
                // recursion ends after one step because the fallback param is Folder-typed.
                if (note == null)
                {
                    this.BindList(new NoteListParam(emNoteListType.Folder, Note.NOTE_ROOT_ID));
                    return;
                }
                mTreeListFrm.BindNote(note);
                mTreeListFrm.BringToFront();
                return;
            }
            mNoteListFrm.BindData(param);
            mNoteListFrm.BringToFront();
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            // btnClose is the form's 1x1 CancelButton, so pressing Escape also reaches this
            // handler.
            this.Close();
        }
    }//c
}//ns
