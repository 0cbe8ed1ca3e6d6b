/*
 * Runs the main window of a note program: it embeds a navigation form, a note list, a tree list
 * and a note editor as child forms inside two splitters and passes their events to one another.
 * The window is borderless, so it does its own edge resizing and stores its size, location,
 * maximized state and splitter widths through ConfigCenter. Sync runs as a chain of stages: a
 * user-check BackgroundWorker, then data sync through SyncDataSys, then annex sync through
 * AnnexSync. The completion event of each stage starts the next one, and the static inSync flag
 * stops runs from overlapping. Manual and startup syncs begin with the user check, while note or
 * tag changes go straight to data sync after a 2-second timer. A user close hides the window to
 * the tray and starts a sync, unless ConfigCenter.IsExit is set.
 */
#region using
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using Selvetix.TreedNote.WinPc.Entity;
using Selvetix.TreedNote.WinPc.WinUI.Comm;
using Selvetix.TreedNote.WinPc.WinUI.Controls;
using Selvetix.TreedNote.WinPc.WinUI.Notes;
using Selvetix.TreedNote.WinPc.WinUI.Account;
using Selvetix.TreedNote.WinPc.Sys;
using System.ComponentModel;
using Selvetix.TreedNote.WinPc.WinUI.Annexs;
using Timer = System.Windows.Forms.Timer;
#endregion

namespace Selvetix.TreedNote.WinPc.WinUI
{
    public class FrmMain : Form
    {
        #region 属性
        /// <summary>
        /// The four child forms are created once, together with the main form, and InitInnerFrm
        /// places them in splitter panels. mNoteListFrm and mTreeListFrm share spList.Panel1, and
        /// BindList calls BringToFront to choose which one is visible.
        /// </summary>
        FrmLeftNavBar mLeftNavBarFrm = new FrmLeftNavBar();//左侧
        FrmNoteList mNoteListFrm = new FrmNoteList();//便签列表
        FrmTreeList mTreeListFrm = new FrmTreeList();
        FrmNote mNoteFrm = new FrmNote();//笔记编辑

        /// <summary>
        /// BindList sets this value when it binds a list, and FrmMain_FormClosing saves it as the
        /// default for the next start. btnAdd_Click reads it to decide where a new note goes. The
        /// search box does not change it.
        /// </summary>
        NoteListParam mCurrListParam;//当前显示中的列表参数信息
        /// <summary>
        /// Stays true until InitInnerFrmSize has applied the saved splitter widths. While it is
        /// true, SplitterMoved events raised during setup do not overwrite the stored widths.
        /// </summary>
        bool isInitInnerFrmSize = true;//初始化子窗体分割线位置

        //显示主窗口的自定义消息ID
        const int DisMainWinMsg = WinAPI.WM_DISWIN;

        #region 同步
        /// <summary>
        /// Timer is the Windows Forms timer, through the alias in the using block. Its Tick
        /// handlers therefore run on the UI thread and can change controls directly.
        /// </summary>
        Timer tmStartOneSync = new Timer();//程序启动后，进行一次同步
        Timer tmDataChangeSync = new Timer();//数据变化，2秒后同步一次
        /// <summary>
        /// Static flag that records whether the current sync was started automatically.
        /// bwUserVerify_RunWorkerCompleted reads it to pick a quieter message on automatic runs.
        /// </summary>
        static bool isAutoSync;
        /// <summary>
        /// Static guard against overlapping syncs. Each start path sets it to true. Each failure
        /// path clears it, and AnnexSync_SyncAnnexCompleted clears it at the end of a successful
        /// chain.
        /// </summary>
        static bool inSync;
        /// <summary>
        /// True while the data-change timer is pending. Later changes are then ignored, so the
        /// timer is not restarted by every edit.
        /// </summary>
        static bool mDataChangeSyncEnable;
        /// <summary>
        /// Created lazily on the first BeginUserVerifyAndSync call and reused after that.
        /// BeginSyncData also checks IsBusy, so a data-change sync waits for a user check that is
        /// still running.
        /// </summary>
        System.ComponentModel.BackgroundWorker bwUserVerify;
        System.ComponentModel.BackgroundWorker inviteEnableBw;
        #endregion

        #endregion

        #region 程序初始化
        /// <summary>
        /// The handlers on SyncDataSys, AnnexSync, TagSys and NoteSys are attached to static
        /// events, so they keep this form reachable until FrmMain_Disposed removes them. InitSync
        /// starts the 3-second startup timer here, before the Load event runs.
        /// </summary>
        public FrmMain()
        {
            InitializeComponent();
            lblFixMsg.Text = "";
            // Maximizing a borderless form would otherwise fill the whole screen. Limiting
            // MaximizedBounds to the primary working area keeps the taskbar visible.
            this.MaximizedBounds = Screen.PrimaryScreen.WorkingArea;
            nfiMain.Text = this.ProductName;

            SyncDataSys.SyncDataCompleted += new SyncDataHandler(SyncDataSys_AyncDataCompleted);
            SyncDataSys.SyncGetServerDataCompleted += SyncDataSys_SyncGetServerDataCompleted;
            AnnexSync.SyncAnnexCompleted += new SyncDataHandler(AnnexSync_SyncAnnexCompleted);
            TagSys.TagHandled += new TagHandler(TagSys_TagHandled);
            NoteSys.NoteHandled += new NoteHandler(NoteSys_NoteHandled);
            this.Disposed += new EventHandler(FrmMain_Disposed);
            InitSync();
        }


        /// <summary>
        /// Removes every handler that the constructor and InitInnerFrm added. Removal with a new
        /// delegate instance works because delegate equality compares the target object and the
        /// method.
        /// </summary>
        void FrmMain_Disposed(object sender, EventArgs e)
        {
            mLeftNavBarFrm.NodeSelected -= new EventHandler(LeftNavBarFrm_NodeSelected);
            mNoteListFrm.NoteSelected -= new NoteSelectHandler(NoteListFrm_NoteSelected);
            mNoteListFrm.NoteOpenAdd -= new NoteAddHandler(NoteListFrm_NoteOpenAdd);
            mNoteListFrm.NoteCopyToOne -= new NoteAddHandler(mNoteListFrm_NoteCopyToOne);
            mNoteListFrm.OpenTreeList -= new NoteSelectHandler(NoteListFrm_OpenTreeList);
            mTreeListFrm.ToParentClick -= new EventHandler(TreeListFrm_ToParentClick);
            mTreeListFrm.NoteOpenAdd -= new NoteAddHandler(NoteListFrm_NoteOpenAdd);
            mTreeListFrm.NoteSelected -= new NoteSelectHandler(NoteListFrm_NoteSelected);
            mTreeListFrm.NoteMerge -= new NoteAddHandler(TreeListFrm_NoteMerge);
            mTreeListFrm.NoteCopyToOne -= new NoteAddHandler(mTreeListFrm_NoteCopyToOne);
            mNoteFrm.WebBrowerCtrlQEvent -= new EventHandler(NoteFrm_WebBrowerCtrlQEvent);
            TagSys.TagHandled -= new TagHandler(TagSys_TagHandled);
            NoteSys.NoteHandled -= new NoteHandler(NoteSys_NoteHandled);
            SyncDataSys.SyncDataCompleted -= new SyncDataHandler(SyncDataSys_AyncDataCompleted);
            SyncDataSys.SyncGetServerDataCompleted -= SyncDataSys_SyncGetServerDataCompleted;
            AnnexSync.SyncAnnexCompleted -= new SyncDataHandler(AnnexSync_SyncAnnexCompleted);
        }

        protected override void DefWndProc(ref Message m)
        {
            //发现窗口消息ID与显示主窗口的自定义消息ID一致时，独立处理，否则交给Base类默认处理
            if (m.Msg == DisMainWinMsg)
            {
                // WM_DISWIN is not a message that Form handles itself, so Form.WndProc passes it
                // on to DefWndProc. It is intercepted there to restore the main window.
                new ConfigCenter().DisMainWin();
            }
            else
            {
                base.DefWndProc(ref m);
            }
        }

        //主窗体加载
        private void FrmMain_Load(object sender, EventArgs e)
        {
            // The order matters. InitFrmDis sets the window size before InitInnerFrmSize restores
            // the splitter widths. InitInnerFrm must embed the child forms before BindList binds
            // data into them.
            lblMsg.Visible = false;
            this.nfiMain.Text = this.nfiMain.BalloonTipTitle = this.ProductName;
            InitFrmDis();
            InitInnerFrmSize();
            InitInnerFrm();
            BindList(ConfigCenter.DefaultListParam);
            lblAccount.Text = ConfigCenter.UserEmail;
            // This handler reacts to every change of the inner text box. That includes ClearSearch
            // and the clear button, and an empty keyword only resets the button icon.
            txtSearch.txtMain.TextChanged += new EventHandler(txtMain_TextChanged);
            btnSync.Image = Properties.Resources.loadNo;
        }

