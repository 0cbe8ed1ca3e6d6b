// Stands in for MS Word's interop assembly (Microsoft.Office.Interop.Word): the members that ShareHelper calls.
// A document holds HTML, opened from a file or pasted from the clipboard; SaveAs writes it as an
// HTML-based .doc (HTML with Word's office namespaces), which Word opens.
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Word
{
    public enum WdSaveFormat
    {
        wdFormatDocument = 0
    }

    public enum WdLineSpacing
    {
        wdLineSpaceSingle = 0,
        wdLineSpace1pt5 = 1
    }

    public enum WdPaperSize
    {
        wdPaperA4 = 7
    }

    public enum WdOrientation
    {
        wdOrientPortrait = 0
    }

    public class ApplicationClass
    {
        public ApplicationClass()
        {
            Documents = new Documents();
        }

        public bool Visible { get; set; }

        public Documents Documents { get; private set; }

        /// <summary>
        /// Quit does nothing in this stub, whereas Word's Quit closes the Word application.
        /// </summary>
        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
        }
    }

    public class Documents
    {
        /// <summary>
        /// Opens an HTML file: the document holds its body
        /// </summary>
        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair,
            ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
        {
            // The file is read as HTML text, and only what lies between its body tags is kept (all
            // of it when there are none); Word itself opens whatever format the file has.
            string html = File.ReadAllText((string)FileName);
            Match body = Regex.Match(html, @"<body[^>]*>([\s\S]*)</body>", RegexOptions.IgnoreCase);
            return new Document(body.Success ? body.Groups[1].Value : html);
        }

        public Document Add(ref object Template, ref object NewTemplate, ref object DocumentType, ref object Visible)
        {
            return new Document("");
        }
    }

    public class Document
    {
        internal Document(string body)
        {
            Body = body;
            Paragraphs = new Paragraphs(this);
            PageSetup = new PageSetup();
        }

        internal string Body { get; set; }

        public Paragraphs Paragraphs { get; private set; }

        public PageSetup PageSetup { get; private set; }

        public void SaveAs(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password,
            ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts,
            ref object SaveNativePictureFormat, ref object SaveFormsData, ref object SaveAsAOCELetter, ref object Encoding,
            ref object InsertLineBreaks, ref object AllowSubstitutions, ref object LineEnding, ref object AddBiDiMarks)
        {
            // FileFormat and the other arguments are ignored, and HTML is always written, whereas
            // Word saves in the format that FileFormat names; only PaperSize and LineSpacingRule
            // change the output, not LineSpacing or Orientation.
            StringBuilder sb = new StringBuilder();
            sb.Append("<html xmlns:o=\"urn:schemas-microsoft-com:office:office\" xmlns:w=\"urn:schemas-microsoft-com:office:word\" xmlns=\"http://www.w3.org/TR/REC-html40\">\r\n");
            sb.Append("<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">\r\n");
            sb.Append("<xml><w:WordDocument><w:View>Print</w:View></w:WordDocument></xml>\r\n<style>\r\n");
            if (PageSetup.PaperSize == WdPaperSize.wdPaperA4) sb.Append("@page WordSection1 {size:595.3pt 841.9pt;}\r\ndiv.WordSection1 {page:WordSection1;}\r\n");
            if (Paragraphs.LineSpacingRule == WdLineSpacing.wdLineSpace1pt5) sb.Append("p, div, li {line-height:150%;}\r\n");
            sb.Append("</style></head>\r\n<body><div class=\"WordSection1\">\r\n");
            sb.Append(Body);
            sb.Append("\r\n</div></body></html>");
            File.WriteAllText((string)FileName, sb.ToString(), System.Text.Encoding.UTF8);
        }

        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
        }
    }

    public class Paragraphs
    {
        private readonly Document doc;

        internal Paragraphs(Document doc)
        {
            this.doc = doc;
        }

        public WdLineSpacing LineSpacingRule { get; set; }

        public float LineSpacing { get; set; }

        public Paragraph Last
        {
            get { return new Paragraph(doc); }
        }
    }

    public class Paragraph
    {
        internal Paragraph(Document doc)
        {
            Range = new Range(doc);
        }

        public Range Range { get; private set; }
    }

    public class Range
    {
        private readonly Document doc;

        internal Range(Document doc)
        {
            this.doc = doc;
        }

        /// <summary>
        /// Adds the clipboard's HTML fragment to the end of the document, or else its text
        /// </summary>
        public void Paste()
        {
            string html = Clipboard.GetText(TextDataFormat.Html);
            if (html != "")
            {
                int start = html.IndexOf("<!--StartFragment-->");
                int end = html.IndexOf("<!--EndFragment-->");
                if (start >= 0 && end > start) html = html.Substring(start + 20, end - start - 20);
                else if (html.IndexOf('<') > 0) html = html.Substring(html.IndexOf('<'));
            }
            else
            {
                html = WebUtility.HtmlEncode(Clipboard.GetText()).Replace("\r\n", "<br/>").Replace("\n", "<br/>");
            }
            // The text is appended to the end of the body, whatever range this is, whereas Word's
            // Paste replaces the range's own content.
            doc.Body += html;
        }
    }

    public class PageSetup
    {
        public WdPaperSize PaperSize { get; set; }

        public WdOrientation Orientation { get; set; }
    }
}
