namespace Selvetix.TreedNote.WinPc.WinUI.Notes
{
    partial class FrmNoteList
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Panel panel1;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNoteList));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tsMain = new Selvetix.TreedNote.WinPc.WinUI.Controls.ToolStripEx();
            this.tsdbSort = new System.Windows.Forms.ToolStripDropDownButton();
            this.cmsOrderField = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiTitleSort = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLastModSort = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUserSort = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOutput = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbtnAddNote = new System.Windows.Forms.ToolStripButton();
            this.tsbtnToParent = new System.Windows.Forms.ToolStripButton();
            this.tsbtnAddFolder = new System.Windows.Forms.ToolStripButton();
            this.lblTitle = new System.Windows.Forms.Label();
            this.tsmiDel = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpenWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsp1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAddChild = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiParent = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCopyToOne = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTag = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOften = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDelOften = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEncrypt = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDecript = new System.Windows.Forms.ToolStripMenuItem();
            this.dvList = new Selvetix.TreedNote.WinPc.WinUI.Controls.DataGridViewMy();
            this.colImg = new System.Windows.Forms.DataGridViewImageColumn();
            this.colTitle = new DataGridViewListColumn();
            this.colSelectOne = new System.Windows.Forms.DataGridViewLinkColumn();
            panel1 = new System.Windows.Forms.Panel();
            panel1.SuspendLayout();
            this.tsMain.SuspendLayout();
            this.cmsOrderField.SuspendLayout();
            this.cmsMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dvList)).BeginInit();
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
            panel1.Size = new System.Drawing.Size(292, 30);
            panel1.TabIndex = 1;
            // 
            // tsMain
            // 
            this.tsMain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tsMain.AutoSize = false;
            this.tsMain.BackColor = System.Drawing.Color.Transparent;
            this.tsMain.CanOverflow = false;
            this.tsMain.ClickThrough = true;
            this.tsMain.Dock = System.Windows.Forms.DockStyle.None;
            this.tsMain.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsdbSort,
            this.tsbtnAddNote,
            this.tsbtnToParent,
            this.tsbtnAddFolder});
            this.tsMain.Location = new System.Drawing.Point(161, 0);
            this.tsMain.Name = "tsMain";
            this.tsMain.Size = new System.Drawing.Size(131, 30);
            this.tsMain.TabIndex = 1;
            // 
            // tsdbSort
            // 
            this.tsdbSort.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsdbSort.AutoSize = false;
            this.tsdbSort.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsdbSort.DropDown = this.cmsOrderField;
            this.tsdbSort.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.ar_down;
            this.tsdbSort.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsdbSort.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsdbSort.Name = "tsdbSort";
            this.tsdbSort.ShowDropDownArrow = false;
            this.tsdbSort.Size = new System.Drawing.Size(30, 22);
            this.tsdbSort.Text = "toolStripDropDownButton1";
            this.tsdbSort.ToolTipText = "排序、导出";
            // 
            // cmsOrderField
            // 
            this.cmsOrderField.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.cmsOrderField.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiTitleSort,
            this.tsmiLastModSort,
            this.tsmiUserSort,
            this.tsmiOutput});
            this.cmsOrderField.Name = "cmsOrderField";
            this.cmsOrderField.OwnerItem = this.tsdbSort;
            this.cmsOrderField.Size = new System.Drawing.Size(159, 92);
            this.cmsOrderField.Opening += new System.ComponentModel.CancelEventHandler(this.cmsOrderField_Opening);
            // 
            // tsmiTitleSort
            // 
            this.tsmiTitleSort.Name = "tsmiTitleSort";
            this.tsmiTitleSort.Size = new System.Drawing.Size(158, 22);
            this.tsmiTitleSort.Text = "按标题排序";
            this.tsmiTitleSort.Click += new System.EventHandler(this.tsmiTitleSort_Click);
            // 
            // tsmiLastModSort
            // 
            this.tsmiLastModSort.Name = "tsmiLastModSort";
            this.tsmiLastModSort.Size = new System.Drawing.Size(158, 22);
            this.tsmiLastModSort.Text = "按编辑时间排序";
            this.tsmiLastModSort.Click += new System.EventHandler(this.tsmiLastModSort_Click);
            // 
            // tsmiUserSort
            // 
            this.tsmiUserSort.Name = "tsmiUserSort";
            this.tsmiUserSort.Size = new System.Drawing.Size(158, 22);
            this.tsmiUserSort.Text = "拖动排序";
            // 
            // tsmiOutput
            // 
            this.tsmiOutput.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.export;
            this.tsmiOutput.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiOutput.Name = "tsmiOutput";
            this.tsmiOutput.Size = new System.Drawing.Size(158, 22);
            this.tsmiOutput.Text = "导出";
            this.tsmiOutput.Click += new System.EventHandler(this.tsmiOutput_Click);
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
            this.tsbtnToParent.ToolTipText = "上级";
            this.tsbtnToParent.Click += new System.EventHandler(this.tsbtnToParent_Click);
            // 
            // tsbtnAddFolder
            // 
            this.tsbtnAddFolder.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnAddFolder.AutoSize = false;
            this.tsbtnAddFolder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnAddFolder.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.folder_yellow;
            this.tsbtnAddFolder.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbtnAddFolder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnAddFolder.Name = "tsbtnAddFolder";
            this.tsbtnAddFolder.Size = new System.Drawing.Size(30, 22);
            this.tsbtnAddFolder.Text = "新建文件夹";
            this.tsbtnAddFolder.Click += new System.EventHandler(this.tsbtnAddFolder_Click);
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
            this.tsmiDel.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.Recycle_Bin_16px;
            this.tsmiDel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiDel.Name = "tsmiDel";
            this.tsmiDel.Size = new System.Drawing.Size(134, 22);
            this.tsmiDel.Text = "放入回收站";
            this.tsmiDel.Click += new System.EventHandler(this.tsmiDel_Click);
            // 
            // cmsMain
            // 
            this.cmsMain.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.cmsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiOpen,
            this.tsmiOpenWindow,
            this.tsp1,
            this.tsmiEdit,
            this.tsmiAddChild,
            this.tsmiParent,
            this.tsmiCopyToOne,
            this.tsmiTag,
            this.tsmiOften,
            this.tsmiDelOften,
            this.tsmiEncrypt,
            this.tsmiDecript,
            this.tsmiDel});
            this.cmsMain.Name = "cmsMain";
            this.cmsMain.Size = new System.Drawing.Size(135, 274);
            this.cmsMain.Opening += new System.ComponentModel.CancelEventHandler(this.cmsMain_Opening);
            // 
            // tsmiOpen
            // 
            this.tsmiOpen.Name = "tsmiOpen";
            this.tsmiOpen.Size = new System.Drawing.Size(134, 22);
            this.tsmiOpen.Text = "打开(双击)";
            this.tsmiOpen.Click += new System.EventHandler(this.tsmiOpen_Click);
            // 
            // tsmiOpenWindow
            // 
            this.tsmiOpenWindow.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.window;
            this.tsmiOpenWindow.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiOpenWindow.Name = "tsmiOpenWindow";
            this.tsmiOpenWindow.Size = new System.Drawing.Size(134, 22);
            this.tsmiOpenWindow.Text = "新窗口打开";
            this.tsmiOpenWindow.Click += new System.EventHandler(this.tsmiOpenWindow_Click);
            // 
            // tsp1
            // 
            this.tsp1.Name = "tsp1";
            this.tsp1.Size = new System.Drawing.Size(131, 6);
            // 
            // tsmiEdit
            // 
            this.tsmiEdit.Name = "tsmiEdit";
            this.tsmiEdit.Size = new System.Drawing.Size(134, 22);
            this.tsmiEdit.Text = "修改";
            this.tsmiEdit.Click += new System.EventHandler(this.tsmiEdit_Click);
            // 
            // tsmiAddChild
            // 
            this.tsmiAddChild.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.add_min;
            this.tsmiAddChild.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiAddChild.Name = "tsmiAddChild";
            this.tsmiAddChild.Size = new System.Drawing.Size(134, 22);
            this.tsmiAddChild.Text = "添加子笔记";
            this.tsmiAddChild.Click += new System.EventHandler(this.tsmiAddChild_Click);
            // 
            // tsmiParent
            // 
            this.tsmiParent.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.toParent;
            this.tsmiParent.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiParent.Name = "tsmiParent";
            this.tsmiParent.Size = new System.Drawing.Size(134, 22);
            this.tsmiParent.Text = "移动到";
            this.tsmiParent.Click += new System.EventHandler(this.tsmiParent_Click);
            // 
            // tsmiCopyToOne
            // 
            this.tsmiCopyToOne.Name = "tsmiCopyToOne";
            this.tsmiCopyToOne.Size = new System.Drawing.Size(134, 22);
            this.tsmiCopyToOne.Text = "拷贝为一";
            this.tsmiCopyToOne.ToolTipText = "将选中条目，包括下级、内容拷贝到新笔记，原笔记不受影响";
            this.tsmiCopyToOne.Click += new System.EventHandler(this.tsmiCopyToOne_Click);
            // 
            // tsmiTag
            // 
            this.tsmiTag.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiTag.Name = "tsmiTag";
            this.tsmiTag.Size = new System.Drawing.Size(134, 22);
            this.tsmiTag.Text = "设置标签";
            this.tsmiTag.Click += new System.EventHandler(this.tsmiTag_Click);
            // 
            // tsmiOften
            // 
            this.tsmiOften.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.star;
            this.tsmiOften.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiOften.Name = "tsmiOften";
            this.tsmiOften.Size = new System.Drawing.Size(134, 22);
            this.tsmiOften.Text = "常用.星标";
            this.tsmiOften.Click += new System.EventHandler(this.tsmiOften_Click);
            // 
            // tsmiDelOften
            // 
            this.tsmiDelOften.Name = "tsmiDelOften";
            this.tsmiDelOften.Size = new System.Drawing.Size(134, 22);
            this.tsmiDelOften.Text = "取消星标";
            this.tsmiDelOften.Click += new System.EventHandler(this.tsmiDelOften_Click);
            // 
            // tsmiEncrypt
            // 
            this.tsmiEncrypt.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.lock_c;
            this.tsmiEncrypt.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiEncrypt.Name = "tsmiEncrypt";
            this.tsmiEncrypt.Size = new System.Drawing.Size(134, 22);
            this.tsmiEncrypt.Text = "加密";
            this.tsmiEncrypt.Click += new System.EventHandler(this.tsmiEncrypt_Click);
            // 
            // tsmiDecript
            // 
            this.tsmiDecript.Name = "tsmiDecript";
            this.tsmiDecript.Size = new System.Drawing.Size(134, 22);
            this.tsmiDecript.Text = "解密";
            this.tsmiDecript.Click += new System.EventHandler(this.tsmiDecript_Click);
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
            this.colImg,
            this.colTitle,
            this.colSelectOne});
            this.dvList.ContextMenuStrip = this.cmsMain;
            this.dvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dvList.GridColor = System.Drawing.Color.WhiteSmoke;
            this.dvList.IsMouseRightSelectEnable = false;
            this.dvList.Location = new System.Drawing.Point(0, 30);
            this.dvList.Name = "dvList";
            this.dvList.ReadOnly = true;
            this.dvList.RowHeadersVisible = false;
            this.dvList.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dvList.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.AliceBlue;
            this.dvList.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dvList.RowTemplate.Height = 45;
            this.dvList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dvList.Size = new System.Drawing.Size(292, 457);
            this.dvList.TabIndex = 2;
            this.dvList.VirtualMode = true;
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
            // colImg
            // 
            this.colImg.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.NullValue = resources.GetObject("dataGridViewCellStyle1.NullValue");
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(3);
            this.colImg.DefaultCellStyle = dataGridViewCellStyle1;
            this.colImg.Frozen = true;
            this.colImg.HeaderText = "Column1";
            this.colImg.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.colImg.MinimumWidth = 35;
            this.colImg.Name = "colImg";
            this.colImg.ReadOnly = true;
            this.colImg.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colImg.Width = 35;
            // 
            // colTitle
            // 
            this.colTitle.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colTitle.HeaderText = "Column1";
            this.colTitle.MinimumWidth = 100;
            this.colTitle.Name = "colTitle";
            this.colTitle.ReadOnly = true;
            // 
            // colSelectOne
            // 
            this.colSelectOne.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colSelectOne.DefaultCellStyle = dataGridViewCellStyle2;
            this.colSelectOne.HeaderText = "Column1";
            this.colSelectOne.MinimumWidth = 40;
            this.colSelectOne.Name = "colSelectOne";
            this.colSelectOne.ReadOnly = true;
            this.colSelectOne.Text = "选中";
            this.colSelectOne.Visible = false;
            this.colSelectOne.Width = 40;
            // 
            // FrmNoteList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(292, 487);
            this.Controls.Add(this.dvList);
            this.Controls.Add(panel1);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(150, 200);
            this.Name = "FrmNoteList";
            this.Text = "FrmNoteList";
            this.Load += new System.EventHandler(this.FrmNoteList_Load);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.cmsOrderField.ResumeLayout(false);
            this.cmsMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dvList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private Selvetix.TreedNote.WinPc.WinUI.Controls.ToolStripEx tsMain;
        private System.Windows.Forms.ToolStripDropDownButton tsdbSort;
        private System.Windows.Forms.ContextMenuStrip cmsOrderField;
        private System.Windows.Forms.ToolStripMenuItem tsmiUserSort;
        private Selvetix.TreedNote.WinPc.WinUI.Controls.DataGridViewMy dvList;
        private System.Windows.Forms.ContextMenuStrip cmsMain;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddChild;
        private System.Windows.Forms.ToolStripMenuItem tsmiParent;
        private System.Windows.Forms.ToolStripButton tsbtnToParent;
        private System.Windows.Forms.ToolStripButton tsbtnAddNote;
        private System.Windows.Forms.ToolStripButton tsbtnAddFolder;
        private System.Windows.Forms.ToolStripMenuItem tsmiOutput;
        private System.Windows.Forms.ToolStripMenuItem tsmiTitleSort;
        private System.Windows.Forms.ToolStripMenuItem tsmiLastModSort;
        private System.Windows.Forms.ToolStripMenuItem tsmiOften;
        private System.Windows.Forms.ToolStripMenuItem tsmiEncrypt;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpen;
        private System.Windows.Forms.ToolStripMenuItem tsmiEdit;
        private System.Windows.Forms.ToolStripMenuItem tsmiTag;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpenWindow;
        private System.Windows.Forms.ToolStripSeparator tsp1;
        private System.Windows.Forms.ToolStripMenuItem tsmiDel;
        private System.Windows.Forms.DataGridViewImageColumn colImg;
        private DataGridViewListColumn colTitle;
        private System.Windows.Forms.DataGridViewLinkColumn colSelectOne;
        private System.Windows.Forms.ToolStripMenuItem tsmiCopyToOne;
        private System.Windows.Forms.ToolStripMenuItem tsmiDecript;
        private System.Windows.Forms.ToolStripMenuItem tsmiDelOften;
    }
}
