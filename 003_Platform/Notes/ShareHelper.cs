/*
 * Exports notes in three forms: one PDF file, one Word .doc file, or a folder of static HTML pages
 * with a navigation page. The overloads that take only a note or a list parameter check the input
 * and open FrmOutNote modally. The overloads that take a path do the export itself. For PDF and
 * Word, the note tree is flattened into one HTML string, with bodies and annex files decrypted
 * first. That string is converted with iTextSharp's XMLWorker, or rendered in a WebBrowser, copied
 * to the clipboard and pasted into Word. Annex files are then encrypted again and the temp folder
 * is cleared. For HTML, static assets are copied from the relative "out" folder, one page is
 * written per note in directories that mirror the tree, and the navigation markup collected in a
 * shared StringBuilder is put into the index template.
 */
using System;
using System.Text;
using System.IO;
using Selvetix.TreedNote.WinPc.Entity;
using Selvetix.TreedNote.WinPc.Sys;
using Microsoft.Office.Interop.Word;
using System.Reflection;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.tool.xml;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using Selvetix.TreedNote.WinPc.WinUI.Annexs;
using Selvetix.TreedNote.WinPc.WinUI.Comm;

namespace Selvetix.TreedNote.WinPc.WinUI.Notes
{
    /// <summary>
    /// The only instance state is the cached page template in htmStr. Child notes are read again
    /// through NoteSys.GetBase for their titles and bodies, so the passed tree objects mostly
    /// supply structure.
    /// </summary>
    public sealed class ShareHelper
    {
        /// <summary>
        /// 导出笔记树
        /// </summary>
        /// <param name="note"></param>
        public void OutNoteTreeToPdf(Note note)
        {
            // A null note opens nothing. Otherwise FrmOutNote is shown modally over the main form
            // with the flag false; the Word overload passes true.
            if (note == null) return;
            using (FrmOutNote frm = new FrmOutNote(note, false)) frm.ShowDialog(ConfigCenter.MainForm);
        }

        /// <summary>
        /// 导出笔记树
        /// </summary>
        /// <param name="note"></param>
        /// <returns></returns>
        public bool OutNoteTreeToPdf(Note note,string path)
        {
            // Rejects a null note or an empty path. The path is a base name without extension, and
            // ".pdf" is appended further down.
            if (note == null ||path=="") return false;
            // Loads the full descendant tree so that GetChilds here and the recursive
            // EnctryNoteTreeAnnex at the end both reach every level.
            NoteSys.GetDescendantsTree(note);
            StringBuilder sb = new StringBuilder("<html><head></head><body>");
            sb.Append("<div>");
            sb.Append("<p style='width:100%;text-align:center;font-size:16px;padding-bottom:30px'>" + System.Web.HttpUtility.HtmlEncode(note.Title) + "</p>");
            // The root body is emitted only when it is longer than one character, while
            // BuildTreeHtml emits any non-empty child body.
            if (note.Body.Length > 1)
            {
                sb.Append("<p>");
                // Decrypts the body on the note object itself, then makes annex paths and files
                // readable for the converter. EnctryNoteTreeAnnex encrypts the files again after
                // conversion.
                if (note.IsEncrypt) note.Body = PubSecurity.SimpleDecryptStr(note.Body);
                AnnexUtil.ReplaceAnnexPath(note);
                AnnexUtil.DecryptAnnex(note);
                sb.Append(SetImageMaxWidthForPdf(note.Body));
                sb.Append("</p>");
            }
            BuildTreeHtml(note.GetChilds(), ref sb, true);
            sb.Append("</div>");
            sb.Append("</body></html>");
            bool r = false;

            // Never overwrites an existing file; it appends '1' until the name is free. For
            // example, if "report.pdf" exists, path becomes "report1", then "report11" if that
            // exists too.
            while (File.Exists(path + ".pdf")) { path += '1'; }
            // Conversion exceptions are swallowed, so r stays false and the method still
            // re-encrypts annexes and clears temp files.
            try
            {
                r = Html2pdf(sb.ToString(), path + ".pdf");
            }
            catch
            { }

            // Runs whether or not conversion succeeded, restoring encryption on annex files that
            // were decrypted above and in BuildTreeHtml.
            EnctryNoteTreeAnnex(note);
            new Tool().ClearTemp();
            return r;
        }

        /// <summary>
        /// 导出笔记树
        /// </summary>
        /// <param name="note"></param>
        public void OutNoteTreeToWord(Note note)
        {
            if (note == null) return;
            using (FrmOutNote frm = new FrmOutNote(note, true)) frm.ShowDialog(ConfigCenter.MainForm);
        }

