using Selvetix.TreedNote.WinPc.Entity;
using Selvetix.TreedNote.WinPc.Sys;
using Selvetix.TreedNote.WinPc.WinUI.Comm;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Selvetix.TreedNote.WinPc.WinUI.Notes
{
    /// <summary>
    /// 回收站
    /// </summary>
    public partial class FrmRecycle : Form
    {
        public FrmRecycle()
        {
            InitializeComponent();
        }

        private void FrmRecycle_Load(object sender, EventArgs e)
        {
            BindList();
            // The handler is attached only after the first bind, so the initial fill does not also
            // run through TextChanged.
            txtSearch.txtMain.TextChanged += new EventHandler(txtMain_TextChanged);
        }

        /// <summary>
        /// 绑定回收站列表，有搜索词时按标题、内容搜索
        /// </summary>
        private void BindList()
        {
            string key = txtSearch.txtMain.Text.Trim();
            NoteSys ns = new NoteSys();
            // A search text that is empty or only spaces lists the whole recycle bin. Otherwise
            // only matches on title or body are listed.
            IList<Note> ls = key == "" ? ns.GetRecycleAll() : ns.GetRecycleByTitleBody(key);

            // BeginUpdate/EndUpdate hold back repainting while the list is cleared and refilled.
            lvMain.BeginUpdate();
            lvMain.Items.Clear();
            foreach (Note n in ls)
            {
                ListViewItem item = new ListViewItem(n.Title);
                item.SubItems.Add(n.NoteType == emNoteType.Folder ? "文件夹" : "笔记");
                item.SubItems.Add(DateTimeSys.ToShortDateTimeStr(n.LastEditTime));
                // The Note is kept in Tag so GetSelectedList can return the notes without another
                // lookup.
                item.Tag = n;
                lvMain.Items.Add(item);
            }
            lvMain.EndUpdate();
        }

        /// <summary>
        /// 选中的笔记
        /// </summary>
        private IList<Note> GetSelectedList()
        {
            IList<Note> ls = new List<Note>();
            foreach (ListViewItem item in lvMain.SelectedItems)
            {
                ls.Add((Note)item.Tag);
            }
            return ls;
        }

        private void txtMain_TextChanged(object sender, EventArgs e)
        {
            // While there is text, the button shows the close image and a click clears the search.
            // With no text it shows the search image.
            txtSearch.BtnImg = txtSearch.txtMain.Text.Trim() != "" ? Properties.Resources.close : Properties.Resources.search;
            BindList();
        }

        private void txtSearch_BtnClick(object sender, EventArgs e)
        {
            // Clearing the text raises TextChanged, which restores the search image and rebinds
            // the full list.
            txtSearch.txtMain.Text = "";
            txtSearch.txtMain.Focus();
        }

        /// <summary>
        /// 还 原
        /// </summary>
        private void btnRecover_Click(object sender, EventArgs e)
        {
            IList<Note> ls = GetSelectedList();
            if (ls.Count < 1)
            {
                Tool.DisFrmMsg("请选择要还原的笔记", this);
                return;
            }
            if (MessageBoxMy.MsgBoxMy(this, "确定还原选中的 " + ls.Count.ToString() + " 项？" + Environment.NewLine + Environment.NewLine + "回收站中的上级和下级会一起还原",
                "提示", MessageBoxMy.emMsgIcon.Question, true) == DialogResult.Cancel)
            {
                return;
            }
            new NoteSys().RecoverFromRecycle(ls);
            // The list is rebound so the restored items drop out of it.
            BindList();
            Tool.DisFrmMsg("已还原", this);
        }

        /// <summary>
        /// 彻底删除
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            IList<Note> ls = GetSelectedList();
            if (ls.Count < 1)
            {
                Tool.DisFrmMsg("请选择要删除的笔记", this);
                return;
            }
            if (MessageBoxMy.MsgBoxMy(this, "确定彻底删除选中的 " + ls.Count.ToString() + " 项？删除后不能恢复。" + Environment.NewLine + Environment.NewLine + "回收站中的下级会一起删除",
                "提示", MessageBoxMy.emMsgIcon.Warning, false) == DialogResult.Cancel)
            {
                return;
            }
            bool re = new NoteSys().DelFromRecycle(ls);
            // The list is rebound whether or not the delete succeeded, so it always shows what
            // remains.
            BindList();
            Tool.DisFrmMsg(re ? "已彻底删除" : "删除失败", this);
        }

        /// <summary>
        /// 清空回收站
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            if (MessageBoxMy.MsgBoxMy(this, "确定清空回收站？清空后不能恢复。",
                "提示", MessageBoxMy.emMsgIcon.Warning, false) == DialogResult.Cancel)
            {
                return;
            }
            new NoteSys().ClearRecycle();
            BindList();
            Tool.DisFrmMsg("回收站已清空", this);
        }
    }
}
