namespace Selvetix.TreedNote.WinPc.WinUI.Account
{
    partial class FrmNotePwSet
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
            this.panOld = new System.Windows.Forms.Panel();
            this.txtOldPw = new System.Windows.Forms.TextBox();
            this.txtPw = new System.Windows.Forms.TextBox();
            this.txtPw2 = new System.Windows.Forms.TextBox();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.Label label3;
            System.Windows.Forms.Panel panNew;
            System.Windows.Forms.Panel panel1;
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            panNew = new System.Windows.Forms.Panel();
            panel1 = new System.Windows.Forms.Panel();
            this.panOld.SuspendLayout();
            panNew.SuspendLayout();
            panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panOld
            // 
            this.panOld.Controls.Add(label1);
            this.panOld.Controls.Add(this.txtOldPw);
            this.panOld.Dock = System.Windows.Forms.DockStyle.Top;
            this.panOld.Location = new System.Drawing.Point(0, 0);
            this.panOld.Name = "panOld";
            this.panOld.Size = new System.Drawing.Size(294, 36);
            this.panOld.TabIndex = 0;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(20, 15);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(44, 17);
            label1.TabIndex = 0;
            label1.Text = "原密码";
            // 
            // txtOldPw
            // 
            this.txtOldPw.Location = new System.Drawing.Point(88, 12);
            this.txtOldPw.Name = "txtOldPw";
            this.txtOldPw.PasswordChar = '*';
            this.txtOldPw.Size = new System.Drawing.Size(180, 23);
            this.txtOldPw.TabIndex = 1;
            // 
            // panNew
            // 
            panNew.Controls.Add(label2);
            panNew.Controls.Add(this.txtPw);
            panNew.Controls.Add(label3);
            panNew.Controls.Add(this.txtPw2);
            panNew.Dock = System.Windows.Forms.DockStyle.Fill;
            panNew.Location = new System.Drawing.Point(0, 36);
            panNew.Name = "panNew";
            panNew.Size = new System.Drawing.Size(294, 76);
            panNew.TabIndex = 1;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(20, 15);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(44, 17);
            label2.TabIndex = 0;
            label2.Text = "新密码";
            // 
            // txtPw
            // 
            this.txtPw.Location = new System.Drawing.Point(88, 12);
            this.txtPw.Name = "txtPw";
            this.txtPw.PasswordChar = '*';
            this.txtPw.Size = new System.Drawing.Size(180, 23);
            this.txtPw.TabIndex = 1;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(20, 48);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(56, 17);
            label3.TabIndex = 2;
            label3.Text = "确认密码";
            // 
            // txtPw2
            // 
            this.txtPw2.Location = new System.Drawing.Point(88, 45);
            this.txtPw2.Name = "txtPw2";
            this.txtPw2.PasswordChar = '*';
            this.txtPw2.Size = new System.Drawing.Size(180, 23);
            this.txtPw2.TabIndex = 3;
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            panel1.Controls.Add(this.btnConfirm);
            panel1.Controls.Add(this.btnCancel);
            panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel1.Location = new System.Drawing.Point(0, 112);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(294, 30);
            panel1.TabIndex = 2;
            // 
            // btnConfirm
            // 
            this.btnConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfirm.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnConfirm.FlatAppearance.BorderSize = 0;
            this.btnConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfirm.Location = new System.Drawing.Point(124, 4);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 0;
            this.btnConfirm.Text = "确 定";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(211, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取 消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FrmNotePwSet
            // 
            this.AcceptButton = this.btnConfirm;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(294, 142);
            this.Controls.Add(panNew);
            this.Controls.Add(this.panOld);
            this.Controls.Add(panel1);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmNotePwSet";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "设置笔记密码";
            this.Load += new System.EventHandler(this.FrmNotePwSet_Load);
            this.panOld.ResumeLayout(false);
            this.panOld.PerformLayout();
            panNew.ResumeLayout(false);
            panNew.PerformLayout();
            panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panOld;
        private System.Windows.Forms.TextBox txtOldPw;
        private System.Windows.Forms.TextBox txtPw;
        private System.Windows.Forms.TextBox txtPw2;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Button btnCancel;
    }
}
