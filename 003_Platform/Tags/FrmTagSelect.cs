/*
 * A modal dialog for choosing tags from the cached tag tree. The list given to the constructor is
 * both the starting set of checked tags and the result. Confirm clears that same list and refills
 * it with the checked nodes of tag type, and SelectedTags returns it. Folder nodes (Class type)
 * are shown in gray and cannot be checked. While the form lives it listens to TagSys.TagHandled,
 * saving the current checks into the list and rebuilding the tree on each change. The form size is
 * restored from ConfigCenter on load and saved back on closing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Selvetix.TreedNote.WinPc.WinUI.Comm;
using Selvetix.TreedNote.WinPc.Entity;
using Selvetix.TreedNote.WinPc.WinUI.Properties;
using Selvetix.TreedNote.WinPc.Sys;
using System.Drawing;

namespace Selvetix.TreedNote.WinPc.WinUI.Tags
{
    /// <summary>
    /// 标签选择窗口
    /// </summary>
    public partial class FrmTagSelect : Form
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmTagSelect(IList<Selvetix.TreedNote.WinPc.Entity.Tag> tagList)
        {
            InitializeComponent();
            // A null argument becomes an empty list so that Contains, Clear and Add below always
            // have a list to work on.
            mTagLs = tagList == null ? new List<Tag>() : tagList;
            this.Disposed += FrmTagSelect_Disposed;
            // The handler on this static event is removed in FrmTagSelect_Disposed, so a disposed
            // form stops receiving tag changes.
            TagSys.TagHandled += TagSys_TagAfterDo;
        }
        private void FrmTagSelect_Disposed(object sender, EventArgs e)
        {
            TagSys.TagHandled -= TagSys_TagAfterDo;
            this.Disposed -= FrmTagSelect_Disposed;
        }
        /// <summary>
        /// 所选标签
        /// </summary>
        private IList<Selvetix.TreedNote.WinPc.Entity.Tag> mTagLs;

        private void FrmTagSelect_Load(object sender, EventArgs e)
        {
            this.Size = ConfigCenter.TagSelectFormSize;
            // The order of the images matters: index 0 is the folder image and index 1 the tag
            // image, matching the indexes chosen in GetNode.
            imgListTree.Images.Add(Resources.folder_line);
            imgListTree.Images.Add(Resources.tag1);
            BindTree();
        }

        private void FrmTagSelect_FormClosing(object sender, FormClosingEventArgs e)
        {
            ConfigCenter.TagSelectFormSize = this.Size;
        }
        /// <summary>
        /// 绑定树
        /// </summary>
        private void BindTree()
        {
            tvMain.Nodes.Clear();
            tvMain.SuspendLayout();
            // The cached tag with id "0" acts as the root, and its children become the top-level
            // nodes; every level is expanded as it is built.
            foreach (var t in TagSys.GetByTagIdFromCache("0").GetChilds())
            {
                TreeNode node = GetNode(t);
                if (node != null)
                {
                    tvMain.Nodes.Add(node);
                    BindTagChild(node, t);
                    node.Expand();
                }
            }
            tvMain.ResumeLayout(true);
        }
        /// <summary>
        /// 绑定子树
        /// </summary>
        private void BindTagChild(TreeNode node, Tag tag)
        {
            foreach (var t in tag.GetChilds())
            {
                TreeNode n = GetNode(t);
                if (n != null)
                {
                    node.Nodes.Add(n);
                    BindTagChild(n, t);
                    n.Expand();
                }
            }
        }
        /// <summary>
        /// 获取节点
        /// </summary>
        private TreeNode GetNode(Tag t)
        {
            if (t == null)
                return null;
            TreeNode n = new TreeNode(t.Name);
            n.Tag = t;
            n.ImageIndex = n.SelectedImageIndex = ((t.TagType == emTagType.Class)) ? 0 : 1;
            if (t.TagType == emTagType.Class)
            {
                n.ForeColor = Color.Gray;
            }
            // A node starts checked when mTagLs.Contains finds its tag, which is how checks
            // survive a rebuild.
            if (mTagLs.Contains(t))
            {
                n.Checked = true;
            }
            return n;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
            DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// 确 认
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // Clearing first leaves the list holding exactly the checked tag-type nodes, collected
            // depth-first in tree order.
            mTagLs.Clear();
            BuildCheckTags(tvMain.Nodes);
            DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
        public IList<Selvetix.TreedNote.WinPc.Entity.Tag> SelectedTags
        {
            get
            {
                return mTagLs;
            }
        }
        /// <summary>
        /// 建立所选择的标签
        /// </summary>
        private void BuildCheckTags(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                if (n.Checked)
                {
                    Tag t = (Tag)n.Tag;
                    if (t.TagType == emTagType.Tag)
                    {
                        mTagLs.Add(t);
                    }
                }
                // The recursion runs whether or not the parent is checked, so checked children
                // under unchecked folders are still collected.
                BuildCheckTags(n.Nodes);
            }
        }
        /// <summary>
        /// 添加标签
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // A selected folder becomes the parent passed to FrmTagEdit; a selected tag, or no
            // selection, passes null.
            Tag t = tvMain.SelectedNode == null ? null : (Tag)tvMain.SelectedNode.Tag;
            if (t != null && t.TagType == emTagType.Tag)
                t = null;
            new FrmTagEdit(t, false).ShowDialog(this);
        }
        /// <summary>
        /// 委托对象
        /// </summary>
        public delegate void BindTreeDelegate();
        /// <summary>
        /// 绑定树
        /// </summary>
        private void TagSys_TagAfterDo(TagHandleArgs arg)
        {
            // The checks are saved into mTagLs before the rebuild so that GetNode can restore them
            // on the new nodes.
            mTagLs.Clear();
            BuildCheckTags(tvMain.Nodes);
            ReBindTree();
        }
        private void ReBindTree()
        {
            // When the event arrives off the UI thread, Invoke runs BindTree on the UI thread and
            // waits for it to finish.
            if (this.InvokeRequired)
            {
                BindTreeDelegate bindDelegate = new BindTreeDelegate(BindTree);
                this.Invoke(bindDelegate);
                return;
            }
            BindTree();
        }

        private void tvMain_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // A check on a folder is cancelled and a message is shown, so only tags can be
            // checked.
            if (((Tag)e.Node.Tag).TagType == emTagType.Class)
            {
                e.Cancel = true;
                Tool.DisFrmMsg("不能选择文件夹", this);
            }
        }
    }
}
