using System;
using System.Collections.Generic;
using System.Web;
using System.Windows.Forms;
using System.Drawing;

namespace Selvetix.TreedNote.WinPc.WinUI
{
    partial class FrmLeftNavBar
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
            System.Windows.Forms.Panel panel1 = new System.Windows.Forms.Panel();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.cmsTag = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiAddChild = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRename = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDel = new System.Windows.Forms.ToolStripMenuItem();
            this.imgListTree = new System.Windows.Forms.ImageList(this.components);
            this.cmsAdd = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiAddTag = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAddFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.tvMain = new Selvetix.TreedNote.WinPc.WinUI.Controls.SelvetixTreeView();
            panel1.SuspendLayout();
            this.cmsTag.SuspendLayout();
            this.cmsAdd.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            panel1.Controls.Add(label1);
            panel1.Controls.Add(this.btnAdd);
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(258, 30);
            panel1.TabIndex = 0;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(6, 8);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(31, 15);
            label1.TabIndex = 2;
            label1.Text = "导航";
            // 
            // btnAdd
            // 
            this.btnAdd.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAdd.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnAdd.FlatAppearance.BorderSize = 0;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.add_min;
            this.btnAdd.Location = new System.Drawing.Point(218, 0);
            this.btnAdd.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(40, 30);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // cmsTag
            // 
            this.cmsTag.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.cmsTag.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAddChild,
            this.tsmiRename,
            this.tsmiEdit,
            this.tsmiDel});
            this.cmsTag.Name = "cmsTag";
            this.cmsTag.Size = new System.Drawing.Size(143, 92);
            this.cmsTag.Opening += new System.ComponentModel.CancelEventHandler(this.cmsTag_Opening);
            // 
            // tsmiAddChild
            // 
            this.tsmiAddChild.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.add;
            this.tsmiAddChild.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiAddChild.Name = "tsmiAddChild";
            this.tsmiAddChild.Size = new System.Drawing.Size(142, 22);
            this.tsmiAddChild.Text = "添加子";
            this.tsmiAddChild.Click += new System.EventHandler(this.tsmiAddChild_Click);
            // 
            // tsmiRename
            // 
            this.tsmiRename.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiRename.Name = "tsmiRename";
            this.tsmiRename.Size = new System.Drawing.Size(142, 22);
            this.tsmiRename.Text = "重命名";
            this.tsmiRename.Click += new System.EventHandler(this.tsmiRename_Click);
            // 
            // tsmiEdit
            // 
            this.tsmiEdit.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.set;
            this.tsmiEdit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiEdit.Name = "tsmiEdit";
            this.tsmiEdit.Size = new System.Drawing.Size(142, 22);
            this.tsmiEdit.Text = "修改(或双击)";
            this.tsmiEdit.Click += new System.EventHandler(this.tsmiEdit_Click);
            // 
            // tsmiDel
            // 
            this.tsmiDel.Name = "tsmiDel";
            this.tsmiDel.Size = new System.Drawing.Size(142, 22);
            this.tsmiDel.Text = "删除";
            this.tsmiDel.Click += new System.EventHandler(this.tsmiDel_Click);
            // 
            // imgListTree
            // 
            this.imgListTree.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imgListTree.ImageSize = new System.Drawing.Size(16, 16);
            this.imgListTree.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // cmsAdd
            // 
            this.cmsAdd.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.cmsAdd.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAddTag,
            this.tsmiAddFolder});
            this.cmsAdd.Name = "cmsAdd";
            this.cmsAdd.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.cmsAdd.Size = new System.Drawing.Size(153, 70);
            // 
            // tsmiAddTag
            // 
            this.tsmiAddTag.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.tag1;
            this.tsmiAddTag.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiAddTag.Name = "tsmiAddTag";
            this.tsmiAddTag.Size = new System.Drawing.Size(152, 22);
            this.tsmiAddTag.Text = "添加标签";
            this.tsmiAddTag.Click += new System.EventHandler(this.tsmiAddTag_Click);
            // 
            // tsmiAddFolder
            // 
            this.tsmiAddFolder.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.folder_yellow;
            this.tsmiAddFolder.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsmiAddFolder.Name = "tsmiAddFolder";
            this.tsmiAddFolder.Size = new System.Drawing.Size(152, 22);
            this.tsmiAddFolder.Text = "添加文件夹";
            this.tsmiAddFolder.Click += new System.EventHandler(this.tsmiAddFolder_Click);
            // 
            // tvMain
            // 
            this.tvMain.AllowDrop = true;
            this.tvMain.BackColor = System.Drawing.Color.White;
            this.tvMain.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvMain.ContextMenuStrip = this.cmsTag;
            this.tvMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvMain.EnterColor = System.Drawing.Color.Gainsboro;
            this.tvMain.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.tvMain.FullRowSelect = true;
            this.tvMain.ImageIndex = 0;
            this.tvMain.ImageList = this.imgListTree;
            this.tvMain.Indent = 15;
            this.tvMain.ItemHeight = 25;
            this.tvMain.LabelEdit = true;
            this.tvMain.Location = new System.Drawing.Point(0, 30);
            this.tvMain.Name = "tvMain";
            this.tvMain.SelectedImageIndex = 0;
            this.tvMain.ShowLines = false;
            this.tvMain.Size = new System.Drawing.Size(258, 415);
            this.tvMain.TabIndex = 2;
            this.tvMain.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvMain_BeforeLabelEdit);
            this.tvMain.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvMain_AfterLabelEdit);
            this.tvMain.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.tvMain_AfterCollapse);
            this.tvMain.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(tvMain_AfterCollapse);
            this.tvMain.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvMain_ItemDrag);
            this.tvMain.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvMain_BeforeSelect);
            this.tvMain.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvMain_AfterSelect);
            this.tvMain.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvMain_NodeMouseClick);
            this.tvMain.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvMain_NodeMouseDoubleClick);
            this.tvMain.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvMain_DragDrop);
            this.tvMain.DragOver += new System.Windows.Forms.DragEventHandler(this.tvMain_DragOver);
            // 
            // FrmLeftNavBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(258, 445);
            this.Controls.Add(this.tvMain);
            this.Controls.Add(panel1);
            this.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FrmLeftNavBar";
            this.Text = "FrmLeftNavBar";
            this.Load += new System.EventHandler(this.FrmLeftNavBar_Load);
            this.Shown += new System.EventHandler(this.FrmLeftNavBar_Shown);
            this.Leave += new System.EventHandler(this.FrmLeftNavBar_Leave);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            this.cmsTag.ResumeLayout(false);
            this.cmsAdd.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ContextMenuStrip cmsTag;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddChild;
        private System.Windows.Forms.ToolStripMenuItem tsmiEdit;
        private System.Windows.Forms.ToolStripMenuItem tsmiDel;
        private System.Windows.Forms.ImageList imgListTree;
        private Controls.SelvetixTreeView tvMain;
        private ContextMenuStrip cmsAdd;
        private ToolStripMenuItem tsmiAddTag;
        private ToolStripMenuItem tsmiAddFolder;
        private ToolStripMenuItem tsmiRename;
    }
}
