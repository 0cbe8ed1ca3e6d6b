/*
 * Shows a navigation tree of fixed entries, the tag hierarchy and the folder hierarchy, and turns
 * clicks, menu commands, in-place renames and drag-drops on it into calls on Sys.TagSys and
 * Sys.NoteSys. The tree is first built half a second after the form is shown. It is then rebuilt
 * from the caches whenever tag, note or sync events arrive, and each rebuild restores the
 * selection, the scroll position and each node's expanded state. Expanded states live in a
 * name/value collection keyed by node ID, loaded from and written back to
 * ConfigCenter.NavBarTreeStatus. Leaf selections reach the host through NodeSelected, and
 * GetSelectedParam turns the current selection into a note-list query.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace Selvetix.TreedNote.WinPc.WinUI
{
    public partial class FrmLeftNavBar : Form
    {
        /// <summary>
        /// True while BindTree rebuilds; Expand calls during a rebuild raise AfterExpand, and this
        /// flag stops SaveTagTreeStatus from saving the half-built tree.
        /// </summary>
        private bool mInBinding = false;
        /// <summary>
        /// Tag of the node scrolled to the top before the last rebuild; GetNode compares each new
        /// node's class with it to find the node to scroll back to.
        /// </summary>
        private NavNodeClass topNodeClass = null;
        /// <summary>
        /// New node whose class matched topNodeClass during the rebuild; BindTree assigns it to
        /// tvMain.TopNode once all nodes exist.
        /// </summary>
        private TreeNode topNode = null;
        /// <summary>
        /// Expanded state per node, keyed by the NavNodeClass ID with values "True" or "False" from
        /// bool.ToString; a missing key means no saved state.
        /// </summary>
        private System.Collections.Specialized.NameValueCollection _tvStatusTemp;
        /// <summary>
        /// One-shot timer that delays the first BindTree until 500 ms after Shown; its Tick handler
        /// disposes it and sets the field to null.
        /// </summary>
        private System.Windows.Forms.Timer tmStartOneSync = new 
            System.Windows.Forms.Timer();
        /// <summary>
        /// Restarted on every SetTag note event, so a burst of such events causes a single rebuild
        /// two seconds after the last one.
        /// </summary>
        private System.Windows.Forms.Timer tmReBindTree = new System.Windows.Forms.Timer();
        /// <summary>
        /// Set only by the Rename menu item and consumed by the next BeforeLabelEdit, so label
        /// edits started by clicking a selected label are cancelled.
        /// </summary>
        private bool _canEdit = false;
        /// <summary>
        /// Whether the latest NodeMouseClick was a right click; BeforeSelect lets a programmatic
        /// selection through only then, and AfterSelect stays silent for it.
        /// </summary>
        private bool isRightClick = false;

        /// <summary>
        /// Raised with the tree's TreeViewEventArgs when a node other than a Class tag is selected
        /// and the last click was not a right click; the host can then call GetSelectedParam.
        /// </summary>
        public event System.EventHandler NodeSelected;

        public FrmLeftNavBar()
        {
            InitializeComponent();
        }

        #region 控件事件

        private void FrmLeftNavBar_Load(object sender, EventArgs e)
        {
            this.Disposed += FrmLeftNavBar_Disposed;

            // These events are reached through the type names, so they are static and would keep
            // this form referenced until the Disposed handler removes them.
            Sys.TagSys.TagHandled += TagSys_TagAfterDo;
            Sys.NoteSys.NoteHandled += NoteSys_NoteHandled;
            Sys.SyncDataSys.SyncDataCompleted += SyncDataSys_SyncDataCompleted;

            // GetNode picks these images by position (0 folder, 1 Class tag, 2 tag, 3 root folder,
            // 4 Often, 5 Lately, 6 tag root), so the order of these Add calls must not change.
            this.imgListTree.Images.Add(global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.folder_yellow);// 0
            this.imgListTree.Images.Add(global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.folder_line);  // 1
            this.imgListTree.Images.Add(global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.tag1); // 2
            this.imgListTree.Images.Add(global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.home); // 3
            this.imgListTree.Images.Add(global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.star); // 4
            this.imgListTree.Images.Add(global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.editBlue);// 5
            this.imgListTree.Images.Add(global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.tag); // 6

            // Saved expanded states are read here, before the first BindTree that the Shown timer
            // triggers.
            _tvStatusTemp = Comm.ConfigCenter.NavBarTreeStatus;

            // 初始化重新绑定定时器
            tmReBindTree.Interval = 1000 * 2;// 2 秒
            tmReBindTree.Tag = "reBindTree";
            // Only started by SetTag note events; ToReBindTree stops it again so each start gives
            // one rebuild.
            tmReBindTree.Tick += new EventHandler(ToReBindTree);
        }

        private void FrmLeftNavBar_Shown(object sender, EventArgs e)
        {
            // Delays the first build by 500 ms; calling Stop before Start restarts the countdown
            // if the timer was already running.
            tmStartOneSync.Interval = 500;
            tmStartOneSync.Tag = "start";
            tmStartOneSync.Tick += new System.EventHandler(this.tmStartOneSync_Tick);
            tmStartOneSync.Stop();
            tmStartOneSync.Start();
        }

        private void tmStartOneSync_Tick(object sender, EventArgs e)
        {
            // Fires once: the timer is stopped, disposed and dropped before the tree is built.
            tmStartOneSync.Stop();
            tmStartOneSync.Dispose();
            tmStartOneSync = null;
            BindTree();
        }

        private void FrmLeftNavBar_Leave(object sender, EventArgs e)
        {
            // Clearing the selection when focus leaves the form makes GetSelectedParam return null
            // until a node is picked again.
            SelectedNodeClass = null;
        }

        private void FrmLeftNavBar_Disposed(object sender, EventArgs e)
        {
            // Detaches the static event handlers attached in Load so the Sys classes no longer
            // call into this disposed form.
            Sys.TagSys.TagHandled -= TagSys_TagAfterDo;
            Sys.NoteSys.NoteHandled -= NoteSys_NoteHandled;
            Sys.SyncDataSys.SyncDataCompleted -= SyncDataSys_SyncDataCompleted;

            this.Disposed -= FrmLeftNavBar_Disposed;
        }

        /// <summary>
        /// 获取选中的导航器参数
        /// </summary>
        /// <returns></returns>
        public WinUI.Notes.NoteListParam GetSelectedParam()
        {
            NavNodeClass navClass = SelectedNodeClass;
            if (navClass == null)
            {
                return null;
            }
            // ListType is the node's list type and ListFactor its ID; for example, a folder node
            // yields Folder plus that folder's NoteId.
            WinUI.Notes.NoteListParam param = new WinUI.Notes.NoteListParam();
            param.ListType = navClass.mNodeType;
            param.ListFactor = (navClass.ID);
            return param;
        }

        #endregion

        #region 成员方法

        /// <summary>
        /// 获取或设置导航栏选中
        /// </summary>
        private NavNodeClass SelectedNodeClass
        {
            get
            {
                if (tvMain.SelectedNode != null)
                {
                    // Every node built by GetNode stores its NavNodeClass in Tag, which this cast
                    // relies on.
                    return (NavNodeClass)tvMain.SelectedNode.Tag;
                }
                return null;
            }
            set
            {
                if(value == null)
                {
                    tvMain.SelectedNode = null;
                    return;
                }
                // The roots are searched in order and the first node whose class has the same ID
                // is selected; if none matches, the selection is left as it is.
                foreach (TreeNode node in tvMain.Nodes)
                {
                    if (SetSelectNode(value, node))
                    {
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// 迭代查询选中结点并选中
        /// </summary>
        /// <param name="t"></param>
        /// <param name="n"></param>
        /// <returns></returns>
        private bool SetSelectNode(NavNodeClass t, TreeNode n)
        {
            // Depth-first search that checks n, then each child subtree, returning true at the
            // first match so callers stop. Matching uses the ID alone, so the node type is not
            // compared. A null target counts as found without selecting anything.
            if (t == null)
            {
                return true;
            }
            if (((NavNodeClass)n.Tag).ID == t.ID)
            {
                tvMain.SelectedNode = n;
                return true;
            }
            foreach (TreeNode node in n.Nodes)
            {
                if (SetSelectNode(t, node))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 绑定导航器
        /// </summary>
        private void BindTree()
        {
            mInBinding = true;
            
            // The selection and top node are captured before Nodes.Clear because clearing removes
            // the nodes they point to.
            NavNodeClass selectedNodeclass = SelectedNodeClass;
            if (tvMain.TopNode != null)
            {
                topNodeClass = (NavNodeClass)tvMain.TopNode.Tag;
            }
            this.tvMain.Nodes.Clear();

            tvMain.SuspendLayout();
            // The three fixed roots go in first and so take indices 0 to 2, which BuildTreeStatus
            // skips; the tag root follows at index 3, then the top-level folders.
            Entity.Note rootNote = new Entity.Note();
            rootNote.Title = WinUI.Notes.NoteHelper.ROOT_NAME;
            rootNote.NoteId = Entity.Note.NOTE_ROOT_ID;
            tvMain.Nodes.Add(GetNode(
                new NavNodeClass(WinUI.Notes.emNoteListType.Folder,
                    rootNote, null)));

            tvMain.Nodes.Add(GetNode(
                new NavNodeClass(WinUI.Notes.emNoteListType.Often,
                    null, null)));

            tvMain.Nodes.Add(GetNode(
                new NavNodeClass(WinUI.Notes.emNoteListType.Lately,
                    null, null)));

            this.BindTag();
            this.BindFolder();
            tvMain.ResumeLayout(true);
            // Restoring by ID works because each rebuilt NavNodeClass carries the same ID as the
            // one captured before clearing.
            SelectedNodeClass = selectedNodeclass;
            tvMain.TopNode = topNode;
            // Cleared last so that expand events raised while building did not trigger saves.
            mInBinding = false;
        }

        private void BindTag()
        {
            // Name and TagType are set on the cached root object itself. Marking it as a Class
            // makes a left click toggle it and keeps it from raising NodeSelected, like other
            // Class tags.
            Entity.Tag root = Sys.TagSys.GetByTagIdFromCache(Entity.Tag.TAG_ROOT_ID);
            root.Name = "标签";
            root.TagType = Entity.emTagType.Class;
            TreeNode node = GetNode(new NavNodeClass(WinUI.Notes.emNoteListType.Tag, null, root));
            tvMain.Nodes.Add(node);
            foreach (Entity.Tag tag in root.GetChilds())
            {
                TreeNode childNode = GetNode(new NavNodeClass(WinUI.Notes.emNoteListType.Tag, null, tag));
                if (childNode == null)
                {
                    continue;
                }
                node.Nodes.Add(childNode);
                // Children are bound before the expand decision so that Expand acts on a complete
                // subtree.
                BindTagChild(childNode, tag);
                // First-level tags with no saved state are expanded. A saved value that
                // bool.TryParse rejects leaves isExp false, so that node stays collapsed.
                if (_tvStatusTemp[tag.TagId] == null)
                {
                    childNode.Expand();
                }
                else
                {
                    bool isExp = false;
                    bool.TryParse(_tvStatusTemp[tag.TagId], out isExp);
                    if (isExp)
                    {
                        childNode.Expand();
                    }
                }
            }

            // The tag root follows the same default: expanded unless a saved value says otherwise.
            if (_tvStatusTemp[root.TagId] == null)
            {
                node.Expand();
            }
            else
            {
                bool isExp = false;
                bool.TryParse(_tvStatusTemp[root.TagId], out isExp);
                if (isExp)
                {
                    node.Expand();
                }
            }
        }

        private void BindTagChild(TreeNode node, Entity.Tag tag)
        {
            // Unlike first-level tags, nested tags with no saved state stay collapsed; only a
            // saved "True" expands them.
            foreach (Entity.Tag child in tag.GetChilds())
            {
                TreeNode childNode = GetNode(new NavNodeClass(WinUI.Notes.emNoteListType.Tag, null, child));
                if (childNode == null)
                {
                    continue;
                }
                node.Nodes.Add(childNode);
                BindTagChild(childNode, child);
                if (_tvStatusTemp[child.TagId] != null)
                {
                    bool isExp = false;
                    bool.TryParse(_tvStatusTemp[child.TagId], out isExp);
                    if (isExp)
                    {
                        childNode.Expand();
                    }
                }
            }
        }

        private void BindFolder()
        {
            // Top-level folders are added as roots of the tree, beside the fixed root-folder node
            // rather than beneath it, and like first-level tags they expand by default.
            foreach (Entity.Note folder in Sys.NoteSys.GetFolderCache().GetChilds())
            {
                TreeNode node = GetNode(new NavNodeClass(WinUI.Notes.emNoteListType.Folder, folder, null));
                if (node == null)
                {
                    continue;
                }
                tvMain.Nodes.Add(node);
                BindFolderChild(node, folder);
                if (_tvStatusTemp[folder.NoteId] == null)
                {
                    node.Expand();
                }
                else
                {
                    bool isExp = false;
                    bool.TryParse(_tvStatusTemp[folder.NoteId], out isExp);
                    if (isExp)
                    {
                        node.Expand();
                    }
                }
            }
        }

        private void BindFolderChild(TreeNode node, Entity.Note note)
        {
            // Nested folders expand only when their saved state is "True".
            foreach (Entity.Note child in note.GetChilds())
            {
                TreeNode childNode = GetNode(new NavNodeClass(WinUI.Notes.emNoteListType.Folder, child, null));
                if (childNode == null)
                {
                    continue;
                }
                node.Nodes.Add(childNode);
                BindFolderChild(childNode, child);
                if (_tvStatusTemp[child.NoteId] != null)
                {
                    bool isExp = false;
                    bool.TryParse(_tvStatusTemp[child.NoteId], out isExp);
                    if (isExp)
                    {
                        childNode.Expand();
                    }
                }
            }
        }

        /// <summary>
        /// 返回返回树结点
        /// </summary>
        /// <param name="t">导航器树结点</param>
        /// <returns></returns>
        private TreeNode GetNode(NavNodeClass t)
        {
            if (t == null)
            {
                return null;
            }

            string name = t.Name;
            TreeNode node = new TreeNode();
            
            // Equality is decided by NavNodeClass.Equals; the matching new node becomes the top
            // node to restore after a rebuild.
            if (t.Equals(topNodeClass))
            {
                topNode = node;
            }
            node.Tag = t;
            switch (t.mNodeType)
            {
                case WinUI.Notes.emNoteListType.Folder:
                    // Ordinary folders show their ChildSum after the name, so a folder "Work" with
                    // ChildSum 4 reads "Work 4"; the root folder shows only its name, with image
                    // 3.
                    node.ImageIndex = node.SelectedImageIndex = t.ID == Entity.Note.NOTE_ROOT_ID ? 3 : 0;
                    if (t.ID != Entity.Note.NOTE_ROOT_ID)
                    {
                        name += " " + t.mNote.ChildSum.ToString();
                    }
                    break;
                case WinUI.Notes.emNoteListType.Tag:
                    if (t.mTag.TagId == Entity.Tag.TAG_ROOT_ID)
                    {
                        node.ImageIndex = node.SelectedImageIndex = 6;
                    }
                    else
                    {
                        // Only tags of type Tag show their NoteSum, such as "Books 12", and use
                        // image 2; Class tags show the bare name with image 1.
                        if (t.mTag.TagType == Entity.emTagType.Tag)
                        {
                            name += " " + t.mTag.NoteSum.ToString();
                        }
                        node.ImageIndex = node.SelectedImageIndex =
                            t.mTag.TagType == Entity.emTagType.Class ? 1 : 2;
                    }
                    break;
                // The fixed entries keep their Name unchanged and use images 5 and 4.
                case WinUI.Notes.emNoteListType.Lately:
                    node.ImageIndex = node.SelectedImageIndex = 5;
                    break;
                case WinUI.Notes.emNoteListType.Often:
                    node.ImageIndex = node.SelectedImageIndex = 4;
                    break;
            }

            // Because the displayed text may carry a count, rename resets the text to Name before
            // editing, and name checks use NavNodeClass.Name rather than node text.
            node.Text = name;

            return node;
        }

        private void BuildTreeStatus()
        {
            // Rewrites the whole collection from the current tree. Roots at indices 0 to 2 (root
            // folder, Often, Lately) are skipped, so their state is never saved; the tag root, the
            // top-level folders and all their descendants are recorded.
            _tvStatusTemp.Clear();

            foreach (TreeNode node in tvMain.Nodes)
            {
                if (node.Index >= 3)
                {
                    _tvStatusTemp.Add(((NavNodeClass)node.Tag).ID, node.IsExpanded.ToString());
                    BuildTreeStatus(node);
                }
            }
        }

        private void BuildTreeStatus(TreeNode t)
        {
            foreach (TreeNode node in t.Nodes)
            {
                // NameValueCollection.Add on an existing key joins the values with a comma, which
                // bool.TryParse then rejects, so the collection is cleared first; an ID repeated
                // within one tree still binds collapsed.
                _tvStatusTemp.Add(((NavNodeClass)node.Tag).ID, node.IsExpanded.ToString());
                BuildTreeStatus(node);
            }
        }

        #endregion

        #region 菜单控件事件

        /// <summary>
        /// ContextMenuStrip记事本
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmsTag_Opening(object sender, CancelEventArgs e)
        {
            NavNodeClass node = SelectedNodeClass;
            // With nothing selected, the menu opens with whatever visibility was set last time.
            if (node == null)
            {
                return;
            }
            // Often and Lately get no menu at all.
            if (node.mNodeType == WinUI.Notes.emNoteListType.Lately
                 || node.mNodeType == WinUI.Notes.emNoteListType.Often)
            {
                e.Cancel = true;
                return;
            }
            // All four items are hidden for the root folder and the tag root and shown for other
            // nodes.
            tsmiDel.Visible = tsmiEdit.Visible = tsmiRename.Visible =
                 tsmiAddChild.Visible =
                 !(node.mNodeType == WinUI.Notes.emNoteListType.Folder &&
                 node.ID == Entity.Note.NOTE_ROOT_ID)
                 && !(node.mNodeType == WinUI.Notes.emNoteListType.Tag && node.ID == Entity.Tag.TAG_ROOT_ID);

            // This replaces the AddChild value set above: it is shown for every folder, the root
            // folder included, and for Class tags, the tag root included, and hidden for leaf
            // tags.
            tsmiAddChild.Visible = (node.mNodeType == WinUI.Notes.emNoteListType.Folder ||
                (node.mNodeType == WinUI.Notes.emNoteListType.Tag &&
                node.mTag.TagType == Entity.emTagType.Class));
        }

        /// <summary>
        /// 新建菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Opens the add menu just below the button and 50 pixels to its left, in button
            // coordinates.
            cmsAdd.Show(btnAdd, -50, 25);
        }

        /// <summary>
        /// 增加标签
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiAddTag_Click(object sender, EventArgs e)
        {
            // Follows the call shape of tsmiAddChild_Click, which passes the selected tag with
            // isEdit false; here a new tag carrying only the root tag ID is passed so the dialog
            // works from the root.
            Entity.Tag t = new WinPc.Entity.Tag();
            t.TagId = Entity.Tag.TAG_ROOT_ID;
            AddEditTag(t, false);
        }

        /// <summary>
        /// 增加文件夹
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiAddFolder_Click(object sender, EventArgs e)
        {
            // Likewise a new note carrying only the root note ID is passed, in add mode.
            Entity.Note t = new WinPc.Entity.Note();
            t.NoteId = Entity.Note.NOTE_ROOT_ID;
            AddEditFolder(t, false);
        }

        /// <summary>
        /// 新建菜单栏添加子目录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiAddChild_Click(object sender, EventArgs e)
        {
            if (SelectedNodeClass == null)
            {
                return;
            }
            // With isEdit false, the selected folder or tag goes to the dialog in add mode; the
            // menu shows this item only for folders and Class tags.
            if (SelectedNodeClass.mNodeType == WinUI.Notes.emNoteListType.Folder)
            {
                AddEditFolder(SelectedNodeClass.mNote, false);
            }
            else
            {
                AddEditTag(SelectedNodeClass.mTag, false);
            }
        }

        /// <summary>
        /// 选中菜单栏修改目录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiEdit_Click(object sender, EventArgs e)
        {
            if (SelectedNodeClass == null)
            {
                return;
            }
            // Same dispatch as tsmiAddChild_Click but with isEdit true, so the selected folder or
            // tag itself is edited.
            if (SelectedNodeClass.mNodeType == WinUI.Notes.emNoteListType.Folder)
            {
                AddEditFolder(SelectedNodeClass.mNote, true);
            }
            else
            {
                AddEditTag(SelectedNodeClass.mTag, true);
            }
        }

        /// <summary>
        /// 重命名目录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiRename_Click(object sender, EventArgs e)
        {
            if (SelectedNodeClass == null)
            {
                return;
            }

            // Arms the one-shot permission that tvMain_BeforeLabelEdit consumes; without it
            // BeginEdit would be cancelled.
            _canEdit = true;

            //结点文字含数目，编辑时只显示名称
            tvMain.SelectedNode.Text = SelectedNodeClass.Name;
            tvMain.SelectedNode.BeginEdit();
        }
        
        /// <summary>
        /// 删除目录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiDel_Click(object sender, EventArgs e)
        {
            // Refreshing the tree is left to the TagHandled and NoteHandled handlers; this method
            // does not rebuild it.
            NavNodeClass node = SelectedNodeClass;
            if (node == null)
            {
                return;
            }

            // A tag is deleted together with its child tags; any other node here is a folder,
            // which goes to the recycle bin with its children. Cancel in either confirmation stops
            // the action.
            if (node.mNodeType == WinUI.Notes.emNoteListType.Tag)
            {
                if (Comm.MessageBoxMy.MsgBoxMy(FindForm(),
                   "确定删除标签:" + node.Name + " 及其所有子标签？" + 
                   Environment.NewLine + Environment.NewLine + "将彻底删除，不能还原！",
                   "提示",
                    Comm.MessageBoxMy.emMsgIcon.Question, true) == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }
                Sys.TagSys ts = new WinPc.Sys.TagSys();
                if (ts.DelCoverChilds(node.mTag))
                {
                    Msg("标签删除");
                }
                else
                {
                    Msg("保存失败");
                }
            }
            else
            {
                if (Comm.MessageBoxMy.MsgBoxMy(FindForm(),
                "确定将文件夹:" + node.Name + " 放入回收站？",
                "提示",
                 Comm.MessageBoxMy.emMsgIcon.Question, true) == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }
                Sys.NoteSys ns = new WinPc.Sys.NoteSys();
                if (ns.ToRecycleIncludeChild(node.mNote))
                {
                    this.Msg("放入回收站");
                }
                else
                {
                    this.Msg("保存失败");
                }
            }
        }

        #endregion

        #region 其他TreeView事件

        private void tvMain_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only left double clicks on non-fixed nodes open the edit dialog.
            if (e.Button != MouseButtons.Left || IsFixedNode((NavNodeClass)e.Node.Tag))
            {
                return;
            }
            tsmiEdit_Click(sender,EventArgs.Empty);
        }

        /// <summary>
        /// 最近、常用.星标与根结点：不可编辑，不可拖动
        /// </summary>
        private static bool IsFixedNode(NavNodeClass nc)
        {
            // The ID is compared with both root IDs whatever the node type.
            return nc.mNodeType == Notes.emNoteListType.Lately ||
                nc.mNodeType == Notes.emNoteListType.Often ||
                nc.ID == Entity.Note.NOTE_ROOT_ID || nc.ID == Entity.Tag.TAG_ROOT_ID;
        }

        /// <summary>
        /// 打开 添加/修改标签窗体
        /// </summary>
        /// <param name="t"></param>
        /// <param name="isEdit"></param>
        private void AddEditTag(Entity.Tag t, bool isEdit)
        {
            // The dialog is modal and owned by the top-level form; only OK shows the success
            // message, and tree changes arrive through the data events.
            WinPc.WinUI.Tags.FrmTagEdit frm = new WinPc.WinUI.Tags.FrmTagEdit(t, isEdit);
            if (frm.ShowDialog(this.FindForm()) == DialogResult.OK)
            {
                Msg((isEdit ? "修改" : "添加") + "标签成功");
            }
        }

        /// <summary>
        /// 打开 添加/修改目录窗体
        /// </summary>
        /// <param name="t"></param>
        /// <param name="isEdit"></param>
        private void AddEditFolder(Entity.Note t, bool isEdit)
        {
            WinPc.WinUI.Notes.FrmFolderEdit frm = new WinPc.WinUI.Notes.FrmFolderEdit(t, isEdit);
            if (frm.ShowDialog(this.FindForm()) == DialogResult.OK)
            {
                Msg((isEdit ? "修改" : "新建") + "文件夹成功");
            }
        }

        private void tvMain_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Lets exactly one label edit through after tsmiRename_Click sets _canEdit; every
            // other attempt, such as clicking an already selected label, is cancelled.
            if (_canEdit)
                _canEdit = false;
            else
                e.CancelEdit = true;
        }

        private void tvMain_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            NavNodeClass t = (NavNodeClass)e.Node.Tag;

            // oldName is taken before any change so that a failed tag rename can restore it.
            string oldName = t.Name;

            // Label is null when the edit ends without a change; a blank or unchanged name after
            // Trim is ignored as well.
            if (e.Label == null)
                return;

            string NewName = e.Label.Trim();

            if (NewName == string.Empty || t.Name == NewName)
                return;

            if (t.Name == NewName)
            {
                return;
            }

            // Folder titles are set on the note and saved through SetFolderTitleAndParent; its
            // result is not checked here.
            if (t.mNodeType == WinUI.Notes.emNoteListType.Folder)
            {
                t.mNote.Title = NewName;
                Sys.NoteSys ns = new Sys.NoteSys();
                ns.SetFolderTitleAndParent(t.mNote);
            }
            else
            {
                t.mTag.Name = NewName;
                Sys.TagSys ts = new Sys.TagSys();
                // A result of -2 means a tag with that name already exists at the same level, and
                // 1 means success; for -2 and for any code other than 1, the name and the node
                // text go back to oldName.
                switch (ts.Rename(t.mTag, oldName))
                {
                    case -2:
                        t.mTag.Name = oldName;
                        e.Node.Text = oldName;
                        Msg("此层已有相同名称标签，请重新修改！");
                        return;
                    case 1:
                        return;
                }
                t.mTag.Name = oldName;
                e.Node.Text = oldName;
                Msg("重命名标签失败！");
            }
        }

        /// <summary>
        /// 用于判定右击时需阻止选中结点事件的发生
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvMain_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A right click selects the clicked node so the context menu acts on it; isRightClick
            // lets BeforeSelect allow that programmatic selection and makes AfterSelect skip
            // NodeSelected.
            isRightClick = e.Button == System.Windows.Forms.MouseButtons.Right;
            
            if (isRightClick)
            {
                tvMain.SelectedNode = e.Node;
                return;
            }
            // Clicks above one are ignored here and left to NodeMouseDoubleClick.
            if (e.Clicks > 1)
            {
                // 双击需要拦截
                return;
            }

            // Left clicks on Class tags, the tag root included, expand or collapse them, since
            // selecting one raises no NodeSelected.
            if (((NavNodeClass)e.Node.Tag).mNodeType == Notes.emNoteListType.Tag &&
                    ((NavNodeClass)e.Node.Tag).mTag.TagType == Entity.emTagType.Class)
            {
                e.Node.Toggle();
            }
        }

        /// <summary>
        /// 点击节点收缩与扩张
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvMain_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            // Also attached to AfterExpand, so both directions save the state.
            this.SaveTagTreeStatus();
        }

        private void SaveTagTreeStatus()
        {
            // Skipped during BindTree so that expand calls while rebuilding do not overwrite the
            // saved state.
            if (mInBinding == true)
            {
                return;
            }

            // Rebuilds _tvStatusTemp from the tree and hands the same collection to
            // ConfigCenter.NavBarTreeStatus.
            BuildTreeStatus();
            WinUI.Comm.ConfigCenter.NavBarTreeStatus = _tvStatusTemp;
        }

        private void tvMain_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node == null)
            {
                return;
            }
            // Right-click selections only prepare the context menu and are not reported.
            if (isRightClick)
            {
                return;
            }
            NavNodeClass nc = (NavNodeClass)e.Node.Tag;
            // Class tags, the tag root included, do not raise NodeSelected.
            if (nc.mNodeType == Notes.emNoteListType.Tag &&
                nc.mTag.TagType == Entity.emTagType.Class)
            {
                return;
            }
            if (NodeSelected != null)
            {
                NodeSelected(this, e);
            }
        }

        private void tvMain_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Selections made by code (action Unknown), such as the restore in BindTree, are
            // cancelled unless the last click was a right click; mouse and keyboard selections
            // pass.
            if (e.Action == TreeViewAction.Unknown && !isRightClick)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 树菜单节点拖放功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvMain_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Only left-button drags start; the selection is cleared first, and fixed nodes cannot
            // be dragged.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            SelectedNodeClass = null;
            TreeNode node = (TreeNode)e.Item;

            NavNodeClass nc = (NavNodeClass)node.Tag;
            if (IsFixedNode(nc))
                return;
            // The NavNodeClass itself is the drag data, read back in DragOver and DragDrop through
            // GetData(typeof(NavNodeClass)).
            this.DoDragDrop(nc, DragDropEffects.All);
        }

        private void tvMain_DragOver(object sender, DragEventArgs e)
        {
            // Drag coordinates are in screen space, so they are converted to tree client
            // coordinates before hit-testing.
            TreeNode hoverNode = tvMain.GetNodeAt(tvMain.PointToClient(new Point(e.X, e.Y)));
            if (hoverNode == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            NavNodeClass nc = (NavNodeClass)hoverNode.Tag;
            // Drops on empty space or on fixed nodes are refused.
            if (IsFixedNode(nc))
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            tvMain.NodeHover(hoverNode);
            
            // Data that is not a NavNodeClass gets no effect; otherwise the effect is left as it
            // was.
            if ((NavNodeClass)(e.Data.GetData(typeof(NavNodeClass))) == null)
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void tvMain_DragDrop(object sender, DragEventArgs e)
        {
            // KeyState holds mouse-button and modifier-key bits (1 left, 2 right, 4 Shift, 8 Ctrl,
            // 32 Alt), so a drop made while any of them is still down is ignored.
            if (e.KeyState > 0)
            {
                return;
            }

            TreeNode hoverNode = tvMain.GetNodeAt(tvMain.PointToClient(new Point(e.X, e.Y)));
            if (hoverNode == null)
            {
                return;
            }

            NavNodeClass hoverNC = (NavNodeClass)hoverNode.Tag;

            NavNodeClass navClass = (NavNodeClass)(e.Data.GetData(typeof(NavNodeClass)));

            // Folders can be dropped only on folders and tags only on tags; the pair then goes to
            // the matching sort method.
            if (navClass.mNodeType != hoverNC.mNodeType)
            {
                return;
            }
            if (navClass.mNodeType == Notes.emNoteListType.Folder)
            {
                FolderSort(navClass.mNote, hoverNC.mNote);
            }
            else
            {
                TagSort(navClass.mTag, hoverNC.mTag);
            }
        }

        private void FolderSort(Entity.Note draggedNote, Entity.Note targetNote)
        {
            if (draggedNote == null || targetNote == null)
            {
                return;
            }
            // Dropping an item on itself does nothing; the drop is also refused when IsChilder
            // returns true for the target ID and the dragged item.
            if (draggedNote.NoteId == targetNote.NoteId)
            {
                return;
            }

            if (Sys.NoteSys.IsChilder(targetNote.NoteId, draggedNote))
            {
                return;
            }

            Sys.NoteSys ns = new WinPc.Sys.NoteSys();
            // Any result other than 1 counts as failure; FolderSort is among the note events that
            // rebuild the tree.
            if (ns.SetFolderSort(draggedNote, targetNote, false) != 1)
            {
                Msg("保存失败");
            }
        }

        private void TagSort(Entity.Tag draggedTag, Entity.Tag targetTag)
        {
            if (draggedTag == null || targetTag == null)
            {
                return;
            }
            // Same checks as FolderSort: no drop on itself and none that IsChilder reports for the
            // target.
            if (draggedTag.TagId == targetTag.TagId)
            {
                return;
            }

            if (Sys.TagSys.IsChilder(targetTag.TagId, draggedTag))
            {
                return;
            }

            Sys.TagSys ts = new WinPc.Sys.TagSys();
            // 0 is a general failure, -2 a duplicate name within one level and -4 a tag placed
            // under its own descendant; any other code shows no message.
            switch (ts.SetSort(draggedTag, targetTag, false))
            {
                case 0:
                    Msg("保存失败");
                    return;
                case -2:
                    Msg("保存失败！同一层内禁止相同名称标签。");
                    return;
                case -4:
                    Msg("保存失败！禁止父标签是其子孙标签。");
                    return;
            }
        }
        #endregion
        /// <summary>
        /// 检查是否需要重新绑定树
        /// </summary>
        private void ToReBindTree(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Timer)sender).Stop();
            // The timer is stopped first so that each start fires only once.
            ReBindTree();
        }
        #region 数据事件
        private void NoteSys_NoteHandled(Sys.NoteHandleArgs arg)
        {
            // Each listed note change is answered with an immediate rebuild.
            switch (arg.handleType)
            {
                case Sys.emNoteHandleType.FolderAdd: // 目录和文件影响
                case Sys.emNoteHandleType.NoteAdd:
                case Sys.emNoteHandleType.FolderEdit:
                case Sys.emNoteHandleType.NoteEdit:
                case Sys.emNoteHandleType.Del:
                case Sys.emNoteHandleType.FolderSort:
                case Sys.emNoteHandleType.NoteSort:
                case Sys.emNoteHandleType.Merge:
                case Sys.emNoteHandleType.FolderToRecycle:
                case Sys.emNoteHandleType.NoteToRecycle:
                case Sys.emNoteHandleType.RestoreRecycle:
                case Sys.emNoteHandleType.FolderOrTagNoteSumChange:
                case Sys.emNoteHandleType.NoteOrTagNoteSumChange:
                    // 放入回收站，需要重新绑定(文件夹子数目影响）
                    // 重新绑定导航树（选中的结点会被激活，发生绑定列表）
                    this.ReBindTree();
                    break;
                // SetTag changes are debounced, since restarting the timer moves the rebuild two
                // seconds past the latest event; handle types not listed are ignored.
                case Sys.emNoteHandleType.SetTag:
                    // 添加或删除标签 （两者都可以）
                    tmReBindTree.Stop();
                    tmReBindTree.Start();
                    break;
            }
        }

        private void TagSys_TagAfterDo(Sys.TagHandleArgs arg)
        {
            // Every tag change rebuilds the tree.
            this.ReBindTree();
        }

        private void SyncDataSys_SyncDataCompleted(Sys.SyncDataHandleArgs arg)
        {
            if (arg.Success)
            {
                // Only a successful sync with a non-zero ReturnCode rebuilds the tree.
                if (arg.ReturnCode != 0)
                {
                    this.ReBindTree();
                }
            }
        }

        public delegate void BindTreeDelegate();

        private void ReBindTree()
        {
            // Events may arrive on other threads; Invoke runs ReBindTree on the UI thread and
            // waits for it to finish.
            if (this.InvokeRequired)
            {
                BindTreeDelegate d = new BindTreeDelegate(this.ReBindTree);
                this.Invoke(d);
            }
            else
            {
                // The current expanded state is captured before the rebuild so that BindTree
                // restores it.
                this.BuildTreeStatus();
                this.BindTree();
            }
        }
        #endregion

        #region 通用方法
        private void Msg(string msg)
        {
            // Shows the message with the containing top-level form as owner.
            Comm.Tool.DisFrmMsg(msg, this.FindForm());
        }
        #endregion
    }
}
