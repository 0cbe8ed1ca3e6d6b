using Selvetix.TreedNote.WinPc.Entity;
using Selvetix.TreedNote.WinPc.Sys;
using Selvetix.TreedNote.WinPc.WinUI.Properties;
using System;
using System.Windows.Forms;

namespace Selvetix.TreedNote.WinPc.WinUI.Notes
{
    /// <summary>
    /// 文件夹选择窗口
    /// </summary>
    public partial class FrmFolderSelect : Form
    {
        /// <summary>
        /// Replaced by the constructor argument. An id that matches no node falls back to the root
        /// node.
        /// </summary>
        private string mStartNoteId = Note.NOTE_ROOT_ID;
        private Note selectNote;

        public FrmFolderSelect(string startNoteId)
        {
            InitializeComponent();
            mStartNoteId = startNoteId;
        }

        private void FrmFolderSelect_Load(object sender, EventArgs e)
        {
            // The order matters: index 0 is the root icon and index 1 the folder icon, matching
            // the ImageIndex values set in BindTree and BindChild.
            imgListTree.Images.Add(Resources.home);
            imgListTree.Images.Add(Resources.folder_yellow);
            BindTree();
        }

        /// <summary>
        /// 绑定文件夹树，根目录在最上
        /// </summary>
        private void BindTree()
        {
            tvMain.Nodes.Clear();
            tvMain.SuspendLayout();
            Note root = NoteSys.GetFolderCache();
            TreeNode rootNode = new TreeNode(NoteHelper.ROOT_NAME);
            // Every node's Tag must hold a Note, because FindNode and btnConfirm_Click cast it
            // without checking.
            rootNode.Tag = root;
            rootNode.ImageIndex = rootNode.SelectedImageIndex = 0;
            tvMain.Nodes.Add(rootNode);
            BindChild(rootNode, root);
            rootNode.Expand();
            tvMain.ResumeLayout(true);

            // The search runs only after the whole tree is built, so nested folders can be found.
            TreeNode startNode = FindNode(rootNode, mStartNoteId);
            if (startNode == null)
            {
                startNode = rootNode;
            }
            tvMain.SelectedNode = startNode;
            startNode.EnsureVisible();
        }

        /// <summary>
        /// 绑定子文件夹
        /// </summary>
        private void BindChild(TreeNode node, Note folder)
        {
            // This recurses once per nesting level, so call depth equals the deepest folder path.
            foreach (Note n in folder.GetChilds())
            {
                TreeNode child = new TreeNode(n.Title);
                child.Tag = n;
                child.ImageIndex = child.SelectedImageIndex = 1;
                node.Nodes.Add(child);
                BindChild(child, n);
            }
        }

        /// <summary>
        /// 查找指定文件夹的节点
        /// </summary>
        private TreeNode FindNode(TreeNode node, string noteId)
        {
            if (((Note)node.Tag).NoteId == noteId)
            {
                return node;
            }
            foreach (TreeNode n in node.Nodes)
            {
                TreeNode result = FindNode(n, noteId);
                if (result != null)
                {
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// Null until the dialog closes through btnConfirm_Click; read it only after ShowDialog
        /// returns OK.
        /// </summary>
        public Note SelectedNote { get { return selectNote; } }

        /// <summary>
        /// 确 定
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // With no node selected, the dialog stays open and SelectedNote stays null.
            if (tvMain.SelectedNode == null)
            {
                return;
            }
            selectNote = (Note)tvMain.SelectedNode.Tag;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void tvMain_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only a left-button double-click confirms; other buttons do nothing.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            btnConfirm_Click(sender, EventArgs.Empty);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
