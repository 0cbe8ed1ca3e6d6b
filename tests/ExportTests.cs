/*
 * Runs ShareHelper's export paths against the shared test database. A folder with two notes goes
 * to HTML, a note with a child and an image goes to PDF, and each of the three export windows is
 * opened and cancelled. The HTML test follows the links in the generated navigation page to the
 * note pages, then checks the text, the escaped title and the rewritten image paths. The PDF test
 * reads the file back through the external pdftotext and pdfimages tools, which Run starts and
 * reads to the end. Each export is written into its own new folder from NewPath.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Selvetix.TreedNote.WinPc.Entity;
using Selvetix.TreedNote.WinPc.Sys;
using Selvetix.TreedNote.WinPc.WinUI.Annexs;
using Selvetix.TreedNote.WinPc.WinUI.Comm;
using Selvetix.TreedNote.WinPc.WinUI.Notes;
using Xunit;

namespace Selvetix.TreedNote.WinPc.Tests
{
    /// <summary>
    /// The export jobs as FrmOutNote runs them: a folder to HTML, a note tree to PDF.
    /// </summary>
    public class ExportTests
    {
        private readonly NoteSys sys = new NoteSys();

        public ExportTests()
        {
            TestDb.Init();
            //the HTML export reads out/ from the current folder, the program's folder
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>
        /// Only the folder is created, not the file. For example, NewPath("读书笔记") gives
        /// &lt;AppPath&gt;/export-&lt;guid&gt;/读书笔记, and the PDF test itself adds ".pdf" to that
        /// path.
        /// </summary>
        private static string NewPath(string name)
        {
            string dir = Path.Combine(Log.AppPath, "export-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        [Fact]
        public void FolderIsExportedToHtml()
        {
            Note folder = new Note { ParentId = Note.NOTE_ROOT_ID, Title = "导出文件夹" };
            Assert.True(sys.AddFolder(folder));
            string annex = AnnexUtil.GetAnnexDirPath();
            // The title contains a quote and angle brackets, so the navigation page must show it
            // escaped as &lt; and &gt;. The two images are referenced by absolute paths in the
            // attachment folder and must appear in the pages as relative annex/ paths.
            Assert.True(sys.AddNote(new Note { ParentId = folder.NoteId, Title = "Tom's <会议记录>", Body = "<p>下周一开会</p><p><img tag='attAnnex' src='"
                + annex + "Att1.png'><img tag='attAnnex' src='" + annex + "Att2.png'></p>" }));
            Assert.True(sys.AddNote(new Note { ParentId = folder.NoteId, Title = "空白笔记" }));
            string dir = NewPath("导出文件夹");

            Assert.True(new ShareHelper().OutToHtml(dir, new NoteListParam(emNoteListType.Folder, folder.NoteId)));

            string nav = File.ReadAllText(Path.Combine(dir, "小筑笔记_导航.html"));
            Assert.Contains("&lt;会议记录&gt;", nav);
            Assert.Contains("空白笔记", nav);
            StringBuilder pages = new StringBuilder();
            // Each capture is the quoted argument of a toSrc('…') call, the file name of one
            // exported note page.
            foreach (Match link in Regex.Matches(nav, @"toSrc\('([^']+)'\)"))
                //decoded once as a javascript: link, once as the page's URL
                pages.Append(File.ReadAllText(Path.Combine(dir, Uri.UnescapeDataString(Uri.UnescapeDataString(link.Groups[1].Value)))));
            Assert.Contains("<p>下周一开会</p>", pages.ToString());
            Assert.Contains("src='annex/Att1.png'", pages.ToString());
            Assert.Contains("src='annex/Att2.png'", pages.ToString());
            Assert.True(File.Exists(Path.Combine(dir, "css", "bootstrap3.3.7.css")));
        }

        [Fact]
        public void NoteTreeIsExportedToPdf()
        {
            Note folder = new Note { ParentId = Note.NOTE_ROOT_ID, Title = "导出树" };
            Assert.True(sys.AddFolder(folder));
            string image = "Att" + Guid.NewGuid().ToString("N") + ".png";
            // A real 40×30 PNG is written, so the PDF export has an actual image to embed.
            using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(40, 30))
                bmp.Save(AnnexUtil.GetAnnexDirPath() + image, System.Drawing.Imaging.ImageFormat.Png);
            Note note = new Note { ParentId = folder.NoteId, Title = "List<String> 笔记",
                Body = "<p>第一章<img tag='attAnnex' src='" + AnnexUtil.GetAnnexDirPath() + image + "'/></p>" };
            Assert.True(sys.AddNote(note));
            Assert.True(sys.AddNote(new Note { ParentId = note.NoteId, Title = "摘抄", Body = "<p>学而时习之</p>" }));
            string path = NewPath("读书笔记");

            Assert.True(new ShareHelper().OutNoteTreeToPdf(NoteSys.GetBase(note.NoteId), path));

            // A PDF file begins with the "%PDF" header, so this checks the file kind before the
            // text is extracted.
            Assert.StartsWith("%PDF", File.ReadAllText(path + ".pdf"));
            string text = Run("pdftotext", "-enc UTF-8 \"" + path + ".pdf\" -");
            foreach (string s in new[] { "List<String> 笔记", "第一章", "摘抄", "学而时习之" })
                Assert.Contains(s, text);
            // pdfimages -list prints a heading line and a dashed line before the first image's
            // row, so line index 2 is the first embedded image, whose type column reads "image".
            Assert.Contains("image", Run("pdfimages", "-list \"" + path + ".pdf\"").Split('\n')[2]);
        }

        [Fact]
        public void ExportWindowsAreDisposedWhenTheyClose()
        {
            Note folder = new Note { ParentId = Note.NOTE_ROOT_ID, Title = "导出窗口" };
            Assert.True(sys.AddFolder(folder));
            Note note = new Note { ParentId = folder.NoteId, Title = "窗口笔记" };
            Assert.True(sys.AddNote(note));
            ShareHelper sh = new ShareHelper();
            ConfigCenter.MainForm = null;
            foreach (Action open in new Action[] { () => sh.OutToHtml(new NoteListParam(emNoteListType.Folder, folder.NoteId)),
                () => sh.OutNoteTreeToPdf(note), () => sh.OutNoteTreeToWord(note) })
            {
                FrmOutNote shown = null;
                // Answer is queued before open() because each export call shows a modal window and
                // blocks until it closes. The timer then clicks Cancel from inside that window's
                // message loop, and afterwards the window must already be disposed.
                FormDriver.Answer<FrmOutNote>(frm => { shown = frm; FormDriver.Find<System.Windows.Forms.Button>(frm, "btnCancel").PerformClick(); });
                open();
                Assert.True(shown.IsDisposed);
            }
        }

        private static string Run(string tool, string args)
        {
            Process p = Process.Start(new ProcessStartInfo(tool, args)
            { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = Encoding.UTF8 });
            // All output is read before WaitForExit, so a tool that fills the output pipe cannot
            // block while the test waits for it to exit.
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }
    }
}
