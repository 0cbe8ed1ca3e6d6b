/*
 * Runs the note editing form. A Set… call picks the mode (add, merge, copy-to-one or edit) and
 * loads the source notes into the title box and the HTML editor. Save writes the result through
 * NoteSys when the user saves, when the form loses focus, or when a sixty-second timer finds
 * changes. State lives in mDoType, mOldNote, mParentNote and the often/encrypt flags; the level is
 * kept in btnLevel.Tag and the tags as UcTag controls after the first child of panTag. After a
 * save, attachment work runs on background threads, and static NoteSys, TagSys and AnnexSync
 * events keep an edited note in step with changes made elsewhere.
 */
#region using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using NoteSys = Selvetix.TreedNote.WinPc.Sys.NoteSys;
using NoteEntity = Selvetix.TreedNote.WinPc.Entity.Note;
using Selvetix.TreedNote.WinPc.Sys;
using Selvetix.TreedNote.WinPc.Entity;

using Selvetix.TreedNote.WinPc.WinUI.Annexs;
using Selvetix.TreedNote.WinPc.WinUI.Account;
using Selvetix.TreedNote.WinPc.WinUI.Comm;

#endregion

namespace Selvetix.TreedNote.WinPc.WinUI.Notes
{
    /// <summary>
    /// 编辑窗口
    /// </summary>
    public partial class FrmNote : Form
    {
        #region 成员定义

        /// <summary>
        /// In edit mode this is the note being edited; after each successful save it is replaced by
        /// the saved note. In AddAbove/AddBelow mode it is the sibling the new note is placed next
        /// to. HasChange compares the form against it.
        /// </summary>
        NoteEntity mOldNote;

        /// <summary>
        /// Comma-separated source ids used in merge and copy-to-one mode; Save splits this string
        /// again when it calls NoteSys.MergeNote.
        /// </summary>
        string mMargeNoteIds = "";

        /// <summary>
        /// Parent the note is saved under; null stands for the root, and Save then writes
        /// NoteEntity.NOTE_ROOT_ID as the parent id.
        /// </summary>
        NoteEntity mParentNote;

        bool mIsOften; //是否常用
        bool mIsEncrypt; //是否加密

        /// <summary>
        /// Current mode. It decides which branch Save takes, whether AutoSave saves always or only
        /// on change, and whether NoteSys events are handled at all.
        /// </summary>
        emNoteDoType mDoType;

        /// <summary>
        /// Set just before Save calls EditNote, so that the NoteEdit event raised by this form's
        /// own save is skipped once instead of reloading the note.
        /// </summary>
        bool mIsOwnEdit;

        /// <summary>
        /// Upper bound, in characters, on the saved HTML body; Save refuses longer bodies.
        /// </summary>
        const int BODY_LENGTH = 500000;
        /// <summary>
        /// Title limit for titles that contain Chinese; titles without Chinese may be twice as
        /// long, so 400 characters.
        /// </summary>
        const int TITLE_LENGTH = 200;

        #endregion

        #region 构造

        /// <summary>
        /// 构造
        /// </summary>
        public FrmNote()
        {
            InitializeComponent();

            // Measures one character in the title font; the height plus 3 pixels becomes the
            // per-line height that txtTitle_TextChanged uses to grow the title box.
            SizeF size = txtTitle.CreateGraphics().MeasureString("测", txtTitle.Font);
            mTitleLineHeight = (int)size.Height + 3;
        }

        private void FrmNote_Load(object sender, EventArgs e)
        {
            ucHtml.Load();

            // panEntry is the click-to-decrypt cover. It spans the whole form and stays hidden
            // until SetEdit opens an encrypted note.
            panEntry.Location = new Point(0, 0);
            panEntry.Size = this.Size;
            panEntry.Visible = false;

            // These handlers attach to static events and are detached in Dispose, so a disposed
            // form stops receiving them.
            NoteSys.NoteHandled += NoteSys_NoteHandled;
            TagSys.TagHandled += TagSys_TagHandled;

            AnnexSync.ReDownLoadAnnexCompleted += AnnexSync_ReDownLoadAnnexCompleted;
        }

        protected override void Dispose(bool disposing)
        {
            NoteSys.NoteHandled -= NoteSys_NoteHandled;
            TagSys.TagHandled -= TagSys_TagHandled;
            AnnexSync.ReDownLoadAnnexCompleted -= AnnexSync_ReDownLoadAnnexCompleted;

            // The editor is disposed explicitly, and any exception it throws is swallowed so that
            // component and base disposal still run.
            try
            {
                if (ucHtml != null && !ucHtml.IsDisposed)
                {
                    ucHtml.Dispose();
                }
            }
            catch { }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void FrmNote_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops and drops the auto-save timer so that no tick calls Save while the form is
            // closing.
            if (tmAutoSave != null)
            {
                tmAutoSave.Stop();
                tmAutoSave.Dispose();
                tmAutoSave = null;
            }
        }

        #endregion

        #region 外部使用设置

        /// <summary>
        /// Raised when Ctrl+Q is pressed in the title box or the editor; the hosting code decides
        /// what it does.
        /// </summary>
        public event EventHandler WebBrowerCtrlQEvent;

        /// <summary>
        /// 设置添加
        /// </summary>
        public void SetAddParam(emNoteDoType doType, string noteId, string tagId)
        {
            // Saves whatever is currently in the form before it is reset for the new note.
            AutoSave();

            NoteEntity doNote = null;
            NoteEntity parentNote = null;

            // For AddAbove and AddBelow, noteId names the sibling and the parent is that sibling's
            // parent. For every other type, noteId names the parent itself. A missing sibling only
            // shows a message; execution continues with both notes null.
            switch (doType)
            {
                case emNoteDoType.AddAbove:
                case emNoteDoType.AddBelow:
                    doNote = NoteSys.GetBase(noteId);
                    if (doNote == null) { Tool.DisFrmMsg("笔记数据不存在", this); }
                    else { parentNote = NoteSys.GetBase(doNote.ParentId); }
                    break;
                default:
                    parentNote = NoteSys.GetBase(noteId);
                    break;
            }

            // The free-account limit is checked after the old content was saved but before the
            // form is cleared.
            if (UserLimit.IsFreeUserOutNoteSum(this.FindForm())) { return; }

            // Any type other than AddAbove or AddBelow becomes AddChild. For example, passing Edit
            // still adds a child under noteId.
            this.mDoType = (doType == emNoteDoType.AddAbove || doType == emNoteDoType.AddBelow) ? doType : emNoteDoType.AddChild;
            this.mOldNote = doNote;
            this.mParentNote = parentNote;

            // SetAddDisplay clears the tags and encryption, so parent and tag must be applied
            // after it. SetParent(true) copies the parent's encryption flag onto the new note.
            SetAddDisplay();
            SetParent(true);
            SetTag(tagId);

            this.txtTitle.Focus();
        }

