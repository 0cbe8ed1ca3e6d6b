/*
 * Shows a folder, tag or other note list in a virtual-mode grid and turns clicks, drags and menu
 * commands into calls on NoteSys, NoteHelper and the edit dialogs, or into events raised for the
 * hosting window. BindData stores the list parameter, ListDataProvider loads the items, and
 * BindDataGrid only sets the row count, after which dvList_CellValueNeeded pulls each cell from
 * the provider's list. Opening a folder or tag changes the same mCurrListParam object in place and
 * binds again. Changes reported by NoteSys, TagSys and SyncDataSys are posted to the captured
 * SynchronizationContext and rebind the grid while keeping its scroll position and selected row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Selvetix.TreedNote.WinPc.Entity;
using Selvetix.TreedNote.WinPc.WinUI.Tags;
using System.Threading;
using Selvetix.TreedNote.WinPc.Sys;
using Selvetix.TreedNote.WinPc.WinUI.Comm;
using System.ComponentModel;
using System.Linq;
using Selvetix.TreedNote.WinPc.WinUI.Properties;

namespace Selvetix.TreedNote.WinPc.WinUI.Notes
{
    public partial class FrmNoteList : Form
    {
        /// <summary>
        /// Holds the items behind the grid. It is created in FrmNoteList_Load, so BindData must not
        /// be called before the form has loaded.
        /// </summary>
        private ListDataProvider mDataProvider;
        /// <summary>
        /// The one parameter object that navigation changes in place; CurrListParam hands out this
        /// same instance.
        /// </summary>
        private NoteListParam mCurrListParam;
        /// <summary>
        /// Read in FrmNoteList_Load to show the select column and hide export, so it has to be set
        /// before the form loads. Changing it later does not update those controls.
        /// </summary>
        private bool mIsSelectOneMode = false;

        /// <summary>
        /// Captured in the constructor; the change handlers post rebinds to it, so each rebind runs
        /// on the thread that created the form.
        /// </summary>
        private SynchronizationContext m_SyncContext = null;
        /// <summary>
        /// True while rows are being reset or a selection is restored, so dvList_RowEnter does not
        /// raise NoteSelected for rows entered by code.
        /// </summary>
        private bool mIsBindGriding = false;
        /// <summary>
        /// Set while a list item is dragged over the grid; a completed sync skips its rebind then,
        /// so the rows under the cursor are not replaced mid-drag.
        /// </summary>
        private bool mDraging = false;
        /// <summary>
        /// Last row handled by dvList_RowEnter; -1 after each bind so that the next row entered
        /// counts as a change.
        /// </summary>
        int mRowEnterRowIndex = -1;
        /// <summary>
        /// Time of the last row entry in DateTime ticks, checked by dvList_CellMouseClick to tell a
        /// selecting click from an opening click.
        /// </summary>
        long mRowEnterTicks = 0;

        public event NoteSelectHandler NoteSelected;
        public event NoteSelectHandler NoteSelectedOne;
        public event NoteSelectHandler OpenTreeList;
        public event NoteAddHandler NoteOpenAdd;
        public event NoteAddHandler NoteCopyToOne;
        public event EventHandler ListChanged;

        public FrmNoteList()
        {
            InitializeComponent();

            // Taken after InitializeComponent, when a Windows Forms context is normally installed
            // on the UI thread.
            m_SyncContext = SynchronizationContext.Current;
        }

        private void FrmNoteList_Load(object sender, EventArgs e)
        {
            lblTitle.Text = "";
            mDataProvider = new ListDataProvider();

            // These are static events, so they keep this form reachable until FrmNoteLis_Disposed
            // removes the handlers again.
            NoteSys.NoteHandled += new NoteHandler(NoteSys_NoteHandled);
            SyncDataSys.SyncDataCompleted += new SyncDataHandler(SyncDataSys_SyncDataCompleted);
            TagSys.TagHandled += new TagHandler(TagSys_TagHandled);
            Disposed += new EventHandler(FrmNoteLis_Disposed);

            // The screen device context gives the system DPI; row height is scaled from the
            // 45-pixel template.
            using (var mg = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
            {
                // Example: 96 DPI gives 45, which stays under 50; 120 DPI gives 56, stored as 51;
                // 144 DPI gives 67 (truncated from 67.5), stored as 62.
                int r = (int)(45f * (mg.DpiX / 96f));
                dvList.RowTemplate.Height = r < 50 ? r : r - 5;
            }

            // Column 2 is colSelectOne, whose link cell raises NoteSelectedOne in
            // dvList_CellMouseClick.
            this.dvList.Columns[2].Visible = mIsSelectOneMode;
            tsmiOutput.Visible = !mIsSelectOneMode;
        }

        void FrmNoteLis_Disposed(object sender, EventArgs e)
        {
            // Removing a new delegate instance works because delegates compare equal when their
            // target and method match.
            TagSys.TagHandled -= new TagHandler(TagSys_TagHandled);
            NoteSys.NoteHandled -= new NoteHandler(NoteSys_NoteHandled);
            SyncDataSys.SyncDataCompleted -= new SyncDataHandler(SyncDataSys_SyncDataCompleted);
            Disposed -= new EventHandler(FrmNoteLis_Disposed);
        }

        /// <summary>
        /// 是否是选择一条笔记模式
        /// </summary>
        public bool IsSelectOneMode
        {
            get { return mIsSelectOneMode; }
            set { mIsSelectOneMode = value; }
        }

        /// <summary>
        /// 当前列表参数
        /// </summary>
        public NoteListParam CurrListParam { get { return mCurrListParam; } }

        /// <summary>
        /// 绑定数据
        /// </summary>
        public void BindData(NoteListParam param)
        {
            // A null parameter leaves the current list, title and toolbar unchanged.
            if (param == null)
            {
                return;
            }
            mCurrListParam = param;
            lblTitle.Text = param.GetName();
            BindList();

            // Going up is possible only inside a folder list that is not already the root.
            tsbtnToParent.Enabled = param.ListType == emNoteListType.Folder && param.ListFactor != Note.NOTE_ROOT_ID;

            if (null != ListChanged)
            {
                ListChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 绑定列表数据
        /// </summary>
        void BindList()
        {
            // Nothing is loaded until BindData has stored a parameter.
            if (this.CurrListParam == null) { return; }

            mDataProvider.BindData(this.CurrListParam);

            // In select-one mode a list for "0" gets a made-up root folder row at index 0, so the
            // root can be picked as a target; it is a new Note object, not one loaded by the
            // provider.
            if (IsSelectOneMode && CurrListParam.ListFactor == "0")
            {
                Note n = new Note();
                n.NoteId = Note.NOTE_ROOT_ID;
                n.Title = NoteHelper.ROOT_NAME;
                n.NoteType = emNoteType.Folder;
                mDataProvider.List.Insert(0, new ListItemData(0, n));
            }

            BindDataGrid();
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        void BindDataGrid()
        {
            // The flag keeps dvList_RowEnter quiet while Rows.Clear and the new RowCount move the
            // current row.
            mIsBindGriding = true;
            dvList.Rows.Clear();
            if (mDataProvider.List != null)
            {
                // In virtual mode only the count is set; cell values come later from
                // dvList_CellValueNeeded, one cell at a time.
                this.dvList.RowCount = mDataProvider.List.Count;
            }

            // Clearing the current cell and the remembered index lets the first row the user
            // enters afterwards raise NoteSelected, even if it has the same index as before.
            this.dvList.CurrentCell = null;
            mRowEnterRowIndex = -1;
            mIsBindGriding = false;
        }

        void BindDataForNowDisplay()
        {
            // The first selected cell's row and the top visible row are read before rebinding,
            // because BindDataGrid clears both.
            int rowIndex = dvList.SelectedCells.Count > 0 ? dvList.SelectedCells[0].RowIndex : -1;
            int scrollIndex = dvList.FirstDisplayedScrollingRowIndex;
            BindList();
            // BindDataGrid has already reset the flag, so it is set again while the old position
            // is restored. Example: row 7 selected with row 3 at the top comes back as row 7
            // selected and row 3 on top, if the new list still has that many rows.
            mIsBindGriding = true;
            // Index 0 is skipped because a fresh bind already shows the first row at the top.
            if (scrollIndex > 0 && dvList.Rows.Count > scrollIndex)
            { dvList.FirstDisplayedScrollingRowIndex = scrollIndex; }
            if (rowIndex >= 0 && dvList.RowCount > rowIndex)
            {
                dvList.Rows[rowIndex].Cells[colTitle.Name].Selected = true;
            }
            mIsBindGriding = false;
        }

        /// <summary>
        /// Called by the grid for each visible cell, and also whenever code reads a cell's Value,
        /// as ListCurrData and GetSelectedListSort do.
        /// </summary>
        private void dvList_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            int rowIndex = e.RowIndex;
            // Rows past the end of the provider list get no value, which covers a list that has
            // shrunk before the grid was rebound.
            if (this.mDataProvider.List == null || this.mDataProvider.List.Count <= rowIndex)
            {
                return;
            }

            ListItemData itemData = this.mDataProvider.List[rowIndex];
            switch (e.ColumnIndex)
            {
                // Icon column: a folder or file image, its starred form when the note is marked
                // often, and a tag image for tag items.
                case 0:
                    if (itemData.DataType == emItemDataType.Note)
                    {
                        if (itemData.DataNote.NoteType == emNoteType.Folder)
                        {
                            e.Value = itemData.DataNote.IsOften ? Resources.folder_star : Resources.folder;
                        }
                        else
                        {
                            e.Value = itemData.DataNote.IsOften ? Resources.file_star : Resources.file;
                        }
                    }
                    else
                    {
                        e.Value = Resources.tag_star;
                    }
                    break;
                case 1:
                    // The title column receives the whole ListItemData; DataGridViewListColumn
                    // draws it, and the rest of this form casts Value back to ListItemData.
                    e.Value = itemData;
                    break;
                case 2:
                    e.Value = "选中";
                    break;
            }
        }

        private void tsbtnToParent_Click(object sender, EventArgs e)
        {
            // The button is only enabled for folder lists (see BindData); this check covers a call
            // made without that state.
            if (mCurrListParam.ListType != emNoteListType.Folder) { return; }

            Note parent = NoteSys.GetBase(mCurrListParam.ListFactor);
            if (parent == null) { return; }
            // ListFactor holds the current folder's id, so GetBase returns that folder and its
            // ParentId becomes the new list. Example: inside folder B whose parent is A, the list
            // switches to A.
            mCurrListParam.ListFactor = parent.ParentId;

            BindData(mCurrListParam);
        }

        /// <summary>
        /// 鼠标右键或当前Cell对应的对象
        /// </summary>
        ListItemData ListCurrData
        {
            get
            {
                // Reading Value here triggers dvList_CellValueNeeded, which returns the provider's
                // item for that row.
                if (dvList.CurrentRow != null)
                { return (ListItemData)dvList.CurrentRow.Cells[colTitle.Name].Value; }
                return null;
            }
        }

        IList<Note> GetSelectedListSort()
        {
            List<Note> lst = new List<Note>();
            // Rows are scanned in grid order, so the result follows the displayed order, and
            // selected tag rows are left out.
            foreach (DataGridViewRow dr in dvList.Rows)
            {
                if (dr.Cells[colTitle.Name].Selected)
                {
                    ListItemData itemData = (ListItemData)dr.Cells[colTitle.Name].Value;
                    if (itemData.DataType == emItemDataType.Note)
                    {
                        lst.Add(itemData.DataNote);
                    }
                }
            }
            return lst;
        }

        private void cmsOrderField_Opening(object sender, CancelEventArgs e)
        {
            // Folder lists are ordered by hand through dragging, so only the drag-order entry is
            // shown; other lists offer the two field sorts, and Lately lists drop the title sort.
            bool isUserOrder = mCurrListParam.ListType == emNoteListType.Folder;
            this.tsmiLastModSort.Visible = !isUserOrder;
            this.tsmiTitleSort.Visible = !isUserOrder && mCurrListParam.ListType != emNoteListType.Lately;
            this.tsmiUserSort.Visible = isUserOrder;

            // The check image marks the active field, which comes from the global ConfigCenter
            // setting, not from this list.
            this.tsmiLastModSort.Image = ConfigCenter.IsTitleSortField ? null : Resources.dui;
            this.tsmiTitleSort.Image = ConfigCenter.IsTitleSortField ? Resources.dui : null;
        }

        private void tsmiLastModSort_Click(object sender, EventArgs e)
        {
            ConfigCenter.IsTitleSortField = false;
            // ReSort reorders the items already loaded without reading them again, and
            // BindDataGrid then redraws using the same row count.
            mDataProvider.ReSort();
            BindDataGrid();
        }

        private void tsmiTitleSort_Click(object sender, EventArgs e)
        {
            ConfigCenter.IsTitleSortField = true;
            mDataProvider.ReSort();
            BindDataGrid();
        }

        private void tsbtnAddFolder_Click(object sender, EventArgs e)
        {
            Note parentNote = null;
            // Outside a folder list the parent is null and the new folder gets no parent from this
            // list.
            if (this.CurrListParam.ListType == emNoteListType.Folder)
            {
                parentNote = NoteSys.GetFolderByIdFromCache(mCurrListParam.ListFactor);
            }
            FrmFolderEdit frm = new FrmFolderEdit(parentNote, false);
            frm.ShowDialog(this);
        }

        private void tsbtnAddNote_Click(object sender, EventArgs e)
        {
            if (NoteOpenAdd == null)
            { return; }
            NoteAddArgs arg;
            // Folder lists add under that folder; tag lists add at the root with the tag id passed
            // on; any other list adds at the root with no tag.
            switch (this.CurrListParam.ListType)
            {
                case emNoteListType.Folder:
                    arg = new NoteAddArgs(emNoteDoType.AddChild, this.CurrListParam.ListFactor, "");
                    break;
                case emNoteListType.Tag:
                    arg = new NoteAddArgs(emNoteDoType.AddChild, Note.NOTE_ROOT_ID, this.CurrListParam.ListFactor);
                    break;
                default:
                    arg = new NoteAddArgs(emNoteDoType.AddChild, Note.NOTE_ROOT_ID, "");
                    break;
            }

            NoteOpenAdd(arg);
        }

        private void tsmiAddChild_Click(object sender, EventArgs e)
        {
            // Tags cannot have children, so the entry does nothing for them.
            if (ListCurrData == null || ListCurrData.DataType == emItemDataType.Tag) { return; }
            Note n = ListCurrData.DataNote;
            if (n == null || NoteOpenAdd == null) { return; }
            NoteOpenAdd(new NoteAddArgs(emNoteDoType.AddChild, n.NoteId, ""));
        }

        #region 列表拖动

        private void dvList_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Dragging is off in select-one mode and for header cells, and it is only offered in
            // folder lists, where SortNumber decides the order.
            if (mIsSelectOneMode || e == null || e.Button != MouseButtons.Left || e.RowIndex < 0)
            { return; }

            if (mCurrListParam.ListType != emNoteListType.Folder) { return; }
            if (e.Clicks < 2 && e.Button == MouseButtons.Left)
            {
                // DoDragDrop does not return until the drop finishes or is cancelled; the payload
                // is the row's ListItemData, which the drag handlers read back by type.
                dvList.DoDragDrop((ListItemData)dvList.Rows[e.RowIndex].Cells[colTitle.Name].Value, DragDropEffects.All);
            }
        }
        private void dvList_DragEnter(object sender, DragEventArgs e)
        {
            // Only a ListItemData payload from this grid type is accepted; anything else, such as
            // dropped files, gets no effect.
            ListItemData itemData = (ListItemData)e.Data.GetData(typeof(ListItemData));
            if (mIsSelectOneMode || itemData == null)
            {
                e.Effect = DragDropEffects.None;
                mDraging = false;
                return;
            }
            e.Effect = DragDropEffects.Move;
            mDraging = true;
        }

        private void dvList_DragOver(object sender, DragEventArgs e)
        {
            ListItemData itemData = (ListItemData)e.Data.GetData(typeof(ListItemData));
            // With no note in the payload the drop marker is cleared and the effect set on entry
            // is left as it is.
            if (itemData == null || itemData.DataNote == null)//拖动到边缘区域清空
            {
                dvList.SetRowOver(-1);
                return;
            }

            Note note = itemData.DataNote;
            int rIdx = GetRowFromPoint(e.X, e.Y);
            if (rIdx < 0) { return; }
            Note target = ((ListItemData)dvList.Rows[rIdx].Cells[colTitle.Name].Value).DataNote;
            if (target == null)
            {//拖动到边缘区域清空
                dvList.SetRowOver(-1);
                return;
            }

            // A folder may land on a note row only when the row above is a folder, meaning on the
            // first note after the folders. Example: folders at rows 0 and 1 and notes from row 2
            // on let a folder drop at row 2 but not at row 3.
            if (note.NoteType == emNoteType.Folder  //拖笔记
                && target.NoteType == emNoteType.Note)
            {
                // This reads DataNote of the row above, which assumes every row in a folder list
                // is a note.
                if (rIdx > 0 && ((ListItemData)dvList.Rows[rIdx - 1].Cells[colTitle.Name].Value).DataNote.NoteType == emNoteType.Folder)//上一个是文件夹
                { e.Effect = DragDropEffects.Move; dvList.SetRowOver(rIdx); }
                else
                { dvList.SetRowOver(-1); e.Effect = DragDropEffects.None; }
            }
            else
            { e.Effect = DragDropEffects.Move; dvList.SetRowOver(rIdx); }
        }

        private void dvList_DragDrop(object sender, DragEventArgs e)
        {
            mDraging = false;
            dvList.SetRowOver(-1);
            // KeyState is greater than zero when a mouse button or a modifier key is still held at
            // the drop, and the drop is then ignored.
            if (e.KeyState > 0) { return; } //只有 左键 move

            int idx = GetRowFromPoint(e.X, e.Y);
            if (idx < 0) { return; }
            ListItemData itemData = (ListItemData)e.Data.GetData(typeof(ListItemData));
            if (itemData == null || itemData.DataNote == null) { return; }

            Note note = itemData.DataNote;
            Note target = ((ListItemData)dvList.Rows[idx].Cells[colTitle.Name].Value).DataNote;
            // Dropping an item on itself does nothing.
            if (target.Equals(note)) { return; }

            // A note dropped on a folder row is moved into that folder; every other combination
            // only changes the order.
            if (note.NoteType == emNoteType.Note
                && target.NoteType == emNoteType.Folder)//为上级
            { ToParent(note, target); }
            else//排序
            {
                Sort(note, target, idx);
            }
        }

        /// <summary>
        /// 加入到上级
        /// </summary>
        void ToParent(Note t, Note target)
        {
            // SetParent takes a list, so the single note is wrapped in one.
            List<Note> l = new List<Note>();
            l.Add(t);
            // A note moved into an encrypted folder is encrypted as well.
            if (new NoteSys().SetParent(l, target.NoteId))
            { if (target.IsEncrypt) { new NoteHelper().DataAndAnnexEncryDecry(l, true, false); } }
            else
            { Tool.DisFrmMsg("保存失败", this); }
        }

        void Sort(Note note, Note target, int targetIdx)
        {
            // Dropped on the first row, the note gets one step below that row's number and so
            // sorts first.
            if (targetIdx == 0)
            {//第一位-
                note.SortNumber = target.SortNumber - NoteSys.SORT_NUMBER_STEP;
            }
            else
            {
                Note preNote = ((ListItemData)dvList.Rows[targetIdx - 1].Cells[colTitle.Name].Value).DataNote;
                double preSorti = preNote.SortNumber;
                double sorti = target.SortNumber;
                // A folder dropped on the first note goes one step after the last folder, and a
                // note dropped on the first note goes one step before that note, so folders and
                // notes stay in two blocks.
                if (note.NoteType == emNoteType.Folder && target.NoteType == emNoteType.Note)
                { note.SortNumber = preSorti + NoteSys.SORT_NUMBER_STEP; }
                else if (note.NoteType == emNoteType.Note && preNote.NoteType == emNoteType.Folder)
                { note.SortNumber = sorti - NoteSys.SORT_NUMBER_STEP; }
                else
                {
                    // Otherwise the note takes the midpoint of the row above and the target.
                    // Example: 2 and 3 give 2.5, and equal numbers of 4 and 4 give 4.5.
                    double delta = sorti - preSorti;
                    note.SortNumber = preSorti + (delta == 0 ? 0.5 : delta / 2);
                }
            }
            // Only the dragged note's number is saved; the other rows keep their numbers, and the
            // list is refreshed by the resulting NoteHandled event if NoteSys raises one.
            new NoteSys().SetSortNumber(note);
        }

        private void dvList_DragLeave(object sender, EventArgs e)
        {
            dvList.SetRowOver(-1);
            mDraging = false;
        }

        /// <summary>
        /// Drag event coordinates are in screen pixels, so every row rectangle is converted to
        /// screen space before the hit test.
        /// </summary>
        private int GetRowFromPoint(int x, int y)
        {
            for (int i = 0; i < this.dvList.RowCount; i++)
            {
                // Rows that are not on screen give an empty rectangle and never match.
                System.Drawing.Rectangle recR = dvList.GetRowDisplayRectangle(i, false);
                if (dvList.RectangleToScreen(recR).Contains(x, y))
                { return i; }
            }
            return -1;
        }
        #endregion

        #region 笔记右键菜单

        private void cmsMain_Opening(object sender, CancelEventArgs e)
        {
            // Select-one mode never shows the context menu.
            if (IsSelectOneMode) { e.Cancel = true; return; }

            // Everything is made visible first, and each case below then hides what does not
            // apply, so nothing stays hidden from an earlier opening.
            foreach (ToolStripItem tsmi in cmsMain.Items) { tsmi.Visible = true; }
            switch (dvList.SelectedRows.Count)
            {
                case 0:
                    e.Cancel = true;
                    return;
                case 1:
                    ListItemData itemData = ListCurrData;
                    // The root entry and a row with no data get no menu.
                    if (itemData == null || (itemData.DataType == emItemDataType.Note && itemData.DataNote.NoteId == Note.NOTE_ROOT_ID)) { e.Cancel = true; return; }

                    if (itemData.DataType == emItemDataType.Note)
                    {//笔记
                        Note n = itemData.DataNote;
                        // A note row shows the note commands; the lock image shows the encrypted
                        // state, and Edit is offered only for folders.
                        tsmiOpenWindow.Visible = tsmiOften.Visible = tsmiEncrypt.Visible = tsmiDel.Visible = true;
                        tsmiAddChild.Visible = tsmiTag.Visible = true;

                        tsmiEncrypt.Image = n.IsEncrypt ? Properties.Resources.lock_c : Properties.Resources.lock_b;
                        tsmiEdit.Visible = n.NoteType == emNoteType.Folder;
                    }
                    else
                    {//标签
                        tsmiCopyToOne.Visible = tsmiOften.Visible = tsmiEncrypt.Visible = tsmiDecript.Visible = tsmiDelOften.Visible = tsmiOpenWindow.Visible = tsmiDel.Visible = false;
                        tsmiAddChild.Visible = tsmiParent.Visible = tsmiTag.Visible = false;
                        tsmiEdit.Visible = true;
                    }
                    break;
                default:
                    // With several rows selected, the commands that work on a single row are
                    // hidden and the batch commands stay.
                    tsmiOpen.Visible = tsmiEdit.Visible = tsp1.Visible = tsmiAddChild.Visible = tsmiOpenWindow.Visible = false;
                    break;

            }
        }

        private void tsmiOpen_Click(object sender, EventArgs e)
        {
            OpenItemNote(ListCurrData);
        }

        private void tsmiEdit_Click(object sender, EventArgs e)
        {
            ListItemData itemData = ListCurrData;
            if (itemData == null) { return; }
            if (itemData.DataType == emItemDataType.Note)
            {
                Note n = itemData.DataNote;
                if (n.NoteType == emNoteType.Folder)
                {
                    new FrmFolderEdit(NoteSys.GetFolderByIdFromCache(n.NoteId), true).Show(this);
                }
            }
            else
            {
                new FrmTagEdit(itemData.DataTag, true).Show(this);
            }
        }

        private void tsmiParent_Click(object sender, EventArgs e)
        {
            // Works on every selected note in display order; selected tags are ignored.
            IList<Note> lst = GetSelectedListSort();
            if (lst.Count < 1) { return; }

            bool isContainFolder = false;
            foreach (Note note in lst)
            {
                if (note.NoteType == emNoteType.Folder) { isContainFolder = true; break; }
            }
            Note target = null;
            // Any folder in the selection leads to the folder picker starting at the root; notes
            // alone use the parent picker, starting at the first note's current parent.
            if (isContainFolder)
            {
                FrmFolderSelect frmFolder = new FrmFolderSelect(Note.NOTE_ROOT_ID);
                if (frmFolder.ShowDialog(this) == DialogResult.OK)
                {
                    target = frmFolder.SelectedNote;
                }
            }
            else
            {
                // The dialog is positioned at the first selected note's parent even when the
                // selected notes have different parents.
                FrmParentSelect frm = new FrmParentSelect(lst[0].ParentId, true);
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    target = frm.SelectedNote;
                }
            }

            if (target == null) { return; }

            NoteSys ns = new NoteSys();
            List<Note> movingNotes = new List<Note>();
            foreach (Note n in lst)
            {
                // A note that would end up under itself or one of its descendants is reported and
                // left out; the others are still moved.
                if (ns.IsSelfOrChild(n.NoteId, target.NoteId))
                { Tool.DisFrmMsg("上级不能是自己或子孙", this); }
                else
                { movingNotes.Add(n); }
            }
            if (movingNotes.Count < 1) { return; }

            if (ns.SetParent(movingNotes, target.NoteId))
            {
                // After a move into an encrypted target, the selected notes are encrypted too.
                if (target.IsEncrypt) { new NoteHelper().DataAndAnnexEncryDecry(lst, true, false); }
                Tool.DisMsgAtMain("移动到 " + (target.NoteId == Note.NOTE_ROOT_ID ? NoteHelper.ROOT_NAME : target.Title));
            }
            else
            { Tool.DisMsgAtMain("保存失败"); }
        }

        private void tsmiTag_Click(object sender, EventArgs e)
        {
            IList<Note> lst = GetSelectedListSort();
            if (lst.Count < 1) { return; }

            IList<Tag> currTags = null;
            // Existing tags are loaded only for a single note, so they can be preselected; with
            // several notes null is passed.
            if (lst.Count == 1)
            {
                Note n = new NoteSys().Get(lst[0].NoteId);
                currTags = n.GetTagList();
            }
            FrmTagSelect frm = new FrmTagSelect(currTags);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                IList<Tag> selLst = frm.SelectedTags;
                new NoteSys().SetTag(lst, selLst);
            }
        }

        /// <summary>
        /// 拖动笔记到目标笔记的上级中
        /// </summary>
        private void MoveToParent(Note parent, Note n)
        {
            // Moves one note under the given parent and reports the result on the main window.
            if (n == null || parent == null) { return; }
            List<Note> lst = new List<Note>();
            lst.Add(n);
            if (new NoteSys().SetParent(lst, parent.NoteId))
            {
                if (parent.IsEncrypt) { new NoteHelper().DataAndAnnexEncryDecry(lst, true, false); }
                Tool.DisMsgAtMain("移动到 " + (parent.NoteId == Note.NOTE_ROOT_ID ? NoteHelper.ROOT_NAME : parent.Title));
            }
            else
            { Tool.DisMsgAtMain("保存失败"); }
        }

        private void tsmiOften_Click(object sender, EventArgs e)
        {
            IList<Note> lst = GetSelectedListSort();
            if (lst.Count < 1) { return; }
            // Marks the selected notes as often (starred); the icons change when NoteHandled leads
            // to a rebind.
            new NoteSys().SetIsOften(lst, true);
            Tool.DisMsgAtMain("设置常用.星标成功");
        }

        private void tsmiDelOften_Click(object sender, EventArgs e)
        {
            IList<Note> lst = GetSelectedListSort();
            if (lst.Count < 1) { return; }
            new NoteSys().SetIsOften(lst, false);
            Tool.DisMsgAtMain("取消常用.星标成功");
        }

        private void tsmiEncrypt_Click(object sender, EventArgs e)
        {
            if (!NoteHelper.IsSetNotePw(this)) { return; }
            IList<Note> lst = GetSelectedListSort();
            if (lst.Count < 1) { return; }
            // DoEvents lets the message paint before the encryption runs on the UI thread.
            Tool.DisFrmMsg("加密中...", this); Application.DoEvents();
            new NoteHelper().DataAndAnnexEncryDecry(lst, true, true);
        }

        private void tsmiDecript_Click(object sender, EventArgs e)
        {
            if (!NoteHelper.VaildNotePw(this)) { return; }
            IList<Note> lst = GetSelectedListSort();
            if (lst.Count < 1) { return; }
            Tool.DisFrmMsg("解密中...", this); Application.DoEvents();
            new NoteHelper().DataAndAnnexEncryDecry(lst, false, true);
        }

        private void tsmiDel_Click(object sender, EventArgs e)
        {
            IList<Note> lst = GetSelectedListSort();
            if (lst.Count < 1) { return; }
            // Several notes need a confirmation and go to the recycle bin together with their
            // children; a single note is handed to NoteHelper.ToRecycle, which gets this form as
            // the owner of its own dialogs.
            if (lst.Count() > 1)
            {
                if (MessageBoxMy.MsgBoxMy(this, "确定将选中笔记放入回收站？", "提示", MessageBoxMy.emMsgIcon.Question, true) == DialogResult.Cancel)
                { return; }
                new NoteSys().ToRecycleIncludeChild(lst);
                Tool.DisMsgAtMain("放入回收站");
            }
            else
            { new NoteHelper().ToRecycle(this, lst[0]); }
        }

        private void tsmiCopyToOne_Click(object sender, EventArgs e)
        {
            bool hasEncryt = false;
            IList<Note> lst = GetSelectedListSort();
            if (lst.Count < 1) { return; }
            StringBuilder sb = new StringBuilder();
            // Ids are joined with a trailing comma that is cut off afterwards. Example: notes A
            // and B give "A,B,", which becomes "A,B".
            foreach (Note n in lst)
            {
                sb.Append(n.NoteId).Append(',');
                if (n.IsEncrypt) { hasEncryt = true; }
            }
            if (hasEncryt && !NoteHelper.VaildNotePw(this)) { return; }
            // An encrypted note in the selection requires the note password first; the copy is
            // then left to the handler of NoteCopyToOne.
            if (NoteCopyToOne != null)
            { NoteCopyToOne(new NoteAddArgs(emNoteDoType.CopyToOne, sb.ToString().Substring(0, sb.Length - 1), "")); }
        }

        private void tsmiOutput_Click(object sender, EventArgs e)
        {
            // Exports the whole current list, not just the selected rows.
            new ShareHelper().OutToHtml(CurrListParam);
        }

        private void tsmiOpenWindow_Click(object sender, EventArgs e)
        {
            // A tag cannot be opened in a note window.
            if (ListCurrData == null || ListCurrData.DataType == emItemDataType.Tag) { return; }
            new FrmTreeNote(ListCurrData.DataNote).Show();
        }

        #endregion

        #region 列表选择

        private void dvList_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= mDataProvider.List.Count) { return; }
            // The time is recorded even when the same row is entered again, so a click soon after
            // focus returns is still treated as a selecting click.
            mRowEnterTicks = DateTime.Now.Ticks;
            // Re-entering the current row, for example when focus comes back to the grid, does not
            // raise NoteSelected again.
            if (e.RowIndex == mRowEnterRowIndex) { return; }
            mRowEnterRowIndex = e.RowIndex;

            // Row entries caused by binding are remembered but do not raise NoteSelected.
            if (mIsBindGriding) { return; }

            ListItemData itemData = mDataProvider.List[e.RowIndex];
            // Only plain notes are previewed on selection; folders and tags are opened by
            // clicking.
            if (itemData == null || itemData.DataType == emItemDataType.Tag || itemData.DataNote.NoteType == emNoteType.Folder)
            { return; }
            // The 300 ms delay runs on a separate thread and nothing cancels it, so each row
            // entered raises its own NoteSelected.
            DelayDo(300, () =>
            {
                DisNoteOnSelected(itemData.DataNote);
            });

        }

        private delegate void DelegateVoid();
      
        void DelayDo(int delayms, Action action)
        {
            // The background thread does not keep the process alive, and the action is marshalled
            // back with BeginInvoke so it runs on the UI thread.
            Thread threadDelay = new Thread(() =>
            {
                Thread.Sleep(delayms);
                // After the delay the form may have been closed or its handle destroyed, and
                // BeginInvoke needs a live handle.
                if (this.IsDisposed || !this.Parent.IsHandleCreated || !this.IsHandleCreated)
                { return; }
                this.BeginInvoke(new DelegateVoid(action));
            })
            { IsBackground = true };
            threadDelay.Start();
        }

        private void DisNoteOnSelected(Note t)
        {
            if (NoteSelected != null)
            { NoteSelected(new NoteSelectHandleArgs(t)); }
        }

        /// <summary>
        /// 如果点右键则选中所在条目
        /// </summary>
        private void dvList_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // With several rows selected, a right click keeps that selection so the menu applies
            // to all of them.
            if (dvList.SelectedRows.Count > 1) { return; }
            // A right click selects the clicked row and makes it current, so ListCurrData and the
            // menu refer to that row.
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
            {
                dvList.ClearSelection();
                dvList.Rows[e.RowIndex].Cells[colTitle.Name].Selected = true;

                dvList.CurrentCell = dvList.Rows[e.RowIndex].Cells[colTitle.Name];
            }
        }

        /// <summary>
        /// 左键选择条目
        /// </summary>
        private void dvList_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.Button != MouseButtons.Left || e.Clicks != 1
                || e.RowIndex >= mDataProvider.List.Count) { return; }
            ListItemData itemData = mDataProvider.List[e.RowIndex];
            if (itemData == null) { return; }

            // Column 2 is the select link, shown only in select-one mode; it raises
            // NoteSelectedOne for notes and never opens the item.
            if (e.ColumnIndex == 2)
            {//选择
                if (NoteSelectedOne != null && itemData.DataType == emItemDataType.Note)
                {
                    NoteSelectedOne(new NoteSelectHandleArgs(itemData.DataNote));
                }
                return;
            }

            // 5,000,000 ticks is 0.5 s. A click within that time after the row was entered only
            // selected it; a later click on the current row opens it.
            if (DateTime.Now.Ticks - mRowEnterTicks < 5000000) { return; }
            if (e.ColumnIndex < 2)
            { OpenItemNote(itemData); }
        }

        /// <summary>
        /// 选择条目双击打开下级笔记
        /// </summary>
        private void dvList_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= mDataProvider.List.Count) { return; }
            OpenItemNote(mDataProvider.List[e.RowIndex]);
        }

        void OpenNote(Note note)
        {
            if (note == null) { return; }
            // Opening a folder changes the shared list parameter and rebinds in place; opening a
            // note is left to the handler of OpenTreeList.
            if (note.NoteType == emNoteType.Folder)
            {
                mCurrListParam.ListType = emNoteListType.Folder;
                mCurrListParam.ListFactor = note.NoteId;

                BindData(mCurrListParam);
            }
            else
            {
                if (OpenTreeList != null)
                { OpenTreeList(new NoteSelectHandleArgs(note)); }
            }
        }

        void OpenItemNote(ListItemData itemData)
        {
            if (itemData == null) { return; }
            if (itemData.DataType == emItemDataType.Note)
            {
                OpenNote(itemData.DataNote);
            }
            else
            {
                // Opening a tag turns this list into that tag's note list.
                mCurrListParam.ListType = emNoteListType.Tag;
                mCurrListParam.ListFactor = itemData.DataTag.TagId;
                BindData(mCurrListParam);
            }
        }

        private void dvList_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete does the same as the recycle-bin menu item, including the confirmation for
            // several notes.
            if (e.KeyCode == Keys.Delete)
            {
                e.Handled = true;
                tsmiDel_Click(sender, e);
            }
        }
        #endregion


        #region 事件

        void NoteSys_NoteHandled(NoteHandleArgs arg)
        {
            // Only these change types trigger a rebind; any other type leaves the list as it is.
            if (arg.handleType == emNoteHandleType.Del
                || arg.handleType == emNoteHandleType.NoteEdit
                || arg.handleType == emNoteHandleType.NoteOrTagNoteSumChange
                || arg.handleType == emNoteHandleType.FolderOrTagNoteSumChange
                || arg.handleType == emNoteHandleType.NoteAdd
                || arg.handleType == emNoteHandleType.SetOften
                || arg.handleType == emNoteHandleType.SetEncrypt
                || arg.handleType == emNoteHandleType.SetTag
                || arg.handleType == emNoteHandleType.SetLevel
                || arg.handleType == emNoteHandleType.NoteSort
                || arg.handleType == emNoteHandleType.FolderSort
                || arg.handleType == emNoteHandleType.Merge
                || arg.handleType == emNoteHandleType.NoteToRecycle
                || arg.handleType == emNoteHandleType.RestoreRecycle
                || arg.handleType == emNoteHandleType.FolderEdit
                || arg.handleType == emNoteHandleType.FolderToRecycle
                || arg.handleType == emNoteHandleType.FolderAdd)
            {
                // Post queues the rebind and returns at once, so the thread that raised the event
                // does not wait for it.
                m_SyncContext.Post(new SendOrPostCallback(ReBindDataForNowDisplay), null);
            }
        }

        void SyncDataSys_SyncDataCompleted(SyncDataHandleArgs arg)
        {
            // While dragging, a sync result does not rebind the list, so it is not refreshed for
            // that sync.
            if (mDraging) { return; }
            // Rebinds only after a successful sync with a non-zero return code.
            if (arg.Success && arg.ReturnCode != 0)
            { m_SyncContext.Post(new SendOrPostCallback(ReBindDataForNowDisplay), null); }
        }

        void TagSys_TagHandled(TagHandleArgs arg)
        {
            // Adding, editing, deleting or merging tags can change the tag items and their counts,
            // so the list is rebound.
            if (arg.doType == emTagHandleType.Del || arg.doType == emTagHandleType.Add || arg.doType == emTagHandleType.Edit || arg.doType == emTagHandleType.Marge)
            {
                m_SyncContext.Post(new SendOrPostCallback(ReBindDataForNowDisplay), null);
            }
        }

        void ReBindDataForNowDisplay(object obj)
        {
            // Matches the SendOrPostCallback signature; the state argument is not used.
            BindDataForNowDisplay();
        }

        #endregion

    }
}
