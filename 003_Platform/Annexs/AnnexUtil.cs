/*
 * Keeps the attachment references inside note HTML bodies in step with the local attachment
 * directory and with the attachment records. IMG_PATTERN finds img elements, TAG_PATTERN keeps
 * only those tagged as attachments, and SRC_PATTERN splits the src attribute into prefix, path and
 * closing quote. ReplaceAnnexPath and GetFilesName both go through these patterns: the first
 * rewrites the paths, the second collects the file names. UpdateAnnexDB feeds those names into
 * AnnexSys records, and the encrypt and decrypt helpers walk the same records. Every method builds
 * file paths by appending names to GetAnnexDirPath.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Selvetix.TreedNote.WinPc.Entity;
using Selvetix.TreedNote.WinPc.Sys;

namespace Selvetix.TreedNote.WinPc.WinUI.Annexs
{
    /// <summary>
    /// 附件工具：附件目录、内容中的附件路径、附件加密解密、附件记录
    /// 内容中的附件：&lt;img tag='attAnnex' src='附件目录/附件名'&gt;
    /// </summary>
    public static class AnnexUtil
    {
        //图片节点
        private const string IMG_PATTERN = @"<img[^>]+>";
        //附件标记
        private const string TAG_PATTERN = @"tag=['""]" + Annex.ATT_ANNEX_TAG + @"['""]";
        //src属性：1-src=' 2-路径 3-'
        private const string SRC_PATTERN = @"(\ssrc=['""])([^'""]+)(['""])";

        #region 附件目录

        /// <summary>
        /// 附件目录，以/结尾，不存在则创建
        /// </summary>
        /// <returns></returns>
        public static string GetAnnexDirPath()
        {
            // A failure to create the directory is logged and turned into a null return instead of
            // an exception.
            try
            {
                // Callers append file names directly to this result with no separator.
                string dir = Log.AppPath + Annex.ANNEX_DIR;
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                return dir;
            }
            catch (Exception err)
            {
                Log.WriteLog("annex dir error: " + err.Message);
                return null;
            }
        }
        #endregion

        #region 内容中的附件

        /// <summary>
        /// 将笔记内容中的附件路径设为本机附件目录，修改note.Body并返回
        /// 同步下载的笔记(未设置附件路径)同时保存到数据库
        /// </summary>
        /// <param name="note">内容已解密的笔记</param>
        /// <returns></returns>
        public static string ReplaceAnnexPath(Note note)
        {
            string annexDir = GetAnnexDirPath();
            // Each img element in the body passes through this evaluator. Elements without the
            // attachment tag come back unchanged.
            note.Body = Regex.Replace(note.Body, IMG_PATTERN, delegate(Match img)
            {
                if (!Regex.IsMatch(img.Value, TAG_PATTERN, RegexOptions.IgnoreCase))
                {
                    return img.Value;
                }
                // Keeps group 1 and group 3 (the opening text and the quote) and swaps the path
                // for the local directory plus the bare file name. For example, src='x/y/a.png'
                // becomes src='' + annexDir + 'a.png'.
                return Regex.Replace(img.Value, SRC_PATTERN, delegate(Match src)
                {
                    return src.Groups[1].Value + annexDir + GetFileName(src.Groups[2].Value) + src.Groups[3].Value;
                }, RegexOptions.IgnoreCase);
            }, RegexOptions.IgnoreCase);

            // The rewritten body is written to the database only once per note. Encrypted notes
            // are encrypted again first, because note.Body holds the decrypted text. Setting the
            // flag keeps later calls from writing again.
            if (!note.IsSetAnnexPath)
            {
                new NoteSys().SetAnnexPathAndBody(note.NoteId, note.IsEncrypt ? PubSecurity.SimpleEncryptStr(note.Body) : note.Body);
                note.IsSetAnnexPath = true;
            }
            // The same string is also left in note.Body.
            return note.Body;
        }

        /// <summary>
        /// 内容中引用的附件文件名
        /// </summary>
        /// <param name="body"></param>
        /// <returns></returns>
        public static IList<string> GetFilesName(string body)
        {
            // A null or empty body gives an empty list, never null.
            IList<string> ls = new List<string>();
            if (string.IsNullOrEmpty(body))
            {
                return ls;
            }
            foreach (Match img in Regex.Matches(body, IMG_PATTERN, RegexOptions.IgnoreCase))
            {
                if (!Regex.IsMatch(img.Value, TAG_PATTERN, RegexOptions.IgnoreCase))
                {
                    continue;
                }
                // Only the first src attribute of each tagged img is used.
                Match src = Regex.Match(img.Value, SRC_PATTERN, RegexOptions.IgnoreCase);
                if (!src.Success)
                {
                    continue;
                }
                string name = GetFileName(src.Groups[2].Value);
                // Names are kept in order of first appearance, and exact duplicates are dropped.
                if (!ls.Contains(name))
                {
                    ls.Add(name);
                }
            }
            return ls;
        }

        /// <summary>
        /// src路径中的文件名
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static string GetFileName(string src)
        {
            // With no '/' or '\' the index is -1, so +1 gives 0 and the whole string is returned.
            // For example, "d\s/a.png" gives "a.png".
            return src.Substring(src.LastIndexOfAny(new char[] { '/', '\\' }) + 1);
        }

        /// <summary>
        /// src(网页中的地址)对应的附件名
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static string GetAnnexFileName(string src)
        {
            // Undoes percent-encoding in the name, so "my%20file.png" gives "my file.png".
            return Uri.UnescapeDataString(GetFileName(src));
        }
        #endregion

        #region 附件加密解密

        /// <summary>
        /// 加密笔记的附件文件
        /// </summary>
        /// <param name="note"></param>
        public static void EncryptAnnex(Note note)
        {
            string annexDir = GetAnnexDirPath();
            // The files come from the note's attachment records, not from its body.
            foreach (Annex ax in AnnexSys.GetByNote(note.NoteId))
            {
                PubSecurity.SimpleEncryptFile(annexDir + ax.FileName, annexDir);
            }
        }

        /// <summary>
        /// 解密笔记的附件文件
        /// </summary>
        /// <param name="note"></param>
        public static void DecryptAnnex(Note note)
        {
            string annexDir = GetAnnexDirPath();
            foreach (Annex ax in AnnexSys.GetByNote(note.NoteId))
            {
                PubSecurity.SimpleDecryptFile(annexDir + ax.FileName, annexDir);
            }
        }
        #endregion

        #region 附件记录

        /// <summary>
        /// 按笔记内容更新附件记录：新引用的附件添加记录，不再引用的删除记录
        /// </summary>
        /// <param name="note"></param>
        /// <param name="isEdit">是否为修改已有笔记</param>
        public static void UpdateAnnexDB(Note note, bool isEdit)
        {
            // The referenced names are read from the body after it passes through
            // SimpleDecryptStr.
            IList<string> names = GetFilesName(PubSecurity.SimpleDecryptStr(note.Body));
            // For a new note there are no earlier records, so every referenced file that exists
            // gets added.
            IList<Annex> olds = isEdit ? AnnexSys.GetByNote(note.NoteId) : new List<Annex>();
            AnnexSys annexSys = new AnnexSys();

            List<string> oldNames = new List<string>();
            // Records still referenced by the body are kept in oldNames. Records no longer
            // referenced are deleted by FileId.
            foreach (Annex ax in olds)
            {
                if (names.Contains(ax.FileName))
                {
                    oldNames.Add(ax.FileName);
                }
                else
                {
                    annexSys.Del(ax.FileId);
                }
            }

            string annexDir = GetAnnexDirPath();
            foreach (string name in names)
            {
                // Skips names that already have a record, and names whose file is not in the
                // attachment directory.
                if (oldNames.Contains(name) || !File.Exists(annexDir + name))
                {
                    continue;
                }
                Annex ax = new Annex();
                ax.FileName = name;
                ax.NoteId = note.NoteId;
                ax.IsUpload = false;
                // ax.FileId is read only after AddAnnex reports success, and it stamps the record
                // with the file's last write time.
                if (annexSys.AddAnnex(ax))
                {
                    annexSys.Update(ax.FileId, File.GetLastWriteTime(annexDir + name), false);
                }
            }
        }
        #endregion
    }
}
