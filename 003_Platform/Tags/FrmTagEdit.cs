using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Selvetix.TreedNote.WinPc.WinUI.Comm;
using Selvetix.TreedNote.WinPc.Entity;
using Selvetix.TreedNote.WinPc.Sys;

namespace Selvetix.TreedNote.WinPc.WinUI.Tags
{
    /// <summary>
    /// 添加/修改标签窗口
    /// </summary>
    public partial class FrmTagEdit : Form
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tag">添加时为上级(null为根)，修改时为要修改的标签</param>
        /// <param name="isEdit">是否修改</param>
        public FrmTagEdit(Tag tag, bool isEdit)
        {
            InitializeComponent();
            mTag = tag;
            mIsEdit = isEdit;
        }
        private Tag mTag;
        private bool mIsEdit;
        /// <summary>
        /// 可选的上级，与cboParent的项一一对应
        /// </summary>
        private IList<Tag> mParentLs = new List<Tag>();

        private void FrmTagEdit_Load(object sender, EventArgs e)
        {
            string parentId;
            if (mIsEdit)
            {
                this.Text = "修改标签";
                txtName.Text = mTag.Name;
                rbClass.Checked = mTag.TagType == emTagType.Class;
                rbTag.Checked = mTag.TagType == emTagType.Tag;
                parentId = mTag.ParentId;
            }
            else
            {
                this.Text = "添加标签";
                rbTag.Checked = true;
                // In add mode mTag is the intended parent; null means the root.
                parentId = mTag == null ? Entity.Tag.TAG_ROOT_ID : mTag.TagId;
            }
            BindParent(parentId);
        }
        /// <summary>
        /// 绑定上级：根及所有分类
        /// </summary>
        private void BindParent(string parentId)
        {
            cboParent.Items.Clear();
            mParentLs.Clear();
            Tag root = TagSys.GetByTagIdFromCache(Entity.Tag.TAG_ROOT_ID);
            mParentLs.Add(root);
            cboParent.Items.Add("根目录");
            BindParentChild(root);

            // Falls back to the root when parentId is not among the listed parents.
            cboParent.SelectedIndex = 0;
            for (int i = 0; i < mParentLs.Count; i++)
            {
                if (mParentLs[i].TagId == parentId)
                {
                    cboParent.SelectedIndex = i;
                    break;
                }
            }
        }
        private void BindParentChild(Tag tag)
        {
            // Only Class tags are offered as parents and recursed into. Plain tags, and anything
            // below them, are never listed.
            foreach (Tag t in tag.GetChilds())
            {
                if (t.TagType == emTagType.Class)
                {
                    mParentLs.Add(t);
                    cboParent.Items.Add(t.FullName);
                    BindParentChild(t);
                }
            }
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
            string name = txtName.Text.Trim();
            if (name == "")
            {
                Tool.DisFrmMsg("请输入标签名称", this);
                txtName.Focus();
                return;
            }
            // BindParent always sets an index, and the list is DropDownList, so SelectedIndex is
            // never -1 here.
            string parentId = mParentLs[cboParent.SelectedIndex].TagId;
            emTagType tagType = rbClass.Checked ? emTagType.Class : emTagType.Tag;

            TagSys ts = new TagSys();
            int re;
            if (mIsEdit)
            {
                Tag t = mTag.Clone();
                t.IsOften = mTag.IsOften;
                t.Name = name;
                t.TagType = tagType;
                t.ParentId = parentId;
                re = ts.Edit(t, mTag);
                // Moves the tag only after a successful edit, and only when the parent changed.
                if (re == 1 && parentId != mTag.ParentId)
                {
                    //排到新上级的最后
                    ts.SetParent(t, parentId);
                }
            }
            else
            {
                Tag t = new Tag();
                t.Name = name;
                t.TagType = tagType;
                t.ParentId = parentId;
                re = ts.AddTag(t);
            }

            // 1 closes with OK. Any other code keeps the dialog open so the user can correct the
            // input: -2 is a duplicate name under the same parent, -4 an invalid parent.
            switch (re)
            {
                case 1:
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                    break;
                case -2:
                    Tool.DisFrmMsg("同一上级下已有同名标签", this);
                    break;
                case -4:
                    Tool.DisFrmMsg(mIsEdit ? "上级不能是自己或子孙" : "上级不存在", this);
                    break;
                default:
                    Tool.DisFrmMsg("保存失败", this);
                    break;
            }
        }
    }
}