        private void SetAddDisplay()
        {
            panEntry.Visible = false;

            // Clear resets title, body, tags, flags and level; the caller then sets the mode and
            // parent. The buttons hidden next only make sense for a stored note.
            Clear();

            lblTitle.Text = "添加";
            lblTitleTime.Visible = btnOut.Visible = btnOpen.Visible = lnkAddChild.Visible = false;
        }

        /// <summary>
        /// 设置合并
        /// </summary>
        /// <param name="margeIds">合并ids</param>
        public void SetMarge(string margeIds)
        {
            // Resets the form first; the merged note's parent is chosen inside the loop below.
            SetAddDisplay();

            lblTitle.Text = "合并";
            mMargeNoteIds = margeIds;
            mParentNote = null;

            this.mDoType = emNoteDoType.Merge;

            // Empty pieces, such as the one after a trailing comma, are skipped inside the loop.
            string[] ids = margeIds.Split(',');
            if (ids.Length < 1) { return; }

            NoteSys ns = new NoteSys();

            StringBuilder sbBody = new StringBuilder();
            StringBuilder sbTitle = new StringBuilder();

            IList<Tag> tagLs = new List<Tag>();

            // Counts the titles used so far. The first two notes found form the title; for
            // example, "A" and "B" give "A B ".
            int cnt = 0;

            sbBody.Append("<ul>");
            foreach (string noteId in ids)
            {
                if (string.IsNullOrEmpty(noteId)) { continue; }

                NoteEntity note = ns.Get(noteId);
                if (note == null) { continue; }

                if (cnt < 2) //取前几个标题
                {
                    sbTitle.Append(note.Title + " ");
                    cnt++;
                }

                // Keeps the highest level among the sources. The comparison is against
                // btnLevel.Tag, which Clear reset to 1.
                if (note.Level > short.Parse(btnLevel.Tag.ToString())) //取最高级别
                {
                    SetLevel(note.Level);
                }

                // The merged note is marked often if any source is.
                if (note.IsOften) { this.mIsOften = true; } //取是常用

                // Each source becomes one list item. With a body it reads "<li>T<p>body</p></li>";
                // with an empty body it is just "<li>T</li>".
                sbBody.Append("<li>" + note.Title);

                // Encrypted source bodies are decrypted, so the merged HTML holds plain text.
                string body = note.IsEncrypt ? PubSecurity.SimpleDecryptStr(note.Body) : note.Body;
                AnnexUtil.DecryptAnnex(note);

                if (body.Length < 1)
                {
                    sbBody.Append("</li>");
                }
                else
                {
                    sbBody.Append("<p>" + body + "</p></li>");
                }

                // Builds the union of all source tags, using Contains to skip duplicates.
                IList<Tag> noteTagLs = note.GetTagList(); //提取标签
                if (noteTagLs != null)
                {
                    foreach (Tag tg in noteTagLs)
                    {
                        if (!tagLs.Contains(tg)) { tagLs.Add(tg); }
                    }
                }

                // The first source whose parent is not itself one of the merged ids supplies the
                // parent. The match needs the id followed by a comma in margeIds.
                if (mParentNote == null && !margeIds.Contains(note.ParentId + ","))
                {
                    mParentNote = NoteSys.GetBase(note.ParentId);
                }
            }
            sbBody.Append("</ul>");

            SetTag(tagLs);
            ucHtml.Html = sbBody.ToString();
            // The merged note is encrypted only when the chosen parent is; the sources' own flags
            // are not carried over.
            mIsEncrypt = mParentNote != null && mParentNote.IsEncrypt;

            this.txtTitle.Text = sbTitle.ToString();
            this.txtTitle.Focus();
            this.txtTitle.Select(this.txtTitle.Text.Length, 0);
        }

        /// <summary>
        /// 设置拷贝为一
        /// </summary>
        /// <param name="fromIds"></param>
        public void SetCopyToOne(string fromIds)
        {
            SetAddDisplay();

            // Copy-to-one keeps the title only when exactly one source id is given. The parent
            // comes from the first id, and the body is built from all ids by
            // NoteHelper.getBodyIncludeClilds.
            this.mDoType = emNoteDoType.CopyToOne;
            lblTitle.Text = "拷贝为一";
            mMargeNoteIds = fromIds;

            string[] ids = fromIds.Split(',');
            if (ids.Length < 1) { return; }

            mParentNote = null;

            string title = "";

            NoteEntity note = NoteSys.GetBase(ids[0]);
            if (note == null) { return; }

            if (ids.Count() == 1) { title = note.Title; }

            mParentNote = NoteSys.GetBase(note.ParentId);
            ucHtml.Html = new NoteHelper().getBodyIncludeClilds(ids);

            this.txtTitle.Text = title;
            this.txtTitle.Focus();
            this.txtTitle.Select(this.txtTitle.Text.Length, 0);
        }

        /// <summary>
        /// 设置编辑
        /// </summary>
        /// <param name="note"></param>
        public void SetEdit(NoteEntity note)
        {
            if (note == null) { return; }

            // An encrypted note is covered by panEntry; its body stays hidden until btnDecode
            // passes the password check.
            if (note.IsEncrypt)
            {
                panEntry.Visible = true;
                panEntry.BringToFront();
                panEntry.Show();
            }
            else
            {
                panEntry.Visible = false;
            }

            ClosePopupWin();
            if (note == null) { return; }

            lblTitle.Text = "编辑";
            mDoType = emNoteDoType.Edit;
            mIsOwnEdit = false;
            lblTitleTime.Visible = btnOut.Visible = btnOpen.Visible = lnkAddChild.Visible = true;

            // Reloads the note by id instead of keeping the passed object. mOldNote.Body is later
            // decrypted in place and compared against the editor.
            mOldNote = new NoteSys().Get(note.NoteId); //重新获取一条对象
            mParentNote = NoteSys.GetBase(note.ParentId);

            mIsEncrypt = mOldNote.IsEncrypt;
            mIsOften = mOldNote.IsOften;

            // Passing false keeps the note's own encryption flag rather than taking the parent's.
            SetParent(false);
            SetIsEncrty();
            SetIsOften();
            SetLevel(mOldNote.Level);

            SetTag(mOldNote.GetTagList());

            this.txtTitle.Text = mOldNote.Title;
            this.txtTitle.Select(this.txtTitle.Text.Length, 0);
            lblTitleTime.Text = "创建于：" + mOldNote.CreateTime.ToShortDateTimeStr();

            // The body is loaded now unless the note is encrypted and the top panel is shown; in
            // that case btnDecode loads it after the password is accepted.
            if (!(mIsEncrypt && TopPanelDisplay)) { SetEditHtml(); }

            // Starts, or restarts, the sixty-second auto-save for this edit.
            InitAutoSave();
        }