        /// <summary>
        /// 导出笔记树
        /// </summary>
        /// <param name="note"></param>
        /// <returns></returns>
        public bool OutNoteTreeToWord(Note note, string path)
        {
            // Same rules as the PDF overload; the extension appended further down is ".doc".
            if (note == null || path=="") return false;
            NoteSys.GetDescendantsTree(note);
            StringBuilder sb = new StringBuilder("<html><head></head><body>");
            sb.Append("<div>");
            sb.Append("<p style='width:100%;text-align:center;font-size:16px;padding-bottom:30px'>" + System.Web.HttpUtility.HtmlEncode(note.Title) + "</p>");
            if (note.Body.Length > 1)
            {
                sb.Append("<p>");
                if (note.IsEncrypt) note.Body = PubSecurity.SimpleDecryptStr(note.Body);
                AnnexUtil.ReplaceAnnexPath(note);
                AnnexUtil.DecryptAnnex(note);
                // Word output uses SetImageMaxWidth, which resizes only annex-tagged images and
                // only by width (500px), rather than the PDF variant.
                sb.Append(SetImageMaxWidth(note.Body));
                sb.Append("</p>");
            }
            BuildTreeHtml(note.GetChilds(), ref sb, false);
            sb.Append("</div>");
            sb.Append("</body></html>");
            // Htm2Word navigates a browser to a file, so the HTML goes to a temp .htm file, which
            // ClearTemp removes at the end.
            string tempHtmlPath = ToTempFile("outTemp", sb.ToString());
            bool r = false;
            // Appends '1' until "<path>.doc" does not exist, so an earlier export is never
            // overwritten.
            while (File.Exists(path + ".doc")) { path +='1'; }

            try
            {
                r = Htm2Word(tempHtmlPath, path + ".doc");
            }
            catch(Exception ex)
            {
                // On failure the error is logged and a lasting message says MS Word must be
                // installed; r stays false.
                Log.WriteLog(Log.FormatException(ex,"outWord"));
                Tool.DisMsgAtMainLasting("导出失败,导出word，本机必须有Ms Word 软件");
            }

            EnctryNoteTreeAnnex(note);
            new Tool().ClearTemp();
            return r;
        }

        /// <summary>
        /// 加密笔记下附件
        /// </summary>
        /// <param name="n"></param>
        private void EnctryNoteTreeAnnex(Note n)
        {
            // Only encrypted notes have their annex files re-encrypted. Children are visited
            // regardless of the parent's flag, so encrypted descendants of a plain note are
            // handled too.
            if (n.IsEncrypt)
            {
                IList<Annex> li = AnnexSys.GetByNote(n.NoteId);
                string annexPath = AnnexUtil.GetAnnexDirPath();
                foreach (Annex item in li)
                {
                    // Each annex is addressed as the annex directory plus its stored FileName; the
                    // temp path is passed as the working location.
                    PubSecurity.SimpleEncryptFile(annexPath + item.FileName, Tool.GetTempPath());
                }
            }
            foreach (Note item in n.GetChilds())
            {
                EnctryNoteTreeAnnex(item);
            }
        }

        /// <summary>
        /// 创建子笔记完整的Html
        /// </summary>
        /// <param name="ls"></param>
        /// <param name="sb"></param>
        /// <param name="isPdf">是否生成pdf</param>
        private void BuildTreeHtml(IList<Note> ls, ref StringBuilder sb, bool isPdf)
        {
            // Each call opens one <ul>, and every note in the list becomes an <li> starting with
            // its HTML-encoded title.
            sb.Append("<ul>");
            foreach (Note item in ls)
            {
                // Title and body come from the stored copy, not from the tree object, which here
                // only provides NoteId and children.
                Note dbNote = NoteSys.GetBase(item.NoteId);
                sb.Append("<li>"+System.Web.HttpUtility.HtmlEncode(dbNote.Title));
                // A note with an empty body gets a title-only <li>.
                if (dbNote.Body.Length < 1) { sb.Append("</li>"); }
                else
                {
                    if (dbNote.IsEncrypt) dbNote.Body = PubSecurity.SimpleDecryptStr(dbNote.Body);

                    AnnexUtil.ReplaceAnnexPath(dbNote);
                    AnnexUtil.DecryptAnnex(item);
                    //正对pdf文件调整导出方式
                    string body = isPdf ? SetImageMaxWidthForPdf(dbNote.Body) : SetImageMaxWidth(dbNote.Body);
                    sb.Append("<p>" + body + "</p></li>");
                }
                // The children's <ul> is appended after this item's </li> has been written, so
                // each nested list follows its parent item in the markup.
                BuildTreeHtml(item.GetChilds(), ref sb,isPdf);
            }
            sb.Append("</ul>");
        }

        #region  导出html