        //主窗口显示事件
        private void FrmMain_Shown(object sender, EventArgs e)
        {
            CheckAccountTime();
            // A stored value below 2 means the help window has not been shown yet. Writing 2
            // afterwards makes it appear on the first show only.
            if (ConfigCenter.IsFirstInit < 2)
            {
                new FrmHelp().Show(this);
                ConfigCenter.IsFirstInit = 2;
            }
            // Stores the current startup folder only when it differs from the saved value, so a
            // moved program updates its stored path.
            if ((new ConfigCenter().AppPath != Application.StartupPath))
            {
                new ConfigCenter().AppPath = Application.StartupPath;
            }
        }

        #endregion

        #region 窗体操作

        void FrmMain_ResizeEnd(object sender, EventArgs e)
        {
            SaveSize();
        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Autosaves on every close path, before the switch decides between hiding and exiting.
            if (!mNoteFrm.IsDisposed)
            {
                mNoteFrm.AutoSave();
            }
            ConfigCenter.DefaultListParam = mCurrListParam;
            switch (e.CloseReason)
            {
                case CloseReason.UserClosing:
                    // A user close is always cancelled. If IsExit is set, Exit ends the program
                    // through Application.Exit. Otherwise the window is hidden to the tray and an
                    // automatic sync starts.
                    e.Cancel = true;
                    if (ConfigCenter.IsExit == true)
                    {
                        Exit();
                        break;
                    }
                    this.Hide();
                    BeginSync(true);
                    break;
                // Application.Exit raises FormClosing again with this reason. Exit has already run
                // DoAtExit by then, so the close is allowed to go ahead without repeating it.
                case CloseReason.ApplicationExitCall:
                    break;
                default:
                    // Any other reason, such as a system shutdown, also goes through Exit so that
                    // DoAtExit runs.
                    Exit();
                    break;
            }
        }

        private void FrmMain_Deactivate(object sender, EventArgs e)
        {
            // SaveFocus here is paired with RestoreFocus in FrmMain_Activated, so the editor gets
            // its focus back when the window is active again. Minimizing raises Deactivate, which
            // is when the autosave below runs.
            mNoteFrm.SaveFocus();
            //最小化时保存
            if (this.WindowState == FormWindowState.Minimized)
            {
                mNoteFrm.AutoSave();
            }
        }

        private void FrmMain_Activated(object sender, EventArgs e)
        {
            mNoteFrm.RestoreFocus();
        }
        //初始化控件样式
        private void InitFrmDis()
        {
            // WinSize is stored as "w,h", and a dimension below 100 is replaced: "80,700" gives
            // 1100 x 700. The window is centered on the primary working area when the stored top
            // is negative or the left edge is within 5 px of the right edge of the last screen in
            // AllScreens. WinLocation "2000,100" with that screen ending at 1920 is centered. Any
            // parse failure, including a missing comma, ends in the catch block.
            Rectangle rect = Screen.PrimaryScreen.WorkingArea;
            try
            {
                //窗口大小
                string[] s = ConfigCenter.WinSize.Split(',');
                int w = int.Parse(s[0].Trim());
                int h = int.Parse(s[1].Trim());
                this.Size = new System.Drawing.Size(w < 100 ? 1100 : w, h < 100 ? 600 : h);
                //窗口位置
                string[] l = ConfigCenter.WinLocation.Split(',');
                int left = int.Parse(l[0]);
                int top = int.Parse(l[1]);
                if (top < 0 || left > (Screen.AllScreens[Screen.AllScreens.Length - 1]).Bounds.Right - 5)//超过屏幕边缘限制
                {
                    this.Location = new System.Drawing.Point((rect.Width - this.Width) / 2, (rect.Height - this.Height) / 2);
                }
                else
                {
                    this.Location = new System.Drawing.Point(left, top);
                }
                //是否最大化窗口
                if (ConfigCenter.IsWinMax == true.ToString())
                {
                    this.WindowState = FormWindowState.Maximized;
                }
            }
            catch
            {
                this.Location = new System.Drawing.Point((rect.Width - this.Width) / 2, (rect.Height - this.Height) / 2);
                this.Size = new System.Drawing.Size(1100, 600);
            }
        }

        //保存窗体的Location和Size
        private void SaveSize()
        {
            //如果最小化则不保存
            if (this.WindowState != FormWindowState.Minimized)
            {
                // A minimized window's Size and Location do not describe its restored bounds. The
                // designer wires LocationChanged to FrmMain_ResizeEnd as well, so every move also
                // calls this method.
                new ConfigCenter().SaveMainFrmCinfig(Size, Location, this.WindowState == FormWindowState.Maximized);
            }
        }

        //退出程序
        private void Exit()
        {
            try
            {
                // DoAtExit runs before Application.Exit, and any exception from either call is
                // swallowed.
                new Tool().DoAtExit();
                Application.Exit();
            }
            catch { }
        }
        #endregion

        #region 拖拽窗体大小
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (this.DesignMode) return;
            if (e.Button == MouseButtons.Left)  //判断点击的是否为左键
            {
                // Releases the mouse capture first so the system command sent below can take over
                // the drag.
                WinAPI.ReleaseCapture();
                int sizeCommand;
                // The press position picks a code from 1 to 8. Corners are checked first and use
                // 20 px zones, although the bottom-right X test uses 10 px; plain edges use 10 px.
                // A press at (5,5) gives 4 and sends 61444. A press at (300,5) on a 900-wide form
                // gives 3. A press 15 px from an edge, outside any corner, returns without sending
                // anything.
                if (e.X < 20 & e.Y < 20)        //左上角
                {
                    sizeCommand = 4;
                }
                else if (e.X > this.Width - 10 & e.Y > this.Height - 20)       //右下角
                {
                    sizeCommand = 8;
                }
                else if (e.X < 20 & e.Y > this.Height - 20)       //左下角
                {
                    sizeCommand = 7;
                }
                else if (e.X > this.Width - 20 & e.Y < 20)        //右上角
                {
                    sizeCommand = 5;
                }
                else if (e.X < 10)              //左边缘
                {
                    sizeCommand = 1;
                }
                else if (e.X > this.Width - 10)       //右边缘    
                {
                    sizeCommand = 2;
                }
                else if (e.Y < 10)         //上边缘
                {
                    sizeCommand = 3;
                }
                else if (e.Y > this.Height - 10)       //下边缘
                {
                    sizeCommand = 6;
                }
                else
                {
                    return;
                }
                sizeCommand = 61440 + sizeCommand;
                // Only the form's own padding receives these presses, because docked child
                // controls cover the rest of the client area.
                WinAPI.SendMessage(this.Handle, WinAPI.WM_SYSCOMMAND, sizeCommand, 0);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (this.DesignMode) return;
            // Checks corners before edges, in the same order as OnMouseDown, using 20 px zones
            // throughout. For example, (5,300) on a 400-high form sets SizeWE.
            if (e.X < 20 & e.Y < 20)
            {
                this.Cursor = Cursors.SizeNWSE;
            }
            else if (e.X > this.Width - 20 & e.Y > this.Height - 20)
            {
                this.Cursor = Cursors.SizeNWSE;

            }
            else if (e.X < 20 & e.Y > this.Height - 20)
            {
                this.Cursor = Cursors.SizeNESW;
            }
            else if (e.X > this.Width - 20 & e.Y < 20)
            {
                this.Cursor = Cursors.SizeNESW;
            }
            else if (e.X < 20 | e.X > this.Width - 20)
            {
                this.Cursor = Cursors.SizeWE;
            }
            else if (e.Y < 20 | e.Y > this.Height - 20)
            {
                this.Cursor = Cursors.SizeNS;
            }
            else
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 无边框窗体添加系统菜单、最大化、最小化样式
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                // Windows Forms reads this property when the window handle is created. The added
                // styles give the borderless window the system menu and the minimize and maximize
                // commands that FormBorderStyle.None leaves out.
                CreateParams cp = base.CreateParams;
                cp.Style |= (WinAPI.WS_SYSMENU | WinAPI.WS_MAXIMIZEBOX | WinAPI.WS_MINIMIZEBOX);
                return cp;
            }
        }
        #endregion

        #region 搜索

        private void txtMain_TextChanged(object sender, EventArgs e)
        {
            // Whitespace-only input counts as empty. In that case the list is not rebound and any
            // search results stay on screen.
            string keyword = txtSearch.txtMain.Text.Trim();
            if (keyword != "")
            {
                NoteListParam param = new NoteListParam();
                param.ListType = emNoteListType.Search;
                param.ListFactor = keyword;
                // Binds mNoteListFrm directly instead of calling BindList. This leaves
                // mCurrListParam on the previous list and avoids BindList's ClearSearch, which
                // would erase the text being typed.
                mNoteListFrm.BringToFront();
                mNoteListFrm.BindData(param);
                txtSearch.BtnImg = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.close;
            }
            else
            {
                txtSearch.BtnImg = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.search;
            }
        }

        void txtSearch_BtnClick(object sender, EventArgs e)
        {
            // Clearing the text fires txtMain_TextChanged, which restores the search icon. The
            // list currently shown is left as it is.
            txtSearch.txtMain.Text = "";
            txtSearch.txtMain.Focus();
        }

        internal void ClearSearch()
        {
            // BindList calls this after every navigation, so a new list never appears with an old
            // keyword in the box.
            txtSearch.txtMain.Text = "";
        }

        #endregion