        /// <summary>
        /// Decrypts mOldNote.Body in place, so HasChange and Save compare plain HTML. It also
        /// resets the re-download counter, so the next download completion can refresh the editor
        /// again.
        /// </summary>
        private void SetEditHtml()
        {
            if (mOldNote == null) { return; }
            mReDownLoadAnnexCount = 0;

            if (mOldNote.IsEncrypt)
            {
                mOldNote.Body = PubSecurity.SimpleDecryptStr(mOldNote.Body);
            }

            AnnexUtil.DecryptAnnex(mOldNote);
            ucHtml.Html = mOldNote.Body;
        }

        /// <summary>
        /// Besides showing the toolbar, this value decides in SetEdit whether an encrypted body
        /// waits for the decrypt button.
        /// </summary>
        public bool TopPanelDisplay
        {
            get { return panTop.Visible; }
            set { panTop.Visible = value; }
        }

        public NoteEntity GetEditNote()
        {
            return mOldNote;
        }
        #endregion

        #region 按钮事件切上级标签等

        private void btnDecode_Click(object sender, EventArgs e)
        {
            // NoteHelper.VaildNotePw must accept the note password; only then is the cover removed
            // and the body loaded.
            if (!NoteHelper.VaildNotePw(this)) { return; }

            panEntry.Visible = false;

            SetEditHtml();
        }

        private void btnParent_Click(object sender, EventArgs e)
        {
            FrmParentSelect fm;
            // In edit mode the picker opens at the parent's parent, or at the root when there is
            // none. The flag passed is true when that start point is the root or a folder. Add
            // modes always start at the root.
            if (mDoType == emNoteDoType.Edit)
            {
                var p = mParentNote == null ? null : NoteSys.GetBase(mParentNote.ParentId);
                fm = new FrmParentSelect(p == null ? NoteEntity.NOTE_ROOT_ID : p.NoteId, p == null || p.NoteType == emNoteType.Folder);
            }
            else
            {
                fm = new FrmParentSelect(NoteEntity.NOTE_ROOT_ID, true);
            }

            if (fm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                NoteEntity p = fm.SelectedNote;

                // An edited note cannot be moved under itself or one of its descendants; that
                // would create a cycle in the tree.
                if (mDoType == emNoteDoType.Edit && p != null && new NoteSys().IsSelfOrChild(mOldNote.NoteId, p.NoteId))
                {
                    Tool.DisFrmMsg("上级不能是自己或子孙", this);
                    return;
                }

                mParentNote = p;
                // Choosing a new parent resets the encryption flag to the new parent's.
                SetParent(true);
            }
        }

        private void SetParent(bool isSetEncrty)
        {
            // Shows the folder icon for the root, no parent, or a folder parent, and the note icon
            // otherwise. The text shows the root name or the parent's title.
            if (mParentNote == null || mParentNote.NoteId == NoteEntity.NOTE_ROOT_ID || mParentNote.NoteType == emNoteType.Folder)
            {
                btnParent.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.folder_line;
            }
            else
            {
                btnParent.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.edit;
            }

            btnParent.Text = "上级:" + (mParentNote == null || mParentNote.NoteId == NoteEntity.NOTE_ROOT_ID ? NoteHelper.ROOT_NAME : mParentNote.Title);

            if (isSetEncrty)
            {
                mIsEncrypt = mParentNote != null && mParentNote.IsEncrypt;
                SetIsEncrty();
            }
        }

        private void btnTag_Click(object sender, EventArgs e)
        {
            // The dialog starts from the tags currently shown and replaces them all with its
            // selection.
            Tags.FrmTagSelect fm = new Tags.FrmTagSelect(GetTagList());
            if (fm.ShowDialog(this) == DialogResult.OK)
            {
                IList<Tag> ls = fm.SelectedTags;
                SetTag(ls);
            }
        }
        /// <summary>
        /// 设置标签
        /// </summary>
        /// <param name="tagId"></param>
        private void SetTag(string tagId)
        {
            // Removes every child except index 0, which is btnTag. It walks backwards so the
            // indices stay valid. An empty or unknown id leaves no tags, which is how Clear
            // empties them.
            for (int i = panTag.Controls.Count - 1; i > 0; i--)
            {
                panTag.Controls.RemoveAt(i);
            }

            Tag tag = TagSys.GetByTagIdFromCache(tagId);
            if (tag == null) { return; }

            panTag.Controls.Add(new Tags.UcTag(tag));
        }

        /// <summary>
        /// 指定选定的标签
        /// </summary>
        /// <param name="tagLs"></param>
        private void SetTag(IList<Tag> tagLs)
        { 
            // Same reset as the string overload, then one UcTag is added per tag in the given
            // order.
            for (int i = panTag.Controls.Count - 1; i > 0; i--)
            {
                panTag.Controls.RemoveAt(i);
            }

            foreach (Tag tag in tagLs)
            {
                panTag.Controls.Add(new Tags.UcTag(tag));
            }
        }

        /// <summary>
        /// 获取选定的标签
        /// </summary>
        /// <returns></returns>
        private IList<Tag> GetTagList()
        {
            IList<Tag> tagLs = new List<Tag>();

            // Starts at index 1 to skip btnTag and collects only UcTag children. These controls
            // are the form's only record of the chosen tags.
            for (int i = 1; i < panTag.Controls.Count; i++)
            {
                Control ctl = panTag.Controls[i];
                if (ctl is Tags.UcTag)
                {
                    tagLs.Add(((Tags.UcTag)ctl).TheTag);
                }
            }

            return tagLs;
        }

        private void btnLevel_Click(object sender, EventArgs e)
        {
            // Opens the level menu 20 pixels below the level button.
            cmsLevel.Show(btnLevel, 0, 20);
        }

        private void btnOften_Click(object sender, EventArgs e)
        {
            this.mIsOften = !this.mIsOften;

            SetIsOften();
        }

        private void SetIsOften()
        {
            btnOften.Image = this.mIsOften ? global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.star : global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.star_b;
        }

        private void btnEncrty_Click(object sender, EventArgs e)
        {
            // Encryption can be toggled only after NoteHelper.IsSetNotePw confirms that a note
            // password is set.
            if (!NoteHelper.IsSetNotePw(this)) { return; }

            this.mIsEncrypt = !this.mIsEncrypt;

            SetIsEncrty();
        }

