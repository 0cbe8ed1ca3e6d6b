namespace Selvetix.TreedNote.WinPc.WinUI.Notes
{
    partial class FrmNote
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblWordCount = new System.Windows.Forms.Label();
            this.btnRedownBodyAnnex = new System.Windows.Forms.Button();
            this.lblModifyTime = new System.Windows.Forms.Label();
            this.lblCreateTime = new System.Windows.Forms.Label();
            this.panTitle = new System.Windows.Forms.Panel();
            this.labelLine = new System.Windows.Forms.Label();
            this.cmsLevel = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.panTop = new System.Windows.Forms.Panel();
            this.lnkSaveAndClear = new System.Windows.Forms.LinkLabel();
            this.lblTitleTime = new System.Windows.Forms.Label();
            this.lnkAddChild = new System.Windows.Forms.LinkLabel();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnOut = new System.Windows.Forms.Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnInfo = new System.Windows.Forms.Button();
            this.panTag = new System.Windows.Forms.FlowLayoutPanel();
            this.btnTag = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnOften = new System.Windows.Forms.Button();
            this.btnEncrty = new System.Windows.Forms.Button();
            this.btnLevel = new System.Windows.Forms.Button();
            this.panSet = new System.Windows.Forms.FlowLayoutPanel();
            this.btnParent = new System.Windows.Forms.Button();
            this.panInfo = new System.Windows.Forms.Panel();
            this.cmsOut = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiPdf = new System.Windows.Forms.ToolStripMenuItem();
            this.panEntry = new System.Windows.Forms.Panel();
            this.btnDecode = new System.Windows.Forms.Button();
            this.cmsHtm = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiCut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiParseText = new System.Windows.Forms.ToolStripMenuItem();
            this.ucHtml = new Selvetix.TreedNote.WinPc.WinUI.Controls.UcHtmlEdit();
            this.txtTitle = new Selvetix.TreedNote.WinPc.WinUI.Controls.PromptedTextBox();
            var panel2 = new System.Windows.Forms.Panel();
            var tsmiOut = new System.Windows.Forms.ToolStripMenuItem();
            var tsmiLev1 = new System.Windows.Forms.ToolStripMenuItem();
            var tsmiLev2 = new System.Windows.Forms.ToolStripMenuItem();
            var tsmiLev3 = new System.Windows.Forms.ToolStripMenuItem();
            var tsmiLev4 = new System.Windows.Forms.ToolStripMenuItem();
            var tsmiLev5 = new System.Windows.Forms.ToolStripMenuItem();
            panel2.SuspendLayout();
            this.panTitle.SuspendLayout();
            this.cmsLevel.SuspendLayout();
            this.panTop.SuspendLayout();
            this.panTag.SuspendLayout();
            this.panSet.SuspendLayout();
            this.panInfo.SuspendLayout();
            this.cmsOut.SuspendLayout();
            this.panEntry.SuspendLayout();
            this.cmsHtm.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            panel2.BackColor = System.Drawing.Color.White;
            panel2.Controls.Add(this.lblWordCount);
            panel2.Controls.Add(this.btnRedownBodyAnnex);
            panel2.Controls.Add(this.lblModifyTime);
            panel2.Controls.Add(this.lblCreateTime);
            panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            panel2.ForeColor = System.Drawing.Color.Black;
            panel2.Location = new System.Drawing.Point(1, 1);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(188, 93);
            panel2.TabIndex = 0;
            // 
            // lblWordCount
            // 
            this.lblWordCount.Location = new System.Drawing.Point(15, 44);
            this.lblWordCount.Name = "lblWordCount";
            this.lblWordCount.Size = new System.Drawing.Size(164, 19);
            this.lblWordCount.TabIndex = 5;
            this.lblWordCount.Text = "lblWordCount";
            this.lblWordCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnRedownBodyAnnex
            // 
            this.btnRedownBodyAnnex.FlatAppearance.BorderSize = 0;
            this.btnRedownBodyAnnex.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRedownBodyAnnex.Location = new System.Drawing.Point(17, 65);
            this.btnRedownBodyAnnex.Name = "btnRedownBodyAnnex";
            this.btnRedownBodyAnnex.Size = new System.Drawing.Size(154, 22);
            this.btnRedownBodyAnnex.TabIndex = 4;
            this.btnRedownBodyAnnex.Text = "重新下载内容中附件";
            this.toolTip1.SetToolTip(this.btnRedownBodyAnnex, "当内容中图片异常时，可尝试重新同步下载");
            this.btnRedownBodyAnnex.UseVisualStyleBackColor = true;
            this.btnRedownBodyAnnex.Click += new System.EventHandler(this.btnRedownBodyAnnex_Click);
            // 
            // lblModifyTime
            // 
            this.lblModifyTime.AutoSize = true;
            this.lblModifyTime.ForeColor = System.Drawing.Color.Black;
            this.lblModifyTime.Location = new System.Drawing.Point(13, 26);
            this.lblModifyTime.Name = "lblModifyTime";
            this.lblModifyTime.Size = new System.Drawing.Size(67, 15);
            this.lblModifyTime.TabIndex = 1;
            this.lblModifyTime.Text = "最后更改：";
            // 
            // lblCreateTime
            // 
            this.lblCreateTime.AutoSize = true;
            this.lblCreateTime.ForeColor = System.Drawing.Color.Black;
            this.lblCreateTime.Location = new System.Drawing.Point(13, 7);
            this.lblCreateTime.Name = "lblCreateTime";
            this.lblCreateTime.Size = new System.Drawing.Size(67, 15);
            this.lblCreateTime.TabIndex = 0;
            this.lblCreateTime.Text = "创建时间：";
            // 
            // tsmiOut
            // 
            tsmiOut.Name = "tsmiOut";
            tsmiOut.Size = new System.Drawing.Size(143, 22);
            tsmiOut.Text = "导出到Word";
            tsmiOut.ToolTipText = "本机必须安装有Ms Word 软件";
            tsmiOut.Click += new System.EventHandler(this.tsmiOut_Click);
            // 
            // tsmiLev1
            // 
            tsmiLev1.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.lev1;
            tsmiLev1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsmiLev1.Name = "tsmiLev1";
            tsmiLev1.Size = new System.Drawing.Size(105, 22);
            tsmiLev1.Tag = "1";
            tsmiLev1.Text = "级别1";
            tsmiLev1.Click += new System.EventHandler(this.tsmiLev1_Click);
            // 
            // tsmiLev2
            // 
            tsmiLev2.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.lev2;
            tsmiLev2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsmiLev2.Name = "tsmiLev2";
            tsmiLev2.Size = new System.Drawing.Size(105, 22);
            tsmiLev2.Tag = "2";
            tsmiLev2.Text = "级别2";
            tsmiLev2.Click += new System.EventHandler(this.tsmiLev1_Click);
            // 
            // tsmiLev3
            // 
            tsmiLev3.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.lev3;
            tsmiLev3.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsmiLev3.Name = "tsmiLev3";
            tsmiLev3.Size = new System.Drawing.Size(105, 22);
            tsmiLev3.Tag = "3";
            tsmiLev3.Text = "级别3";
            tsmiLev3.Click += new System.EventHandler(this.tsmiLev1_Click);
            // 
            // tsmiLev4
            // 
            tsmiLev4.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.lev4;
            tsmiLev4.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsmiLev4.Name = "tsmiLev4";
            tsmiLev4.Size = new System.Drawing.Size(105, 22);
            tsmiLev4.Tag = "4";
            tsmiLev4.Text = "级别4";
            tsmiLev4.Click += new System.EventHandler(this.tsmiLev1_Click);
            // 
            // tsmiLev5
            // 
            tsmiLev5.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.lev5;
            tsmiLev5.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tsmiLev5.Name = "tsmiLev5";
            tsmiLev5.Size = new System.Drawing.Size(105, 22);
            tsmiLev5.Tag = "5";
            tsmiLev5.Text = "级别5";
            tsmiLev5.Click += new System.EventHandler(this.tsmiLev1_Click);
            // 
            // panTitle
            // 
            this.panTitle.Controls.Add(this.labelLine);
            this.panTitle.Controls.Add(this.txtTitle);
            this.panTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTitle.Location = new System.Drawing.Point(0, 30);
            this.panTitle.Name = "panTitle";
            this.panTitle.Size = new System.Drawing.Size(868, 35);
            this.panTitle.TabIndex = 0;
            // 
            // labelLine
            // 
            this.labelLine.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelLine.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelLine.Location = new System.Drawing.Point(0, 34);
            this.labelLine.Name = "labelLine";
            this.labelLine.Size = new System.Drawing.Size(868, 1);
            this.labelLine.TabIndex = 1;
            this.labelLine.Text = "label1";
            // 
            // cmsLevel
            // 
            this.cmsLevel.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.cmsLevel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tsmiLev1,
            tsmiLev2,
            tsmiLev3,
            tsmiLev4,
            tsmiLev5});
            this.cmsLevel.Name = "cmsLevel";
            this.cmsLevel.Size = new System.Drawing.Size(106, 114);
            // 
            // panTop
            // 
            this.panTop.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panTop.Controls.Add(this.lnkSaveAndClear);
            this.panTop.Controls.Add(this.lblTitleTime);
            this.panTop.Controls.Add(this.lnkAddChild);
            this.panTop.Controls.Add(this.btnOpen);
            this.panTop.Controls.Add(this.btnOut);
            this.panTop.Controls.Add(this.lblTitle);
            this.panTop.Controls.Add(this.btnSave);
            this.panTop.Controls.Add(this.btnInfo);
            this.panTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTop.Location = new System.Drawing.Point(0, 0);
            this.panTop.Name = "panTop";
            this.panTop.Size = new System.Drawing.Size(868, 30);
            this.panTop.TabIndex = 2;
            this.panTop.Click += new System.EventHandler(this.panTop_Leave);
            this.panTop.Leave += new System.EventHandler(this.panTop_Leave);
            // 
            // lnkSaveAndClear
            // 
            this.lnkSaveAndClear.AutoSize = true;
            this.lnkSaveAndClear.ForeColor = System.Drawing.Color.Blue;
            this.lnkSaveAndClear.LinkArea = new System.Windows.Forms.LinkArea(0, 5);
            this.lnkSaveAndClear.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkSaveAndClear.Location = new System.Drawing.Point(71, 8);
            this.lnkSaveAndClear.Name = "lnkSaveAndClear";
            this.lnkSaveAndClear.Size = new System.Drawing.Size(67, 15);
            this.lnkSaveAndClear.TabIndex = 12;
            this.lnkSaveAndClear.TabStop = true;
            this.lnkSaveAndClear.Text = "保存并新建";
            this.lnkSaveAndClear.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkSaveAndClear.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSaveAndClear_LinkClicked);
            // 
            // lblTitleTime
            // 
            this.lblTitleTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitleTime.AutoSize = true;
            this.lblTitleTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblTitleTime.Location = new System.Drawing.Point(552, 7);
            this.lblTitleTime.Name = "lblTitleTime";
            this.lblTitleTime.Size = new System.Drawing.Size(165, 15);
            this.lblTitleTime.TabIndex = 11;
            this.lblTitleTime.Text = "创建于：2010-10-01 15：20";
            this.lblTitleTime.Visible = false;
            // 
            // lnkAddChild
            // 
            this.lnkAddChild.AutoSize = true;
            this.lnkAddChild.ForeColor = System.Drawing.Color.Blue;
            this.lnkAddChild.LinkArea = new System.Windows.Forms.LinkArea(0, 3);
            this.lnkAddChild.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkAddChild.Location = new System.Drawing.Point(148, 8);
            this.lnkAddChild.Name = "lnkAddChild";
            this.lnkAddChild.Size = new System.Drawing.Size(43, 15);
            this.lnkAddChild.TabIndex = 10;
            this.lnkAddChild.TabStop = true;
            this.lnkAddChild.Text = "添加子";
            this.lnkAddChild.Visible = false;
            this.lnkAddChild.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkAddChild.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAddChild_LinkClicked);
            // 
            // btnOpen
            // 
            this.btnOpen.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOpen.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnOpen.FlatAppearance.BorderSize = 0;
            this.btnOpen.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gainsboro;
            this.btnOpen.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gainsboro;
            this.btnOpen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpen.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.window;
            this.btnOpen.Location = new System.Drawing.Point(728, 0);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(35, 30);
            this.btnOpen.TabIndex = 2;
            this.toolTip1.SetToolTip(this.btnOpen, "打开编辑窗口");
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Visible = false;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnOut
            // 
            this.btnOut.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOut.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnOut.FlatAppearance.BorderSize = 0;
            this.btnOut.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gainsboro;
            this.btnOut.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gainsboro;
            this.btnOut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOut.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.export;
            this.btnOut.Location = new System.Drawing.Point(763, 0);
            this.btnOut.Name = "btnOut";
            this.btnOut.Size = new System.Drawing.Size(35, 30);
            this.btnOut.TabIndex = 1;
            this.toolTip1.SetToolTip(this.btnOut, "导出、分享");
            this.btnOut.UseVisualStyleBackColor = true;
            this.btnOut.Visible = false;
            this.btnOut.Click += new System.EventHandler(this.btnOut_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(11, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(31, 15);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "添加";
            // 
            // btnSave
            // 
            this.btnSave.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSave.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.save;
            this.btnSave.Location = new System.Drawing.Point(798, 0);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(35, 30);
            this.btnSave.TabIndex = 0;
            this.toolTip1.SetToolTip(this.btnSave, "保存 Ctrl + S");
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnInfo
            // 
            this.btnInfo.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnInfo.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnInfo.FlatAppearance.BorderSize = 0;
            this.btnInfo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gainsboro;
            this.btnInfo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gainsboro;
            this.btnInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInfo.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.info;
            this.btnInfo.Location = new System.Drawing.Point(833, 0);
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Size = new System.Drawing.Size(35, 30);
            this.btnInfo.TabIndex = 3;
            this.btnInfo.UseVisualStyleBackColor = true;
            this.btnInfo.Click += new System.EventHandler(this.btnInfo_Click);
            // 
            // panTag
            // 
            this.panTag.AutoSize = true;
            this.panTag.Controls.Add(this.btnTag);
            this.panTag.Location = new System.Drawing.Point(425, 0);
            this.panTag.Margin = new System.Windows.Forms.Padding(0);
            this.panTag.Name = "panTag";
            this.panTag.Size = new System.Drawing.Size(61, 31);
            this.panTag.TabIndex = 5;
            // 
            // btnTag
            // 
            this.btnTag.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnTag.FlatAppearance.BorderSize = 0;
            this.btnTag.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTag.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.tag1;
            this.btnTag.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTag.Location = new System.Drawing.Point(3, 3);
            this.btnTag.Name = "btnTag";
            this.btnTag.Size = new System.Drawing.Size(55, 25);
            this.btnTag.TabIndex = 0;
            this.btnTag.Text = "标签";
            this.btnTag.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnTag.UseVisualStyleBackColor = true;
            this.btnTag.Click += new System.EventHandler(this.btnTag_Click);
            // 
            // btnOften
            // 
            this.btnOften.ContextMenuStrip = this.cmsLevel;
            this.btnOften.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnOften.FlatAppearance.BorderSize = 0;
            this.btnOften.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOften.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.star_b;
            this.btnOften.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOften.Location = new System.Drawing.Point(5, 0);
            this.btnOften.Margin = new System.Windows.Forms.Padding(0);
            this.btnOften.Name = "btnOften";
            this.btnOften.Size = new System.Drawing.Size(82, 30);
            this.btnOften.TabIndex = 0;
            this.btnOften.Tag = "1";
            this.btnOften.Text = "常用.星标";
            this.btnOften.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btnOften, "常用.星标");
            this.btnOften.UseVisualStyleBackColor = true;
            this.btnOften.Click += new System.EventHandler(this.btnOften_Click);
            // 
            // btnEncrty
            // 
            this.btnEncrty.ContextMenuStrip = this.cmsLevel;
            this.btnEncrty.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnEncrty.FlatAppearance.BorderSize = 0;
            this.btnEncrty.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEncrty.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.lock_b;
            this.btnEncrty.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEncrty.Location = new System.Drawing.Point(87, 0);
            this.btnEncrty.Margin = new System.Windows.Forms.Padding(0);
            this.btnEncrty.Name = "btnEncrty";
            this.btnEncrty.Size = new System.Drawing.Size(55, 30);
            this.btnEncrty.TabIndex = 1;
            this.btnEncrty.Tag = "1";
            this.btnEncrty.Text = "加密";
            this.btnEncrty.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btnEncrty, "是否加密");
            this.btnEncrty.UseVisualStyleBackColor = true;
            this.btnEncrty.Click += new System.EventHandler(this.btnEncrty_Click);
            // 
            // btnLevel
            // 
            this.btnLevel.ContextMenuStrip = this.cmsLevel;
            this.btnLevel.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnLevel.FlatAppearance.BorderSize = 0;
            this.btnLevel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLevel.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.lev1;
            this.btnLevel.Location = new System.Drawing.Point(142, 0);
            this.btnLevel.Margin = new System.Windows.Forms.Padding(0);
            this.btnLevel.Name = "btnLevel";
            this.btnLevel.Size = new System.Drawing.Size(30, 30);
            this.btnLevel.TabIndex = 2;
            this.btnLevel.Tag = "1";
            this.toolTip1.SetToolTip(this.btnLevel, "色标、级别");
            this.btnLevel.UseVisualStyleBackColor = true;
            this.btnLevel.Click += new System.EventHandler(this.btnLevel_Click);
            // 
            // panSet
            // 
            this.panSet.AutoSize = true;
            this.panSet.Controls.Add(this.btnOften);
            this.panSet.Controls.Add(this.btnEncrty);
            this.panSet.Controls.Add(this.btnLevel);
            this.panSet.Controls.Add(this.btnParent);
            this.panSet.Controls.Add(this.panTag);
            this.panSet.Dock = System.Windows.Forms.DockStyle.Top;
            this.panSet.Location = new System.Drawing.Point(0, 65);
            this.panSet.Margin = new System.Windows.Forms.Padding(0);
            this.panSet.Name = "panSet";
            this.panSet.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.panSet.Size = new System.Drawing.Size(868, 33);
            this.panSet.TabIndex = 1;
            // 
            // btnParent
            // 
            this.btnParent.AutoEllipsis = true;
            this.btnParent.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnParent.FlatAppearance.BorderSize = 0;
            this.btnParent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnParent.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.folder_line;
            this.btnParent.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnParent.Location = new System.Drawing.Point(175, 3);
            this.btnParent.Name = "btnParent";
            this.btnParent.Size = new System.Drawing.Size(247, 27);
            this.btnParent.TabIndex = 3;
            this.btnParent.Text = "上级:根目录";
            this.btnParent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnParent.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnParent.UseMnemonic = false;
            this.btnParent.UseVisualStyleBackColor = false;
            this.btnParent.Click += new System.EventHandler(this.btnParent_Click);
            // 
            // panInfo
            // 
            this.panInfo.BackColor = System.Drawing.Color.Silver;
            this.panInfo.Controls.Add(panel2);
            this.panInfo.Location = new System.Drawing.Point(618, 107);
            this.panInfo.Name = "panInfo";
            this.panInfo.Padding = new System.Windows.Forms.Padding(1);
            this.panInfo.Size = new System.Drawing.Size(190, 95);
            this.panInfo.TabIndex = 8;
            this.panInfo.Visible = false;
            // 
            // cmsOut
            // 
            this.cmsOut.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.cmsOut.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tsmiOut,
            this.tsmiPdf});
            this.cmsOut.Name = "cmsOut";
            this.cmsOut.Size = new System.Drawing.Size(144, 48);
            // 
            // tsmiPdf
            // 
            this.tsmiPdf.Name = "tsmiPdf";
            this.tsmiPdf.Size = new System.Drawing.Size(143, 22);
            this.tsmiPdf.Text = "导出PDF";
            this.tsmiPdf.Click += new System.EventHandler(this.tsmiPdf_Click);
            // 
            // panEntry
            // 
            this.panEntry.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panEntry.Controls.Add(this.btnDecode);
            this.panEntry.Location = new System.Drawing.Point(234, 172);
            this.panEntry.Name = "panEntry";
            this.panEntry.Size = new System.Drawing.Size(339, 179);
            this.panEntry.TabIndex = 9;
            // 
            // btnDecode
            // 
            this.btnDecode.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnDecode.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnDecode.FlatAppearance.BorderSize = 0;
            this.btnDecode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDecode.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.padlock;
            this.btnDecode.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnDecode.Location = new System.Drawing.Point(73, 7);
            this.btnDecode.Name = "btnDecode";
            this.btnDecode.Size = new System.Drawing.Size(193, 164);
            this.btnDecode.TabIndex = 0;
            this.btnDecode.Text = "加密文档，点击解密";
            this.btnDecode.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnDecode.UseVisualStyleBackColor = true;
            this.btnDecode.Click += new System.EventHandler(this.btnDecode_Click);
            // 
            // cmsHtm
            // 
            this.cmsHtm.AllowMerge = false;
            this.cmsHtm.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.cmsHtm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCut,
            this.tsmiCopy,
            this.tsmiSelectAll,
            this.tsmiPaste,
            this.tsmiParseText});
            this.cmsHtm.Name = "cmsHtm";
            this.cmsHtm.ShowItemToolTips = false;
            this.cmsHtm.Size = new System.Drawing.Size(213, 114);
            this.cmsHtm.Opening += new System.ComponentModel.CancelEventHandler(this.cmsHtm_Opening);
            // 
            // tsmiCut
            // 
            this.tsmiCut.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiCut.Name = "tsmiCut";
            this.tsmiCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.tsmiCut.Size = new System.Drawing.Size(212, 22);
            this.tsmiCut.Text = "剪切";
            this.tsmiCut.Click += new System.EventHandler(this.tsmiCut_Click);
            // 
            // tsmiCopy
            // 
            this.tsmiCopy.Name = "tsmiCopy";
            this.tsmiCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.tsmiCopy.Size = new System.Drawing.Size(212, 22);
            this.tsmiCopy.Text = "复制";
            this.tsmiCopy.Click += new System.EventHandler(this.tsmiCopy_Click);
            // 
            // tsmiSelectAll
            // 
            this.tsmiSelectAll.Name = "tsmiSelectAll";
            this.tsmiSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.tsmiSelectAll.Size = new System.Drawing.Size(212, 22);
            this.tsmiSelectAll.Text = "全选";
            this.tsmiSelectAll.Click += new System.EventHandler(this.tsmiSelectAll_Click);
            // 
            // tsmiPaste
            // 
            this.tsmiPaste.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.edit;
            this.tsmiPaste.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiPaste.Name = "tsmiPaste";
            this.tsmiPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.tsmiPaste.Size = new System.Drawing.Size(212, 22);
            this.tsmiPaste.Text = "粘贴";
            this.tsmiPaste.Click += new System.EventHandler(this.tsmiPaste_Click);
            // 
            // tsmiParseText
            // 
            this.tsmiParseText.Name = "tsmiParseText";
            this.tsmiParseText.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.V)));
            this.tsmiParseText.Size = new System.Drawing.Size(212, 22);
            this.tsmiParseText.Text = "纯文本粘贴";
            this.tsmiParseText.Click += new System.EventHandler(this.tsmiParseText_Click);
            // 
            // ucHtml
            // 
            this.ucHtml.AllowNavigation = false;
            this.ucHtml.AllowWebBrowserDrop = false;
            this.ucHtml.ContextMenuStrip = this.cmsHtm;
            this.ucHtml.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucHtml.IsWebBrowserContextMenuEnabled = false;
            this.ucHtml.Location = new System.Drawing.Point(0, 98);
            this.ucHtml.MinimumSize = new System.Drawing.Size(20, 20);
            this.ucHtml.Name = "ucHtml";
            this.ucHtml.Size = new System.Drawing.Size(868, 253);
            this.ucHtml.TabIndex = 6;
            this.ucHtml.TabStop = false;
            this.ucHtml.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.ucHtml_PreviewKeyDown);
            // 
            // txtTitle
            // 
            this.txtTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTitle.FocusSelect = true;
            this.txtTitle.Font = new System.Drawing.Font("Microsoft YaHei UI", 11F);
            this.txtTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.txtTitle.Location = new System.Drawing.Point(10, 8);
            this.txtTitle.Multiline = true;
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.PromptFont = new System.Drawing.Font("Microsoft YaHei UI", 11F);
            this.txtTitle.PromptForeColor = System.Drawing.SystemColors.GrayText;
            this.txtTitle.PromptText = "标题或纲要";
            this.txtTitle.Size = new System.Drawing.Size(852, 21);
            this.txtTitle.TabIndex = 0;
            this.txtTitle.TextChanged += new System.EventHandler(this.txtTitle_TextChanged);
            this.txtTitle.Enter += new System.EventHandler(this.txtTitle_Enter);
            this.txtTitle.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTitle_KeyPress);
            this.txtTitle.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtTitle_PreviewKeyDown);
            // 
            // FrmNote
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(868, 351);
            this.Controls.Add(this.panEntry);
            this.Controls.Add(this.panInfo);
            this.Controls.Add(this.ucHtml);
            this.Controls.Add(this.panSet);
            this.Controls.Add(this.panTitle);
            this.Controls.Add(this.panTop);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmNote";
            this.Text = "FrmNote";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmNote_FormClosing);
            this.Load += new System.EventHandler(this.FrmNote_Load);
            this.Leave += new System.EventHandler(this.FrmNote_Leave);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            this.panTitle.ResumeLayout(false);
            this.panTitle.PerformLayout();
            this.cmsLevel.ResumeLayout(false);
            this.panTop.ResumeLayout(false);
            this.panTop.PerformLayout();
            this.panTag.ResumeLayout(false);
            this.panSet.ResumeLayout(false);
            this.panSet.PerformLayout();
            this.panInfo.ResumeLayout(false);
            this.cmsOut.ResumeLayout(false);
            this.panEntry.ResumeLayout(false);
            this.cmsHtm.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnLevel;
        private System.Windows.Forms.Label lblTitle;
        private WinPc.WinUI.Controls.PromptedTextBox txtTitle;
        private System.Windows.Forms.FlowLayoutPanel panTag;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ContextMenuStrip cmsLevel;
        private WinPc.WinUI.Controls.UcHtmlEdit ucHtml;
        private System.Windows.Forms.Button btnTag;
        private System.Windows.Forms.Button btnInfo;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnOut;
        private System.Windows.Forms.LinkLabel lnkAddChild;
        private System.Windows.Forms.Button btnEncrty;
        private System.Windows.Forms.Button btnOften;
        private System.Windows.Forms.Panel panTop;
        private System.Windows.Forms.FlowLayoutPanel panSet;
        private System.Windows.Forms.Button btnParent;
        private System.Windows.Forms.Panel panTitle;
        private System.Windows.Forms.Panel panInfo;
        private System.Windows.Forms.Label lblModifyTime;
        private System.Windows.Forms.Label lblCreateTime;
        private System.Windows.Forms.ContextMenuStrip cmsOut;
        private System.Windows.Forms.ToolStripMenuItem tsmiPdf;
        private System.Windows.Forms.Panel panEntry;
        private System.Windows.Forms.Button btnDecode;
        private System.Windows.Forms.Label lblTitleTime;
        private System.Windows.Forms.ContextMenuStrip cmsHtm;
        private System.Windows.Forms.ToolStripMenuItem tsmiCut;
        private System.Windows.Forms.ToolStripMenuItem tsmiCopy;
        private System.Windows.Forms.ToolStripMenuItem tsmiSelectAll;
        private System.Windows.Forms.ToolStripMenuItem tsmiPaste;
        private System.Windows.Forms.ToolStripMenuItem tsmiParseText;
        private System.Windows.Forms.LinkLabel lnkSaveAndClear;
        private System.Windows.Forms.Button btnRedownBodyAnnex;
        private System.Windows.Forms.Label lblWordCount;
        private System.Windows.Forms.Label labelLine;
    }
}
