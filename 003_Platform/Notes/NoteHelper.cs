/*
 * Shared note helpers for the UI: sorting, encrypting or decrypting selected notes and their
 * descendants with their annex files on a background worker, rendering notes and descendants as
 * nested HTML, moving a note to the recycle bin after confirmation, and checking the entry
 * password. The encryption job passes its input through instance fields that the worker reads, so
 * one NoteHelper instance runs one job at a time and refuses a new one while busy. The sort and
 * password checks are static; the other members need an instance.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using Selvetix.TreedNote.WinPc.WinUI.Comm;
using Selvetix.TreedNote.WinPc.Sys;
using Selvetix.TreedNote.WinPc.Entity;
using Selvetix.TreedNote.WinPc.WinUI.Annexs;
using Selvetix.TreedNote.WinPc.WinUI.Account;


namespace Selvetix.TreedNote.WinPc.WinUI.Notes
{
    public sealed class NoteHelper
    {
        #region main
        public const char SPLIT_MARK = ',';
        public const string ANNEX_SPLIT_MARK = "\n";
        /// <summary>
        /// Display name used by NoteListParam.GetName for the root folder.
        /// </summary>
        public const string ROOT_NAME = "根目录";//定死

        /// <summary>
        /// Each ordering sorts by NoteType first and only then by the chosen key, so notes of one
        /// type stay together; LINQ OrderBy is stable, so ties keep their input order.
        /// </summary>
        public static IList<Note> SortData(IList<Note> list, emOrderField orderField)
        {
            if (orderField == emOrderField.SortNumber)
            {//排序号
                // SortNumber ascending; this branch is reached before the null check below.
                return (from q in list orderby q.NoteType, q.SortNumber select q).ToList();
            }
            if (list == null)
            {
                return null;
            }
            if (orderField == emOrderField.Title)
            {//标题
                return (from q in list orderby q.NoteType, q.Title select q).ToList();
            }
            // Covers LastEdit and any other field value: newest edit first within each NoteType.
            return (from q in list orderby q.NoteType, q.LastEditTime descending select q).ToList();
        }

        #region 异步加密
        private BackgroundWorker bwDataEncryDecry;
        /// <summary>
        /// Input for the worker; written only while the worker is idle, then read on the worker
        /// thread.
        /// </summary>
        private IList<Note> mEncryDecryList;
        private bool mIsEncrypt;
        /// <summary>
        /// When true, NoteSys.TouchSetEncryptEvent is called after the work ends.
        /// </summary>
        private bool mIsTouchSetEncryEvent;

        /// <summary>
        /// 加密解密细节信息
        /// </summary>
        /// <param name="ls"></param>
        /// <param name="isEncrypt"></param>
        /// <param name="isTouchSetEncryEvent"></param>
        /// <returns>程序真正执行加密解密操作，会返回true</returns>
        public bool DataAndAnnexEncryDecry(IList<Note> ls, bool isEncrypt, bool isTouchSetEncryEvent)
        {
            // Nothing to do counts as success, so the caller gets true without the worker
            // starting.
            if (ls == null || ls.Count < 1)
            {
                return true;
            }
            // Created once on first use, so the handlers are attached only once.
            if (bwDataEncryDecry == null)
            {
                bwDataEncryDecry = new BackgroundWorker();
                bwDataEncryDecry.DoWork += new DoWorkEventHandler(bwDataEncryDecry_DoWork);
                bwDataEncryDecry.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwDataEncryDecry_RunWorkerCompleted);
            }
            // While a job runs the fields are left alone and false is returned, so the running job
            // keeps its own input.
            if (bwDataEncryDecry.IsBusy)
            {
                return false;
            }
            this.mIsEncrypt = isEncrypt;
            this.mIsTouchSetEncryEvent = isTouchSetEncryEvent;
            this.mEncryDecryList = null;
            this.mEncryDecryList = ls;
            bwDataEncryDecry.RunWorkerAsync();
            return true;
        }

        void bwDataEncryDecry_DoWork(object sender, DoWorkEventArgs e)
        {
            this.DataAndAnnexEncryDecry();
        }
        void bwDataEncryDecry_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // RunWorkerCompleted is raised on the thread that started the worker, which is the UI
            // thread when started from the UI.
            if (mIsTouchSetEncryEvent)
            {
                new NoteSys().TouchSetEncryptEvent();
            }
        }

        private void DataAndAnnexEncryDecry()
        {
            if (this.mEncryDecryList == null || this.mEncryDecryList.Count < 1)
            {
                return;
            }
            // The selection is widened to each note together with all its descendants.
            IList<Note> ls = NoteSys.GetDescendantsAndOwn(this.mEncryDecryList);
            string annexDir = AnnexUtil.GetAnnexDirPath();
            foreach (Note t in ls)
            {
                // Encrypting marks the note first and then handles its files, whatever the file
                // result.
                if (mIsEncrypt)
                {
                    NoteSys.SetEncrypt(t, mIsEncrypt);
                    EncryDecryAnnex(t, mIsEncrypt, annexDir);
                }
                else
                {
                    // Decrypting clears the note's flag only if every annex decrypted without an
                    // exception, so a note with a failed file stays marked as encrypted.
                    if (EncryDecryAnnex(t, mIsEncrypt, annexDir))
                    {
                        NoteSys.SetEncrypt(t, mIsEncrypt);
                    }
                }
            }
        }
        /// <summary>
        /// Keeps going after a failed file and returns false if any annex threw; a note with no
        /// annexes returns true.
        /// </summary>
        private bool EncryDecryAnnex(Note t, bool isEncrypt, string annexDir)
        {
            IList<Annex> annexs = AnnexSys.GetByNote(t.NoteId);
            bool r = true;
            foreach (Annex ax in annexs)
            {
                try
                {
                    if (isEncrypt)
                    {
                        PubSecurity.SimpleEncryptFile(annexDir + ax.FileName, annexDir);
                    }
                    else
                    {
                        PubSecurity.SimpleDecryptFile(annexDir + ax.FileName, annexDir);
                    }
                }
                catch (Exception)
                {
                    r = false;
                }
            }
            return r;
        }
        #endregion
        /// <summary>
        /// 复制全部笔记内容 包括 子级递归
        /// 网页操作
        /// </summary>
        /// <returns></returns>
        public string getBodyIncludeClilds(string[] ids)
        {
            List<string> mAlreadyBuildIdLs = new List<string>();
            StringBuilder sb = new StringBuilder();
            // Counts raw entries, so one id alongside an empty string still gives the list layout.
            // With one id only that note's body is written, without title or list markup; with
            // several ids each note gets its own list with title and body.
            bool isParentDisplay = ids.Count() == 1;//如果只有一个笔记内容（针对复制全部内容功能）
            foreach (var noteId in ids)
            {
                if (noteId == "")
                {
                    continue;
                }
                // Ids already written, including ones reached as descendants of an earlier id, are
                // skipped. With ids [parent, child] the child appears once, nested under the
                // parent.
                if (mAlreadyBuildIdLs.Contains(noteId))
                {
                    continue;
                }
                Note root = NoteSys.GetBase(noteId);
                if (root == null)
                {
                    continue;
                }
                mAlreadyBuildIdLs.Add(noteId);
                if (isParentDisplay)
                {
                    if (root.HasBody())
                    {
                        // Decrypts the in-memory copy before rendering so the HTML holds plain
                        // text.
                        if (root.IsEncrypt)
                        {
                            root.Body = PubSecurity.SimpleDecryptStr(root.Body);
                            AnnexUtil.DecryptAnnex(root);//解密附件
                        }
                        sb.Append("<p>" + AnnexUtil.ReplaceAnnexPath(root) + "</p>");
                    }
                }
                else
                {
                    sb.Append("<ul>");
                    sb.Append("<li>" + root.Title);//标题也加上去
                    if (root.HasBody() == false)
                    {
                        sb.Append("</li>");
                    }
                    else
                    {
                        if (root.IsEncrypt)
                        {
                            root.Body = PubSecurity.SimpleDecryptStr(root.Body);
                            AnnexUtil.DecryptAnnex(root);//解密附件
                        }
                        sb.Append("<p>" + AnnexUtil.ReplaceAnnexPath(root) + "</p></li>");
                    }
                }
                // Descendants are written as nested lists in both layouts.
                this.buildBodyIncludeClilds(NoteSys.GetChilds(root.NoteId), sb, mAlreadyBuildIdLs);
                if (isParentDisplay == false)
                {
                    sb.Append("</ul>");
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Depth-first: each note's list is followed by its children's lists before the next
        /// sibling; the shared id list stops any note from being written twice.
        /// </summary>
        private void buildBodyIncludeClilds(IList<Note> notes, StringBuilder sb, List<string> mAlreadyBuildIdLs)
        {
            foreach (Note t in notes)
            {
                string noteId = t.NoteId;
                if (mAlreadyBuildIdLs.Contains(noteId))
                {
                    continue;
                }
                mAlreadyBuildIdLs.Add(noteId);
                sb.Append("<ul>");
                sb.Append("<li>" + t.Title);//标题也加上去
                if (t.HasBody() == false)
                {
                    sb.Append("</li>");
                }
                else
                {
                    // The note is loaded again with GetBase before its body is read and, if
                    // needed, decrypted.
                    Note note = NoteSys.GetBase(noteId);
                    if (note.IsEncrypt)
                    {
                        note.Body = PubSecurity.SimpleDecryptStr(note.Body);
                        AnnexUtil.DecryptAnnex(note);//解密附件
                    }
                    sb.Append("<p>" + AnnexUtil.ReplaceAnnexPath(note) + "</p>");
                }
                this.buildBodyIncludeClilds(NoteSys.GetChilds(noteId), sb, mAlreadyBuildIdLs);
                sb.Append("</ul>");
            }
        }
        #endregion

        public bool ToRecycle(Form frm,Note note)
        {
            // The child count goes into the prompt, for example "包括 X 及其 3 个下级"; with no children
            // only the title is shown.
            int count = NoteSys.GetChildSum(note.NoteId);
            //先判断是否放入回收站
            if (MessageBoxMy.MsgBoxMy(frm, "确定放入回收站？" + Environment.NewLine+ Environment.NewLine + (count > 0 ? "包括 " + note.Title + " 及其 " + count.ToString() + " 个下级" : note.Title), "提示", MessageBoxMy.emMsgIcon.Question, true) == System.Windows.Forms.DialogResult.Cancel)
            {
                // Cancel returns false with no change.
                return false;
            }
            bool isSuccess = new NoteSys().ToRecycleIncludeChild(note);
            if (isSuccess)
            {
                // Success is shown on the main window; failure is shown on the calling form.
                Tool.DisMsgAtMain("放入回收站");
                return isSuccess;
            }
            Tool.DisFrmMsg("保存失败",frm);
            return isSuccess; ;
        }

        #region 密码相关
        /// <summary>
        /// When no entry password exists the set-password dialog opens and false is returned even
        /// if one is set there; the caller has to check again.
        /// </summary>
        public static bool IsSetNotePw(Form frm)
        {
            if (String.IsNullOrEmpty(ConfigCenter.EntryPw))
            {
                new FrmNotePwSet().ShowDialog(frm);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same first step as IsSetNotePw; otherwise returns true only when the password dialog
        /// ends with OK.
        /// </summary>
        public static bool VaildNotePw(Form frm)
        {
            if (String.IsNullOrEmpty(ConfigCenter.EntryPw))
            {
                new FrmNotePwSet().ShowDialog(frm);
                return false;
            }
            return new FrmNotePw().ShowDialog(frm) == DialogResult.OK;
        }
        #endregion 
    }//c


}//ns