        private void SetIsEncrty()
        {
            btnEncrty.Image = mIsEncrypt ? global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.lock_c : global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.lock_b;
        }

        /// <summary>
        /// Levels 2 to 5 get their own icon; any other value shows the level-1 icon. The raw value
        /// still goes into Tag, so SetLevel(7) shows lev1 but Save stores 7.
        /// </summary>
        private void SetLevel(int lev)
        {
            switch (lev)
            {
                case 2:
                    btnLevel.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.lev2;
                    break;
                case 3:
                    btnLevel.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.lev3;
                    break;
                case 4:
                    btnLevel.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.lev4;
                    break;
                case 5:
                    btnLevel.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.lev5;
                    break;
                default:
                    btnLevel.Image = global::Selvetix.TreedNote.WinPc.WinUI.Properties.Resources.lev1;
                    break;
            }

            btnLevel.Tag = lev;
        }

        /// <summary>
        /// Shared by all five level menu items; each item's Tag holds its level as text, "1" to
        /// "5".
        /// </summary>
        private void tsmiLev1_Click(object sender, EventArgs e)
        {
            SetLevel(int.Parse(((ToolStripMenuItem)sender).Tag.ToString()));
        }

        #endregion

        #region 标题

        /// <summary>
        /// Default line height, replaced in the constructor by the measured font height.
        /// </summary>
        private int mTitleLineHeight = 19;

        private void txtTitle_Enter(object sender, EventArgs e)
        {
            ClosePopupWin();

            panTitle.Invalidate();

            // Setting a character and then clearing it raises TextChanged twice, so the box is
            // resized to one line and redrawn while the text stays empty.
            if (txtTitle.Text.Trim() == "")
            {
                txtTitle.Text = "d";
                txtTitle.Text = "";
            }
        }

        /// <summary>
        /// Grows the title box up to five lines, then scrolls. Example with a line height of 22 and
        /// three lines: the box becomes 66 pixels and the panel 66 + 12 − 6 = 72.
        /// </summary>
        private void txtTitle_TextChanged(object sender, EventArgs e)
        {
            int lineCount = getline();

            // An empty title reports zero lines, but the box keeps at least one.
            if (lineCount < 1) { lineCount = 1; }

            if (lineCount <= 5)
            {
                txtTitle.Height = lineCount * mTitleLineHeight;
                txtTitle.ScrollBars = ScrollBars.None;

                panTitle.Height = txtTitle.Height + 12 - (lineCount - 1) * 3;
            }
            else
            {
                txtTitle.Height = 5 * mTitleLineHeight;
                txtTitle.ScrollBars = ScrollBars.Vertical;

                panTitle.Height = txtTitle.Height + 12;
            }
        }

        /// <summary>
        /// Counts wrapped lines. Each logical line adds its measured width divided by the box
        /// width, plus one; a 1000-pixel line in a 400-pixel box counts as 2 + 1 = 3.
        /// </summary>
        private int getline()
        {
            Graphics g = txtTitle.CreateGraphics();
            int lineCnt = 0;
            foreach (string str in txtTitle.Lines)
            {
                SizeF stringSize = g.MeasureString(str, txtTitle.Font);
                lineCnt += (int)stringSize.Width / txtTitle.Width + 1;
            }

            return lineCnt;
        }

