/*
 * Shows one note's subtree as a virtual-mode grid and turns clicks, drags, keys and context-menu
 * choices into data calls or into events raised for the hosting window. The tree is held by
 * mDataProvider, which builds a flat row list from the open note (mNote); the grid never stores
 * values and pulls each cell from that list in CellValueNeeded, so every rebind only resets the
 * row count. Row 0 is treated apart from the others: it toggles everything, cannot be dragged or
 * dropped on, and hides the add items in the menu. Changes made elsewhere arrive through static
 * NoteSys, SyncDataSys and TagSys events that are subscribed in Load, removed on Disposed, and
 * posted to the captured UI context before BindDataForNowDisplay reloads the list and restores the
 * scroll position and selection. BindNote must run before actions that read mNote.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Selvetix.TreedNote.WinPc.Entity;
using Selvetix.TreedNote.WinPc.Sys;
using Selvetix.TreedNote.WinPc.WinUI.Comm;
using Selvetix.TreedNote.WinPc.WinUI.Tags;

namespace Selvetix.TreedNote.WinPc.WinUI.Notes
{
    public partial class FrmTreeList : Form
    {
        #region ctor
        public FrmTreeList()
        {
            // The provider and the sync context are set after InitializeComponent; by then
            // creating the form's controls has installed the WinForms synchronization context on
            // this thread, so Current is the context that later Post calls use to reach the UI
            // thread.
            InitializeComponent();

            mDataProvider = new TreeDataProvider();
            m_SyncContext = SynchronizationContext.Current;
        }
        #endregion

        #region 字段   
        /// <summary>
        /// When true, the form only picks notes: the hidden pick column is shown, dragging and the
        /// context menu are refused, and the export button is hidden.
        /// </summary>
        private bool mIsSelectOneMode = false;//移动选择父目录，单选择模式
        /// <summary>
        /// Row where the left button went down in column 0, or -1; a drag starts only when the
        /// mouse then moves inside this same row, and it is reset once the drag starts.
        /// </summary>
        private int mMouseDownRowIndex = -1;//鼠标按下的行
        /// <summary>
        /// Last row RowEnter acted on; an enter on the same row is ignored, and BindGridView resets
        /// it to -1 so the same index fires again after a rebind.
        /// </summary>
        private int mRowEnterRowIndex = -1;//鼠标Enter的行

        /// <summary>
        /// 笔记数据源
        /// </summary>
        private TreeDataProvider mDataProvider;

        /// <summary>
        /// Note whose subtree is listed; null until BindNote is called, and replaced by a fresh
        /// copy in BindDataForNowDisplay.
        /// </summary>
        private Note mNote;//当前打开笔记

        /// <summary>
        /// 当前在UI线程
        /// </summary>
        SynchronizationContext m_SyncContext = null;
        /// <summary>
        /// Set while rows are cleared, recounted or reselected in code, so the RowEnter events
        /// those changes raise do not report a selection to the host.
        /// </summary>
        private bool mIsBindGriding = false;//正在绑定选中，防止来回调用
        /// <summary>
        /// True from DragEnter until a drop or a leave; while it is set, sync-completed events do
        /// not rebind the grid under the drag.
        /// </summary>
        private bool mDraging = false;//拖动时不加载数据


        /// <summary>
        /// 选中行Enter时间
        /// </summary>
        private long mRowEnterTicks = 0;//5,000,000 0.5s，防止双击打开时触发行选择事件          
        #endregion

        #region 属性
        /// <summary>
        /// 单选模式
        /// </summary>
        public bool IsSelectOneMode
        {
            // Read in Load to show the pick column and hide export, so it must be set before the
            // form is first shown.
            get { return mIsSelectOneMode; }
            set { mIsSelectOneMode = value; }
        }

        /// <summary>
        /// 当前笔记
        /// </summary>
        public Note CurrNote
        {
            // Read-only; the open note changes only through BindNote or through the reload in
            // BindDataForNowDisplay.
            get { return mNote; }
        }

        #endregion

        #region 事件

        /// <summary>
        /// 点击上级
        /// </summary>
        public event EventHandler ToParentClick;

        /// <summary>
        /// 打开笔记，添加子笔记  Note，emNoteType
        /// </summary>
        public event NoteAddHandler NoteOpenAdd;

        /// <summary>
        /// 合并笔记
        /// </summary>
        public event NoteAddHandler NoteMerge;
        /// <summary>
        /// 拷贝为一个笔记
        /// </summary>
        public event NoteAddHandler NoteCopyToOne;


        /// <summary>
        /// 选中笔记
        /// </summary>
        public event NoteSelectHandler NoteSelected;


        /// <summary>
        /// 选中笔记事件：NoteId,NoteType:
        /// </summary>
        public event NoteSelectHandler NoteSelectedOne;

        /// <summary>
        /// 列表变化
        /// </summary>
        public event EventHandler ListChanged;
        #endregion

        #region 绑定笔记 BindData BindGridView

        /// <summary>
        /// 绑定笔记数据
        /// </summary>
        /// <param name="note"></param>
        public void BindNote(Note note)
        {
            // mNote must not be null here, since its Title is read on the next line.
            mNote = note;
            lblTitle.Text = mNote.Title;
            // ListChanged is raised only after the rows are rebuilt, so a handler sees the new row
            // count.
            BindDataAndGridView();

            //发出事件
            if (ListChanged != null)
                ListChanged(this, EventArgs.Empty);
        }


        /// <summary>
        /// 绑定笔记数据
        /// </summary>
        private void BindDataAndGridView()
        {
            //绑定笔记数据
            mDataProvider.BindData(mNote);

            //绑定表格
            BindGridView();

        }

        /// <summary>
        /// 绑定表格
        /// </summary>
        private void BindGridView()
        {
            // Clearing the rows and setting RowCount can raise RowEnter; the flag makes
            // dvList_RowEnter record the row without starting a delayed NoteSelected.
            mIsBindGriding = true;//正在绑定

            // In virtual mode only the count matters: RowCount creates empty rows whose values
            // come from CellValueNeeded, so a null List leaves the grid empty.
            dvList.Rows.Clear();

            if (mDataProvider.List != null)
                dvList.RowCount = mDataProvider.List.Count;

            // No cell is current after a rebind, so the first click on any row raises RowEnter
            // again.
            dvList.CurrentCell = null;//不选中


            mRowEnterRowIndex = -1;//强制展开能重新触发

            mIsBindGriding = false;//结束绑定
        }

        #endregion

        #region 数据更新时局部更新显示

        /// <summary>
        /// 数据变化时，（没有在右键子笔记的时候）重设数据
        /// </summary>
        private void BindDataForNowDisplay()
        {

            //没有打开的笔记
            if (mNote == null)
                return;

            //根据笔记ID重新获取笔记 
            //避免在其他地方重新绑定整个笔记目录树后，仍引用的是旧的节点
            mNote = NoteSys.GetBase(mNote.NoteId);
            // GetBase returns null when the note no longer exists; the grid is then left as it
            // was.
            if (mNote == null)
                return;

            //已删除，返回上级
            if (mNote.IsDel)
            {
                // A deleted note cannot stay open, so the view moves up as if the parent button
                // were pressed; the null sender is passed on to ToParentClick.
                tsbtnToParent_Click(null, EventArgs.Empty);
                return;
            }

            //更新标题
            lblTitle.Text = mNote.Title;


            //记住当前选中的行，所有的行数据,能不变化
            int selindex = dvList.SelectedCells.Count > 0 ?
                dvList.SelectedCells[0].RowIndex : -1;
            //记住滚动位置
            int scrollIndex = dvList.FirstDisplayedScrollingRowIndex;//第一行
            //绑定
            BindDataAndGridView();


            //恢复滚动位置
            mIsBindGriding = true;//正在绑定
            // The scroll and the selection are restored only while those indexes still exist; for
            // example, a list that shrinks from 30 to 10 rows with scrollIndex 15 keeps the top
            // position that the rebind left.
            if (scrollIndex > 0 && dvList.Rows.Count > scrollIndex)
                dvList.FirstDisplayedScrollingRowIndex = scrollIndex;

            //恢复选中行
            if (selindex >= 0 && dvList.RowCount > selindex)
                dvList.Rows[selindex].Cells[0].Selected = true;
            // The flag covers the restored selection, so putting the highlight back does not
            // reselect the note in the host.
            mIsBindGriding = false;//结束绑定
        }

        #endregion

        #region dvList DataGiridView级别色标，主表

        /// <summary>
        /// 数据行需要的时候
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dvList_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {

            // The grid can ask for a row that is past the end of the list after it has changed;
            // the value then stays null.
            int row = e.RowIndex;//行
            if (mDataProvider.List == null || mDataProvider.List.Count <= row)
                return;

            //数据对象，笔记名称
            NoteTreeData data = mDataProvider.List[row];

            // Column 0 gets the whole NoteTreeData object, which the tree column draws; column 1,
            // the pick link, always shows the same fixed text.
            switch (e.ColumnIndex)
            {
                case 0://名称
                    e.Value = data; break;
                case 1: e.Value = "选中"; break;
            }

        }

        /// <summary>
        /// 折叠子级
        /// 点击下级指示符号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dvList_LevelChildClicked(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header clicks carry a negative row index and are ignored.
            if (e.RowIndex < 0)
                return;

            //点击全部/全部折叠 收展
            if (e.RowIndex == 0)
            {
                //切换收展，并重新绑定显示
                mDataProvider.ToogleAll();
                // Expansion changes the number of rows, so the grid is rebuilt fully, which also
                // clears the selection.
                BindGridView();
            }
            else
            {
                //点击下级指示符号
                NoteTreeData data = (NoteTreeData)
                    dvList.Rows[e.RowIndex].Cells[0].Value;
                // Only notes that have children are toggled; a click on the marker of a leaf row
                // does nothing.
                if (data.Note.GetChilds().Count > 0)//儿子数
                {
                    mDataProvider.ToggleItem(data);
                    BindGridView();
                }
            }
        }
        /// <summary>
        /// 获得选中
        /// </summary>
        /// <returns></returns>
        private IList<Note> GetSelectedList()
        {
            // Reads column 0 cells from SelectedCells, so the order follows that collection rather
            // than the display; cells of the pick column are skipped.
            List<Note> list = new List<Note>();
            //从上到下
            foreach (DataGridViewCell cell in dvList.SelectedCells)
            {
                if (cell.ColumnIndex == 0)
                    list.Add(((NoteTreeData)cell.Value).Note);
            }
            // Empty when nothing is selected; every caller returns early on a count below 1.
            return list;
        }

        /// <summary>
        /// 获得选中的,顺序
        /// </summary>
        /// <returns></returns>
        private IList<Note> GetSelectedListSort()
        {
            // Walks the rows from top to bottom, so the notes come back in display order;
            // copy-to-one uses this order.
            List<Note> list = new List<Note>();
            //从上到下
            foreach (DataGridViewRow row in dvList.Rows)
            {
                if (row.Cells[0].Selected)
                    list.Add(((NoteTreeData)row.Cells[0].Value).Note);
            }
            return list;
        }

        #endregion

        #region dvList 拖动和行选择

        /// <summary>
        /// dvList
        /// 行鼠标按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dvList_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            //多选的时候禁止拖动
            if (dvList.SelectedCells.Count > 1)
                return;

            //右键点击时,选中该行
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
            {
                // The right-clicked row alone becomes selected and current, so the menu and
                // GetCurrNote act on the row under the pointer.
                dvList.ClearSelection();
                dvList.Rows[e.RowIndex].Cells[0].Selected = true;
                dvList.CurrentCell = dvList.Rows[e.RowIndex].Cells[0];
            }

            // Row 0 and other columns never record a drag start, so they cannot be dragged.
            if (e == null || e.RowIndex < 1 || e.ColumnIndex != 0)
                return;//不是第一列


            // Recorded here so CellMouseMove can tell a drag in this row from a move that began
            // elsewhere.
            mMouseDownRowIndex = e.RowIndex;
        }

        /// <summary>
        /// 行拖动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dvList_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            //左拖动
            if (mIsSelectOneMode || e == null || e.Button != MouseButtons.Left ||
                e.RowIndex < 1 || e.ColumnIndex != 0)
                return;//不是第一列

            // A move over another row than the pressed one does not start a drag.
            if (e.RowIndex != mMouseDownRowIndex)
                return;//没有拖动

            // Reset before DoDragDrop so one press starts at most one drag.
            mMouseDownRowIndex = -1;

            //获取要拖动的行数据，在拖动时，要折叠
            if (e.Clicks < 2 && e.Button == MouseButtons.Left)
            {
                //拖动时折叠
                NoteTreeData data = (NoteTreeData)
                    dvList.Rows[e.RowIndex].Cells[0].Value;//下级行数据


                // An expanded row is collapsed before dragging so its children do not stay in the
                // list under a moving parent.
                if (data.IsExpand)//下级展开，则收起（往上收）
                {
                    //折叠
                    int num = mDataProvider.Collapse(e.RowIndex);
                    // Collapse returns how many rows it dropped from the list; the same number of
                    // grid rows is removed so the grid's row count matches the list.
                    for (; num > 0; num--)
                    {
                        dvList.Rows.Remove(dvList.Rows[e.RowIndex]);
                    }
                }

                //开始拖动
                dvList.DoDragDrop(data, DragDropEffects.All);//这里开始调用拖动事件响应
            }

        }

        /// <summary>
        /// DragDrop目的事件：放至目的
        /// 拖入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dvList_DragEnter(object sender, DragEventArgs e)
        {
            // Only a NoteTreeData payload, which this grid itself produces, is accepted; anything
            // else gets no effect.
            NoteTreeData data = (NoteTreeData)e.Data.GetData(typeof(NoteTreeData));
            if (mIsSelectOneMode || data == null)
            {
                e.Effect = DragDropEffects.None;
                mDraging = false;
            }
            else
            {
                // Move is the only effect offered, and mDraging now blocks rebinds from sync
                // events until the drag ends.
                e.Effect = DragDropEffects.Move;
                mDraging = true;
            }
        }

        /// <summary>
        /// 拖动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dvList_DragOver(object sender, DragEventArgs e)
        {
            // Anything that is not a note payload clears the hover highlight and is rejected.
            NoteTreeData data = (NoteTreeData)e.Data.GetData(typeof(NoteTreeData));
            if (data == null)
            {
                //禁止拖动
                dvList.SetRowOver(-1);
                return;
            }

            // DragEventArgs X and Y are screen coordinates, which is why GetRowFromPoint compares
            // against screen rectangles.
            int row = GetRowFromPoint(e.X, e.Y);

            //没有选中合法的目标行
            if (row < 1)
            {
                dvList.SetRowOver(-1);
                // Row 0 and empty space below the rows are not drop targets.
                e.Effect = DragDropEffects.None;//禁止进入，不能设置拖动到第0行
            }
            else
            {
                e.Effect = DragDropEffects.Move;
                // Highlights the row that would become the new parent.
                dvList.SetRowOver(row);//设置选中背景色                
            }
        }


        /// <summary>
        /// 放下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void dvList_DragDrop(object sender, DragEventArgs e)
        {
            //都设成未拖动
            mDraging = false;

            // The highlight is cleared before any check so a rejected drop does not leave a
            // coloured row.
            dvList.SetRowOver(-1);//设置无背景色

            // KeyState holds the mouse-button and modifier-key bits; any set bit, such as Shift or
            // Ctrl held at release, cancels the drop.
            if (e.KeyState > 0)
                return;

            #region 校验

            //拖动来的笔记
            NoteTreeData fromdata = (NoteTreeData)e.Data.GetData(typeof(NoteTreeData));
            // Dropping the open note, whose subtree this is, onto one of its own rows is refused.
            if (fromdata == null || fromdata.NoteId == mNote.NoteId)//父是自己子级
                return;

            //拖动到的行索引
            int dest = GetRowFromPoint(e.X, e.Y);
            // A drop outside every row does nothing.
            if (dest < 0)
                return;


            //目标行数据:目标笔记会变化是要动笔记的上级
            NoteTreeData todata = (NoteTreeData)dvList.Rows[dest].Cells[0].Value;


            // Dropped on itself: nothing moves, but if the row was expanded before the drag the
            // list is reloaded to show it expanded again.
            if (todata.NoteId.Equals(fromdata.NoteId))//从自己拖到自己
            {
                if (todata.IsExpand)//拖动目标是自己，且展开状态，重设绑定
                    BindDataForNowDisplay();//自动伸展显示。将会自动刷新
                return;
            }
            #endregion

            //设置顺序，不异步
            NoteSys sys = new NoteSys();

            // Moves the dragged note under the target; the last argument asks for the synchronous
            // path, and the result code picks the message below.
            int result = sys.SetNoteChildSort(fromdata.Note, todata.Note, false);
            switch (result)
            {

                // -4 is the code for a target that is the dragged note's own descendant.
                case -4:
                    Tool.DisFrmMsg("上级不能是自己的子孙", this);
                    return;

                // -1 is the general failure code.
                case -1://其他错误
                    Tool.DisFrmMsg("保存失败", this);
                    return;

                // Other results count as success and need nothing more here.
                default: break;//成功                   
            }

            //已在设置顺序中自动绑定
        }

        /// <summary>
        /// 拖出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dvList_DragLeave(object sender, EventArgs e)
        {
            // Leaving the grid ends the drag state so sync rebinds can run again.
            dvList.SetRowOver(-1);//设置无背景色
            mDraging = false;
        }

        /// <summary>
        /// 判断(x,y)是否在行上面
        /// 没有则返回-1
        /// 有则返回行编号
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private int GetRowFromPoint(int x, int y)
        {
            // Rows outside the visible area return an empty rectangle and never match, so only
            // shown rows are hit; the first match wins.
            for (int i = 0; i < dvList.RowCount; i++)
            {
                //转为屏幕矩形区域
                Rectangle rec = dvList.GetRowDisplayRectangle(i, false);
                // The row rectangle is converted to screen coordinates to match the drag point.
                if (dvList.RectangleToScreen(rec).Contains(x, y))
                    return i;
            }
            // -1 tells callers the point is over no row.
            return -1;
        }
        #endregion

        #region dvList 选中笔记，开始编辑

        /// <summary>
        /// 打开添加行灰色选中编辑状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dvList_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Indexes outside the list are ignored, such as while RowCount is still being set.
            if (e.RowIndex < 0 || e.RowIndex >= mDataProvider.List.Count)
                return;

            // The time is stored even on a repeated enter, so CellMouseClick can tell a click that
            // only selected a row from a click that should open it.
            mRowEnterTicks = DateTime.Now.Ticks;

            //同一行，不触发重复事件
            if (e.RowIndex == mRowEnterRowIndex)
                return;

            // The row is recorded before the bind check, so after a rebind re-enters a row in code
            // the user's next enter there does not fire.
            mRowEnterRowIndex = e.RowIndex;

            //正在绑定
            if (mIsBindGriding)
                return;

            // The data is read now, not when the delay ends, so a rebind during the wait does not
            // change which note is reported.
            NoteTreeData data = mDataProvider.List[e.RowIndex];

            // The 300 ms delay lets fast moves through several rows settle; each enter still
            // starts its own delayed report.
            DelayDo(300, () => DisNoteOnSelected(data.Note));

        }

        /// <summary>
        /// 延时执行
        /// </summary>
        /// <param name="delayms"></param>
        /// <param name="action"></param>
        void DelayDo(int delayms, Action action)
        {
            // A background thread sleeps so the UI thread is not blocked; IsBackground keeps a
            // pending wait from holding the process open.
            var thr = new Thread(() =>
            {
                Thread.Sleep(delayms);
                // Handles are checked before BeginInvoke, because BeginInvoke needs a created
                // handle and the form may have closed during the sleep.
                if (this.IsDisposed || !Parent.IsHandleCreated || !IsHandleCreated)
                    return;
                // Marshals the action back to the UI thread, where it runs after pending messages.
                BeginInvoke(new DelegateVoid(action));
            })
            {IsBackground=true};
            thr.Start(); 
        }

        /// <summary>
        /// 显示选中的笔记
        /// </summary>
        /// <param name="note"></param>
        private void DisNoteOnSelected(Note note)
        {

            //触发打开并编辑：父窗口继续
            if (NoteSelected != null)
                NoteSelected(new NoteSelectHandleArgs(note));
        }
        #endregion

        #region dvList 单击/或双击打开新窗口：没有支持拖动和打开编辑
        /// <summary>
        /// 单击
        /// 打开笔记列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dvList_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            //行有效
            if (e.RowIndex < 0 ||
                //左击
                e.Button != MouseButtons.Left ||
                //必须是一击
                e.Clicks != 1
                //超出数据范围
                || e.RowIndex >= mDataProvider.List.Count)
                return;

            // The row index equals the list index because the grid is in virtual mode over this
            // list.
            NoteTreeData data = mDataProvider.List[e.RowIndex];

            if (data == null)//数据不正常
                return;

            // Column 1 is shown only in select-one mode; a click there picks the note for the host
            // instead of opening it.
            if (e.ColumnIndex == 1)//单选
            {
                if (NoteSelectedOne != null)
                    NoteSelectedOne(new NoteSelectHandleArgs(data.Note));
                return;
            }


            // Ticks are 100 ns, so 5,000,000 is 0.5 s; for example, a click 0.2 s after RowEnter
            // only selects the row, while a click on an already selected row 3 s later opens it.
            if ((DateTime.Now.Ticks - mRowEnterTicks) < 5000000)//0.5S
                return;

            // A single click on column 0 opens the note's own subtree in this same list.
            if (e.ColumnIndex == 0)
                BindNote(data.Note);
        }



        /// <summary>
        /// 双击
        /// 新窗口打开笔记
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dvList_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Double clicks skip the 0.5 s guard and open the note's subtree at once.
            if (e.RowIndex < 0 || e.RowIndex >= mDataProvider.List.Count)
                return;
            NoteTreeData data = mDataProvider.List[e.RowIndex];
            BindNote(data.Note);
        }
        #endregion

        #region dvList 行获取笔记 dvList_KeyDown
        /// <summary>
        /// 获得当前笔记
        /// </summary>
        /// <returns></returns>
        private Note GetCurrNote()
        {
            // CurrentRow is null after a rebind until a row is clicked.
            if (dvList.CurrentRow == null)
                return null;
            // Column 0 holds the NoteTreeData set in CellValueNeeded.
            NoteTreeData data = (NoteTreeData)dvList.CurrentRow.Cells[0].Value;
            return data.Note;
        }

        /// <summary>
        /// Only Delete is handled: it sends the current row's note to the recycle bin and marks the
        /// key handled so the grid does not act on it too.
        /// </summary>
        private void dvList_KeyDown(object sender, KeyEventArgs e)
        {
            Note note = GetCurrNote();
            if (note == null)
                return;

            if (e.KeyCode == Keys.Delete)
            {
                e.Handled = true;
                new NoteHelper().ToRecycle(this, note);
            }
        }

        #endregion

        #region tsbtnToParent 上级笔记

        /// <summary>
        /// 打开上级
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbtnToParent_Click(object sender, EventArgs e)
        {
            // Nothing to go up from before BindNote has been called.
            if (mNote == null)
                return;

            // A parent that is missing or is a folder cannot be shown as a tree here, so the host
            // gets ToParentClick; otherwise the list is rebound to the parent note.
            Note note = NoteSys.GetBase(mNote.ParentId);
            if (note == null || note.NoteType == emNoteType.Folder)
            {
                if (ToParentClick != null)
                    ToParentClick(sender, e);
            }
            else
                BindNote(note);
        }
        #endregion

        #region tsbtnAddNote 添加笔记按钮
        /// <summary>
        /// 打开添加笔记视图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbtnAddNote_Click(object sender, EventArgs e)
        {
            //触发添加子笔记
            if (NoteOpenAdd != null)
                NoteOpenAdd(new NoteAddArgs(emNoteDoType.AddChild, mNote.NoteId, ""));
        }
        #endregion

        #region 菜单设置

        /// <summary>
        /// DataGridView右击菜单需要，结合选中数设置菜单可见性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmsMain_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // No context menu opens while picking a note.
            if (IsSelectOneMode)
            {
                e.Cancel = true;
                return;
            }

            // Selection is by cell, but column 1 is hidden outside select-one mode, so this is
            // usually the number of selected rows.
            int num = dvList.SelectedCells.Count;

            switch (num)
            {
                case 0://右击没有选中
                    e.Cancel = true;
                    return;
                case 1://1条
                    {
                        // Row 0 gets no open, add-sibling, add-child or new-window items.
                        bool nodelete = dvList.SelectedCells[0].RowIndex <= 0;
                        tsmiAddChild.Visible = !nodelete;

                        // The separators are hidden along with the items they sit between.
                        tsmiOpen.Visible = tsmiAddAbove.Visible =
                            tsmiAddBelow.Visible = tsp1.Visible = tsp2.Visible = tsmiOpenWindow.Visible = !nodelete;
                        tsmiMerge.Visible = false;
                    }
                    break;
                // Two or more cells: single-note actions are hidden and merge is offered.
                default://>2条
                    {
                        tsmiOpen.Visible = false;
                        tsmiAddChild.Visible = false;
                        tsmiOpenWindow.Visible = false;
                        tsmiAddAbove.Visible = false;
                        tsmiAddBelow.Visible = false;
                        tsp1.Visible = false;
                        tsp2.Visible = false;
                        tsmiMerge.Visible = true;
                    }
                    break;
            }


            tsmiParent.Visible = !mIsSelectOneMode;//单选时，不能换上级
        }

        #endregion

        #region 打开列表

        /// <summary>
        /// 打开选中笔记的树列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiOpen_Click_1(object sender, EventArgs e)
        {
            // GetCurrNote reads the current row, which a right click set in CellMouseDown.
            Note note = GetCurrNote();
            if (note == null)
                return;

            BindNote(note);
        }

        #endregion

        #region 新建多个笔记：兄弟


        /// <summary>
        /// 添加兄弟 ，打开添加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiAddAbove_Click(object sender, EventArgs e)
        {
            // The host opens the add view; the sibling position is relative to this note's id.
            Note note = GetCurrNote();
            if (note == null)
                return;

            //触发添加子笔记
            if (NoteOpenAdd != null)
                NoteOpenAdd(new NoteAddArgs(emNoteDoType.AddAbove, note.NoteId, ""));

        }


        /// <summary>
        /// 添加弟，打开添加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiAddBelow_Click(object sender, EventArgs e)
        {
            Note note = GetCurrNote();
            if (note == null)
                return;

            //触发添加子笔记
            if (NoteOpenAdd != null)
                NoteOpenAdd(new NoteAddArgs(emNoteDoType.AddBelow, note.NoteId, ""));
        }


        /// <summary>
        /// 添加子，打开添加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiAddChild_Click(object sender, EventArgs e)
        {
            // Unlike the toolbar button, which adds under the open note, this adds under the
            // clicked row.
            Note note = GetCurrNote();
            if (note == null)
                return;

            //触发添加子笔记
            if (NoteOpenAdd != null)
                NoteOpenAdd(new NoteAddArgs(emNoteDoType.AddChild, note.NoteId, ""));
        }
        #endregion

        #region 合并笔记

        /// <summary>
        /// 合并笔记
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiMerge_Click(object sender, EventArgs e)
        {
            // The ids of the selected notes are joined with commas, a trailing comma included, and
            // the password is asked for once if any of them is encrypted.
            bool encrypt = false;
            IList<Note> templist = GetSelectedList();
            if (templist.Count < 1)
                return;

            StringBuilder sb = new StringBuilder();
            foreach (var note in templist)
            {
                sb.Append(note.NoteId).Append(',');
                if (note.IsEncrypt)
                {
                    encrypt = true;
                }
            }

            // A failed or cancelled password check stops the merge before the host is told.
            if (encrypt && !NoteHelper.VaildNotePw(this))
                return;

            //触发合并笔记
            if (NoteMerge != null)
                NoteMerge(new NoteAddArgs(emNoteDoType.Merge, sb.ToString(), ""));
        }

        #endregion

        #region 拷贝为一个笔记

        /// <summary>
        /// 拷贝为一个笔记
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiCopyToOne_Click(object sender, EventArgs e)
        {
            // The same gathering as merge but in display order, and the trailing comma is removed
            // before the event is raised.
            bool encrypt = false;
            IList<Note> templist = GetSelectedListSort();
            if (templist.Count < 1)
                return;

            StringBuilder sb = new StringBuilder();
            foreach (var note in templist)
            {
                sb.Append(note.NoteId).Append(',');
                if (note.IsEncrypt)
                {
                    encrypt = true;
                }
            }

            if (encrypt && !NoteHelper.VaildNotePw(this))
                return;

            //触发拷贝为一个笔记
            if (NoteCopyToOne != null)
                NoteCopyToOne(new NoteAddArgs(emNoteDoType.CopyToOne, sb.ToString().Substring(0, sb.Length - 1), ""));
        }

        #endregion

        #region 移动父级：弹出框选择

        /// <summary>
        /// 移动父级
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiParent_Click(object sender, EventArgs e)
        {
            // Every selected note is moved to one new parent picked in a dialog.
            IList<Note> selectlist = GetSelectedList();
            if (selectlist.Count < 1)
                return;

            // The dialog gets the open note's id, or the root id when none is open, and a flag
            // that is true when no note is open or the open note is a folder.
            FrmParentSelect frm = new FrmParentSelect(
                mNote == null ? Note.NOTE_ROOT_ID : mNote.NoteId,
                mNote == null || mNote.NoteType == emNoteType.Folder);
            if (frm.ShowDialog(this) != DialogResult.OK)
                return;

            NoteSys sys = new NoteSys();
            Note newparent = frm.SelectedNote;

            List<Note> movingNotes = new List<Note>();
            //先检查是否是自己或自己子孙的一个，是则跳过
            foreach (var sel in selectlist)
            {
                // A note cannot be moved under itself or under one of its descendants; such notes
                // are skipped with a message each and the rest still move.
                if (sys.IsSelfOrChild(sel.NoteId, newparent.NoteId))
                {
                    Tool.DisFrmMsg("上级不能是自己或子孙", this);
                }
                else
                    movingNotes.Add(sel);
            }
            // If every selected note was skipped, nothing is saved.
            if (movingNotes.Count < 1)
                return;

            //设置上级
            if (sys.SetParent(movingNotes, newparent.NoteId))
            {
                //检查是否要上级加密
                if (newparent != null && newparent.IsEncrypt)
                    new NoteHelper().DataAndAnnexEncryDecry(selectlist, true, false);

                // The root has no title of its own, so a fixed root name is shown for it.
                Tool.DisMsgAtMain("移动到 " + (newparent.NoteId == Note.NOTE_ROOT_ID ? NoteHelper.ROOT_NAME : newparent.Title));

            }
            else
            {

                Tool.DisMsgAtMain("保存失败");

            }
        }
        #endregion

        #region 标签设置

        /// <summary>
        /// 只允许一个笔记
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiTag_Click(object sender, EventArgs e)
        {
            // Tags are replaced on every selected note with the set chosen in the dialog.
            IList<Note> templist = GetSelectedList();
            if (templist.Count < 1)
                return;

            //查询一个笔记包含的标签，多个笔记没有办法查询，因为不知道它们选没选上
            IList<Tag> nowTags = null;
            // Only a single note has its current tags preloaded; with several the dialog starts
            // with null, since their tags may differ.
            if (templist.Count == 1)
                nowTags = new NoteSys().Get(templist[0].NoteId).GetTagList();

            //弹出选择框
            FrmTagSelect frm = new FrmTagSelect(nowTags);
            if (frm.ShowDialog(this) != DialogResult.OK)
                return;

            //取设置的标签,保存
            IList<Tag> newTags = frm.SelectedTags;
            new NoteSys().SetTag(templist, newTags);
        }


        #endregion

        #region 设置常用

        /// <summary>
        /// 常用，星标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiOften_Click_1(object sender, EventArgs e)
        {
            // Star marking applies to all selected notes in one call, whatever their parents.
            IList<Note> templist = GetSelectedList();
            if (templist.Count < 1)
                return;

            //设置常用,不是同一个上级的也可以设置
            new NoteSys().SetIsOften(templist, true);
            Tool.DisMsgAtMain("设置常用.星标成功");
        }



        /// <summary>
        /// 取消常用，星标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiDelOften_Click(object sender, EventArgs e)
        {
            IList<Note> templist = GetSelectedList();
            if (templist.Count < 1)
                return;

            //取消常用,不是同一个上级的也可以设置
            new NoteSys().SetIsOften(templist, false);
            Tool.DisMsgAtMain("取消常用.星标成功");
        }

        #endregion

        #region 解密/加密
        /// <summary>
        /// 解密,当前笔记及其下级内笔记，和附件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiDecrypt_Click(object sender, EventArgs e)
        {
            // The password is checked before anything is decrypted.
            if (!NoteHelper.VaildNotePw(this))
                return;

            IList<Note> templist = GetSelectedList();
            if (templist.Count < 1)
                return;

            // The message is shown and DoEvents lets it paint before the blocking work, since the
            // grid stays unresponsive until it finishes.
            Tool.DisFrmMsg("解密中...", this);
            Application.DoEvents();
            new NoteHelper().DataAndAnnexEncryDecry(templist, false, true);

        }


        /// <summary>
        /// 加密，当前笔记及其下级内笔记，和附件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiEncrypt_Click(object sender, EventArgs e)
        {
            // Encryption needs a note password, so this check runs before any work.
            if (!NoteHelper.IsSetNotePw(this))
                return;

            IList<Note> templist = GetSelectedList();
            if (templist.Count < 1)
                return;

            Tool.DisFrmMsg("加密中...", this);
            Application.DoEvents();
            new NoteHelper().DataAndAnnexEncryDecry(templist, true, true);
        }

        #endregion

        #region 删除不是排序
        /// <summary>
        /// 彻底删除(改为放入回收站)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiDel_Click(object sender, EventArgs e)
        {
            // Selected notes, with their children, go to the recycle bin only after the user
            // confirms.
            IList<Note> templist = GetSelectedList();
            if (templist.Count < 1)
                return;

            //提示放入回收站
            if (MessageBoxMy.MsgBoxMy(this, "确定将选中笔记放入回收站？",
                "提示", MessageBoxMy.emMsgIcon.Question, true) == DialogResult.Cancel)
                return;

            //放入回收站
            new NoteSys().ToRecycleIncludeChild(templist);

            Tool.DisMsgAtMain("放入回收站");
        }
        #endregion

        #region 设置级别
        /// <summary>
        /// 设置选中的笔记级别
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiLev1_Click(object sender, EventArgs e)
        {
            // One handler serves all five level items; each item's Tag holds its number as text, 1
            // to 5.
            IList<Note> templist = GetSelectedList();
            if (templist.Count < 1)
                return;

            // For example, the fourth level item's Tag "4" gives lev 4.
            int lev = int.Parse(((ToolStripMenuItem)sender).Tag.ToString());

            //保存对数据库
            new NoteSys().SetLevel(templist, lev);


            //没必要，因为只有级别没有待办那么简单
            //Refresh后颜色消除，不用处理
            Tool.DisMsgAtMain("保存成功");
        }
        #endregion

        #region 打开新窗口：选中一个笔记，除了第一个
        /// <summary>
        /// 在新窗口打开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiOpenWindow_Click(object sender, EventArgs e)
        {
            // Opens the current row's note in a separate window.
            new FrmTreeNote(GetCurrNote()).Show();
        }

        #endregion

        #region 拷贝标题：选中一个宣誓或多个
        /// <summary>
        /// 拷贝
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiCopy_Click(object sender, EventArgs e)
        {
            // Titles are copied one per line, in the order GetSelectedList returns them.
            IList<Note> selectlist = GetSelectedList();
            if (selectlist.Count < 1)
                return;

            StringBuilder sb = new StringBuilder();
            foreach (var note in selectlist)
                sb.AppendLine(note.Title);
            // The second argument keeps the text on the clipboard after the program exits.
            Clipboard.SetDataObject(sb.ToString(), true);

            Tool.DisFrmMsg("标题已复制到剪贴板", this);
        }

        #endregion

        #region 导出：全部

        /// <summary>
        /// 导出到文件夹
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiOutFolder_Click(object sender, EventArgs e)
        {
            // Folder export lists the whole subtree of the open note by its id.
            NoteListParam p = new NoteListParam();
            p.ListType = emNoteListType.Note;
            p.ListFactor = mNote.NoteId;

            new ShareHelper().OutToHtml(p);
        }


        /// <summary>
        /// 导出到word
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiOutWord_Click(object sender, EventArgs e)
        {
            // Word and PDF exports take the open note itself rather than the selection.
            new ShareHelper().OutNoteTreeToWord(mNote);
        }

        /// <summary>
        /// 导出到pdf
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiOutPdf_Click(object sender, EventArgs e)
        {
            new ShareHelper().OutNoteTreeToPdf(mNote);
        }

        #endregion

        #region 事件 数据变化
        /// <summary>
        /// 笔记变化
        /// </summary>
        /// <param name="arg"></param>
        private void NoteSys_NoteHandled(NoteHandleArgs arg)
        {
            // Every kind of note change leads to the same reload; Post sends it to the UI thread,
            // since these static events can be raised from any thread.
            switch (arg.handleType)
            {
                default:
                    m_SyncContext.Post(ReBindDataForNowDisplay, null);
                    break;
            }
        }


        /// <summary>
        /// 从服务器更新数据
        /// 依然以前的笔记显示
        /// </summary>
        /// <param name="arg"></param>
        private void SyncDataSys_SyncDataCompleted(SyncDataHandleArgs arg)
        {
            //选中2条或以上时不重绘
            if (mDraging || dvList.SelectedCells.Count > 1)
                return;//拖动时不重绘

            // Only a successful sync with a nonzero return code reloads; a drag or a multi-row
            // selection in progress skips it so neither is lost.
            if (arg.Success && arg.ReturnCode != 0)
                m_SyncContext.Post(ReBindDataForNowDisplay, null);
        }

        /// <summary>
        /// 标签设置变更：因为要改标题上的图片，所以重绘
        /// 笔记列表数据标签取得的始终是这个笔记的标签，所以可以设置后不改变任何笔记图标
        /// </summary>
        /// <param name="arg"></param>
        private void TagSys_TagHandled(TagHandleArgs arg)
        {
            // Only deleting, editing or merging tags changes the icons in the list; other tag
            // changes leave it alone.
            switch (arg.doType)
            {
                case emTagHandleType.Del:
                case emTagHandleType.Edit:
                case emTagHandleType.Marge:
                    m_SyncContext.Post(ReBindDataForNowDisplay, null);
                    break;
            }
        }


        /// <summary>
        /// 在UI线程重新绑定当前数据显示
        /// </summary>
        /// <param name="obj"></param>
        private void ReBindDataForNowDisplay(object obj)
        {
            // Matches the SendOrPostCallback signature used by Post; the state argument is unused.
            BindDataForNowDisplay();
        }

        #endregion

        #region 事件

        /// <summary>
        /// The static events hold a reference to this form, so each subscription here has a
        /// matching removal in the Disposed handler.
        /// </summary>
        private void FrmTreeList_Load(object sender, EventArgs e)
        {
            //添加笔记变化后重绘事件
            NoteSys.NoteHandled += new NoteHandler(NoteSys_NoteHandled);

            //数据同步动作后绑定数据
            SyncDataSys.SyncDataCompleted += new SyncDataHandler(SyncDataSys_SyncDataCompleted);

            //标签设置时刷新图标，避免历史位置
            TagSys.TagHandled += TagSys_TagHandled;

            //释放事件
            Disposed += new EventHandler(FrmNoteLis_Disposed);

            //设置表格行高度
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                // The row height scales with screen DPI from a 42-pixel base, then loses 5 pixels
                // once it reaches 50; at 96 dpi it stays 42, at 120 dpi 52 becomes 47, and at 144
                // dpi 63 becomes 58.
                int gridheight = (int)(42 * (g.DpiX / 96));//42*间距系数
                dvList.RowTemplate.Height = gridheight < 50 ? gridheight : gridheight - 5;
            }

            //单选模式不能操作
            dvList.Columns[1].Visible = mIsSelectOneMode;
            // Export is hidden in select-one mode, when the form only picks notes.
            tsbtnOut.Visible = !mIsSelectOneMode;
        }

        /// <summary>
        /// Removing the handlers lets the disposed form be collected and stops reloads against a
        /// closed grid.
        /// </summary>
        private void FrmNoteLis_Disposed(object sender, EventArgs e)
        {
            TagSys.TagHandled -= TagSys_TagHandled;
            NoteSys.NoteHandled -= new NoteHandler(NoteSys_NoteHandled);
            SyncDataSys.SyncDataCompleted -= new SyncDataHandler(SyncDataSys_SyncDataCompleted);
            Disposed -= new EventHandler(FrmNoteLis_Disposed);
        }
        #endregion

        /// <summary>
        /// Used by DelayDo to wrap the Action for BeginInvoke.
        /// </summary>
        private delegate void DelegateVoid();
    }
}
