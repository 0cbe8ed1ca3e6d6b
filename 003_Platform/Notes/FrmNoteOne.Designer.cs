namespace Selvetix.TreedNote.WinPc.WinUI.Notes
{
    partial class FrmNoteOne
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNoteOne));
            Controls.PanelMoveFrm panelMoveFrm1 = new Controls.PanelMoveFrm();
            this.btnToRecycle = new System.Windows.Forms.Button();
            this.lblTime = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panMain = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            panelMoveFrm1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMoveFrm1
            // 
            panelMoveFrm1.Controls.Add(this.btnToRecycle);
            panelMoveFrm1.Controls.Add(this.lblTime);
            panelMoveFrm1.Controls.Add(this.btnAdd);
            panelMoveFrm1.Controls.Add(this.btnCancel);
            panelMoveFrm1.Dock = System.Windows.Forms.DockStyle.Bottom;
            panelMoveFrm1.Location = new System.Drawing.Point(0, 425);
            panelMoveFrm1.Name = "panelMoveFrm1";
            panelMoveFrm1.Size = new System.Drawing.Size(839, 30);
            panelMoveFrm1.TabIndex = 0;
            // 
            // btnToRecycle
            // 
            this.btnToRecycle.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnToRecycle.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnToRecycle.FlatAppearance.BorderSize = 0;
            this.btnToRecycle.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gainsboro;
            this.btnToRecycle.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gainsboro;
            this.btnToRecycle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnToRecycle.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.Recycle_Bin_16px;
            this.btnToRecycle.Location = new System.Drawing.Point(0, 0);
            this.btnToRecycle.Name = "btnToRecycle";
            this.btnToRecycle.Size = new System.Drawing.Size(35, 30);
            this.btnToRecycle.TabIndex = 10;
            this.toolTip1.SetToolTip(this.btnToRecycle, "放入回收站");
            this.btnToRecycle.UseVisualStyleBackColor = true;
            this.btnToRecycle.Visible = false;
            this.btnToRecycle.Click += new System.EventHandler(this.btnToRecycle_Click);
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.ForeColor = System.Drawing.Color.Gray;
            this.lblTime.Location = new System.Drawing.Point(50, 8);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(42, 15);
            this.lblTime.TabIndex = 9;
            this.lblTime.Text = "label1";
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.FlatAppearance.BorderSize = 0;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.Location = new System.Drawing.Point(626, 4);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "保 存";
            this.toolTip1.SetToolTip(this.btnAdd, "保存并关闭");
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(733, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取 消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panMain
            // 
            this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMain.Location = new System.Drawing.Point(0, 0);
            this.panMain.Name = "panMain";
            this.panMain.Size = new System.Drawing.Size(839, 425);
            this.panMain.TabIndex = 1;
            // 
            // FrmNoteOne
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(839, 455);
            this.Controls.Add(this.panMain);
            this.Controls.Add(panelMoveFrm1);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(500, 300);
            this.Name = "FrmNoteOne";
            this.Text = "添加笔记";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmNoteOne_FormClosing);
            this.Load += new System.EventHandler(this.FrmNoteOne_Load);
            this.Activated += new System.EventHandler(this.FrmNoteOne_Activated);
            this.Deactivate += new System.EventHandler(this.FrmNoteOne_Deactivate);
            panelMoveFrm1.ResumeLayout(false);
            panelMoveFrm1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Panel panMain;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnToRecycle;
    }
}