        private void txtTitle_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Q:
                    if (e.Control && WebBrowerCtrlQEvent != null)
                    {
                        WebBrowerCtrlQEvent(this, EventArgs.Empty);
                    }
                    return;
                // Return moves focus to the editor, and txtTitle_KeyPress discards the newline, so
                // the title never gets a line break from Enter.
                case Keys.Return:
                    ucHtml.Focus();
                    ucHtml.SetFocus();
                    break;
                case Keys.S:
                    if (e.Control)
                    {
                        Save(false, false);
                    }
                    break;
            }
        }

        private void txtTitle_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r') { e.Handled = true; } //不允许回车
        }

        #endregion

        #region 关闭、保存

        private void btnInfo_Click(object sender, EventArgs e)
        {
            // Clicking again while the popup is open just hides it.
            if (panInfo.Visible) { panInfo.Visible = false; return; }

            // Edit mode shows the creation and modification times, and the re-download button only
            // when the note has attachments. The popup height follows, 110 or 80 pixels; add modes
            // show only the word count in a 30-pixel popup.
            if (mDoType == emNoteDoType.Edit)
            {
                if (mOldNote == null) { return; }

                lblCreateTime.Visible = lblModifyTime.Visible = true;

                lblCreateTime.Text = "创建时间：" + mOldNote.CreateTime.ToShortDateTimeStr();
                lblModifyTime.Text = "最后修改：" + mOldNote.LastEditTime.ToShortDateTimeStr();

                IList<global::Selvetix.TreedNote.WinPc.Entity.Annex> annexLs = AnnexSys.GetByNote(mOldNote.NoteId);
                btnRedownBodyAnnex.Visible = annexLs.Count > 0;
                panInfo.Height = annexLs.Count > 0 ? 110 : 80;
                lblWordCount.Location = new Point(15, 50); 
            }
            else
            {
                lblCreateTime.Visible = lblModifyTime.Visible = btnRedownBodyAnnex.Visible = false;
                panInfo.Height = 30;
                lblWordCount.Location = new Point(15, 5);
            }

            lblWordCount.Text = "字数:" + Tool.WordCount(ucHtml.Html).ToString();

            // Right-aligns the popup with btnInfo, 30 pixels below it. With btnInfo at x = 833,
            // width 35, and a popup width of 190, the popup's X is 833 − 190 + 35 = 678.
            panInfo.Location = new Point(this.btnInfo.Location.X - panInfo.Width + btnInfo.Width, this.btnInfo.Location.Y + 30);
            panInfo.Visible = true;

            panInfo.BringToFront();
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            // Saves first, so the separate FrmNoteOne window loads the stored state; SetEdit is
            // called after Show.
            AutoSave();

            FrmNoteOne fm = new FrmNoteOne();
            fm.Show();
            fm.SetEdit(mOldNote);

            ClosePopupWin();
        }

        private void btnOut_Click(object sender, EventArgs e)
        {
            ClosePopupWin();

            cmsOut.Show(btnOut, -60, 30);
        }

        private void lnkAddChild_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ClosePopupWin();

            // Adds a child of the note being edited; SetAddParam saves the current edit before
            // resetting.
            SetAddParam(emNoteDoType.AddChild, mOldNote.NoteId, "");
        }

        private void lnkSaveAndClear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ClosePopupWin();

            // Manual save followed by clearing the form for another note; see the isNewAfterSave
            // branches in Save.
            Save(false, true);
        }

        /// <summary>
        /// Also wired to panTop's Click. Closing the popup waits 300 ms through a timer created
        /// once and reused.
        /// </summary>
        private void panTop_Leave(object sender, EventArgs e)
        {
            if (mClosePopupTimer == null)
            {
                mClosePopupTimer = new Timer();
                mClosePopupTimer.Interval = 300;
                mClosePopupTimer.Tag = "mClosePopupTimer";
                mClosePopupTimer.Tick += mClosePopupTimer_Tick;
            }

            mClosePopupTimer.Start();
        }

        private Timer mClosePopupTimer;

        private void mClosePopupTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the timer fire once per Start.
            mClosePopupTimer.Stop();

            ClosePopupWin();
        }

        private void ucHtml_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.S:
                    if (e.Control)
                    {
                        Save(false, false);
                    }
                    break;
                case Keys.Q:
                    if (e.Control && WebBrowerCtrlQEvent != null)
                    {
                        WebBrowerCtrlQEvent(this, EventArgs.Empty);
                    }
                    break;
            }
        }

        private void FrmNote_Leave(object sender, EventArgs e)
        {
            // Skips saving while the form is being torn down.
            if (this.Disposing) { return; }

            AutoSave();
        }

        public void AutoSave()
        {
            // Edit mode saves only when HasChange is true. An unchanged encrypted note whose body
            // is shown gets its attachments passed to DoEncryptAnnex instead. Every other mode
            // calls Save, which returns false quietly when there is neither a title nor a body.
            switch (mDoType)
            {
                case emNoteDoType.Edit:
                    if (HasChange())
                    {
                        Save(true, false);
                    }
                    else
                    {
                        if (mOldNote != null && mOldNote.IsEncrypt && !panEntry.Visible)
                        {
                            DoEncryptAnnex(mOldNote);
                        }
                    }
                    break;
                case emNoteDoType.Merge:
                default:
                    Save(true, false);
                    break;
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="isAutoSave"></param>
        /// <param name="isNewAfterSave">保存后新增</param>
        /// <returns></returns>
        public bool Save(bool isAutoSave, bool isNewAfterSave)
        {
            //加密状态
            if (panEntry.Visible) { return false; }

            // Save returns false early while the encrypted cover is shown, or while the editor
            // reports a body error.
            if (ucHtml.HasBodyError())
            {
                DisMsg("有内容设置错误，请重新打开此笔记"); return false;
            }

            string body = ucHtml.Html.Trim();
            // A body that is just a line break counts as empty.
            if (body == "<br/>" || body == "<br>") { body = ""; }

            #region 检查内容

            if (body.Length > BODY_LENGTH)
            {
                DisMsg("内容超长，如果其中有直接拷贝的图片，请将图片另存后删除，然后点图片按钮插入图片");
                return false;
            }

            #endregion

            #region 检查标题

            // With an empty title, a title is taken from the body text. With no usable title and
            // no body, an auto-save fails quietly while a manual save asks for a title. With a
            // body but no derivable title, the current date and time are used.
            string title = GetSaveTitle(body);
            if (title == "")
            {
                if (!HasBody(body))
                {
                    if (!isAutoSave)
                    {
                        this.txtTitle.Focus();
                        DisMsg("请填写标题");
                    }
                    return false;
                }
                else
                {
                    title = DateTimeSys.ToShortDateTimeStr(DateTime.Now);
                }
            }

            // A title with any Chinese character may have up to 200 characters; a title with none
            // may have up to 400.
            int len = Tool.HasChinese(title) ? TITLE_LENGTH : TITLE_LENGTH * 2;
            if (title.Length > len)
            {
                DisMsg("标题不能超过" + len.ToString() + "个字符！");
                this.txtTitle.Focus();
                this.txtTitle.Select(this.txtTitle.Text.Length, 0);
                return false;
            }

            #endregion
            // Edit and Merge skip the free-account limit; the other add modes check it again here.
            if (mDoType != emNoteDoType.Edit && mDoType != emNoteDoType.Merge && UserLimit.IsFreeUserOutNoteSum(this.FindForm()))
            {
                string pTitle = mParentNote == null ? NoteHelper.ROOT_NAME : (mParentNote.Title.Length > 15 ? mParentNote.Title.Substring(0, 15) + "..." : mParentNote.Title);
                DisMsg("保存失败！" + pTitle + " 超过免费账户笔记数量 " + TITLE_LENGTH.ToString() + "个的限制，请升级至会员账户"); 
                return false;
            }

            // Edit mode compares the trimmed old body with the new one; add modes count any real
            // body as a change. The result decides whether the attachment database is updated.
            bool isBodyChanged = mDoType == emNoteDoType.Edit ? !mOldNote.Body.Trim().Equals(body) : HasBody(body);

            // A new entity is built each time. The body is encrypted only when the flag is set,
            // and a null parent becomes the root id.
            NoteEntity note = new NoteEntity();
            note.Title = title;
            note.IsOften = mIsOften;
            note.IsEncrypt = mIsEncrypt;
            note.Level = short.Parse(btnLevel.Tag.ToString());
            note.Body = mIsEncrypt ? PubSecurity.SimpleEncryptStr(body) : body;
            note.ParentId = mParentNote == null ? NoteEntity.NOTE_ROOT_ID : mParentNote.NoteId;
            note.SetTagList(GetTagList());
            note.SetHasBody(HasBody(body));

            bool isSuccess = false;

            switch (mDoType)
            {
                case emNoteDoType.Edit:
                    mIsOwnEdit = true;
                    // Keeps the original creation time across edits.
                    note.CreateTime = mOldNote.CreateTime;
                    isSuccess = new NoteSys().EditNote(note, mOldNote);
                    if (isSuccess)
                    {
                        // The saved entity, holding the plain body, becomes the comparison
                        // baseline for HasChange.
                        mOldNote = note;
                        mOldNote.Body = body;
                    }
                    break;
                case emNoteDoType.AddChild:
                case emNoteDoType.CopyToOne:
                    {
                        NoteSys ns = new NoteSys();
                        // Mode 0 asks for a position under the parent without a sibling; AddAbove
                        // passes 1 and AddBelow passes 2, both relative to mOldNote.
                        note.SortNumber = ns.GetSortNumber(mParentNote, null, 0);
                        isSuccess = ns.AddNote(note);
                    }
                    break;
                case emNoteDoType.AddBelow:
                case emNoteDoType.AddAbove:
                    {
                        NoteSys ns = new NoteSys();
                        note.SortNumber = ns.GetSortNumber(mParentNote, mOldNote, mDoType == emNoteDoType.AddAbove ? 1 : 2);
                        isSuccess = ns.AddNote(note);
                    }
                    break;
                case emNoteDoType.Merge:
                    {
                        NoteSys ns = new NoteSys();
                        note.SortNumber = ns.GetSortNumber(mParentNote, null, 0);
                        isSuccess = ns.MergeNote(mMargeNoteIds.Split(','), note);
                    }
                    break;
            }

            if (isSuccess)
            {
                // Attachment work runs on a background thread, so the save message shows without
                // waiting for it.
                DoUpdateAnnex(note, mDoType == emNoteDoType.Edit, isBodyChanged);
                DisMsg("笔记已保存");

                // After an add, the form either clears and stays in the same add mode under the
                // same parent, or switches to editing the new note with auto-save. After an edit
                // with isNewAfterSave, it clears and switches to AddChild; mParentNote is kept, so
                // the next note goes under the edited note's parent.
                if (mDoType != emNoteDoType.Edit)
                {
                    if (isNewAfterSave)
                    {
                        Clear();
                    }
                    else
                    {
                        lblTitle.Text = "编辑";
                        mDoType = emNoteDoType.Edit;
                        mIsOwnEdit = false;
                        lblTitleTime.Visible = btnOut.Visible = btnOpen.Visible = lnkAddChild.Visible = true;

                        mOldNote = note;
                        mOldNote.Body = body;
                        lblTitleTime.Text = "创建于：" + mOldNote.CreateTime.ToShortDateTimeStr();

                        InitAutoSave();
                    }
                }
                else if (isNewAfterSave)
                {
                    Clear();

                    lblTitle.Text = "添加";
                    mDoType = emNoteDoType.AddChild;
                    lblTitleTime.Visible = btnOut.Visible = btnOpen.Visible = lnkAddChild.Visible = false;

                    mOldNote = null;
                }
            }
            else
            {
                DisMsg("保存失败");
            }

            return isSuccess;
        }

        private void DoEncryptAnnex(NoteEntity note)
        {
            // Background thread, so it does not keep the process alive on exit.
            new System.Threading.Thread(EncryptAnnex)
            {
                Name = "EncryptAnnex",
                Priority = System.Threading.ThreadPriority.Highest,
                IsBackground = true
            }.Start(note);
        }

        /// <summary>
        /// Static, so attachment encryption is serialized across all open note forms.
        /// </summary>
        private static object lockerEncryptAnnex = new object();

        private void EncryptAnnex(object data)
        {
            lock (lockerEncryptAnnex)
            {
                var note = (NoteEntity)data;
                if (note.IsEncrypt)
                {
                    AnnexUtil.EncryptAnnex(note);
                }
            }
        }

        private void DoUpdateAnnex(NoteEntity note, bool isEdit, bool isUpdateAnnexDb)
        {
            UpdateAnnexArg arg = new UpdateAnnexArg(note, isEdit, isUpdateAnnexDb);
            new System.Threading.Thread(UpdateAnnex)
            {
                Name = "UpdateAnnex",
                Priority = System.Threading.ThreadPriority.Highest,
                IsBackground = true
            }.Start(arg);
        }

        private static object lockerUpdateAnnex = new object();

        private void UpdateAnnex(object data)
        {
            lock (lockerUpdateAnnex)
            {
                var arg = (UpdateAnnexArg)data;

                // The attachment database is updated only when the body changed; encrypted notes
                // get their attachments encrypted after every save.
                if (arg.mIsUpdateAnnexDb)
                {
                    AnnexUtil.UpdateAnnexDB(arg.mNote, arg.mIsEdit);
                }

                if (arg.mNote.IsEncrypt)
                {
                    AnnexUtil.EncryptAnnex(arg.mNote);
                }
            }
        }

        /// <summary>
        /// Carries the three values through Thread.Start, which accepts a single object.
        /// </summary>
        private class UpdateAnnexArg
        {
            public UpdateAnnexArg(NoteEntity note, bool isEdit, bool isUpdateAnnexDb)
            {
                this.mNote = note;
                this.mIsEdit = isEdit;
                this.mIsUpdateAnnexDb = isUpdateAnnexDb;
            }

            public NoteEntity mNote;
            public bool mIsEdit;
            public bool mIsUpdateAnnexDb;
        }

        private bool HasBody(string body)
        {
            // A body longer than 50 characters, or one holding a link or image tag, counts as
            // content. Otherwise its plain text must exceed 2 characters; "<p>ok</p>" yields "ok"
            // and counts as empty.
            if (body.Length > 50) { return true; }

            string low = body.ToLower();
            if (low.Contains("<a ") || low.Contains("<img ")) { return true; }

            return Tool.Html2Text(body).Length > 2;
        }

        /// <summary>
        /// 获取保存的标题
        /// </summary>
        /// <param name="remark"></param>
        /// <returns></returns>
        private string GetSaveTitle(string remark)
        {
            // When the title box is empty, the title is cut from the body's plain text. The cut is
            // at the first line break; if there is none, at the first space, then comma,
            // full-width comma, full-width full stop, full stop, semicolon, full-width semicolon,
            // checked in that order. "a,b c" becomes "a,b". With no separator the first 30
            // characters are used.
            string title = txtTitle.Text.Trim();

            if (title == "")
            {
                if (remark == "") { return ""; }

                title = Tool.Html2Text(remark);
                if (title == "") { return ""; }

                int i = title.IndexOf("\r\n");

                if (i < 0) { i = title.IndexOf(' '); }
                if (i < 0) { i = title.IndexOf(','); }
                if (i < 0) { i = title.IndexOf('，'); }
                if (i < 0) { i = title.IndexOf('。'); }
                if (i < 0) { i = title.IndexOf('.'); }
                if (i < 0) { i = title.IndexOf(';'); }
                if (i < 0) { i = title.IndexOf('；'); }

                title = i < 0 ? (title.Length > 30 ? title.Substring(0, 30) : title) : title.Substring(0, i);
            }

            return title.Trim();
        }
        #endregion

        #region 清除笔记

        /// <summary>
        /// 添加后清空窗口
        /// </summary>
        private void Clear()
        {
            // Resets title, body, tags, flags and level, but not mDoType or mParentNote.
            this.txtTitle.Text = "";
            this.ucHtml.Html = "";
            SetTag("");

            mIsEncrypt = false;
            SetIsEncrty();

            mIsOften = false;
            SetIsOften();

            SetLevel(1);

            this.txtTitle.Focus();

            ClosePopupWin();
        }
        #endregion

        #region 自动保存

        private Timer tmAutoSave = null;

        private void InitAutoSave()
        {
            // The timer is created once; Stop followed by Start restarts the sixty-second interval
            // on each call.
            if (tmAutoSave == null)
            {
                tmAutoSave = new Timer();
                tmAutoSave.Interval = 1000 * 60; //60秒
                tmAutoSave.Tag = "autoSaveOnEdit";
                tmAutoSave.Tick += OnAutoSaveTick;
            }

            tmAutoSave.Stop();
            tmAutoSave.Start();
        }

        private void OnAutoSaveTick(object sender, EventArgs e)
        {
            // Saves only while editing, visible, decrypted and changed.
            if (mDoType == emNoteDoType.Edit && this.Visible && !panEntry.Visible && HasChange()) { Save(true, false); }
        }

        private bool HasChange()
        {
            // Only meaningful in edit mode with a stored note; every other case reports no change.
            if (this.IsDisposed || mOldNote == null || mDoType != emNoteDoType.Edit) { return false; }

            if (mOldNote.IsEncrypt != mIsEncrypt) { return true; }
            if (mOldNote.IsOften != mIsOften) { return true; }

            if (mOldNote.Title.Trim() != txtTitle.Text.Trim()) { return true; }
            if (mOldNote.Level != short.Parse(btnLevel.Tag.ToString())) { return true; }
            // An old note under a real parent, with no parent selected now, counts as moved to the
            // root.
            if (mOldNote.ParentId != NoteEntity.NOTE_ROOT_ID && mParentNote == null) { return true; }
            if (mParentNote != null && mOldNote.ParentId != mParentNote.NoteId) { return true; }

            IList<Tag> tags = GetTagList();
            // Tags are equal when the counts match and every shown tag is in the stored list.
            if (tags.Count != mOldNote.GetTagList().Count || !tags.All(mOldNote.GetTagList().Contains))
            {
                return true;
            }
            // The trimmed stored body is compared with the editor HTML as returned.
            if (!mOldNote.Body.Trim().Equals(ucHtml.Html))
            {
                return true;
            }

            return false;
        }
        #endregion

        #region 导出

        private void btnSave_Click(object sender, EventArgs e)
        {
            Save(false, false);
        }

        private void tsmiOut_Click(object sender, EventArgs e)
        {
            // Wraps the editor content in a full HTML page, writes it to a temporary file and
            // converts it to a .doc file through ShareHelper.Htm2Word. Errors are logged under
            // "outWord", and temporary files are cleared afterwards whether or not the export
            // worked.
            var body = ucHtml.Html; 
            if (String.IsNullOrEmpty(body))
            {
                DisMsg("没有内容需要导出");
                return;
            }

            var fileName = GetOutFileName();
            var docName = fileName + ".doc";

            var saveDialog = new SaveFileDialog();
            saveDialog.DefaultExt = "doc";
            saveDialog.FileName = docName;
            if (saveDialog.ShowDialog() != DialogResult.OK) { return; }

            Tool.DisFrmMsg("正在导出...", this, 60);

            var sh = new ShareHelper();
            var sb = new StringBuilder("<html><head></head><body>");
            sb.Append(sh.GetWordHtml(body, txtTitle.Text));
            sb.Append("</body></html>");

            var htmFile = sh.ToTempFile(fileName, sb.ToString());
            try
            {
                var isSuccess = sh.Htm2Word(htmFile, saveDialog.FileName);
                DisMsg(isSuccess ? "导出成功" : "导出失败");
            }
            catch(Exception ex)
            { 
                Log.WriteLog(Log.FormatException(ex, "outWord"));
                DisMsg("导出失败,导出word，本机必须有Ms Word 软件");
            }

            new Comm.Tool().ClearTemp();
        }

        private void tsmiPdf_Click(object sender, EventArgs e)
        {
            // Converts the page from ShareHelper.GetHtml directly into the chosen PDF file.
            var body = ucHtml.Html; 
            if (String.IsNullOrEmpty(body))
            {
                DisMsg("没有内容需要导出");
                return;
            }

            var pdfName = GetOutFileName() + ".pdf";
            var saveDialog = new SaveFileDialog();
            saveDialog.DefaultExt = "pdf";

            saveDialog.FileName = pdfName;
            if (saveDialog.ShowDialog() != DialogResult.OK) { return; }

            Tool.DisFrmMsg("正在导出...", this, 60); 

            var sh = new ShareHelper();
            var isSuccess = sh.Html2pdf(sh.GetHtml(body, txtTitle.Text), saveDialog.FileName); 
            DisMsg(isSuccess ? "导出成功" : "导出失败，内容中含有非标准Html，请尝试导出为Word");
        }

        /// <summary>
        /// 获取导出文件名
        /// </summary>
        /// <returns></returns>
        private string GetOutFileName()
        {
            // Falls back to the stored title when the box is empty, then passes the name through
            // ShareHelper.FileNameFilter.
            string title = txtTitle.Text.Trim();
            if (string.IsNullOrEmpty(title)) { title = mOldNote.Title; }

            return ShareHelper.FileNameFilter(title);
        }
        #endregion

        #region 刷新同会话其他笔记的指定标签显示

        private void TagSys_TagHandled(TagHandleArgs arg)
        {
            // Edited, merged or deleted tags may affect the tags shown here; other tag events are
            // ignored.
            switch (arg.doType)
            {
                case emTagHandleType.Edit:
                case emTagHandleType.Marge:
                case emTagHandleType.Del:
                    CheckTags();
                    break;
            }
        }

        private void CheckTags()
        {
            // Drops tags no longer found in the cache, copies current names onto the rest, and
            // redraws the list.
            IList<Tag> tgLs = GetTagList();

            IList<Tag> removeLs = new List<Tag>();

            foreach (Tag tag in tgLs)
            {
                Tag dbTag = TagSys.GetByTagIdFromCache(tag.TagId);

                if (dbTag == null) { removeLs.Add(tag); }
                else
                {
                    tag.Name = dbTag.Name;
                }
            }

            foreach (Tag tag in removeLs) { tgLs.Remove(tag); }

            SetTag(tgLs);
        }
        #endregion

        #region 刷新同会话笔记

        private void NoteSys_NoteHandled(NoteHandleArgs arg)
        {
            // Events are handled only while an existing note is being edited.
            if (mDoType != emNoteDoType.Edit) { return; }

            switch (arg.handleType)
            {
                case emNoteHandleType.Merge:
                    CheckParent();
                    break;
                case emNoteHandleType.NoteEdit:
                    // Skips the single event raised by this form's own save.
                    if (mIsOwnEdit) { mIsOwnEdit = false; break; }
                    // Another window edited this note, so it is reloaded and the cover is removed.
                    if (arg.mNote.Equals(this.mOldNote))
                    {
                        SetEdit(mOldNote);
                        panEntry.Visible = false;
                    }
                    break;
                case emNoteHandleType.NoteOrTagNoteSumChange:
                case emNoteHandleType.FolderOrTagNoteSumChange:
                    // A move elsewhere is picked up only when the stored parent differs from the
                    // one shown.
                    NoteEntity noteDb = NoteSys.GetBase(mOldNote.NoteId);
                    if ((mParentNote == null && noteDb.ParentId == NoteEntity.NOTE_ROOT_ID) || (mParentNote != null && noteDb.ParentId == mParentNote.NoteId)) { break; }

                    this.mOldNote.ParentId = noteDb.ParentId;
                    this.mParentNote = NoteSys.GetBase(noteDb.ParentId);
                    SetParent(false);

                    break;
                case emNoteHandleType.SetEncrypt:
                    // The encryption, level and often cases each read the stored note and update
                    // the form only when the flag differs.
                    NoteEntity enNote = NoteSys.GetBase(mOldNote.NoteId);
                    if (mOldNote.IsEncrypt == enNote.IsEncrypt) { break; }

                    mOldNote.IsEncrypt = enNote.IsEncrypt;
                    mIsEncrypt = enNote.IsEncrypt;
                    SetIsEncrty();

                    break;
                case emNoteHandleType.SetLevel:
                    NoteEntity lnote = NoteSys.GetBase(mOldNote.NoteId);
                    if (mOldNote.Level == lnote.Level) { break; }

                    this.mOldNote.Level = lnote.Level;

                    SetLevel(lnote.Level);

                    break;
                case emNoteHandleType.SetOften:
                    NoteEntity oftenNote = NoteSys.GetBase(mOldNote.NoteId);
                    if (mOldNote.IsOften == oftenNote.IsOften) { break; }

                    this.mOldNote.IsOften = oftenNote.IsOften;
                    this.mIsOften = oftenNote.IsOften;

                    SetIsOften();

                    break;
                case emNoteHandleType.SetTag:
                    // Reloads the tag list from storage for this note.
                    IList<Tag> tagLs = new TagSys().GetByNote(mOldNote.NoteId);
                    SetTag(tagLs);
                    break;
                default:
                    break;
            }
        }

        private void CheckParent()
        {
            // After a merge the parent may be gone. A missing or deleted parent falls back to the
            // root; a parent with an unchanged title is replaced by its fresh copy.
            if (mParentNote == null || mParentNote.NoteId == NoteEntity.NOTE_ROOT_ID) { return; }

            NoteEntity note = NoteSys.GetBase(mParentNote.NoteId);

            if (note == null || note.IsDel)
            {
                this.mParentNote = null;
                SetParent(false);
                return;
            }

            if (note.Title.Equals(mParentNote.Title))
            {
                this.mParentNote = note;
                SetParent(false);
            }
        }

        private void AnnexSync_ReDownLoadAnnexCompleted(NoteHandleArgs arg)
        {
            // Refreshes the editor once per body load when attachments for this note finish
            // downloading; SetEditHtml resets the counter.
            if (mDoType == emNoteDoType.Edit && arg.mNote != null && arg.mNote.NoteId == mOldNote.NoteId)
            {
                if (mReDownLoadAnnexCount > 0) { return; }

                AnnexUtil.DecryptAnnex(mOldNote);
                ucHtml.Refresh();

                mReDownLoadAnnexCount++;

            }
        }
        #endregion

        #region 右键菜单处理

        private void cmsHtm_Opening(object sender, CancelEventArgs e)
        {
            // Cut and copy need a selection; paste needs text or an image on the clipboard, and
            // plain-text paste needs text.
            string html = ucHtml.GetSelectHtml();
            tsmiCopy.Enabled = tsmiCut.Enabled = !string.IsNullOrEmpty(html);

            tsmiPaste.Enabled = System.Windows.Forms.Clipboard.ContainsText() || System.Windows.Forms.Clipboard.ContainsImage();

            tsmiParseText.Enabled = System.Windows.Forms.Clipboard.ContainsText();
        }

        private void tsmiCut_Click(object sender, EventArgs e)
        {
            ucHtml.Cut();
        }

        private void tsmiCopy_Click(object sender, EventArgs e)
        {
            ucHtml.Copy();
        }

        private void tsmiSelectAll_Click(object sender, EventArgs e)
        {
            ucHtml.SelectAll();
        }

        private void tsmiPaste_Click(object sender, EventArgs e)
        {
            ucHtml.Paste();
        }

        private void tsmiParseText_Click(object sender, EventArgs e)
        {
            // Pastes the clipboard as plain text, without its formatting.
            string text = System.Windows.Forms.Clipboard.GetText();
            ucHtml.PasteText(text);
        }
        #endregion

        #region 获取设置焦点

        private bool mIsHtmlFocused = false;

        private Timer setFocusTimer;

        /// <summary>
        /// The host calls SaveFocus before switching away and RestoreFocus afterwards; focus
        /// returns to the editor only if the editor had it.
        /// </summary>
        public void SaveFocus()
        {
            this.mIsHtmlFocused = ucHtml.Focused;
        }

        public void RestoreFocus()
        {
            if (mIsHtmlFocused)
            {
                this.Activate();
                this.ucHtml.Show();
                ucHtml.SetFocus();
            }
        }

        /// <summary>
        /// Focuses the title after a 300 ms delay; the timer is created once and stopped in its
        /// handler, so each call fires once.
        /// </summary>
        public void SetTitleFocus()
        {
            if (setFocusTimer == null)
            {
                setFocusTimer = new Timer();
                setFocusTimer.Interval = 300;
                setFocusTimer.Tag = "titleFocusTimer";
                setFocusTimer.Tick += SetTitleFocus;
            }

            setFocusTimer.Start();
        }

        private void SetTitleFocus(object sender, EventArgs e)
        {
            setFocusTimer.Stop();
            txtTitle.Focus();
            txtTitle.Select(txtTitle.Text.Length, 0);
        }
        #endregion

        #region 辅助方法

        private void ClosePopupWin()
        {
            panInfo.Visible = false;
        }

        private void DisMsg(string msg)
        {
            Tool.DisFrmMsg(msg, this);
        }

        #endregion

        /// <summary>
        /// Counts editor refreshes after attachment re-downloads; reset in SetEditHtml.
        /// </summary>
        private int mReDownLoadAnnexCount = 0;

        private void btnRedownBodyAnnex_Click(object sender, EventArgs e)
        {
            panInfo.Visible = false;
            if (mOldNote == null) { return; }

            Tool.DisFrmMsg("重新下载附件...", this.FindForm());
            // Starts the attachment re-download; AnnexSync_ReDownLoadAnnexCompleted refreshes the
            // editor when it completes.
            AnnexSync.GetInstance().ReDownloadAnnex(mOldNote);//重新下载附件
        }
    }
}