        /// <summary>
        /// 导出html
        /// </summary>
        /// <param name="param"></param>
        public void OutToHtml(NoteListParam param)
        {
            //是否有数据
            switch (param.ListType)
            {
                // For all five list types the data is bound first, so an empty result shows "no
                // notes to export" instead of opening the dialog.
                case emNoteListType.Folder:
                case emNoteListType.Tag:
                case emNoteListType.Often:
                case emNoteListType.Lately:
                case emNoteListType.Search:

                    ListDataProvider provider = new ListDataProvider();
                    provider.BindData(param);
                    if (provider.List == null || provider.List.Count < 1)
                    {
                        Tool.DisFrmMsg("没有要导出的笔记", ConfigCenter.MainForm);
                        return;
                    }
                    break;
                case emNoteListType.Note:
                    // In single-note mode ListFactor is the note id; a note missing from the store
                    // stops before the dialog.
                    if (NoteSys.GetBase(param.ListFactor) == null)
                    {
                        Tool.DisFrmMsg("没有要导出的笔记", ConfigCenter.MainForm);
                        return;
                    }
                    break;
                default:
                    // Any other list type returns silently without a dialog.
                    return;
            }
            using (FrmOutNote frm = new FrmOutNote(param)) frm.ShowDialog(ConfigCenter.MainForm);
        }
        /// <summary>
        /// 导出为html
        /// </summary>
        /// <param name="path"></param>
        /// <param name="param"></param>
        public bool OutToHtml(string path, NoteListParam param)
        {
            // Only an empty path is rejected; the folder is created by BuildOutHtmlFolder.
            if (path == "") return false;
            switch (param.ListType)
            {
                case emNoteListType.Folder:
                case emNoteListType.Tag:
                case emNoteListType.Often:
                case emNoteListType.Lately:
                case emNoteListType.Search:
                    ListDataProvider provider = new ListDataProvider();
                    provider.BindData(param);
                    IList<Note> li = provider.NoteList;
                    if (li == null || li.Count < 1) { return false; }
                    // The order matters: assets are copied first, OutList then writes the pages
                    // and fills sb with navigation markup, and OutNavHtm writes the navigation
                    // page from sb.
                    BuildOutHtmlFolder(path);
                    StringBuilder sb = new StringBuilder();
                    OutList(li, path, path, 0, ref sb);
                    OutNavHtm(path, sb);
                    new Tool().ClearTemp();
                    break;
                case emNoteListType.Note:
                    Note n = NoteSys.GetBase(param.ListFactor);
                    if (n == null) return false;
                    BuildOutHtmlFolder(path);
                    StringBuilder sb2 = new StringBuilder();
                    // The single note starts at level 0, so its page lands directly in path and
                    // its css prefix is empty.
                    OutNoteTree(n, path, path, 0, ref sb2);
                    OutNavHtm(path, sb2);
                    new Tool().ClearTemp();
                    break;
            }
            // List types not handled by the switch write nothing but still return true.
            return true;         
        }

        

        /// <summary>
        /// 创建html所需文件夹
        /// </summary>
        /// <param name="path">html输出目录</param>
        private void BuildOutHtmlFolder(string path)
        {
            // Source paths are relative, so they resolve against the process's current directory.
            // Every copy overwrites, so exporting twice into the same folder does not fail on
            // existing assets.
            Directory.CreateDirectory(path);
            string dirPath = path + "/css";
            Directory.CreateDirectory(dirPath);
            // All scripts, styles, images and def.html go into the css subfolder; only the usage
            // text file goes to the export root.
            File.Copy("out/css/bootstrap3.3.7.css", dirPath + "/bootstrap3.3.7.css", true);
            File.Copy("out/css/summernote.css", dirPath + "/summernote.css", true);
            File.Copy("out/css/jquery.treeview.css", dirPath + "/jquery.treeview.css", true);
            File.Copy("out/css/jquery.treeview.js", dirPath + "/jquery.treeview.js", true);
            File.Copy("out/css/jquery3.2.1.js", dirPath + "/jquery3.2.1.js", true);
            File.Copy("out/css/jquery.cookie.js", dirPath + "/jquery.cookie.js", true);
            File.Copy("out/css/file.gif", dirPath + "/file.gif", true);
            File.Copy("out/css/folder.gif", dirPath + "/folder.gif", true);
            File.Copy("out/css/folder-closed.gif", dirPath + "/folder-closed.gif", true);
            File.Copy("out/css/logo108.png", dirPath + "/logo108.png", true);
            File.Copy("out/css/treeview-default.gif", dirPath + "/treeview-default.gif", true);
            File.Copy("out/css/treeview-default-line.gif", dirPath + "/treeview-default-line.gif", true);
            File.Copy("out/def.html", dirPath + "/def.html", true);
            File.Copy("out/使用说明.txt", path + "/使用说明.txt", true);
        }
        /// <summary>
        /// 输出js导航树
        /// </summary>
        /// <param name="parentPath"></param>
        /// <param name="sb"></param>
        private void OutNavHtm(string parentPath,StringBuilder sb)
        {
            // The searched placeholder includes its leading space, " %tree%". The template must
            // contain exactly that text, or the navigation markup is not inserted.
            string txt = GetNavHtm().Replace(" %tree%", sb.ToString());
            File.WriteAllText(parentPath + "/小筑笔记_导航.html", txt);

        }

        /// <summary>
        /// 输出笔记队列
        /// </summary>
        /// <param name="path"></param>
        /// <param name="r"></param>
        private void OutList(IList<Note> ls,string parentPath,string rootPath,int level,ref StringBuilder sbNav)
        {
            // An empty list adds nothing, not even an empty <ul>.
            if (ls.Count < 1) { return; }
            sbNav.Append("<ul>");
            foreach (Note item in ls)
            {
                //写入树节点
                //如果是目录，则取出后代放入
                if (item.NoteType == emNoteType.Folder)
                {
                    string name = this.GetFileName(item.Title);
                    // Folder names are made unique among existing subdirectories; two folders
                    // titled "Work" become "Work" and "Work1".
                    while (HasSameNameDir(name, parentPath)) { name += '1'; }
                    string path = parentPath + "/" + name;
                    Directory.CreateDirectory(path);
                    //开始树节点
                    sbNav.Append("<li><span class='folder'>" + System.Web.HttpUtility.HtmlEncode(item.Title) + "</span>");

                    IList<Note> li = NoteSys.GetChilds(item.NoteId);
                    OutList(li, path,rootPath,level+1,ref sbNav);

                    sbNav.Append("</li>");
                    continue;
                }
                //如果不是目录
                OutNoteTree(item, parentPath, rootPath, level,ref sbNav);
            }
            sbNav.Append("</ul>");
        }

