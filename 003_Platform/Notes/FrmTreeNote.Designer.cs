namespace Selvetix.TreedNote.WinPc.WinUI.Notes
{
    partial class FrmTreeNote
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTreeNote));
            this.spList = new System.Windows.Forms.SplitContainer();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.spList)).BeginInit();
            this.spList.Panel2.SuspendLayout();
            this.spList.SuspendLayout();
            this.SuspendLayout();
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
            this.spList.Panel1MinSize = 100;
            // 
            // spList.Panel2
            // 
            this.spList.Panel2.BackColor = System.Drawing.Color.White;
            this.spList.Panel2.Controls.Add(this.btnClose);
            this.spList.Panel2MinSize = 200;
            this.spList.Size = new System.Drawing.Size(892, 471);
            this.spList.SplitterDistance = 250;
            this.spList.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Location = new System.Drawing.Point(3, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(1, 1);
            this.btnClose.TabIndex = 0;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmTreeNote
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(892, 471);
            this.Controls.Add(this.spList);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(300, 100);
            this.Name = "FrmTreeNote";
            this.Text = "FrmTreeNote";
            this.Activated += new System.EventHandler(this.FrmTreeNote_Activated);
            this.Deactivate += new System.EventHandler(this.FrmTreeNote_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmTreeNote_FormClosing);
            this.Load += new System.EventHandler(this.FrmTreeNote_Load);
            this.spList.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spList)).EndInit();
            this.spList.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer spList;
        private System.Windows.Forms.Button btnClose;
    }
}