        #region 子窗体
        void InitInnerFrm()
        {
            // mNoteListFrm and mTreeListFrm raise several of the same events and share
            // NoteListFrm_NoteOpenAdd and NoteListFrm_NoteSelected. The editor reacts the same way
            // whichever list is visible.
            InitFormToPanel(spMain.Panel1, mLeftNavBarFrm);
            mLeftNavBarFrm.NodeSelected += new EventHandler(LeftNavBarFrm_NodeSelected);

            InitFormToPanel(spList.Panel1, mNoteListFrm);
            InitFormToPanel(spList.Panel1, mTreeListFrm);
            InitFormToPanel(spList.Panel2, mNoteFrm);

            mNoteListFrm.NoteSelected += new NoteSelectHandler(NoteListFrm_NoteSelected);
            mNoteListFrm.NoteOpenAdd += new NoteAddHandler(NoteListFrm_NoteOpenAdd);
            mNoteListFrm.OpenTreeList += new NoteSelectHandler(NoteListFrm_OpenTreeList);
            mNoteListFrm.NoteCopyToOne += new NoteAddHandler(mNoteListFrm_NoteCopyToOne);
            mTreeListFrm.ToParentClick += new EventHandler(TreeListFrm_ToParentClick);
            mTreeListFrm.NoteOpenAdd += new NoteAddHandler(NoteListFrm_NoteOpenAdd);
            mTreeListFrm.NoteSelected += new NoteSelectHandler(NoteListFrm_NoteSelected);
            mTreeListFrm.NoteMerge += new NoteAddHandler(TreeListFrm_NoteMerge);
            mTreeListFrm.NoteCopyToOne += new NoteAddHandler(mTreeListFrm_NoteCopyToOne);

            mNoteFrm.WebBrowerCtrlQEvent += new EventHandler(NoteFrm_WebBrowerCtrlQEvent);
        }

        void mNoteListFrm_NoteCopyToOne(NoteAddArgs arg)
        {
            mNoteFrm.SetCopyToOne(arg.noteId);
        }

        void mTreeListFrm_NoteCopyToOne(NoteAddArgs arg)
        {
            mNoteFrm.SetCopyToOne(arg.noteId);
        }

        /// <summary>
        /// Exits the application through Exit, the same way tsmiQuit does.
        /// </summary>
        public void NoteFrm_WebBrowerCtrlQEvent(object sender, EventArgs e)
        {
            Exit();
        }

        void TreeListFrm_NoteMerge(NoteAddArgs arg)
        {
            mNoteFrm.SetMarge(arg.noteId);
        }

        void NoteListFrm_OpenTreeList(NoteSelectHandleArgs arg)
        {
            // Passes the selected note's id as a Note-type list. BindList falls back to the root
            // folder if that note no longer exists.
            this.BindList(new NoteListParam(emNoteListType.Note, arg.note.NoteId));
        }

        void TreeListFrm_ToParentClick(object sender, EventArgs e)
        {
            NoteListParam param = new NoteListParam();
            param.ListType = emNoteListType.Folder;
            // Goes up one level: the parent id of the note shown in the tree becomes the folder to
            // list.
            param.ListFactor = mTreeListFrm.CurrNote.ParentId;
            this.BindList(param);
        }

        void NoteListFrm_NoteOpenAdd(NoteAddArgs arg)
        {
            mNoteFrm.SetAddParam(arg.doType, arg.noteId, arg.tagId);
        }

        void NoteListFrm_NoteSelected(NoteSelectHandleArgs e)
        {
            //加载笔记编辑
            mNoteFrm.SetEdit(e.note);
        }

        void LeftNavBarFrm_NodeSelected(object sender, EventArgs e)
        {
            NoteListParam param = mLeftNavBarFrm.GetSelectedParam();
            //加载笔记列表
            this.BindList(param);
        }

        /// <summary>
        /// TopLevel must be false before Parent is set, because Windows Forms rejects a top-level
        /// form as a child control. Docking then keeps the child form sized to its panel.
        /// </summary>
        void InitFormToPanel(Panel panel, Form frm)
        {
            frm.Size = panel.Size;
            frm.TopLevel = false;
            frm.Parent = panel;
            frm.Dock = DockStyle.Fill;
            frm.Show();
        }
        #endregion

        #region 事件
        private void btnMax_Click(object sender, EventArgs e)
        {
            // The designer also wires double-clicking panTitle to this handler.
            if (this.WindowState == FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            else
            {
                this.WindowState = FormWindowState.Maximized;
            }
        }

        private void btnMore_Click(object sender, EventArgs e)
        {
            // The offset drops the menu below the 30-px-high button and shifts it 100 px to the
            // left.
            cmsSet.Show(btnMore, -100, 32);
        }

        private void btnMin_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Close goes through FrmMain_FormClosing, which hides the window instead of exiting
            // unless IsExit is set. btnLock_Click hides the window too, but sets IsLock to true
            // first.
            ConfigCenter.IsLock = false;
            this.Close();
        }

        private void tsmiQuit_Click(object sender, EventArgs e)
        {
            Exit();
        }
        #endregion

        #region 热键
        private void FrmMain_KeyDown(object sender, KeyEventArgs e)
        {
            //F1：帮助。
            //F10：手动同步。
            //Ctrl+N：新建一个笔记。
            //Ctrl+Q：退出。
            //Ctrl+L：开/关左侧导航区
            //Ctrl+K: 锁定，要重新输入锁定密码才能显示
            //Ctrl+F或Shift+F：聚焦到搜索框。
            //Ctrl+Y：打开回收站

            Keys key = e.KeyCode;
            // KeyPreview is true, so these keys arrive here before the focused child control sees
            // them. Ctrl+Q is also the shortcut of tsmiQuit.
            switch (key)
            {
                case Keys.F1: ShowHelp(); break;
                case Keys.F10: BeginSync(false); break;//手动启动同步
                case Keys.N: if (e.Control) btnAdd_Click(sender,EventArgs.Empty); break;
                case Keys.Q: if (e.Control) Exit(); break;
                case Keys.L: if (e.Control) btnTag_Click(null,EventArgs.Empty); break;
                case Keys.K: if (e.Control) btnLock_Click(null, EventArgs.Empty); break;
                case Keys.F: if (e.Control || e.Shift) txtSearch.Focus(); break;
                case Keys.Y: if (e.Control) btnRecy_Click(null, EventArgs.Empty); break;
            }
        }
        #endregion

        #region 配置菜单项
        private void cmsSet_Opening(object sender, CancelEventArgs e)
        {
            // Refreshed every time the menu opens. The stored time is converted to local time, and
            // the text after the label stays empty when no sync time exists.
            DateTime? lastSyncTime = SyncDataSys.GetInstance().LastSyncTime;
            tsmiLastSync.Text = "最后同步 " + (lastSyncTime.HasValue ? DateTimeSys.ToShortDateTimeStr(lastSyncTime.Value.ToLocalTime()) : "");
        }

        private void lblAccount_Click(object sender, EventArgs e)
        {
            new FrmMyAccount().ShowDialog(this);
        }

        private void tsmiAbout_Click(object sender, EventArgs e)
        {
            new FrmAbout().ShowDialog(this);
        }

        private void tsmiOption_Click(object sender, EventArgs e)
        {
            new FrmSet().ShowDialog(this);
        }

        private void tsmiHelp_c_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        private void ShowHelp()
        {
            new FrmHelp().Show();
        }

        private void tsmiSupport_Click(object sender, EventArgs e)
        {
            // Opens ConfigCenter.AskUrl through the shell with the default handler.
            System.Diagnostics.Process.Start(ConfigCenter.AskUrl);
        }

        private void tsmiCheckNewVer_Click(object sender, EventArgs e)
        {
            new Tool().RunAutoUpdata(true);
        }

        private void tsmiLastSync_Click(object sender, EventArgs e)
        {
            BeginSync(false);
        }

        private void tsmiInvite_Click(object sender, EventArgs e)
        {
            new FrmInvite().ShowDialog(this);
        }
        #endregion

        #region 绑定列表
        /// <summary>
        /// 绑定列表
        /// </summary>
        /// <param name="param"></param>
        private void BindList(NoteListParam param)
        {
            // The recursion below runs at most once, because the fallback parameter is of Folder
            // type and takes the else branch.
            if (param.ListType == emNoteListType.Note) //如果是笔记对象，则将它作为根节点查询树形结构
            {
                Note note = NoteSys.GetBase(param.ListFactor);
                if (note == null)//如果没有找到，则显示文件夹列表
                {
                    this.BindList(new NoteListParam(emNoteListType.Folder, Note.NOTE_ROOT_ID));
                    return;
                }
                mTreeListFrm.BindNote(note);
                mTreeListFrm.BringToFront();
            }
            else //如果不是笔记对象，则显示笔记列表
            {
                mNoteListFrm.BindData(param);
                mNoteListFrm.BringToFront();
            }
            // Runs only after a successful bind. In the fallback case the recursive call has
            // already set it before the early return.
            mCurrListParam = param;
            ClearSearch();
        }
        #endregion

