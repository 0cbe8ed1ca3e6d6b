/*
 * Borderless dialog that lets the user browse notes and pick one as a parent. Left navigation, a
 * note list and a tree list are embedded as child forms. Navigation events and BindList decide
 * which list is in front and record the current location in mCurrListParam. Either list can return
 * a note directly through NoteSelectedOne, or btnSelectThis can turn mCurrListParam into a Note.
 * In both cases SelectNote stores it in SelectedNote, sets DialogResult to OK and closes. Typing
 * in the search box shows search results in the note list, and window size and splitter width are
 * restored on Load and saved on every close.
 */
using Selvetix.TreedNote.WinPc.Entity;
using Selvetix.TreedNote.WinPc.Sys;
using Selvetix.TreedNote.WinPc.WinUI.Comm;
using Selvetix.TreedNote.WinPc.WinUI.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Selvetix.TreedNote.WinPc.WinUI.Notes
{
    public partial class FrmParentSelect : Form
    {
        private NoteListParam mCurrListParam;
        private Note selectNote;

        private FrmLeftNavBar mLeftNavBarFrm = new FrmLeftNavBar();
        private FrmNoteList mNoteListFrm = new FrmNoteList();
        private FrmTreeList mTreeListFrm = new FrmTreeList();
        /// <summary>
        /// Chooses whether the start id is bound as a folder list or as a note's tree list.
        /// </summary>
        private bool mIsStartFolder = true;
        private string mStartNoteId = Note.NOTE_ROOT_ID;

        public FrmParentSelect(string startNoteId, bool isStartFolder)
        {
            InitializeComponent();
            mStartNoteId = startNoteId;
            mIsStartFolder = isStartFolder;
            // Both lists are put in single-select mode, and their NoteSelectedOne events end the
            // dialog.
            mNoteListFrm.IsSelectOneMode = true;
            mTreeListFrm.IsSelectOneMode = true;
        }


        private void FrmParentSelect_Load(object sender, EventArgs e)
        {
            Size = Comm.ConfigCenter.ParentSelectWinSize;
            spMain.SplitterDistance = Comm.ConfigCenter.ParentSelectWinNavWidth;

            // The child forms must be embedded and wired before the first BindList brings one of
            // them to the front.
            InitInnerFrm();

            NoteListParam param = new NoteListParam();
            param.ListType = mIsStartFolder ? emNoteListType.Folder : emNoteListType.Note;
            param.ListFactor = mStartNoteId;
            BindList(param);

            // This is hooked after the first BindList, so the ClearSearch inside it does not reach
            // txtMain_TextChanged.
            txtSearch.txtMain.TextChanged += new EventHandler(txtMain_TextChanged);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (this.DesignMode || e.Button != MouseButtons.Left)
                return;
            // Releasing the mouse capture and sending WM_SYSCOMMAND lets the system carry out the
            // resize drag on this borderless form. Corners use a 20-pixel zone and are tested
            // before the 10-pixel edges. For example, on a 600x500 form a press at (590, 495)
            // satisfies X > 580 and Y > 480, giving 8, which is sent as 0xF008. A press in the
            // interior returns without sending anything.
            WinAPI.ReleaseCapture();
            int sizeCommand;
            if (e.X < 20 & e.Y < 20)
                sizeCommand = 4;
            else if (e.X > (this.Width - 20) & e.Y >(this.Height - 20))
                sizeCommand = 8;
            else if (e.X < 20 & e.Y > (this.Height - 20))
                sizeCommand = 7;
            else if (e.X > (this.Width - 20) & e.Y < 20)
                sizeCommand = 5;
            else if (e.X < 10)
                sizeCommand = 1;
            else if (e.X > (this.Width - 10))
                sizeCommand = 2;
            else if (e.Y < 10)
                sizeCommand = 3;
            else if (e.Y > (this.Height - 10))
                sizeCommand = 6;
            else return;
            sizeCommand = 0xF000 + sizeCommand;
            WinAPI.SendMessage(this.Handle, WinAPI.WM_SYSCOMMAND, sizeCommand, 0);

        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            //鼠标位于窗体四个边角处 变为等比缩放光标
            if (this.DesignMode) 
                return;
            // Cursor zones here are 20 pixels wide on every side, and corners are checked first so
            // they get the diagonal cursors.
            if (e.X < 20 & e.Y < 20)
                this.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
            else if (e.X > (this.Width - 20) & e.Y > (this.Height - 20))
                this.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
            else if (e.X < 20 & e.Y > (this.Height - 20))
                this.Cursor = System.Windows.Forms.Cursors.SizeNESW;
            else if (e.X > (this.Width - 20) & e.Y < 20)
                this.Cursor = System.Windows.Forms.Cursors.SizeNESW;
            else if (e.X < 20 | e.X > (this.Width - 20))
                this.Cursor = System.Windows.Forms.Cursors.SizeWE;
            else if (e.Y < 20 | e.Y > (this.Height - 20))
                this.Cursor = System.Windows.Forms.Cursors.SizeNS;
            else this.Cursor = System.Windows.Forms.Cursors.Default;

        }
        /// <summary>
        /// 对API建立样式模板，实现窗体移动缩放
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams paras = base.CreateParams;
                // Adds the system menu and the maximise and minimise style bits to the window,
                // which the designer makes borderless.
                paras.Style = paras.Style | WinAPI.WS_SYSMENU | WinAPI.WS_MAXIMIZEBOX | WinAPI.WS_MINIMIZEBOX;
                return paras;
            }
        }

        /// <summary>
        /// 初始化内部变量
        /// </summary>
        private void InitInnerFrm()
        {
            //左边导航
            this.InitFormToPanel(spMain.Panel1, mLeftNavBarFrm);
            mLeftNavBarFrm.NodeSelected += new EventHandler(LeftNavBarFrm_NodeSelected);

            //右边笔记列表
            this.InitFormToPanel(spMain.Panel2, mNoteListFrm);
            // Both lists share Panel2; BindList and search choose which one is visible by bringing
            // it to the front.
            this.InitFormToPanel(spMain.Panel2, mTreeListFrm);

            mNoteListFrm.NoteOpenAdd += new NoteAddHandler(NoteListFrm_NoteOpenAdd);
            mNoteListFrm.OpenTreeList += new NoteSelectHandler(NoteListFrm_OpenTreeList);
            mNoteListFrm.ListChanged += new EventHandler(mNoteListFrm_ListChanged);
            mNoteListFrm.NoteSelectedOne += new NoteSelectHandler(NoteListFrm_NoteSelectedOne);

            mTreeListFrm.ToParentClick += new EventHandler(TreeListFrm_ToParentClick);
            mTreeListFrm.NoteOpenAdd += new NoteAddHandler(NoteListFrm_NoteOpenAdd);
            mTreeListFrm.NoteSelectedOne += new NoteSelectHandler(NoteListFrm_NoteSelectedOne);
            mTreeListFrm.ListChanged += new EventHandler(mTreeListFrm_ListChanged);
        }

        private void mTreeListFrm_ListChanged(object sender, EventArgs e)
        {
            // Any tree-list change makes its current note the selectable location, stored as a
            // Note-type parameter.
            btnSelectThis.Enabled = true;
            mCurrListParam = new NoteListParam(emNoteListType.Note, mTreeListFrm.CurrNote.NoteId);
        }

        private void mNoteListFrm_ListChanged(object sender, EventArgs e)
        {
            // Only a folder list can be chosen with btnSelectThis; other list types disable the
            // button and leave mCurrListParam unchanged.
            if (mNoteListFrm.CurrListParam.ListType == emNoteListType.Folder)
            {
                btnSelectThis.Enabled = true;
                mCurrListParam = mNoteListFrm.CurrListParam;
            }
            else
            {
                btnSelectThis.Enabled = false;
            }

        }

        private void NoteListFrm_NoteSelectedOne(NoteSelectHandleArgs arg)
        {
            SelectNote(arg.note);
        }

        private void NoteListFrm_OpenTreeList(NoteSelectHandleArgs arg)
        {
            // Opening a note's tree switches to the tree list for that note.
            BindList(new NoteListParam(emNoteListType.Note, arg.note.NoteId));
        }

        private void TreeListFrm_ToParentClick(object sender, EventArgs e)
        {
            NoteListParam p = new NoteListParam();
            p.ListType = emNoteListType.Folder;
            // Going up from the tree shows the folder list of the current note's parent.
            p.ListFactor = mTreeListFrm.CurrNote.ParentId;
            BindList(p);
        }

        private void NoteListFrm_NoteOpenAdd(NoteAddArgs arg)
        {
            FrmNoteOne frm = new FrmNoteOne();
            // The editor opens non-modally. For a tag list it passes the tag id with an empty note
            // id, for note and folder lists it passes the given note id, and for anything else it
            // passes the root id.
            switch (mCurrListParam.ListType)
            {
                case emNoteListType.Note:
                    frm.SetAddParam(emNoteDoType.AddChild, arg.noteId, "");
                    break;
                case emNoteListType.Folder:
                    frm.SetAddParam(emNoteDoType.AddChild, arg.noteId, "");
                    break;
                case emNoteListType.Tag:
                    frm.SetAddParam(emNoteDoType.AddChild, "", arg.tagId);
                    break;
                default:
                    frm.SetAddParam(emNoteDoType.AddChild, Note.NOTE_ROOT_ID, "");
                    break;
            }

            frm.Show();
        }

        private void LeftNavBarFrm_NodeSelected(object sender, EventArgs e)
        {
            NoteListParam p = this.mLeftNavBarFrm.GetSelectedParam();
            BindList(p);
        }


        /// <summary>
        /// 初始化导航菜单
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="frm"></param>
        private void InitFormToPanel(Panel panel, Form frm)
        {
            // These are the same embedding steps as in FrmNoteOne's Load: TopLevel is set to false
            // before Parent, then the form is docked to fill the panel.
            frm.Size = panel.Size;
            frm.TopLevel = false;
            frm.Parent = panel;
            frm.Dock = DockStyle.Fill;
            frm.Show();
        }

        private void FrmThingSelect_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so Ctrl+F reaches here even when a child control has focus.
            if (e.KeyCode == Keys.F && e.Control)
            {
                txtSearch.Focus();
            }
        }

        /// <summary>
        /// 列表绑定方法
        /// </summary>
        /// <param name="param"></param>
        private void BindList(NoteListParam param)
        {
            // A Note-type parameter shows that note in the tree list. If the id does not resolve,
            // the call recurses once with the root folder, which takes the other branch. All other
            // types go to the note list.
            if (param.ListType == emNoteListType.Note)
            {
                Note note = NoteSys.GetBase(param.ListFactor);
                if (note == null)
                {
                    BindList(new NoteListParam(emNoteListType.Folder, Note.NOTE_ROOT_ID));
                    return;
                }
                mTreeListFrm.BindNote(note);
                mTreeListFrm.BringToFront();
            }
            else
            {
                mNoteListFrm.BindData(param);
                mNoteListFrm.BringToFront();
            }

            // In the fallback case the recursive call has already set this to the root folder and
            // returned before reaching here.
            mCurrListParam = param;
            //绑定数据后，清空查询框
            ClearSearch();
        }

        private void txtMain_TextChanged(object sender, EventArgs e)
        {

            // A non-empty trimmed key shows search results in the note list without changing
            // mCurrListParam, and the button icon becomes a close icon. Emptying the box only
            // restores the search icon and does not rebind the previous list.
            string key = txtSearch.txtMain.Text.Trim();
            if (key != "")
            {
                NoteListParam p = new NoteListParam();
                p.ListType = emNoteListType.Search;
                p.ListFactor = key;
                mNoteListFrm.BringToFront();
                mNoteListFrm.BindData(p);
                txtSearch.BtnImg = Properties.Resources.close;
            }
            else
            {
                txtSearch.BtnImg = Properties.Resources.search;
            }

        }

        private void txtSearch_BtnClick(object sender, EventArgs e)
        {
            // Clearing the text fires TextChanged, which switches the icon back to search.
            txtSearch.txtMain.Text = "";
            txtSearch.txtMain.Focus();
        }

        internal void ClearSearch()
        {
            txtSearch.txtMain.Text = "";
        }

        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmParentSelect_FormClosing(object sender, FormClosingEventArgs e)
        {
            //保存窗体大小
            Comm.ConfigCenter.ParentSelectWinSize = Size;
            // Both values are saved on every close, however the dialog ends.
            Comm.ConfigCenter.ParentSelectWinNavWidth = spMain.SplitterDistance;
        }

        public Note SelectedNote { get { return selectNote; } }
        private void SelectNote(Note n)
        {
            selectNote = n;
            // DialogResult OK signals that SelectedNote holds the choice; closing through btnClose
            // leaves DialogResult as Cancel.
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void btnSelectThis_Click(object sender, EventArgs e)
        {
            switch (mCurrListParam.ListType)
            {
                case emNoteListType.Folder:
                case emNoteListType.Note:
                    //如果选择是全部笔记返回0
                    if (mCurrListParam.ListType == emNoteListType.Folder && mCurrListParam.ListFactor == Note.NOTE_ROOT_ID)
                    {
                        Note nt = new Note();
                        nt.NoteId = Note.NOTE_ROOT_ID;
                        SelectNote(nt);
                    }
                    else
                    {
                        // Any other folder or note is loaded by id through NoteSys.GetBase; all
                        // remaining list types fall to the default branch and do nothing.
                        SelectNote(NoteSys.GetBase(mCurrListParam.ListFactor));
                    }
                    break;
                default:
                    break;
            }

        }
    }
}
