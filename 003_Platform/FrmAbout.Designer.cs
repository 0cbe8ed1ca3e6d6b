namespace Selvetix.TreedNote.WinPc.WinUI
{
    partial class FrmAbout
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
            this.lblVer = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            System.Windows.Forms.PictureBox picLogo;
            System.Windows.Forms.Label lblName;
            System.Windows.Forms.Panel panel1;
            picLogo = new System.Windows.Forms.PictureBox();
            lblName = new System.Windows.Forms.Label();
            panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(picLogo)).BeginInit();
            panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // picLogo
            // 
            picLogo.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.logo;
            picLogo.Location = new System.Drawing.Point(24, 24);
            picLogo.Name = "picLogo";
            picLogo.Size = new System.Drawing.Size(32, 32);
            picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            picLogo.TabIndex = 0;
            picLogo.TabStop = false;
            // 
            // lblName
            // 
            lblName.AutoSize = true;
            lblName.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F);
            lblName.Location = new System.Drawing.Point(68, 22);
            lblName.Name = "lblName";
            lblName.Size = new System.Drawing.Size(74, 21);
            lblName.TabIndex = 1;
            lblName.Text = "小筑笔记";
            // 
            // lblVer
            // 
            this.lblVer.AutoSize = true;
            this.lblVer.ForeColor = System.Drawing.Color.DimGray;
            this.lblVer.Location = new System.Drawing.Point(70, 50);
            this.lblVer.Name = "lblVer";
            this.lblVer.Size = new System.Drawing.Size(32, 17);
            this.lblVer.TabIndex = 2;
            this.lblVer.Text = "版本";
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            panel1.Controls.Add(this.btnClose);
            panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel1.Location = new System.Drawing.Point(0, 90);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(280, 30);
            panel1.TabIndex = 3;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Location = new System.Drawing.Point(197, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "确 定";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // FrmAbout
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(280, 120);
            this.Controls.Add(picLogo);
            this.Controls.Add(lblName);
            this.Controls.Add(this.lblVer);
            this.Controls.Add(panel1);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAbout";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "关于小筑笔记";
            this.Load += new System.EventHandler(this.FrmAbout_Load);
            ((System.ComponentModel.ISupportInitialize)(picLogo)).EndInit();
            panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblVer;
        private System.Windows.Forms.Button btnClose;
    }
}