        /// <summary>
        /// 查找目录下是否有相同名称的目录
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private bool HasSameNameDir(string name,string parentPath)
        {
            // Scans parentPath's subdirectories linearly and reports an exact, case-sensitive name
            // match.
            DirectoryInfo d = new DirectoryInfo(parentPath);
            if (d == null) return false;
            foreach (DirectoryInfo item in d.GetDirectories())
            {
                if (item.Name == name)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 导出笔记树
        /// </summary>
        /// <param name="note"></param>
        private void OutNoteTree(Note note,string parentPath,string rootPath,int level,ref StringBuilder sbNav)
        {
            // Loads descendants so that the GetChilds recursion in OutNoteToHtml covers the whole
            // subtree.
            NoteSys.GetDescendantsTree(note);
            string fileName = this.GetFileName(note.Title);
            OutNoteToHtml(note, parentPath, fileName, rootPath, level,ref sbNav);
        }
        /// <summary>
        /// 导出笔记为Html
        /// </summary>
        /// <param name="note"></param>
        /// <param name="path"></param>
        private void OutNoteToHtml(Note note, string parentPath, string fileName,string rootPath,int level,ref StringBuilder sbNav)
        {
            //查看目录下是否有相同的名称
            while (HasSameNameFile(fileName + ".html", parentPath)) { fileName += '1'; }

            // The page is written before the navigation entry is built. The entry is added even
            // when OutNoteOneHtml wrote nothing because the note is missing from the store.
            OutNoteOneHtml(note, parentPath, fileName, level);

            //开始树节点
            string htmPath = parentPath + "/" + fileName+".html";
            // Makes the link relative to the export root. For example, root "C:/out" and page
            // "C:/out/A/b.html" give "A/b.html"; backslashes are then normalised to slashes.
            htmPath = htmPath.Replace(rootPath+"/", "");
            htmPath = htmPath.Replace("\\", "/");
            //javascript:链接执行前会先做一次百分号解码
            sbNav.Append("<li><span class='file'><a href=\"javascript:toSrc('" + string.Join("/", Array.ConvertAll(htmPath.Split('/'), p => Uri.EscapeDataString(p).Replace("%", "%25"))) + "')\">"
                + System.Web.HttpUtility.HtmlEncode(note.Title) + "</a></span>");

            IList<Note> li = note.GetChilds();
            // A note with children gets a folder named like its page without ".html". Its
            // children's pages go inside at level+1, so their css prefix climbs one more
            // directory.
            if (li.Count > 0)//写入子目录
            {
                
                string path = parentPath + "/" + fileName;
                Directory.CreateDirectory(path);
                int lev2 = level + 1;
                sbNav.Append("<ul>");
                foreach (Note n in li)
                {
                    string name = this.GetFileName(n.Title);
                    OutNoteToHtml(n, path, name, rootPath,lev2,ref sbNav);
                }
                sbNav.Append("</ul>");
            }
            sbNav.Append("</li>");
        }
        /// <summary>
        /// 查找目录下是否有相同名称的源文件
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private bool HasSameNameFile(string name,string parentPath)
        {
            // Scans parentPath's files linearly and reports an exact, case-sensitive name match,
            // including the ".html" extension.
            DirectoryInfo d = new DirectoryInfo(parentPath);
            if (d == null) return false;
            foreach (FileInfo item in d.GetFiles())
            {
                if (item.Name == name)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 导出笔记为Html
        /// </summary>
        /// <param name="note"></param>
        /// <param name="path"></param>
        private void OutNoteOneHtml(Note note, string parentPath, string fileName,int level)
        {
            // Reads the note from the store again; if it is missing, no file is written.
            Note n = NoteSys.GetBase(note.NoteId);
            if (n == null) return;
            if(n.IsEncrypt) n.Body = PubSecurity.SimpleDecryptStr(n.Body);

            AnnexUtil.ReplaceAnnexPath(n);
            // CopyAnnex reads annex file names from the body before their src values are rewritten
            // to "annex/". Annexes go into an annex folder beside the page, which pages in the
            // same directory share.
            string body = n.Body;
            //复制附件
            CopyAnnex(body, parentPath);
            //替换html附件节点上的附件路径
            body = ReplaceAnnexPath(body, "annex/");
            //生成html文件
            body = ReplaceBodyContent(body, n.Title,this.GetCssPath(level));
            // Writes the page, overwriting any file of that name; the caller's HasSameNameFile
            // loop has already picked a free name.
            File.WriteAllText(parentPath + "/" + fileName + ".html", body);
        }

        /// <summary>
        /// 获取css绝对路径
        /// </summary>
        /// <param name="lev"></param>
        /// <returns></returns>
        private string GetCssPath(int lev)
        {
            // Builds one "../" per level, such as "" for level 0 and "../../../" for level 3. This
            // leads from a page's directory back to the export root, where the css folder lives.
            if (lev < 1)  return "";            
            StringBuilder sb = new StringBuilder();
            for (int i = 1; i <= lev; i++)
            {
                sb.Append(@"../");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 复制附件
        /// </summary>
        /// <param name="body"></param>
        /// <param name="path"></param>
        private void CopyAnnex(string body, string path)
        {
            // File names come from AnnexUtil.GetFilesName on the body. With none, no annex folder
            // is created.
            string annexPath = AnnexUtil.GetAnnexDirPath();
            IList<string> ls = AnnexUtil.GetFilesName(body);
            if (ls == null || ls.Count < 1) return;
            string aPath = path + "/annex/";
            Directory.CreateDirectory(aPath);
            foreach (string item in ls)
            {
                try
                {
                    // The store file is copied with overwrite, and then the copy, not the store
                    // file, is passed to SimpleDecryptFile.
                    File.Copy(annexPath + item, aPath + item, true);
                    PubSecurity.SimpleDecryptFile(aPath + item, Tool.GetTempPath());
                }
                catch (Exception) { }
            }
        }
       /// <summary>
       /// 替换附件路径
       /// </summary>
       /// <param name="htmlDoc"></param>
       /// <returns></returns>
        private string ReplaceAnnexPath(string htmlDoc,string annexPath)
        {
            // Null or very short documents, under 10 characters, are returned unchanged.
            if (htmlDoc == null || htmlDoc.Length < 10) return htmlDoc;
            StringBuilder sb = new StringBuilder();
            int endIndex = 0;
            //只匹配非闭合html标签
            string pattern = @"<[\s\S]+?src=['|""](\S+)['|""][\s\S]*?>";

            foreach (Match item in Regex.Matches(htmlDoc, pattern, RegexOptions.IgnoreCase))
            {
                // Only tags whose tag attribute equals Annex.ATT_ANNEX_TAG are rewritten. All
                // other text, including untagged tags, is copied through by the final Substring.
                if (Regex.IsMatch(item.Groups[0].Value, @"tag=['|""]" + Annex.ATT_ANNEX_TAG + @"['|""]", RegexOptions.IgnoreCase) && item.Groups.Count >= 2)
                {
                    // Copies the text from endIndex up to the start of the src value, then writes
                    // annexPath plus the bare file name, and moves endIndex past the old value.
                    // With "annex/", src='../Att/x.png' becomes annex/ followed by the name
                    // AnnexUtil.GetFileName returns.
                    sb.Append(htmlDoc.Substring(endIndex, item.Groups[1].Index - endIndex));
                    sb.Append(annexPath);
                    sb.Append(AnnexUtil.GetFileName(item.Groups[1].Value));
                    endIndex = item.Groups[1].Index + item.Groups[1].Length;
                }
            }
            sb.Append(htmlDoc.Substring(endIndex));
            return sb.ToString();
        }

     
        /// <summary>
        /// 复制body内容到新文件
        /// </summary>
        /// <param name="tempPath"></param>
        /// <param name="newPath"></param>
        private string ReplaceBodyContent(string body,string title, string cssPath)
        {
            // The title is HTML-encoded and the body is inserted raw. %body is replaced last, so
            // %title or %cssPath% text inside a body is left alone.
            return this.HtmlStr.Replace("%title", System.Web.HttpUtility.HtmlEncode(title)).Replace("%cssPath%",cssPath).Replace("%body", body);
        }


        /// <summary>
        /// An empty string marks the template as not loaded.
        /// </summary>
        private string htmStr = "";
        private string HtmlStr
        {
            get
            {
                // The template is read from out/out.html on first use and reused for later pages.
                // An empty template file would be read again on every access.
                if (htmStr == "")
                {
                    htmStr = File.ReadAllText("out/out.html", Encoding.UTF8);
                }
                return htmStr;
            }
        }
        /// <summary>
        /// 返回导航树 htm
        /// </summary>
        /// <returns></returns>
        private string GetNavHtm()
        {
            // Read from disk on every call, with no caching.
            return File.ReadAllText("out/index.html", Encoding.UTF8);
        }
        #endregion

        #region HtmlToPdf
        /// <summary>
        /// Html字符串转换为pdf文件
        /// </summary>
        /// <param name="html"></param>
        /// <param name="pdfPath"></param>
        public bool Html2pdf(string html,string pdfPath)
        {
            // Null or empty HTML returns false without creating a file.
            if (string.IsNullOrEmpty(html)) { return false; }
            //替换成XHtml规范格式，保留html节点
            string xmlHtml = ReplaceHtmlTag(html);
            //调整图片最大宽度，防止打印不下去
            //20172.4.1转换成pdf必须这两个一起使用，解决图片太大的问题
            xmlHtml = SetImageMaxWidthForPdf(xmlHtml);
            try
            {
                // Any failure in conversion or in writing the file returns false.
                byte[] pdfByte = ConvertHtmlTextToPDF(xmlHtml);
                System.IO.File.WriteAllBytes(pdfPath, pdfByte);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 支持的Xml标签，非自闭合标签后加上‘/’
        /// </summary>
        /// <param name="htmlDoc"></param>
        /// <returns></returns>
        private string ReplaceHtmlTag(string htmlDoc)
        {
            // Null is passed through.
            if (htmlDoc == null) return htmlDoc;
            StringBuilder sb = new StringBuilder();
            int endIndex = 0;
            //只匹配非闭合html标签
            string pattern = @"<img[\s\S]+?src=['|""](\S+)['|""][\s\S]*?>";//非贪婪匹配中间部分
            // First pass: img tags with a src that do not already end in "/>" get a "/" before
            // their closing ">", so <img src='a.png'> becomes <img src='a.png'/>. An img without
            // src is not matched.
            foreach (Match item in Regex.Matches(htmlDoc, pattern, RegexOptions.IgnoreCase))
            {
                string tagHtml = item.Groups[0].Value;
                if (tagHtml.EndsWith("/>")) continue;
              
                sb.Append(htmlDoc.Substring(endIndex, item.Groups[0].Index - endIndex));
                sb.Append(tagHtml.Insert(tagHtml.Length - 1, "/"));
                endIndex = item.Groups[0].Index + tagHtml.Length;
            }
            sb.Append(htmlDoc.Substring(endIndex));

            //替换br p
            htmlDoc = sb.ToString();
            sb.Clear();
            endIndex = 0;
            // Second pass: <br followed by whitespace and more text, as in <br class='x'>, becomes
            // <br class='x'/>.
            pattern = @"<br\s[\s\S]+?>";//非贪婪匹配中间部分
            foreach (Match item in Regex.Matches(htmlDoc, pattern, RegexOptions.IgnoreCase))
            {
                string tagHtml = item.Groups[0].Value;
                if (tagHtml.EndsWith("/>")) continue;
                sb.Append(htmlDoc.Substring(endIndex, item.Groups[0].Index - endIndex));
                sb.Append(tagHtml.Insert(tagHtml.Length - 1, "/"));
                endIndex = item.Groups[0].Index + tagHtml.Length;
            }
            sb.Append(htmlDoc.Substring(endIndex));
            // Bare <br> and <hr> then become self-closing, and every "../Att" is rewritten to the
            // annex directory path plus "Att", so images resolve to files on disk.
            return Regex.Replace(Regex.Replace(Regex.Replace(
                    sb.ToString(),
                    @"<br>", @"<br/>", RegexOptions.IgnoreCase)
                    , @"<hr>", @"<hr/>", RegexOptions.IgnoreCase),@"\.\./Att", AnnexUtil.GetAnnexDirPath()+@"Att", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// 设置图片最大宽度
        /// </summary>
        /// <param name="htmlDoc"></param>
        /// <returns></returns>
        private string SetImageMaxWidthForPdf(string htmlDoc)
        {
            if (htmlDoc == null) return htmlDoc;
            // Backslashes become forward slashes so the built file path matches the slashes used
            // in the HTML.
            string annexPath = AnnexUtil.GetAnnexDirPath().Replace('\\','/');
            StringBuilder sb = new StringBuilder();
            int endIndex = 0;
            //只匹配非闭合html标签
            string pattern = @"<img[\s\S]+?src=['|""](\S+)['|""][\s\S]*?>";
            foreach (Match item in Regex.Matches(htmlDoc, pattern, RegexOptions.IgnoreCase))
            {
                // Applies to every img whose file can be loaded from the annex directory by name,
                // tagged or not.
                if (item.Groups.Count >= 2)
                {
                    try
                    {
                        using (System.Drawing.Image img = System.Drawing.Image.FromFile(annexPath + AnnexUtil.GetFileName(item.Groups[1].Value)))
                        {
                            // The style is inserted right after "<img", at index 4. An 800×400
                            // image gets style='width:600px;', and a 700×1000 image gets both
                            // width and height.
                            if (img.Width > 600 || img.Height>900) 
                            {
                                string itemValue = item.Groups[0].Value;
                                sb.Append(htmlDoc.Substring(endIndex, item.Groups[0].Index - endIndex));
                                sb.Append(itemValue.Insert(4, " style='" + (img.Width > 600 ? "width:600px;" : "") + (img.Height > 900 ? "height:900px;" : "") + "'"));
                                endIndex = item.Groups[0].Index + itemValue.Length;
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
            sb.Append(htmlDoc.Substring(endIndex));
            return sb.ToString();
        }

        /// <summary>
        /// 将HtmlString 转换成byte[] pdf
        /// </summary>
        /// <param name="htmlText"></param>
        /// <returns></returns>
        private byte[] ConvertHtmlTextToPDF(string htmlText)
        {
            // Empty input yields null.
            if (string.IsNullOrEmpty(htmlText)) { return null; }
            MemoryStream outputStream = new MemoryStream();
            MemoryStream msInput = new MemoryStream(Encoding.UTF8.GetBytes(htmlText));
            // A4 page with 50pt left and right margins and 40pt top and bottom margins.
            iTextSharp.text.Document doc = new iTextSharp.text.Document(PageSize.A4, 50, 50, 40, 40);
            PdfWriter writer = PdfWriter.GetInstance(doc, outputStream);
            // The destination is the top of the page (y equals the page height) at zoom 1.
            PdfDestination pdfDest = new PdfDestination(PdfDestination.XYZ, 0, doc.PageSize.Height, 1f);

            doc.Open();
            // Parses the whole XHTML into the document with UnicodeFontFactory as font provider
            // and no extra stylesheet.
            XMLWorkerHelper.GetInstance().ParseXHtml(writer, doc, msInput, null, Encoding.UTF8, new UnicodeFontFactory());
            //定义书签
            PdfAction action = PdfAction.GotoLocalPage(1, pdfDest, writer);
            //设置打开文件默认显示页面
            writer.SetOpenAction(action);

            // Closing the document finishes the PDF in outputStream; ToArray still returns the
            // bytes after the MemoryStream is closed.
            doc.Close();
            msInput.Close();
            outputStream.Close();

            return outputStream.ToArray();
        }

        #endregion

        #region  Html转Word
        /// <summary>
        /// html转换成word doc
        /// 可以变化样式
        /// </summary>
        /// <param name="htmPath"></param>
        /// <param name="wordPath"></param>
        /// <returns></returns>
        public bool Htm2Word2(string htmPath, string wordPath)
        {
            // Lets Word open the HTML file directly, invisibly, then saves it as .doc with single
            // spacing and 10pt line spacing. The finally block closes the document and quits the
            // Word instance even when a step fails.
            bool bSucceed = false;
            object oMissing = Missing.Value;
            object isVisible = false;
            object readOnly = false;
            object oInput = htmPath;
            object oOutput = wordPath;
            ApplicationClass application = null;
            Microsoft.Office.Interop.Word.Document doc = null;
            try
            {
                //定义保存类型为doc类型
                object saveType = WdSaveFormat.wdFormatDocument;
                application = new ApplicationClass();
                application.Visible = false;
                doc = application.Documents.Open(ref oInput, ref isVisible, ref readOnly, ref oMissing,
                                               ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref saveType, ref oMissing, ref isVisible, ref oMissing, ref oMissing,
                                               ref oMissing, ref oMissing);

                //行间距单倍
                doc.Paragraphs.LineSpacingRule = WdLineSpacing.wdLineSpaceSingle;
                doc.Paragraphs.LineSpacing = 10;
                doc.SaveAs(ref oOutput, ref saveType, ref oMissing,
                       ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing,
                       ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing);
                bSucceed = true;
            }
            catch (Exception)
            {
                bSucceed = false;
            }
            finally
            {
                if (doc != null)
                {
                    doc.Close(ref oMissing, ref oMissing, ref oMissing);
                    doc = null;
                }
                if (application != null)
                {
                    application.Quit(ref oMissing, ref oMissing, ref oMissing);
                    application = null;
                }
            }

            return bSucceed;
        }

        /// <summary>
        /// 在Winform控件WebBrowser.Document里得到的HTML源码输出到WORD中。
        /// 可以做到word样式更换
        /// </summary>
        /// <param name="htmlPath"></param>
        /// <param name="wordPath"></param>
        /// <returns></returns>
        public bool Htm2Word(string htmlPath, string wordPath)
        {
            // Works in two stages: the HTML is rendered in an off-screen WebBrowser and copied to
            // the clipboard, then pasted into a new Word document. Both stages need an STA UI
            // thread.
            bool isSuccess = true;
            System.Windows.Forms.WebBrowser wb = new System.Windows.Forms.WebBrowser();
            wb.ScriptErrorsSuppressed = true;
            try
            {
                wb.Navigate(htmlPath);
                //加载文件
                while (wb.ReadyState != System.Windows.Forms.WebBrowserReadyState.Complete)
                {
                    System.Windows.Forms.Application.DoEvents();
                }
                System.Windows.Forms.HtmlDocument hd = wb.Document;
                // Select all and copy put the rendered content on the system clipboard, replacing
                // whatever was there before.
                hd.ExecCommand("SelectAll", false, "");
                hd.ExecCommand("Copy", false, "");
                //
                //把文本放入剪贴板；
                System.Windows.Forms.Clipboard.GetDataObject();

            }
            catch (Exception ex)
            {
                Log.WriteLog(Log.FormatException(ex, "outWord"));
                isSuccess = false;
            }
            finally
            {
                if (wb != null)
                {
                    // The browser is disposed before Word starts; the copied content stays on the
                    // clipboard.
                    wb.Dispose();
                    wb = null;
                }
            }
            // Word is not started if the first stage failed.
            if (!isSuccess) { return false; }

            object wordFname = wordPath;
            ApplicationClass word = null;//创建工作进程对象
            Microsoft.Office.Interop.Word.Document worddoc = null; //文档对象
            object nothings = Missing.Value;//当实例没有给对应参数时，作为参数的占位符使用
            object missing = Missing.Value;
            object format = WdSaveFormat.wdFormatDocument;
            bool isSave = false;
            try
            {
                //创建对象
                word = new ApplicationClass();
                worddoc = word.Documents.Add(ref nothings, ref nothings, ref nothings, ref nothings);

                //行间距1.5倍
                worddoc.Paragraphs.LineSpacingRule = WdLineSpacing.wdLineSpace1pt5;
                // The empty document is set to 1.5 line spacing, A4 portrait, and the clipboard is
                // pasted into its last paragraph.
                worddoc.Paragraphs.LineSpacing = 1;
                worddoc.PageSetup.PaperSize = WdPaperSize.wdPaperA4;
                worddoc.PageSetup.Orientation = WdOrientation.wdOrientPortrait;
                worddoc.Paragraphs.Last.Range.Paste();
                //保存文件
                worddoc.SaveAs(ref wordFname, ref format, ref nothings, ref nothings, ref nothings, ref nothings, ref nothings, ref nothings, ref nothings, ref nothings, ref nothings, ref nothings, ref nothings, ref missing, ref missing, ref missing);
                isSave = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(Log.FormatException(ex, "outWord"));
                isSuccess = false;
            }
            finally
            {
                try
                {
                    if (worddoc != null)
                    {
                        // Close is called only after a successful save, and Quit is always
                        // attempted. Cleanup errors are swallowed so they cannot change the
                        // returned result.
                        if (isSave)
                        {
                            worddoc.Close(ref nothings, ref nothings, ref nothings);
                        }
                        worddoc = null;
                    }
                    if (word != null)
                    {
                        word.Quit(ref nothings, ref nothings, ref nothings);
                        word = null;
                    }
                }
                catch
                {
                }
            }
            return isSuccess;
        }
       /// <summary>
       /// 获取正文准备输出的Word body内容
       /// 包含title
       /// </summary>
       /// <param name="body"></param>
       /// <param name="title"></param>
       /// <returns></returns>
        public string GetWordHtml(string body,string title)
        {
            // Optional centred title. Images are capped through SetImageMaxWidth, and relative
            // "../Att" references become paths under the annex directory.
            StringBuilder sb = new StringBuilder();
            sb.Append("<div>");
            if (!string.IsNullOrEmpty(title))
            {
                sb.Append("<p style='width:100%;text-align:center;font-size:16px;padding-bottom:30px'>" + System.Web.HttpUtility.HtmlEncode(title) + "</p>");
            }
            string temp = SetImageMaxWidth(body);
            temp = Regex.Replace(temp,@"\.\./Att", AnnexUtil.GetAnnexDirPath()+@"Att", RegexOptions.IgnoreCase);
            sb.Append(temp);
            sb.Append("</div>");
            return sb.ToString();
        }
         /// <summary>
        /// 设置图片最大宽度
        /// </summary>
        /// <param name="htmlDoc"></param>
        /// <returns></returns>
        private string SetImageMaxWidth(string htmlDoc)
        {
            // Null is passed through. Only annex-tagged images are checked; for example, a
            // 1200px-wide one gets width='500px' inserted before its closing ">". Height is not
            // limited.
            if (htmlDoc == null) return htmlDoc;
            string annexPath = AnnexUtil.GetAnnexDirPath().Replace('\\','/');
            StringBuilder sb = new StringBuilder();
            int endIndex = 0;
            //只匹配非闭合html标签
            string pattern = @"<img[\s\S]+?src=['|""](\S+)['|""][\s\S]*?>";
            foreach (Match item in Regex.Matches(htmlDoc, pattern, RegexOptions.IgnoreCase))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(item.Groups[0].Value, @"tag=['|""]" + Annex.ATT_ANNEX_TAG + @"['|""]", System.Text.RegularExpressions.RegexOptions.IgnoreCase) && item.Groups.Count >= 2)
                {
                    //计算图片实际宽度
                    try
                    {
                        using (System.Drawing.Image img = System.Drawing.Image.FromFile(annexPath + AnnexUtil.GetFileName(item.Groups[1].Value)))
                        {
                            if (img.Width > 500)
                            {
                                string tagHtml = item.Groups[0].Value;
                                sb.Append(htmlDoc.Substring(endIndex, item.Groups[0].Index - endIndex));
                                sb.Append(tagHtml.Insert(tagHtml.Length - 1, " width='500px'"));
                                endIndex = item.Groups[0].Index + tagHtml.Length;
                            }
                        }
                    }
                    catch { }
                }
            }
            sb.Append(htmlDoc.Substring(endIndex));
            return sb.ToString();
        }

        #endregion

        /// <summary>
        /// 为导出html创建body内容
        /// </summary>
        /// <returns></returns>
        public string GetHtml(string body,string title)
        {
            // Same title block as GetWordHtml, but the body is appended without image sizing or
            // path changes.
            StringBuilder sb = new StringBuilder();
            sb.Append("<div>");
            if (!string.IsNullOrEmpty(title))
            {
                sb.Append("<p style='width:100%;text-align:center;font-size:16px;padding-bottom:30px'>" + System.Web.HttpUtility.HtmlEncode(title) + "</p>");
            }
           
            sb.Append(body);
            sb.Append("</div>");
            return sb.ToString();
        }

        #region  其他方法
        /// <summary>
        /// 将body设置为html形式写入临时目录文件中
        /// </summary>
        /// <param name="body"></param>
        /// <returns></returns>
        public string ToTempFile(string fileName,string body)
        {
            // Adds a random 0–99 number to the name, such as "outTemp37.htm". Drawing the same
            // number again overwrites the earlier file.
            string newFile = Tool.GetTempPath() + "/"+ fileName + new Random().Next(100) + ".htm";
            File.WriteAllText(newFile, body,Encoding.UTF8);
            return newFile;
        }

        /// <summary>
        /// 文件名称过滤，去除无效字符
        /// 文件名称不能包括： < > " / \ | ： ？ *
        /// C# 在文件名中不能包含下列任意字符: : / \ ? * " | < > .
        /// C#方法中去除不能作为文件名称的字符
        /// </summary>
        /// <param name="str">带过滤字符串</param>
        /// <returns>过滤完成字符串</returns>
        public static string FileNameFilter(string str)
        {
            // Replaces each character from Path.GetInvalidFileNameChars with '_' and keeps the
            // length, so "a/b:c" becomes "a_b_c".
            string pattern = new string(Path.GetInvalidFileNameChars());

            for (int i = 0; i < pattern.Length; i++)
            {
                char pat = pattern[i];
                str = str.Replace(pat, '_');
            }
            return str;
        }
        /// <summary>
        /// 获取文件名
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public string GetFileName(string name)
        {
            // Filters the name, then keeps at most 20 characters. Titles that share their first 20
            // characters map to the same name, and the callers' '1' suffix loops keep the files
            // and folders apart.
            string s = FileNameFilter(name);
            if (s.Length >= 20)
            {
                return s.Substring(0, 20);
            }
            return s;
        }
        #endregion
    }
}