        #region 配置托盘
        private void nfiMain_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            new ConfigCenter().DisMainWin();
        }

        private void tsmiDisMainFrm_Click(object sender, EventArgs e)
        {
            new ConfigCenter().DisMainWin();
        }

        private void tsbtnExit_Click(object sender, EventArgs e)
        {
            Exit();
        }

        /// <summary>
        /// 添加笔记
        /// </summary>
        private void tsmiAdd_Click(object sender, EventArgs e)
        {
            btnAdd_Click(sender, e);
        }
        #endregion

        #region 显示提示信息
        /// <summary>
        /// 消息文字
        /// </summary>
        /// <param name="msg"></param>
        public void DisMsg(string msg)
        {
            // Each call starts a new one-shot 3000 ms System.Timers.Timer. Its Elapsed event runs
            // on a thread-pool thread, which is why HideMsg marshals to the UI thread. A timer
            // from an earlier call can still hide the label before a later message has been shown
            // for 3 s.
            lblMsg.Visible = true;
            lblMsg.Text = msg;

            //隐藏提示文字
            System.Timers.Timer t = new System.Timers.Timer(3000) { AutoReset = false };
            t.Elapsed += new ElapsedEventHandler(OnMsgTimedEvent);
            t.Start();
        }
        /// <summary>
        /// 将提示信息显示在主界面左下角，并一直显示
        /// </summary>
        /// <param name="msg"></param>
        public void SetBottomMsg(string msg)
        {
            // Starts no timer. A later DisMsg, sync message or pending hide timer can still
            // replace or hide the text.
            lblMsg.Visible = true;
            lblMsg.Text = msg;
        }

        /// <summary>
        /// 显示消息定时器
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private void OnMsgTimedEvent(Object source, ElapsedEventArgs e)
        {
            // Swallows exceptions from HideMsg, for example an Invoke that fails after the form
            // has been disposed.
            try
            {
                HideMsg();
            }
            catch { }
        }

        /// <summary>
        /// 异步隐藏Msg
        /// </summary>
        private void HideMsg()
        {
            // When called from a timer thread, the method invokes itself on the UI thread through
            // the SetMsgHide delegate. The second pass then takes the else branch.
            if (this.InvokeRequired)
            {
                SetMsgHide f = HideMsg;
                this.Invoke(f);
            }
            else
            {
                lblMsg.Visible = false;
            }
        }
        #endregion

        #region 工具按钮事件
        /// <summary>
        /// 左侧导航切换
        /// </summary>
        private void btnTag_Click(object sender, EventArgs e)
        {
            // The arrow image follows the new state: a right arrow while the navigation panel is
            // collapsed.
            spMain.Panel1Collapsed = !spMain.Panel1Collapsed;
            btnTag.Image = spMain.Panel1Collapsed ? Properties.Resources.right : Properties.Resources.left;
        }

        /// <summary>
        /// 添加笔记
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            FrmNoteOne frm = new FrmNoteOne();
            // A Folder or Note list passes its factor as the parent id, and a Tag list passes it
            // as the tag with an empty parent. Any other type falls back to the root. For example,
            // a Tag list with factor "t1" calls SetAddParam(AddChild, "", "t1"). A search does not
            // change mCurrListParam, so the list from before the search decides.
            switch (mCurrListParam.ListType)
            {
                case emNoteListType.Folder:
                case emNoteListType.Note:
                    frm.SetAddParam(emNoteDoType.AddChild, mCurrListParam.ListFactor, "");
                    break;
                case emNoteListType.Tag:
                    frm.SetAddParam(emNoteDoType.AddChild, "", mCurrListParam.ListFactor);
                    break;
                default:
                    frm.SetAddParam(emNoteDoType.AddChild, Note.NOTE_ROOT_ID, "");
                    break;
            }

            frm.Show();
        }
        /// <summary>
        /// 打开回收站
        /// </summary>
        private void btnRecy_Click(object sender, EventArgs e)
        {
            FrmRecycle frm = new FrmRecycle();
            frm.Show(this);
        }

        /// <summary>
        /// 同步数据
        /// </summary>
        private void btnSync_Click(object sender, EventArgs e)
        {
            //手动启动快速同步
            BeginSync(false);
        }

        private void btnLock_Click(object sender, EventArgs e)
        {
            ConfigCenter.IsLock = true;
            this.Hide();
        }
        #endregion

        #region 内部窗体Size配置
        //初始化内部窗口大小
        private void InitInnerFrmSize()
        {
            // Applies the saved widths and only then clears the flag, so the SplitterMoved events
            // raised here are ignored by the handlers below.
            spMain.SplitterDistance = ConfigCenter.NavViewWidth;
            spList.SplitterDistance = ConfigCenter.MainFrmListViewWidth;
            isInitInnerFrmSize = false;
        }
        //左侧导航拖动
        private void spMain_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (isInitInnerFrmSize)
                return;
            ConfigCenter.NavViewWidth = spMain.SplitterDistance;
        }
        //列表框拖动
        private void spList_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (isInitInnerFrmSize)
                return;
            ConfigCenter.MainFrmListViewWidth = spList.SplitterDistance;
        }
        #endregion

        #region 同步相关

        private void InitSync()
        {
            //程序启动后三秒开始第一次同步
            tmStartOneSync.Interval = 3000;
            tmStartOneSync.Tag = "start";
            this.tmStartOneSync.Tick += new System.EventHandler(this.OnStartOneSyncTime);
            // Stop before Start makes sure the 3-second countdown begins from zero.
            tmStartOneSync.Stop();
            tmStartOneSync.Start();

            InitDataChangeSync();
        }

        void InitDataChangeSync()
        {
            tmDataChangeSync.Interval = 2000;
            tmDataChangeSync.Tag = "dataChange";
            // Removing the handler before adding it keeps exactly one handler attached. This
            // method runs again after every successful user check.
            tmDataChangeSync.Tick -= new System.EventHandler(this.OnDataChangeSyncTime);
            tmDataChangeSync.Tick += new System.EventHandler(this.OnDataChangeSyncTime);
            tmDataChangeSync.Stop();
        }

        /// <summary>
        /// 第一次启动同步
        /// </summary>
        private void OnStartOneSyncTime(object sender, EventArgs e)
        {
            ((Timer)sender).Stop();
            // The timer was stopped above, so this startup sync runs once, as an automatic sync
            // with the user check.
            BeginSync(true);
        }

        /// <summary>
        /// 数据改变时启动同步
        /// </summary>
        private void OnDataChangeSyncTime(object sender, EventArgs e)
        {
            ((Timer)sender).Stop();
            // Marks the run as automatic but goes straight to BeginSyncData, skipping the user
            // check.
            isAutoSync = true;
            BeginSyncData();
        }

        /// <summary>
        /// 数据改变开始同步
        /// </summary>
        void BeginDataChangedSync()
        {
            // Debounce rule: the first change starts the 2-second timer, and changes made while it
            // is pending are ignored. The sync therefore fires 2 s after the first change of a
            // burst. BeginSyncData resets the flag, so the next change arms the timer again.
            if (mDataChangeSyncEnable)
                return;
            mDataChangeSyncEnable = true;
            tmDataChangeSync.Stop();
            tmDataChangeSync.Start();
        }

        /// <summary>
        /// 开始同步数据已加载完成，只是连接服务器并同步数据
        /// </summary>
        private void BeginSyncData()
        {
            // A pending data-change timer is dropped here. If a sync or a user check is already
            // running, this run is skipped rather than queued.
            tmDataChangeSync.Stop();
            mDataChangeSyncEnable = false;
            if (inSync)
                return;
            if (bwUserVerify != null && bwUserVerify.IsBusy)
            {
                return;
            }
            inSync = true;
            btnSync.Image = Properties.Resources.loading;
            this.lblMsg.Visible = true;
            lblMsg.Text = "同步数据...";
            StartDataSync();
        }

        /// <summary>
        /// 开始同步数据
        /// </summary>
        private void StartDataSync()
        {
            // Return values 0 and 1 are treated as started, and the result then arrives through
            // SyncDataCompleted. Any other value ends the run at once, clears inSync and refreshes
            // the upload indicator.
            int i = SyncDataSys.GetInstance().BeginSyncData(ConfigCenter.UserEmail, ConfigCenter.UserPw);
            if (i != 0 && i != 1)
            {
                inSync = false;
                DisErrorMsg("同步失败，读取数据失败!");
                SetHasNoUpload();
            }
        }

        /// <summary>
        /// 开始同步数据
        /// </summary>
        /// <param name="isAuto">是否自动启动的同步</param>
        public void BeginSync(bool isAuto)
        {
            // Entry point for F10, the sync button, the sync menu item, the startup timer and a
            // user close.
            isAutoSync = isAuto;
            BeginUserVerifyAndSync();
        }

        /// <summary>
        /// 开始验证用户并同步数据
        /// </summary>
        private void BeginUserVerifyAndSync()
        {
            // A full sync makes the pending data-change sync unnecessary, so its timer is
            // cancelled first.
            tmDataChangeSync.Stop();
            mDataChangeSyncEnable = false;
            if (inSync)//已经在同步时，不能重复点击
                return;
            inSync = true;
            btnSync.Image = Properties.Resources.loading;
            if (bwUserVerify == null)
            {
                bwUserVerify = new System.ComponentModel.BackgroundWorker();
                bwUserVerify.DoWork += new DoWorkEventHandler(bwUserVerify_DoWork);
                bwUserVerify.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwUserVerify_RunWorkerCompleted);
            }
            // If the worker is still busy, the method returns with inSync left true. The running
            // worker's completion handler either clears the flag or carries the run on.
            if (bwUserVerify.IsBusy)//验证用户过程中，不能重复点击
                return;
            lblMsg.Visible = true;
            lblMsg.Text = "同步数据...";
            bwUserVerify.RunWorkerAsync();
        }

        //验证用户
        private void bwUserVerify_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a thread-pool thread and touches no controls. The result code is handed to
            // the completion handler through e.Result.
            e.Result = Selvetix.TreedNote.WinPc.Sys.SyncDataSys.UserSyncVerifyWeb(ConfigCenter.UserEmail);
        }
        //验证用户后，回调处理
        private void bwUserVerify_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            if (e.Cancelled)//取消
            {
                inSync = false;
                this.SetHasNoUpload();
                DisErrorMsg("同步被取消");
                return;
            }
            if (e.Error != null)//内部异常
            {
                inSync = false;
                this.SetHasNoUpload();
                DisErrorMsg("同步验证错误");
                return;
            }
            bool success = false;
            // The result is parsed through ToString. Codes 1, -6 and 2 continue, and every other
            // path clears inSync. The no-account codes prompt a new login on manual runs but only
            // show text on automatic runs. An unknown code hides the message silently on automatic
            // runs. For example, a result of 2 leads to StartDataSync.
            switch (int.Parse(e.Result.ToString()))
            {
                case -5://无账户
                case -1://不存在用户
                    if (isAutoSync)
                    {
                        DisErrorMsg("同步身份验证失败！请使用注册Email登录后同步");
                    }
                    else
                    {
                        SetLblMsgHide();
                        VerifyErrorReLogin();
                    }
                    break;
                case 1://登录验证
                case -6://免验证试用
                case 2://密码已变更
                    success = true;
                    break;
                case -2://网络错误
                    DisErrorMsg("网络错误，请检查网络连接或稍候再试");
                    break;
                default://未知错误
                    if (isAutoSync)
                    {
                        SetLblMsgHide();
                    }
                    else
                    {
                        DisErrorMsg("同步身份验证错误");
                    }
                    break;
            }
            if (success)
            {
                // Resets the data-change timer before the data stage starts. The label stays
                // visible because the data stage writes progress and results into it.
                InitDataChangeSync();
                StartDataSync();
                this.lblMsg.Visible = true;
            }
            else
            {
                inSync = false;
                this.SetHasNoUpload();
            }
        }

        void VerifyErrorReLogin()
        {
            DialogResult dr = MessageBoxMy.MsgBoxMy(this, "同步身份验证失败！需使用注册Email,密码联网验证登录软件后同步", "验证错误", "重新登录", "取消", MessageBoxMy.emMsgIcon.Error);
            if (dr == DialogResult.OK)
            {
                // After the message loop has been asked to exit, a new instance of the same
                // executable starts with the argument verifyerr.
                Application.Exit();
                System.Diagnostics.Process.Start(Application.ExecutablePath, "verifyerr");
            }
        }

        //开始获取云数据
        private void SyncDataSys_SyncGetServerDataCompleted(SyncDataHandleArgs arg)
        {
            lblMsg.Visible = true;
        }


        /// <summary>
        /// 分段进行的同步数据完成事件
        /// </summary>
        /// <param name="arg"></param>
        private void SyncDataSys_AyncDataCompleted(SyncDataHandleArgs arg)
        {
            string faildMsg = "";
            lblMsg.Visible = true;
            // A partial success keeps inSync set and shows progress text. A final success chains
            // into annex sync without clearing inSync. Any failure clears inSync, shows the
            // message, and for -5 offers a new login.
            if (arg.Success)
            {
                if (arg.IsEnd)//成功结束
                {
                    BeginSyncAnnex();
                }
                else //还未结束
                {
                    lblMsg.Text = "同步数据较多，请稍候...";
                }
                return;
            }
            inSync = false;
            switch (arg.ReturnCode)
            {
                case -101://用户取消
                    faildMsg = "同步被取消";
                    break;
                case -5:
                    faildMsg = "同步中用户验证错误，请重新登录此账户";
                    VerifyErrorReLogin();
                    break;
                default:
                    faildMsg = "同步失败！" + arg.Message;
                    break;
            }
            DisErrorMsg(faildMsg);
        }

        /// <summary>
        /// 开始同步本地附件
        /// </summary>
        private void BeginSyncAnnex()
        {
            // Keeps inSync true across the stage boundary, so no other sync can start between the
            // data stage and the annex stage.
            inSync = true;
            lblMsg.Text = "同步附件...";
            AnnexSync.GetInstance().BeginSyncAnnex();
        }

        /// <summary>
        /// 同步附件完成
        /// </summary>
        /// <param name="arg"></param>
        private void AnnexSync_SyncAnnexCompleted(SyncDataHandleArgs arg)
        {
            // End of the sync chain. A success shows the completion text for 2 s. After either
            // outcome, SetHasNoUpload refreshes the sync icon and the fixed notice.
            inSync = false;
            if (arg.Success)
            {
                SetLblMsgHide("同步完成");
            }
            else
            {
                DisErrorMsg("附件同步失败:" + arg.Message);
            }
            SetHasNoUpload();
        }



        /// <summary>
        /// 隐藏lblMsg
        /// </summary>
        private void SetLblMsgHide()
        {
            // Resets the sync icon and hides the label at once. The overload below waits 2 s
            // instead.
            btnSync.Image = Properties.Resources.loadNo;
            HideMsg();
        }

        /// <summary>
        /// 隐藏lblMsg
        /// </summary>
        private void SetLblMsgHide(String msg)
        {

            // Does not set Visible, because the label has been visible since the sync started. It
            // is hidden after 2000 ms through the same OnMsgTimedEvent path that DisMsg uses.
            lblMsg.Text = msg;
            btnSync.Image = Properties.Resources.loadNo;
            System.Timers.Timer t = new System.Timers.Timer(2000) { AutoReset = false };
            t.Elapsed += new ElapsedEventHandler(OnMsgTimedEvent);
            t.Start();
        }

        private void DisErrorMsg(String msg)
        {
            // Starts no timer, so the error stays on screen until another message replaces it.
            this.lblMsg.Visible = true;
            this.lblMsg.Text = msg;
            btnSync.Image = Properties.Resources.loadNo;
        }

        void SetHasNoUpload()
        {
            // Sets the final sync icon from HasNoUploadData, replacing whatever icon earlier steps
            // set. The fixed notice stays until a later call finds nothing left to upload.
            if (SyncDataSys.GetInstance().HasNoUploadData())
            {
                this.btnSync.Image = Properties.Resources.cloud_upload;
                this.lblFixMsg.Text = "有未上传到云的数据,请点击 同步";
            }
            else
            {
                this.btnSync.Image = Properties.Resources.loadNo;
                this.lblFixMsg.Text = "";
            }
        }

        //TAG改变，开始同步
        private void TagSys_TagHandled(TagHandleArgs arg)
        {
            // Any tag change arms the debounced data-change sync.
            BeginDataChangedSync();
        }

        //笔记改变，开始同步
        void NoteSys_NoteHandled(NoteHandleArgs arg)
        {
            // Any note change arms the debounced data-change sync, just as a tag change does.
            BeginDataChangedSync();
        }
        #endregion

        #region 检测帐户是否到期
        void CheckAccountTime()
        {
            if (ConfigCenter.EndDate != null)
            {
                new UserLimit().ToBuyAlarm();
                // Counts whole days from today to the end date. A date 3 days away gives 3 and the
                // expiring text, and 0 also counts as expiring. Values from -1 to -14 give the
                // expired text. Values of 7 or more, or -15 or less, keep the plain email set in
                // Load.
                int endDiffToday = (ConfigCenter.EndDate.Value - DateTime.Now.Date).Days;
                if (endDiffToday >= 0 && endDiffToday < 7)
                {
                    this.lblAccount.Text = ConfigCenter.UserEmail + " 会员账户将于 " + endDiffToday.ToString() + " 天后到期，请点击这里续期";
                }
                else if (endDiffToday < 0 && endDiffToday > -15)
                {
                    this.lblAccount.Text = ConfigCenter.UserEmail + " 会员账户已到期，请点击这里续期";
                }
            }
            // A new worker is created on each call. Its completion runs on the UI thread, so it
            // can hide the menu item directly.
            inviteEnableBw = new System.ComponentModel.BackgroundWorker();
            inviteEnableBw.DoWork += new DoWorkEventHandler(inviteEnableBw_DoWork);
            inviteEnableBw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(inviteEnableBw_RunWorkerCompleted);
            inviteEnableBw.RunWorkerAsync();
        }

        void inviteEnableBw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The invite menu item stays visible only when the server response text is exactly
            // "1".
            if (e.Result.ToString() != "1")
            {
                tsmiInvite.Visible = false;
            }
        }

        //开始校验
        void inviteEnableBw_DoWork(object sender, DoWorkEventArgs e)
        {
            // The HTTP GET with the query t=enable runs on a background thread, and the response
            // becomes the worker's result.
            e.Result = HttpMy.Get(ConfigCenter.GetInviteInfoUrl + "?t=enable");
        }
        #endregion

        #region Windows 窗体设计器生成的代码
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // components holds the tray icon, both context menus and the tooltip. Disposing it
            // also removes the tray icon.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires most handlers. LocationChanged also calls FrmMain_ResizeEnd,
        /// double-clicking panTitle calls btnMax_Click, and both quit items call tsmiQuit_Click.
        /// btnMore and panTitle share cmsSet. KeyPreview is set so that FrmMain_KeyDown receives
        /// keys first.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Selvetix.TreedNote.WinPc.WinUI.Controls.LabalMoveFrm lblTitle;
            Selvetix.TreedNote.WinPc.WinUI.Controls.PicMoveFrm picLogo;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiQuit1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiQuit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSupport = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCheckNewVer = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsSet = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiHelp_c = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiAccount_n = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiInvite = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLastSync = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOption = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDisMainFrm = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.nfiMain = new System.Windows.Forms.NotifyIcon(this.components);
            this.cmsNfi = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnLock = new System.Windows.Forms.Button();
            this.btnSync = new System.Windows.Forms.Button();
            this.btnRecy = new System.Windows.Forms.Button();
            this.btnTag = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnMore = new System.Windows.Forms.Button();
            this.spMain = new System.Windows.Forms.SplitContainer();
            this.spList = new System.Windows.Forms.SplitContainer();
            this.panelBottom = new Selvetix.TreedNote.WinPc.WinUI.Controls.PanelMoveFrm();
            this.lblMsg = new System.Windows.Forms.Label();
            this.lblFixMsg = new System.Windows.Forms.Label();
            this.panTop = new Selvetix.TreedNote.WinPc.WinUI.Controls.PanelMoveFrm();
            this.panTitle = new Selvetix.TreedNote.WinPc.WinUI.Controls.PanelMoveFrm();
            this.txtSearch = new Selvetix.TreedNote.WinPc.WinUI.Controls.BtnTextbox();
            this.lblAccount = new System.Windows.Forms.Label();
            this.panLogo = new Selvetix.TreedNote.WinPc.WinUI.Controls.PanelMoveFrm();
            this.btnMin = new System.Windows.Forms.Button();
            this.btnMax = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            lblTitle = new Selvetix.TreedNote.WinPc.WinUI.Controls.LabalMoveFrm();
            picLogo = new Selvetix.TreedNote.WinPc.WinUI.Controls.PicMoveFrm();
            ((System.ComponentModel.ISupportInitialize)(picLogo)).BeginInit();
            this.cmsSet.SuspendLayout();
            this.cmsNfi.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spMain)).BeginInit();
            this.spMain.Panel2.SuspendLayout();
            this.spMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spList)).BeginInit();
            this.spList.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.panTop.SuspendLayout();
            this.panTitle.SuspendLayout();
            this.panLogo.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.ForeColor = System.Drawing.Color.Black;
            lblTitle.Location = new System.Drawing.Point(36, 8);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(55, 15);
            lblTitle.TabIndex = 1;
            lblTitle.Text = "小筑笔记";
            // 
            // picLogo
            // 
            picLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            picLogo.Dock = System.Windows.Forms.DockStyle.Left;
            picLogo.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.logo;
            picLogo.ImageLocation = "";
            picLogo.Location = new System.Drawing.Point(0, 0);
            picLogo.Margin = new System.Windows.Forms.Padding(0);
            picLogo.Name = "picLogo";
            picLogo.Padding = new System.Windows.Forms.Padding(5, 5, 0, 0);
            picLogo.Size = new System.Drawing.Size(30, 30);
            picLogo.TabIndex = 0;
            picLogo.TabStop = false;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(131, 6);
            // 
            // tsmiQuit1
            // 
            this.tsmiQuit1.Name = "tsmiQuit1";
            this.tsmiQuit1.Size = new System.Drawing.Size(134, 22);
            this.tsmiQuit1.Text = "退出小筑";
            this.tsmiQuit1.Click += new System.EventHandler(this.tsmiQuit_Click);
            // 
            // tsmiQuit
            // 
            this.tsmiQuit.Name = "tsmiQuit";
            this.tsmiQuit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q)));
            this.tsmiQuit.Size = new System.Drawing.Size(152, 22);
            this.tsmiQuit.Text = "退出";
            this.tsmiQuit.Click += new System.EventHandler(this.tsmiQuit_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(240, 6);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(32, 19);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(240, 6);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q)));
            this.toolStripMenuItem7.Size = new System.Drawing.Size(243, 22);
            this.toolStripMenuItem7.Text = "退出(&Q)";
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(32, 19);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Size = new System.Drawing.Size(199, 22);
            this.toolStripMenuItem11.Text = "技术支持与意见反馈(&T)";
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Size = new System.Drawing.Size(199, 22);
            this.toolStripMenuItem12.Text = "检查更新(&V)";
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Size = new System.Drawing.Size(199, 22);
            this.toolStripMenuItem13.Text = "关于(&A)";
            // 
            // tsmiAbout
            // 
            this.tsmiAbout.Name = "tsmiAbout";
            this.tsmiAbout.Size = new System.Drawing.Size(152, 22);
            this.tsmiAbout.Text = "关于";
            this.tsmiAbout.Click += new System.EventHandler(this.tsmiAbout_Click);
            // 
            // tsmiSupport
            // 
            this.tsmiSupport.Name = "tsmiSupport";
            this.tsmiSupport.Size = new System.Drawing.Size(152, 22);
            this.tsmiSupport.Text = "意见反馈";
            this.tsmiSupport.Click += new System.EventHandler(this.tsmiSupport_Click);
            // 
            // tsmiCheckNewVer
            // 
            this.tsmiCheckNewVer.Name = "tsmiCheckNewVer";
            this.tsmiCheckNewVer.Size = new System.Drawing.Size(152, 22);
            this.tsmiCheckNewVer.Text = "检查更新";
            this.tsmiCheckNewVer.Click += new System.EventHandler(this.tsmiCheckNewVer_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.toolStripMenuItem1.Size = new System.Drawing.Size(243, 22);
            this.toolStripMenuItem1.Tag = "";
            this.toolStripMenuItem1.Text = "设置选项(&O)";
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.toolStripMenuItem8.Size = new System.Drawing.Size(199, 22);
            this.toolStripMenuItem8.Text = "帮助";
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(199, 22);
            this.toolStripMenuItem10.Text = "当前账户(&M)";
            // 
            // cmsSet
            // 
            this.cmsSet.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.cmsSet.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAccount_n,
            this.tsmiLastSync,
            this.tsmiOption,
            this.toolStripSeparator4,
            this.tsmiCheckNewVer,
            this.tsmiSupport,
            this.tsmiInvite,
            this.tsmiHelp_c,
            this.tsmiAbout,
            this.tsmiQuit});
            this.cmsSet.Name = "cmsFile";
            this.cmsSet.Size = new System.Drawing.Size(153, 230);
            this.cmsSet.Opening += new System.ComponentModel.CancelEventHandler(this.cmsSet_Opening);
            // 
            // tsmiHelp_c
            // 
            this.tsmiHelp_c.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.help1;
            this.tsmiHelp_c.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiHelp_c.Name = "tsmiHelp_c";
            this.tsmiHelp_c.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.tsmiHelp_c.Size = new System.Drawing.Size(152, 22);
            this.tsmiHelp_c.Text = "帮助";
            this.tsmiHelp_c.Click += new System.EventHandler(this.tsmiHelp_c_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(149, 6);
            // 
            // tsmiAccount_n
            // 
            this.tsmiAccount_n.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.home;
            this.tsmiAccount_n.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiAccount_n.Name = "tsmiAccount_n";
            this.tsmiAccount_n.Size = new System.Drawing.Size(152, 22);
            this.tsmiAccount_n.Text = "我的账户";
            this.tsmiAccount_n.Click += new System.EventHandler(this.lblAccount_Click);
            // 
            // tsmiInvite
            // 
            this.tsmiInvite.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.share_16px;
            this.tsmiInvite.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiInvite.Name = "tsmiInvite";
            this.tsmiInvite.Size = new System.Drawing.Size(152, 22);
            this.tsmiInvite.Text = "分享小筑";
            this.tsmiInvite.Click += new System.EventHandler(this.tsmiInvite_Click);
            // 
            // tsmiLastSync
            // 
            this.tsmiLastSync.Name = "tsmiLastSync";
            this.tsmiLastSync.Size = new System.Drawing.Size(152, 22);
            this.tsmiLastSync.Text = "同步";
            this.tsmiLastSync.Click += new System.EventHandler(this.tsmiLastSync_Click);
            // 
            // tsmiOption
            // 
            this.tsmiOption.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.set;
            this.tsmiOption.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiOption.Name = "tsmiOption";
            this.tsmiOption.Size = new System.Drawing.Size(152, 22);
            this.tsmiOption.Tag = "";
            this.tsmiOption.Text = "设置";
            this.tsmiOption.Click += new System.EventHandler(this.tsmiOption_Click);
            // 
            // tsmiDisMainFrm
            // 
            this.tsmiDisMainFrm.Name = "tsmiDisMainFrm";
            this.tsmiDisMainFrm.Size = new System.Drawing.Size(134, 22);
            this.tsmiDisMainFrm.Text = "显示主窗口";
            this.tsmiDisMainFrm.Click += new System.EventHandler(this.tsmiDisMainFrm_Click);
            // 
            // tsmiAdd
            // 
            this.tsmiAdd.Name = "tsmiAdd";
            this.tsmiAdd.Size = new System.Drawing.Size(134, 22);
            this.tsmiAdd.Text = "添加笔记";
            this.tsmiAdd.Click += new System.EventHandler(this.tsmiAdd_Click);
            // 
            // nfiMain
            // 
            this.nfiMain.ContextMenuStrip = this.cmsNfi;
            this.nfiMain.Icon = ((System.Drawing.Icon)(resources.GetObject("nfiMain.Icon")));
            this.nfiMain.Visible = true;
            this.nfiMain.MouseClick += new System.Windows.Forms.MouseEventHandler(this.nfiMain_MouseClick);
            // 
            // cmsNfi
            // 
            this.cmsNfi.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.cmsNfi.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAdd,
            this.tsmiDisMainFrm,
            this.toolStripSeparator1,
            this.tsmiQuit1});
            this.cmsNfi.Name = "cmsNfi";
            this.cmsNfi.Size = new System.Drawing.Size(135, 76);
            // 
            // btnLock
            // 
            this.btnLock.AutoSize = true;
            this.btnLock.BackColor = System.Drawing.Color.Transparent;
            this.btnLock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnLock.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnLock.FlatAppearance.BorderSize = 0;
            this.btnLock.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLock.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.lock_c;
            this.btnLock.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLock.Location = new System.Drawing.Point(653, 0);
            this.btnLock.Name = "btnLock";
            this.btnLock.Size = new System.Drawing.Size(58, 30);
            this.btnLock.TabIndex = 24;
            this.btnLock.TabStop = false;
            this.btnLock.Text = "锁定";
            this.btnLock.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btnLock, "关闭主窗口，再打开时需输入登陆密码， 快捷键：Ctrl + K");
            this.btnLock.UseVisualStyleBackColor = false;
            this.btnLock.Click += new System.EventHandler(this.btnLock_Click);
            // 
            // btnSync
            // 
            this.btnSync.AutoSize = true;
            this.btnSync.BackColor = System.Drawing.Color.Transparent;
            this.btnSync.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSync.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSync.FlatAppearance.BorderSize = 0;
            this.btnSync.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSync.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.cloud_upload;
            this.btnSync.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSync.Location = new System.Drawing.Point(711, 0);
            this.btnSync.Name = "btnSync";
            this.btnSync.Size = new System.Drawing.Size(60, 30);
            this.btnSync.TabIndex = 19;
            this.btnSync.TabStop = false;
            this.btnSync.Text = "同步";
            this.btnSync.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btnSync, "快捷键：F10");
            this.btnSync.UseVisualStyleBackColor = false;
            this.btnSync.Click += new System.EventHandler(this.btnSync_Click);
            // 
            // btnRecy
            // 
            this.btnRecy.AutoSize = true;
            this.btnRecy.BackColor = System.Drawing.Color.Transparent;
            this.btnRecy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnRecy.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnRecy.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnRecy.FlatAppearance.BorderSize = 0;
            this.btnRecy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRecy.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.Recycle_Bin_16px;
            this.btnRecy.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRecy.Location = new System.Drawing.Point(771, 0);
            this.btnRecy.Name = "btnRecy";
            this.btnRecy.Size = new System.Drawing.Size(67, 30);
            this.btnRecy.TabIndex = 19;
            this.btnRecy.TabStop = false;
            this.btnRecy.Text = "回收站";
            this.btnRecy.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btnRecy, "快捷键：Ctrl + Y");
            this.btnRecy.UseVisualStyleBackColor = false;
            this.btnRecy.Click += new System.EventHandler(this.btnRecy_Click);
            // 
            // btnTag
            // 
            this.btnTag.BackColor = System.Drawing.Color.Transparent;
            this.btnTag.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnTag.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnTag.FlatAppearance.BorderSize = 0;
            this.btnTag.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTag.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.left;
            this.btnTag.Location = new System.Drawing.Point(0, 0);
            this.btnTag.Name = "btnTag";
            this.btnTag.Size = new System.Drawing.Size(40, 30);
            this.btnTag.TabIndex = 21;
            this.btnTag.TabStop = false;
            this.toolTip1.SetToolTip(this.btnTag, "打开/关闭左侧窗口 快捷键：Ctrl + L");
            this.btnTag.UseVisualStyleBackColor = false;
            this.btnTag.Click += new System.EventHandler(this.btnTag_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.AutoSize = true;
            this.btnAdd.BackColor = System.Drawing.Color.Transparent;
            this.btnAdd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnAdd.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAdd.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnAdd.FlatAppearance.BorderSize = 0;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.add;
            this.btnAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAdd.Location = new System.Drawing.Point(838, 0);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(79, 30);
            this.btnAdd.TabIndex = 14;
            this.btnAdd.TabStop = false;
            this.btnAdd.Text = "添加笔记";
            this.btnAdd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btnAdd, "快捷键：Ctrl + N");
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnMore
            // 
            this.btnMore.BackColor = System.Drawing.Color.Transparent;
            this.btnMore.BackgroundImage = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.more;
            this.btnMore.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnMore.ContextMenuStrip = this.cmsSet;
            this.btnMore.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnMore.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnMore.FlatAppearance.BorderSize = 0;
            this.btnMore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMore.Location = new System.Drawing.Point(777, 0);
            this.btnMore.Name = "btnMore";
            this.btnMore.Size = new System.Drawing.Size(35, 30);
            this.btnMore.TabIndex = 22;
            this.btnMore.TabStop = false;
            this.toolTip1.SetToolTip(this.btnMore, "设置、账户、帮助");
            this.btnMore.UseVisualStyleBackColor = false;
            this.btnMore.Click += new System.EventHandler(this.btnMore_Click);
            // 
            // spMain
            // 
            this.spMain.BackColor = System.Drawing.Color.WhiteSmoke;
            this.spMain.Cursor = System.Windows.Forms.Cursors.Default;
            this.spMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spMain.Location = new System.Drawing.Point(5, 40);
            this.spMain.Margin = new System.Windows.Forms.Padding(0);
            this.spMain.Name = "spMain";
            // 
            // spMain.Panel1
            // 
            this.spMain.Panel1.BackColor = System.Drawing.Color.White;
            this.spMain.Panel1MinSize = 150;
            // 
            // spMain.Panel2
            // 
            this.spMain.Panel2.BackColor = System.Drawing.Color.White;
            this.spMain.Panel2.Controls.Add(this.spList);
            this.spMain.Panel2MinSize = 300;
            this.spMain.Size = new System.Drawing.Size(917, 392);
            this.spMain.SplitterDistance = 200;
            this.spMain.TabIndex = 0;
            this.spMain.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.spMain_SplitterMoved);
            // 
            // spList
            // 
            this.spList.BackColor = System.Drawing.Color.WhiteSmoke;
            this.spList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spList.Location = new System.Drawing.Point(0, 0);
            this.spList.Margin = new System.Windows.Forms.Padding(0);
            this.spList.Name = "spList";
            // 
            // spList.Panel1
            // 
            this.spList.Panel1.BackColor = System.Drawing.Color.White;
            this.spList.Panel1MinSize = 200;
            // 
            // spList.Panel2
            // 
            this.spList.Panel2.BackColor = System.Drawing.Color.White;
            this.spList.Panel2MinSize = 200;
            this.spList.Size = new System.Drawing.Size(713, 392);
            this.spList.SplitterDistance = 236;
            this.spList.TabIndex = 0;
            this.spList.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.spList_SplitterMoved);
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelBottom.Controls.Add(this.btnLock);
            this.panelBottom.Controls.Add(this.btnSync);
            this.panelBottom.Controls.Add(this.btnRecy);
            this.panelBottom.Controls.Add(this.btnTag);
            this.panelBottom.Controls.Add(this.lblMsg);
            this.panelBottom.Controls.Add(this.btnAdd);
            this.panelBottom.Controls.Add(this.lblFixMsg);
            this.panelBottom.Cursor = System.Windows.Forms.Cursors.Default;
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(5, 432);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(917, 30);
            this.panelBottom.TabIndex = 5;
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg.Location = new System.Drawing.Point(202, 8);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(47, 15);
            this.lblMsg.TabIndex = 0;
            this.lblMsg.Text = "lblMsg";
            this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblFixMsg
            // 
            this.lblFixMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFixMsg.AutoSize = true;
            this.lblFixMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblFixMsg.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblFixMsg.Location = new System.Drawing.Point(441, 8);
            this.lblFixMsg.Name = "lblFixMsg";
            this.lblFixMsg.Size = new System.Drawing.Size(42, 15);
            this.lblFixMsg.TabIndex = 25;
            this.lblFixMsg.Text = "label1";
            // 
            // panTop
            // 
            this.panTop.BackColor = System.Drawing.Color.Transparent;
            this.panTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panTop.Controls.Add(this.panTitle);
            this.panTop.Cursor = System.Windows.Forms.Cursors.Default;
            this.panTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTop.Location = new System.Drawing.Point(5, 5);
            this.panTop.Name = "panTop";
            this.panTop.Size = new System.Drawing.Size(917, 35);
            this.panTop.TabIndex = 1;
            // 
            // panTitle
            // 
            this.panTitle.BackColor = System.Drawing.Color.Transparent;
            this.panTitle.ContextMenuStrip = this.cmsSet;
            this.panTitle.Controls.Add(this.txtSearch);
            this.panTitle.Controls.Add(this.btnMore);
            this.panTitle.Controls.Add(this.lblAccount);
            this.panTitle.Controls.Add(this.panLogo);
            this.panTitle.Controls.Add(this.btnMin);
            this.panTitle.Controls.Add(this.btnMax);
            this.panTitle.Controls.Add(this.btnClose);
            this.panTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this.panTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTitle.Location = new System.Drawing.Point(0, 0);
            this.panTitle.Name = "panTitle";
            this.panTitle.Size = new System.Drawing.Size(917, 30);
            this.panTitle.TabIndex = 0;
            this.panTitle.DoubleClick += new System.EventHandler(this.btnMax_Click);
            // 
            // txtSearch
            // 
            this.txtSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSearch.BackColor = System.Drawing.Color.White;
            this.txtSearch.BorderColor = System.Drawing.Color.Transparent;
            this.txtSearch.BorderColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(200)))), ((int)(((byte)(239)))));
            this.txtSearch.BtnFont = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.txtSearch.BtnForeColor = System.Drawing.SystemColors.ControlText;
            this.txtSearch.BtnHoverImg = null;
            this.txtSearch.BtnImg = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.search;
            this.txtSearch.BtnText = "";
            this.txtSearch.BtnToolTip = "快捷键 Shift+F";
            this.txtSearch.BtnVisible = true;
            this.txtSearch.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtSearch.IsDisBtnAll = true;
            this.txtSearch.Location = new System.Drawing.Point(561, 6);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Padding = new System.Windows.Forms.Padding(1);
            this.txtSearch.PrompteText = "按标题、内容搜索";
            this.txtSearch.PromptFont = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.txtSearch.PromptForeColor = System.Drawing.SystemColors.GrayText;
            this.txtSearch.Size = new System.Drawing.Size(206, 21);
            this.txtSearch.TabIndex = 1;
            this.txtSearch.TxtMainMarginTop = 2;
            this.txtSearch.BtnClick += new System.EventHandler(this.txtSearch_BtnClick);
            // 
            // lblAccount
            // 
            this.lblAccount.AutoSize = true;
            this.lblAccount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblAccount.ForeColor = System.Drawing.Color.Black;
            this.lblAccount.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblAccount.Location = new System.Drawing.Point(100, 8);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Size = new System.Drawing.Size(38, 15);
            this.lblAccount.TabIndex = 21;
            this.lblAccount.Text = "email";
            this.lblAccount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblAccount.Click += new System.EventHandler(this.lblAccount_Click);
            // 
            // panLogo
            // 
            this.panLogo.Controls.Add(lblTitle);
            this.panLogo.Controls.Add(picLogo);
            this.panLogo.Cursor = System.Windows.Forms.Cursors.Default;
            this.panLogo.Dock = System.Windows.Forms.DockStyle.Left;
            this.panLogo.Location = new System.Drawing.Point(0, 0);
            this.panLogo.Name = "panLogo";
            this.panLogo.Size = new System.Drawing.Size(94, 30);
            this.panLogo.TabIndex = 5;
            // 
            // btnMin
            // 
            this.btnMin.BackColor = System.Drawing.Color.Transparent;
            this.btnMin.BackgroundImage = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.min;
            this.btnMin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnMin.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnMin.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnMin.FlatAppearance.BorderSize = 0;
            this.btnMin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMin.Location = new System.Drawing.Point(812, 0);
            this.btnMin.Name = "btnMin";
            this.btnMin.Size = new System.Drawing.Size(35, 30);
            this.btnMin.TabIndex = 4;
            this.btnMin.TabStop = false;
            this.btnMin.UseVisualStyleBackColor = false;
            this.btnMin.Click += new System.EventHandler(this.btnMin_Click);
            // 
            // btnMax
            // 
            this.btnMax.BackColor = System.Drawing.Color.Transparent;
            this.btnMax.BackgroundImage = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.max;
            this.btnMax.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnMax.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnMax.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnMax.FlatAppearance.BorderSize = 0;
            this.btnMax.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMax.Location = new System.Drawing.Point(847, 0);
            this.btnMax.Name = "btnMax";
            this.btnMax.Size = new System.Drawing.Size(35, 30);
            this.btnMax.TabIndex = 3;
            this.btnMax.TabStop = false;
            this.btnMax.UseVisualStyleBackColor = false;
            this.btnMax.Click += new System.EventHandler(this.btnMax_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImage = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.close;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClose.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Location = new System.Drawing.Point(882, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(35, 30);
            this.btnClose.TabIndex = 23;
            this.btnClose.TabStop = false;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(927, 465);
            this.Controls.Add(this.spMain);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panTop);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(400, 200);
            this.Name = "FrmMain";
            this.Padding = new System.Windows.Forms.Padding(5, 5, 5, 3);
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "小筑笔记";
            this.Activated += new System.EventHandler(this.FrmMain_Activated);
            this.Deactivate += new System.EventHandler(this.FrmMain_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.Shown += new System.EventHandler(this.FrmMain_Shown);
            this.ResizeEnd += new System.EventHandler(this.FrmMain_ResizeEnd);
            this.LocationChanged += new System.EventHandler(this.FrmMain_ResizeEnd);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMain_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(picLogo)).EndInit();
            this.cmsSet.ResumeLayout(false);
            this.cmsNfi.ResumeLayout(false);
            this.spMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spMain)).EndInit();
            this.spMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spList)).EndInit();
            this.spList.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.panTop.ResumeLayout(false);
            this.panTitle.ResumeLayout(false);
            this.panTitle.PerformLayout();
            this.panLogo.ResumeLayout(false);
            this.panLogo.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Tray icon. A left click on it, or its "show main window" menu item, restores the window
        /// through ConfigCenter.DisMainWin.
        /// </summary>
        private System.Windows.Forms.NotifyIcon nfiMain;
        private System.Windows.Forms.ContextMenuStrip cmsNfi;
        private System.Windows.Forms.ToolStripMenuItem tsmiDisMainFrm;
        private System.Windows.Forms.ToolStripMenuItem tsmiAdd;
        /// <summary>
        /// Shared status label, written by DisMsg, SetBottomMsg, the sync stages and DisErrorMsg.
        /// Any of them can overwrite or hide another's text.
        /// </summary>
        private System.Windows.Forms.Label lblMsg;
        private Selvetix.TreedNote.WinPc.WinUI.Controls.BtnTextbox txtSearch;
        private System.Windows.Forms.ContextMenuStrip cmsSet;
        private Selvetix.TreedNote.WinPc.WinUI.Controls.PanelMoveFrm panTitle;
        private Selvetix.TreedNote.WinPc.WinUI.Controls.PanelMoveFrm panelBottom;
        private System.Windows.Forms.ToolStripMenuItem tsmiLastSync;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnSync;
        private System.Windows.Forms.Label lblAccount;
        private System.Windows.Forms.Button btnMore;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.Button btnTag;
        private Selvetix.TreedNote.WinPc.WinUI.Controls.PanelMoveFrm panTop;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmiQuit1;
        private System.Windows.Forms.ToolStripMenuItem tsmiQuit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem11;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem12;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem13;
        private System.Windows.Forms.ToolStripMenuItem tsmiAbout;
        private System.Windows.Forms.ToolStripMenuItem tsmiSupport;
        private System.Windows.Forms.ToolStripMenuItem tsmiCheckNewVer;
        private System.Windows.Forms.ToolStripMenuItem tsmiHelp_c;
        private System.Windows.Forms.ToolStripMenuItem tsmiAccount_n;
        private System.Windows.Forms.ToolStripMenuItem tsmiOption;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
        private System.Windows.Forms.Button btnLock;
        private System.Windows.Forms.Button btnRecy;
        private System.Windows.Forms.Button btnAdd;
        private Selvetix.TreedNote.WinPc.WinUI.Controls.PanelMoveFrm panLogo;
        private System.Windows.Forms.Button btnMin;
        private System.Windows.Forms.Button btnMax;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.SplitContainer spMain;
        private System.Windows.Forms.SplitContainer spList;
        /// <summary>
        /// Persistent notice that SetHasNoUpload sets while local data has not been uploaded. It is
        /// cleared only when a later check finds nothing pending.
        /// </summary>
        private System.Windows.Forms.Label lblFixMsg;
        private System.Windows.Forms.ToolStripMenuItem tsmiInvite;
        #endregion

        #region UI Define
        /// <summary>
        /// Parameterless delegate that HideMsg uses to invoke itself on the UI thread.
        /// </summary>
        delegate void SetMsgHide();
        #endregion
    }
}
