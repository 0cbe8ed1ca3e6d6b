namespace Selvetix.TreedNote.WinPc.WinUI.Notes
{
    partial class FrmParentSelect
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSelectThis = new System.Windows.Forms.Button();
            this.labalMoveFrm1 = new Controls.LabalMoveFrm();
            this.btnClose = new System.Windows.Forms.Button();
            this.txtSearch = new Controls.BtnTextbox();
            this.spMain = new System.Windows.Forms.SplitContainer();
            Controls.PanelMoveFrm panelMoveFrm1 = new Controls.PanelMoveFrm();
            panelMoveFrm1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spMain)).BeginInit();
            this.spMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMoveFrm1
            // 
            panelMoveFrm1.Controls.Add(this.btnSelectThis);
            panelMoveFrm1.Controls.Add(this.labalMoveFrm1);
            panelMoveFrm1.Controls.Add(this.btnClose);
            panelMoveFrm1.Controls.Add(this.txtSearch);
            panelMoveFrm1.Cursor = System.Windows.Forms.Cursors.Default;
            panelMoveFrm1.Dock = System.Windows.Forms.DockStyle.Top;
            panelMoveFrm1.Location = new System.Drawing.Point(6, 3);
            panelMoveFrm1.Name = "panelMoveFrm1";
            panelMoveFrm1.Size = new System.Drawing.Size(588, 30);
            panelMoveFrm1.TabIndex = 1;
            // 
            // btnSelectThis
            // 
            this.btnSelectThis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectThis.FlatAppearance.BorderSize = 0;
            this.btnSelectThis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectThis.Location = new System.Drawing.Point(472, 4);
            this.btnSelectThis.Name = "btnSelectThis";
            this.btnSelectThis.Size = new System.Drawing.Size(75, 23);
            this.btnSelectThis.TabIndex = 26;
            this.btnSelectThis.Text = "选中这里";
            this.btnSelectThis.UseVisualStyleBackColor = true;
            this.btnSelectThis.Click += new System.EventHandler(this.btnSelectThis_Click);
            // 
            // labalMoveFrm1
            // 
            this.labalMoveFrm1.AutoSize = true;
            this.labalMoveFrm1.Location = new System.Drawing.Point(4, 8);
            this.labalMoveFrm1.Name = "labalMoveFrm1";
            this.labalMoveFrm1.Size = new System.Drawing.Size(106, 15);
            this.labalMoveFrm1.TabIndex = 25;
            this.labalMoveFrm1.Text = "选择上级(Esc关闭)";
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImage = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.close;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Location = new System.Drawing.Point(553, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(35, 30);
            this.btnClose.TabIndex = 24;
            this.btnClose.TabStop = false;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // txtSearch
            // 
            this.txtSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSearch.BackColor = System.Drawing.Color.White;
            this.txtSearch.BorderColor = System.Drawing.Color.Transparent;
            this.txtSearch.BorderColorHover = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(200)))), ((int)(((byte)(239)))));
            this.txtSearch.BtnFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSearch.BtnForeColor = System.Drawing.SystemColors.ControlText;
            this.txtSearch.BtnHoverImg = null;
            this.txtSearch.BtnImg = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.search;
            this.txtSearch.BtnText = "";
            this.txtSearch.BtnToolTip = "快捷键Ctrl+F";
            this.txtSearch.BtnVisible = true;
            this.txtSearch.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.txtSearch.IsDisBtnAll = true;
            this.txtSearch.Location = new System.Drawing.Point(284, 5);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Padding = new System.Windows.Forms.Padding(1);
            this.txtSearch.PrompteText = "按标题、内容搜索";
            this.txtSearch.PromptFont = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.txtSearch.PromptForeColor = System.Drawing.SystemColors.GrayText;
            this.txtSearch.Size = new System.Drawing.Size(186, 21);
            this.txtSearch.TabIndex = 2;
            this.txtSearch.TxtMainMarginTop = 2;
            this.txtSearch.BtnClick += new System.EventHandler(this.txtSearch_BtnClick);
            // 
            // spMain
            // 
            this.spMain.Cursor = System.Windows.Forms.Cursors.Default;
            this.spMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spMain.Location = new System.Drawing.Point(6, 33);
            this.spMain.Name = "spMain";
            // 
            // spMain.Panel1
            // 
            this.spMain.Panel1.BackColor = System.Drawing.Color.White;
            // 
            // spMain.Panel2
            // 
            this.spMain.Panel2.BackColor = System.Drawing.Color.White;
            this.spMain.Size = new System.Drawing.Size(588, 461);
            this.spMain.SplitterDistance = 222;
            this.spMain.TabIndex = 0;
            // 
            // FrmParentSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(600, 500);
            this.Controls.Add(this.spMain);
            this.Controls.Add(panelMoveFrm1);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 200);
            this.Name = "FrmParentSelect";
            this.Padding = new System.Windows.Forms.Padding(6, 3, 6, 6);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择上级 Esc关闭";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmParentSelect_FormClosing);
            this.Load += new System.EventHandler(this.FrmParentSelect_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmThingSelect_KeyDown);
            panelMoveFrm1.ResumeLayout(false);
            panelMoveFrm1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spMain)).EndInit();
            this.spMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer spMain;
        private Controls.BtnTextbox txtSearch;
        private Controls.LabalMoveFrm labalMoveFrm1;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSelectThis;
    }
}
