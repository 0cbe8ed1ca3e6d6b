using Selvetix.TreedNote.WinPc.WinUI.Controls;

namespace Selvetix.TreedNote.WinPc.WinUI.Notes
{
    partial class FrmTreeList
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Panel panel1;
            System.Windows.Forms.ToolStripMenuItem tsmiDel;
            System.Windows.Forms.ToolStripMenuItem tsmiLev1;
            System.Windows.Forms.ToolStripMenuItem tsmiLev2;
            System.Windows.Forms.ToolStripMenuItem tsmiLev3;
            System.Windows.Forms.ToolStripMenuItem tsmiLev4;
            System.Windows.Forms.ToolStripMenuItem tsmiLev5;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.cmsOut = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiOutFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOutWord = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOutPdf = new System.Windows.Forms.ToolStripMenuItem();
            this.lblTitle = new System.Windows.Forms.Label();
            this.cmsMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpenWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsp1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiAddAbove = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAddBelow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAddChild = new System.Windows.Forms.ToolStripMenuItem();
            this.tsp2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiParent = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCopyToOne = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMerge = new System.Windows.Forms.ToolStripMenuItem();
            this.tsp3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiTag = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLevel = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsLevel = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsp4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiOften = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDelOften = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEncrypt = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDecrypt = new System.Windows.Forms.ToolStripMenuItem();
            this.dvList = new Selvetix.TreedNote.WinPc.WinUI.Controls.DataGridViewMy();
            this.colNote = new Selvetix.TreedNote.WinPc.WinUI.Notes.DataGridViewTreeColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.tsMain = new Selvetix.TreedNote.WinPc.WinUI.Controls.ToolStripEx();
            this.tsbtnOut = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsbtnAddNote = new System.Windows.Forms.ToolStripButton();
            this.tsbtnToParent = new System.Windows.Forms.ToolStripButton();
            panel1 = new System.Windows.Forms.Panel();
            tsmiDel = new System.Windows.Forms.ToolStripMenuItem();
            tsmiLev1 = new System.Windows.Forms.ToolStripMenuItem();
            tsmiLev2 = new System.Windows.Forms.ToolStripMenuItem();
            tsmiLev3 = new System.Windows.Forms.ToolStripMenuItem();
            tsmiLev4 = new System.Windows.Forms.ToolStripMenuItem();
            tsmiLev5 = new System.Windows.Forms.ToolStripMenuItem();
            panel1.SuspendLayout();
            this.cmsOut.SuspendLayout();
            this.cmsMain.SuspendLayout();
            this.cmsLevel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dvList)).BeginInit();
            this.tsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            panel1.Controls.Add(this.tsMain);
            panel1.Controls.Add(this.lblTitle);
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(279, 30);
            panel1.TabIndex = 2;
            // 
            // cmsOut
            // 
            this.cmsOut.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.cmsOut.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiOutFolder,
            this.tsmiOutWord,
            this.tsmiOutPdf});
            this.cmsOut.Name = "cmsOut";
            this.cmsOut.OwnerItem = this.tsbtnOut;
            this.cmsOut.Size = new System.Drawing.Size(192, 70);
            // 
            // tsmiOutFolder
            // 
            this.tsmiOutFolder.Name = "tsmiOutFolder";
            this.tsmiOutFolder.Size = new System.Drawing.Size(191, 22);
            this.tsmiOutFolder.Text = "导出到文件夹";
            this.tsmiOutFolder.Click += new System.EventHandler(this.tsmiOutFolder_Click);
            // 
            // tsmiOutWord
            // 
            this.tsmiOutWord.Name = "tsmiOutWord";
            this.tsmiOutWord.Size = new System.Drawing.Size(191, 22);
            this.tsmiOutWord.Text = "导出为一个Word文档";
            this.tsmiOutWord.Click += new System.EventHandler(this.tsmiOutWord_Click);
            // 
            // tsmiOutPdf
            // 
            this.tsmiOutPdf.Name = "tsmiOutPdf";
            this.tsmiOutPdf.Size = new System.Drawing.Size(191, 22);
            this.tsmiOutPdf.Text = "导出为一个Pdf文档";
            this.tsmiOutPdf.Click += new System.EventHandler(this.tsmiOutPdf_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(12, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(42, 15);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "label1";
            // 
            // tsmiDel
            // 
            tsmiDel.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.Recycle_Bin_16px;
            tsmiDel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsmiDel.Name = "tsmiDel";
            tsmiDel.Size = new System.Drawing.Size(152, 22);
            tsmiDel.Text = "放入回收站";
            tsmiDel.Click += new System.EventHandler(this.tsmiDel_Click);
            // 
            // cmsMain
            // 
            this.cmsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiOpen,
            this.tsmiOpenWindow,
            this.tsp1,
            this.tsmiAddAbove,
            this.tsmiAddBelow,
            this.tsmiAddChild,
            this.tsp2,
            this.tsmiParent,
            this.tsmiCopy,
            this.tsmiCopyToOne,
            this.tsmiMerge,
            this.tsp3,
            this.tsmiTag,
            this.tsmiLevel,
            this.tsp4,
            this.tsmiOften,
            this.tsmiDelOften,
            this.tsmiEncrypt,
            this.tsmiDecrypt,
            tsmiDel});
            this.cmsMain.Name = "cmsMain";
            this.cmsMain.Size = new System.Drawing.Size(153, 402);
            this.cmsMain.Opening += new System.ComponentModel.CancelEventHandler(this.cmsMain_Opening);
            // 
            // tsmiOpen
            // 
            this.tsmiOpen.Name = "tsmiOpen";
            this.tsmiOpen.Size = new System.Drawing.Size(152, 22);
            this.tsmiOpen.Text = "打开列表";
            this.tsmiOpen.ToolTipText = "打开选中条目的树列表";
            this.tsmiOpen.Click += new System.EventHandler(this.tsmiOpen_Click_1);
            // 
            // tsmiOpenWindow
            // 
            this.tsmiOpenWindow.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.window;
            this.tsmiOpenWindow.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiOpenWindow.Name = "tsmiOpenWindow";
            this.tsmiOpenWindow.Size = new System.Drawing.Size(152, 22);
            this.tsmiOpenWindow.Text = "新窗口打开";
            this.tsmiOpenWindow.Click += new System.EventHandler(this.tsmiOpenWindow_Click);
            // 
            // tsp1
            // 
            this.tsp1.Name = "tsp1";
            this.tsp1.Size = new System.Drawing.Size(149, 6);
            // 
            // tsmiAddAbove
            // 
            this.tsmiAddAbove.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.add_min;
            this.tsmiAddAbove.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiAddAbove.Name = "tsmiAddAbove";
            this.tsmiAddAbove.Size = new System.Drawing.Size(152, 22);
            this.tsmiAddAbove.Text = "添加兄";
            this.tsmiAddAbove.Click += new System.EventHandler(this.tsmiAddAbove_Click);
            // 
            // tsmiAddBelow
            // 
            this.tsmiAddBelow.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiAddBelow.Name = "tsmiAddBelow";
            this.tsmiAddBelow.Size = new System.Drawing.Size(152, 22);
            this.tsmiAddBelow.Text = "添加弟";
            this.tsmiAddBelow.Click += new System.EventHandler(this.tsmiAddBelow_Click);
            // 
            // tsmiAddChild
            // 
            this.tsmiAddChild.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiAddChild.Name = "tsmiAddChild";
            this.tsmiAddChild.Size = new System.Drawing.Size(152, 22);
            this.tsmiAddChild.Text = "  添加子";
            this.tsmiAddChild.Click += new System.EventHandler(this.tsmiAddChild_Click);
            // 
            // tsp2
            // 
            this.tsp2.Name = "tsp2";
            this.tsp2.Size = new System.Drawing.Size(149, 6);
            // 
            // tsmiParent
            // 
            this.tsmiParent.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.toParent;
            this.tsmiParent.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiParent.Name = "tsmiParent";
            this.tsmiParent.Size = new System.Drawing.Size(152, 22);
            this.tsmiParent.Text = "移动到";
            this.tsmiParent.ToolTipText = "移动到新的上级下面";
            this.tsmiParent.Click += new System.EventHandler(this.tsmiParent_Click);
            // 
            // tsmiCopy
            // 
            this.tsmiCopy.Name = "tsmiCopy";
            this.tsmiCopy.Size = new System.Drawing.Size(152, 22);
            this.tsmiCopy.Text = "拷贝";
            this.tsmiCopy.ToolTipText = "将这一个笔记拷贝到一个新笔记中";
            this.tsmiCopy.Click += new System.EventHandler(this.tsmiCopy_Click);
            // 
            // tsmiCopyToOne
            // 
            this.tsmiCopyToOne.Name = "tsmiCopyToOne";
            this.tsmiCopyToOne.Size = new System.Drawing.Size(152, 22);
            this.tsmiCopyToOne.Text = "拷贝为一";
            this.tsmiCopyToOne.ToolTipText = "拷贝选中的笔记，包括其子孙、内容到一个新笔记中，不影响原笔记";
            this.tsmiCopyToOne.Click += new System.EventHandler(this.tsmiCopyToOne_Click);
            // 
            // tsmiMerge
            // 
            this.tsmiMerge.Name = "tsmiMerge";
            this.tsmiMerge.Size = new System.Drawing.Size(152, 22);
            this.tsmiMerge.Text = "合并";
            this.tsmiMerge.ToolTipText = "合并选中的笔记为一个（合并后自动删除原笔记，他们的下级归于新笔记下）";
            this.tsmiMerge.Click += new System.EventHandler(this.tsmiMerge_Click);
            // 
            // tsp3
            // 
            this.tsp3.Name = "tsp3";
            this.tsp3.Size = new System.Drawing.Size(149, 6);
            // 
            // tsmiTag
            // 
            this.tsmiTag.Name = "tsmiTag";
            this.tsmiTag.Size = new System.Drawing.Size(152, 22);
            this.tsmiTag.Text = "设置标签";
            this.tsmiTag.Click += new System.EventHandler(this.tsmiTag_Click);
            // 
            // tsmiLevel
            // 
            this.tsmiLevel.DropDown = this.cmsLevel;
            this.tsmiLevel.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tsmiLevel.Name = "tsmiLevel";
            this.tsmiLevel.Size = new System.Drawing.Size(152, 22);
            this.tsmiLevel.Text = "色标.级别";
            // 
            // cmsLevel
            // 
            this.cmsLevel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tsmiLev1,
            tsmiLev2,
            tsmiLev3,
            tsmiLev4,
            tsmiLev5});
            this.cmsLevel.Name = "cmsLevel";
            this.cmsLevel.OwnerItem = this.tsmiLevel;
            this.cmsLevel.Size = new System.Drawing.Size(101, 114);
            // 
            // tsmiLev1
            // 
            tsmiLev1.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.lev1;
            tsmiLev1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsmiLev1.Name = "tsmiLev1";
            tsmiLev1.Size = new System.Drawing.Size(100, 22);
            tsmiLev1.Tag = "1";
            tsmiLev1.Text = "级别1";
            tsmiLev1.Click += new System.EventHandler(this.tsmiLev1_Click);
            // 
            // tsmiLev2
            // 
            tsmiLev2.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.lev2;
            tsmiLev2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsmiLev2.Name = "tsmiLev2";
            tsmiLev2.Size = new System.Drawing.Size(100, 22);
            tsmiLev2.Tag = "2";
            tsmiLev2.Text = "级别2";
            tsmiLev2.Click += new System.EventHandler(this.tsmiLev1_Click);
            // 
            // tsmiLev3
            // 
            tsmiLev3.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.lev3;
            tsmiLev3.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsmiLev3.Name = "tsmiLev3";
            tsmiLev3.Size = new System.Drawing.Size(100, 22);
            tsmiLev3.Tag = "3";
            tsmiLev3.Text = "级别3";
            tsmiLev3.Click += new System.EventHandler(this.tsmiLev1_Click);
            // 
            // tsmiLev4
            // 
            tsmiLev4.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.lev4;
            tsmiLev4.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsmiLev4.Name = "tsmiLev4";
            tsmiLev4.Size = new System.Drawing.Size(100, 22);
            tsmiLev4.Tag = "4";
            tsmiLev4.Text = "级别4";
            tsmiLev4.Click += new System.EventHandler(this.tsmiLev1_Click);
            // 
            // tsmiLev5
            // 
            tsmiLev5.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.lev5;
            tsmiLev5.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsmiLev5.Name = "tsmiLev5";
            tsmiLev5.Size = new System.Drawing.Size(100, 22);
            tsmiLev5.Tag = "5";
            tsmiLev5.Text = "级别5";
            tsmiLev5.Click += new System.EventHandler(this.tsmiLev1_Click);
            // 
            // tsp4
            // 
            this.tsp4.Name = "tsp4";
            this.tsp4.Size = new System.Drawing.Size(149, 6);
            // 
            // tsmiOften
            // 
            this.tsmiOften.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.star;
            this.tsmiOften.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiOften.Name = "tsmiOften";
            this.tsmiOften.Size = new System.Drawing.Size(152, 22);
            this.tsmiOften.Text = "常用.星标";
            this.tsmiOften.Click += new System.EventHandler(this.tsmiOften_Click_1);
            // 
            // tsmiDelOften
            // 
            this.tsmiDelOften.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiDelOften.Name = "tsmiDelOften";
            this.tsmiDelOften.Size = new System.Drawing.Size(152, 22);
            this.tsmiDelOften.Text = "取消星标";
            this.tsmiDelOften.Click += new System.EventHandler(this.tsmiDelOften_Click);
            // 
            // tsmiEncrypt
            // 
            this.tsmiEncrypt.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.lock_c;
            this.tsmiEncrypt.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiEncrypt.Name = "tsmiEncrypt";
            this.tsmiEncrypt.Size = new System.Drawing.Size(152, 22);
            this.tsmiEncrypt.Text = "加密";
            this.tsmiEncrypt.ToolTipText = "加密内容（不加密标题），包括所有下级和内容中的附件";
            this.tsmiEncrypt.Click += new System.EventHandler(this.tsmiEncrypt_Click);
            // 
            // tsmiDecrypt
            // 
            this.tsmiDecrypt.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiDecrypt.Name = "tsmiDecrypt";
            this.tsmiDecrypt.Size = new System.Drawing.Size(152, 22);
            this.tsmiDecrypt.Text = "解密";
            this.tsmiDecrypt.ToolTipText = "解密：包括所有下级";
            this.tsmiDecrypt.Click += new System.EventHandler(this.tsmiDecrypt_Click);
            // 
            // dvList
            // 
            this.dvList.AllowDrop = true;
            this.dvList.AllowUserToAddRows = false;
            this.dvList.AllowUserToDeleteRows = false;
            this.dvList.AllowUserToResizeColumns = false;
            this.dvList.AllowUserToResizeRows = false;
            this.dvList.BackgroundColor = System.Drawing.Color.White;
            this.dvList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dvList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dvList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dvList.ColumnHeadersHeight = 20;
            this.dvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dvList.ColumnHeadersVisible = false;
            this.dvList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colNote,
            this.Column1});
            this.dvList.ContextMenuStrip = this.cmsMain;
            this.dvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dvList.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.dvList.IsMouseRightSelectEnable = false;
            this.dvList.Location = new System.Drawing.Point(0, 30);
            this.dvList.Name = "dvList";
            this.dvList.ReadOnly = true;
            this.dvList.RowHeadersVisible = false;
            this.dvList.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dvList.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.AliceBlue;
            this.dvList.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dvList.RowTemplate.Height = 40;
            this.dvList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dvList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dvList.ShowCellToolTips = false;
            this.dvList.Size = new System.Drawing.Size(279, 454);
            this.dvList.TabIndex = 3;
            this.dvList.VirtualMode = true;
            this.dvList.LevelChildClicked += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dvList_LevelChildClicked);
            this.dvList.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dvList_CellMouseClick);
            this.dvList.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dvList_CellMouseDoubleClick);
            this.dvList.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dvList_CellMouseDown);
            this.dvList.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dvList_CellMouseMove);
            this.dvList.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dvList_CellValueNeeded);
            this.dvList.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dvList_RowEnter);
            this.dvList.DragDrop += new System.Windows.Forms.DragEventHandler(this.dvList_DragDrop);
            this.dvList.DragEnter += new System.Windows.Forms.DragEventHandler(this.dvList_DragEnter);
            this.dvList.DragOver += new System.Windows.Forms.DragEventHandler(this.dvList_DragOver);
            this.dvList.DragLeave += new System.EventHandler(this.dvList_DragLeave);
            this.dvList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dvList_KeyDown);
            // 
            // colNote
            // 
            this.colNote.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colNote.HeaderText = "Column1";
            this.colNote.Name = "colNote";
            this.colNote.ReadOnly = true;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle2;
            this.Column1.HeaderText = "Column1";
            this.Column1.MinimumWidth = 40;
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Text = "选中";
            this.Column1.Visible = false;
            this.Column1.Width = 40;
            // 
            // tsMain
            // 
            this.tsMain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tsMain.AutoSize = false;
            this.tsMain.BackColor = System.Drawing.Color.Transparent;
            this.tsMain.CanOverflow = false;
            this.tsMain.ClickThrough = true;
            this.tsMain.Dock = System.Windows.Forms.DockStyle.None;
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnOut,
            this.tsbtnAddNote,
            this.tsbtnToParent});
            this.tsMain.Location = new System.Drawing.Point(178, 0);
            this.tsMain.Name = "tsMain";
            this.tsMain.Size = new System.Drawing.Size(100, 30);
            this.tsMain.TabIndex = 1;
            // 
            // tsbtnOut
            // 
            this.tsbtnOut.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnOut.AutoSize = false;
            this.tsbtnOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnOut.DropDown = this.cmsOut;
            this.tsbtnOut.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.export;
            this.tsbtnOut.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbtnOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnOut.Name = "tsbtnOut";
            this.tsbtnOut.ShowDropDownArrow = false;
            this.tsbtnOut.Size = new System.Drawing.Size(30, 22);
            this.tsbtnOut.Text = "导出";
            // 
            // tsbtnAddNote
            // 
            this.tsbtnAddNote.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnAddNote.AutoSize = false;
            this.tsbtnAddNote.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnAddNote.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.NoteAdd;
            this.tsbtnAddNote.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbtnAddNote.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnAddNote.Name = "tsbtnAddNote";
            this.tsbtnAddNote.Size = new System.Drawing.Size(30, 22);
            this.tsbtnAddNote.Text = "新建笔记";
            this.tsbtnAddNote.Click += new System.EventHandler(this.tsbtnAddNote_Click);
            // 
            // tsbtnToParent
            // 
            this.tsbtnToParent.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnToParent.AutoSize = false;
            this.tsbtnToParent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnToParent.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.toParent;
            this.tsbtnToParent.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbtnToParent.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnToParent.Name = "tsbtnToParent";
            this.tsbtnToParent.Size = new System.Drawing.Size(30, 22);
            this.tsbtnToParent.Text = "上级";
            this.tsbtnToParent.Click += new System.EventHandler(this.tsbtnToParent_Click);
            // 
            // FrmTreeList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(279, 484);
            this.Controls.Add(this.dvList);
            this.Controls.Add(panel1);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(150, 200);
            this.Name = "FrmTreeList";
            this.ShowInTaskbar = false;
            this.Text = "FrmTreeList";
            this.Load += new System.EventHandler(this.FrmTreeList_Load);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            this.cmsOut.ResumeLayout(false);
            this.cmsMain.ResumeLayout(false);
            this.cmsLevel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dvList)).EndInit();
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ToolStripEx tsMain;
        private System.Windows.Forms.ToolStripButton tsbtnAddNote;
        private System.Windows.Forms.ToolStripButton tsbtnToParent;
        private System.Windows.Forms.Label lblTitle;
        private DataGridViewMy dvList;
        private System.Windows.Forms.ContextMenuStrip cmsMain;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpen;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddChild;
        private System.Windows.Forms.ToolStripMenuItem tsmiParent;
        private System.Windows.Forms.ToolStripMenuItem tsmiOften;
        private System.Windows.Forms.ToolStripMenuItem tsmiEncrypt;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddAbove;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddBelow;
        private System.Windows.Forms.ToolStripMenuItem tsmiTag;
        private System.Windows.Forms.ToolStripMenuItem tsmiLevel;
        private System.Windows.Forms.ToolStripSeparator tsp4;
        private System.Windows.Forms.ToolStripMenuItem tsmiDelOften;
        private System.Windows.Forms.ToolStripMenuItem tsmiDecrypt;
        private System.Windows.Forms.ContextMenuStrip cmsLevel;
        private System.Windows.Forms.ToolStripMenuItem tsmiMerge;
        private System.Windows.Forms.ToolStripDropDownButton tsbtnOut;
        private System.Windows.Forms.ContextMenuStrip cmsOut;
        private System.Windows.Forms.ToolStripMenuItem tsmiOutFolder;
        private System.Windows.Forms.ToolStripMenuItem tsmiOutWord;
        private System.Windows.Forms.ToolStripMenuItem tsmiOutPdf;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpenWindow;
        private System.Windows.Forms.ToolStripMenuItem tsmiCopy;
        private DataGridViewTreeColumn colNote;        
        private System.Windows.Forms.DataGridViewLinkColumn Column1;
        private System.Windows.Forms.ToolStripSeparator tsp3;
        private System.Windows.Forms.ToolStripSeparator tsp1;
        private System.Windows.Forms.ToolStripSeparator tsp2;
        private System.Windows.Forms.ToolStripMenuItem tsmiCopyToOne;
    }
}
