// Stands in for iTextSharp 5 + XMLWorker (iTextSharp.tool.xml): reads the XHTML and lays it out through
// PdfSharpCore on the pages of the Document, in the font that the IFontProvider names.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfSharpCore.Drawing;
using PdfSharpCore.Fonts;
using PdfSharpCore.Pdf;

namespace iTextSharp.tool.xml
{
    public class XMLWorkerHelper
    {
        static XMLWorkerHelper()
        {
            GlobalFontSettings.FontResolver = new FontFileResolver();
        }

        public static XMLWorkerHelper GetInstance()
        {
            return new XMLWorkerHelper();
        }

        /// <summary>
        /// The writer and inCssFile arguments are ignored here, so no stylesheet is applied; in
        /// XMLWorker that stream gives CSS for the whole document.
        /// </summary>
        public void ParseXHtml(PdfWriter writer, Document doc, Stream inp, Stream inCssFile, Encoding charset, IFontProvider fontProvider)
        {
            string html = new StreamReader(inp, charset).ReadToEnd();
            new XHtmlLayout(doc, fontProvider).Write(html);
        }
    }

    /// <summary>
    /// Lays the XHTML out line by line on the document's pages: paragraphs, headings, lists,
    /// table rows, rules, bold and italic text, images; lines wrap at spaces and between CJK letters
    /// </summary>
    internal class XHtmlLayout
    {
        /// <summary>
        /// What an element gives to the text inside it
        /// </summary>
        private class TextStyle
        {
            public string Tag;
            public string FontName;
            public double Size = 12;
            public bool Bold;
            public bool Italic;
            public string Align = "left";
            public double Indent;
            public double SpaceAfter;

            public TextStyle Copy(string tag)
            {
                TextStyle style = (TextStyle)MemberwiseClone();
                style.Tag = tag;
                style.SpaceAfter = 0;
                return style;
            }
        }

        /// <summary>
        /// A piece of a line: text in one font, an image, or a gap
        /// </summary>
        private class Run
        {
            public string Text;
            public XFont Font;
            public XImage Image;
            public double Width;
            public double Height;
        }

        private const string Cjk = @"\u2E80-\u9FFF\uF900-\uFAFF\uFF00-\uFFEF";
        private static readonly Regex TokenRegex = new Regex(@"<!--[\s\S]*?-->|<(/?)([a-zA-Z][a-zA-Z0-9]*)((?:[^>""']|""[^""]*""|'[^']*')*)>|[^<]+|<");
        private static readonly Regex AttrRegex = new Regex(@"([a-zA-Z_:][-a-zA-Z0-9_:]*)\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+))");
        private static readonly Regex WordRegex = new Regex(" |[" + Cjk + "]|[^ " + Cjk + "]+");
        private static readonly double[] HeadingSizes = { 2, 1.5, 1.17, 1, 0.83, 0.67 };
        private const string Blocks = " html body div p h1 h2 h3 h4 h5 h6 ul ol li table tr blockquote pre center ";
        private const string Spaced = " p h1 h2 h3 h4 h5 h6 ul ol table ";
        private const string Empty = " br hr img meta link input col ";
        private const string Hidden = " head style script title ";

        private readonly Document doc;
        private readonly IFontProvider fontProvider;
        private readonly Dictionary<string, XFont> fonts = new Dictionary<string, XFont>();
        private readonly List<TextStyle> styles = new List<TextStyle>();
        private readonly List<int> lists = new List<int>();
        private readonly List<Run> line = new List<Run>();
        private XGraphics gfx;
        private double y;
        private double lineWidth;
        private bool space;
        private string marker;
        private int hidden;
        private int cell;

        public XHtmlLayout(Document doc, IFontProvider fontProvider)
        {
            this.doc = doc;
            this.fontProvider = fontProvider;
        }

        public void Write(string html)
        {
            styles.Add(new TextStyle());
            gfx = XGraphics.FromPdfPage(doc.Pdf.Pages[doc.Pdf.PageCount - 1]);
            y = doc.MarginTop;
            foreach (Match m in TokenRegex.Matches(html))
            {
                if (m.Value.StartsWith("<!--")) continue;
                if (!m.Groups[2].Success)
                {
                    if (hidden == 0) AddText(WebUtility.HtmlDecode(m.Value));
                    continue;
                }
                string tag = m.Groups[2].Value.ToLowerInvariant();
                if (m.Groups[1].Value == "/") EndTag(tag);
                else StartTag(tag, m.Groups[3].Value);
            }
            FlushLine(false);
            gfx.Dispose();
        }

        private TextStyle Current
        {
            get { return styles[styles.Count - 1]; }
        }

        /// <summary>
        /// Width left for the lines at the current indent
        /// </summary>
        private double LineSpace
        {
            get { return doc.PageSize.Width - doc.MarginLeft - doc.MarginRight - Current.Indent; }
        }

        private void StartTag(string tag, string attrText)
        {
            bool closed = attrText.EndsWith("/");
            // Content of head, style, script and title is skipped entirely, so CSS written in
            // style elements has no effect, unlike in XMLWorker, which reads it; styling comes
            // only from the tag itself and its style and align attributes.
            if (Hidden.Contains(" " + tag + " "))
            {
                if (!closed) hidden++;
                return;
            }
            if (hidden > 0) return;
            Dictionary<string, string> attrs = new Dictionary<string, string>();
            foreach (Match m in AttrRegex.Matches(attrText))
            {
                attrs[m.Groups[1].Value.ToLowerInvariant()] = WebUtility.HtmlDecode(m.Groups[2].Value + m.Groups[3].Value + m.Groups[4].Value);
            }
            Dictionary<string, string> css = new Dictionary<string, string>();
            string styleText;
            if (attrs.TryGetValue("style", out styleText))
            {
                foreach (string decl in styleText.Split(';'))
                {
                    int colon = decl.IndexOf(':');
                    if (colon > 0) css[decl.Substring(0, colon).Trim().ToLowerInvariant()] = decl.Substring(colon + 1).Trim();
                }
            }
            TextStyle style = Current.Copy(tag);
            ApplyStyle(style, attrs, css);

            if (tag == "br")
            {
                FlushLine(true);
                return;
            }
            if (tag == "hr")
            {
                FlushLine(false);
                DrawRule();
                return;
            }
            if (tag == "img")
            {
                AddImage(attrs, css, style);
                return;
            }
            if (Empty.Contains(" " + tag + " ")) return;
            // Tags outside these lists, such as a, span or font, only pass their style down to
            // their text; an a element makes no clickable link, as it would in XMLWorker.
            if (Blocks.Contains(" " + tag + " ")) FlushLine(false);
            if (tag == "ul" || tag == "ol")
            {
                style.Indent += 20;
                lists.Add(tag == "ol" ? 0 : -1);
            }
            if (tag == "li")
            {
                int n = lists.Count > 0 ? lists[lists.Count - 1] : -1;
                if (n >= 0) lists[lists.Count - 1] = ++n;
                marker = n >= 0 ? n + "." : "•";
            }
            if (tag == "tr") cell = 0;
            // The cells of a row go on one line, and each cell after the first is set apart by a
            // 16-point gap, instead of the cell grid that XMLWorker builds.
            if ((tag == "td" || tag == "th") && cell++ > 0)
            {
                line.Add(new Run { Width = 16 });
                lineWidth += 16;
                space = false;
            }
            if (closed) CloseElement(style);
            else styles.Add(style);
        }

        private void EndTag(string tag)
        {
            if (Hidden.Contains(" " + tag + " "))
            {
                if (hidden > 0) hidden--;
                return;
            }
            if (hidden > 0) return;
            int i = styles.FindLastIndex(s => s.Tag == tag);
            if (i < 1) return;
            while (styles.Count > i)
            {
                CloseElement(Current);
                styles.RemoveAt(styles.Count - 1);
            }
        }

        private void CloseElement(TextStyle style)
        {
            if (!Blocks.Contains(" " + style.Tag + " ")) return;
            FlushLine(false);
            if ((style.Tag == "ul" || style.Tag == "ol") && lists.Count > 0) lists.RemoveAt(lists.Count - 1);
            if (style.Tag == "li") marker = null;
            y += style.SpaceAfter;
        }

        private void ApplyStyle(TextStyle style, Dictionary<string, string> attrs, Dictionary<string, string> css)
        {
            string tag = style.Tag;
            if (tag == "b" || tag == "strong" || tag == "th") style.Bold = true;
            if (tag == "i" || tag == "em") style.Italic = true;
            if (tag.Length == 2 && tag[0] == 'h' && tag[1] >= '1' && tag[1] <= '6')
            {
                style.Size = 12 * HeadingSizes[tag[1] - '1'];
                style.Bold = true;
            }
            string value;
            if (attrs.TryGetValue("align", out value)) style.Align = value.ToLowerInvariant();
            foreach (KeyValuePair<string, string> item in css)
            {
                string v = item.Value.ToLowerInvariant();
                int weight;
                // Only these properties are read; color and text-decoration are ignored, so text
                // is always black and never underlined, whereas XMLWorker applies both.
                switch (item.Key)
                {
                    case "font-size":
                        double size = ParseLength(v, style.Size);
                        if (size > 0) style.Size = size;
                        break;
                    case "font-weight":
                        style.Bold = v == "bold" || v == "bolder" || (int.TryParse(v, out weight) && weight >= 600);
                        break;
                    case "font-style":
                        style.Italic = v == "italic" || v == "oblique";
                        break;
                    case "text-align":
                        style.Align = v;
                        break;
                    case "font-family":
                        style.FontName = item.Value.Split(',')[0].Trim(' ', '"', '\'');
                        break;
                    case "padding-bottom":
                    case "margin-bottom":
                        style.SpaceAfter += Math.Max(0, ParseLength(v, style.Size));
                        break;
                }
            }
            if (Spaced.Contains(" " + tag + " ")) style.SpaceAfter += style.Size / 2;
        }

        /// <summary>
        /// A CSS length in points (px, pt, em, or a bare number of px); -1 when it is none of these
        /// </summary>
        private static double ParseLength(string value, double em)
        {
            Match m = Regex.Match(value.Trim(), @"^([0-9]*\.?[0-9]+)\s*(px|pt|em)?$", RegexOptions.IgnoreCase);
            if (!m.Success) return -1;
            double n = double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
            switch (m.Groups[2].Value.ToLowerInvariant())
            {
                case "pt": return n;
                case "em": return n * em;
                default: return n * 0.75;
            }
        }

        private XFont GetFont(TextStyle style)
        {
            string path = fontProvider.GetFontPath(style.FontName);
            string key = path + "|" + style.Size + "|" + style.Bold + "|" + style.Italic;
            XFont font;
            if (!fonts.TryGetValue(key, out font))
            {
                XFontStyle fontStyle = (style.Bold ? XFontStyle.Bold : XFontStyle.Regular) | (style.Italic ? XFontStyle.Italic : XFontStyle.Regular);
                font = new XFont(path, style.Size, fontStyle, new XPdfFontOptions(PdfFontEncoding.Unicode));
                fonts.Add(key, font);
            }
            return font;
        }

        private void AddText(string text)
        {
            XFont font = GetFont(Current);
            foreach (Match m in WordRegex.Matches(Regex.Replace(text, @"[ \t\r\n\f]+", " ")))
            {
                if (m.Value == " ") space = line.Count > 0;
                else AddWord(m.Value, font);
            }
        }

        private void AddWord(string word, XFont font)
        {
            double width = gfx.MeasureString(word, font).Width;
            double spaceWidth = space ? gfx.MeasureString(" ", font).Width : 0;
            if (lineWidth + spaceWidth + width > LineSpace && line.Count > 0)
            {
                FlushLine(false);
                spaceWidth = 0;
            }
            if (width > LineSpace && word.Length > 1)
            {
                // a word longer than the line breaks between its letters
                foreach (char c in word) AddWord(c.ToString(), font);
                return;
            }
            string text = (spaceWidth > 0 ? " " : "") + word;
            Run last = line.Count > 0 ? line[line.Count - 1] : null;
            if (last != null && last.Font == font)
            {
                last.Text += text;
                last.Width += spaceWidth + width;
            }
            else
            {
                line.Add(new Run { Text = text, Font = font, Width = spaceWidth + width });
            }
            lineWidth += spaceWidth + width;
            space = false;
        }

        private void AddImage(Dictionary<string, string> attrs, Dictionary<string, string> css, TextStyle style)
        {
            string src;
            if (!attrs.TryGetValue("src", out src)) return;
            if (src.StartsWith("file:", StringComparison.OrdinalIgnoreCase)) src = new Uri(src).LocalPath;
            XImage image;
            try
            {
                // Only local files load; a source that is a web address fails here and the image
                // is dropped, whereas XMLWorker fetches it.
                image = XImage.FromFile(src);
            }
            catch (Exception)
            {
                return;
            }
            double width = Length("width", attrs, css, style.Size);
            double height = Length("height", attrs, css, style.Size);
            double ratio = (double)image.PixelHeight / image.PixelWidth;
            if (width <= 0 && height <= 0)
            {
                width = image.PixelWidth * 0.75;
                height = image.PixelHeight * 0.75;
            }
            else if (width <= 0) width = height / ratio;
            else if (height <= 0) height = width * ratio;
            // an image fits in the line and on a page
            double scale = Math.Min(1, Math.Min(LineSpace / width, (doc.PageSize.Height - doc.MarginTop - doc.MarginBottom) / height));
            width *= scale;
            height *= scale;

            double gap = space ? gfx.MeasureString(" ", GetFont(style)).Width : 0;
            if (lineWidth + gap + width > LineSpace && line.Count > 0)
            {
                FlushLine(false);
                gap = 0;
            }
            if (gap > 0) line.Add(new Run { Width = gap });
            line.Add(new Run { Image = image, Width = width, Height = height });
            lineWidth += gap + width;
            space = false;
        }

        private static double Length(string name, Dictionary<string, string> attrs, Dictionary<string, string> css, double em)
        {
            string value;
            if (css.TryGetValue(name, out value) || attrs.TryGetValue(name, out value)) return ParseLength(value, em);
            return -1;
        }

        /// <summary>
        /// Draws the line laid out so far and moves below it; an empty line is drawn when asked (br)
        /// </summary>
        private void FlushLine(bool emptyLine)
        {
            TextStyle style = Current;
            if (line.Count == 0)
            {
                if (emptyLine) y += GetFont(style).GetHeight();
                return;
            }
            double above = 0;
            double below = 0;
            foreach (Run run in line)
            {
                if (run.Font != null)
                {
                    double ascent = run.Font.Size * run.Font.Metrics.Ascent / run.Font.Metrics.UnitsPerEm;
                    above = Math.Max(above, ascent);
                    below = Math.Max(below, run.Font.GetHeight() - ascent);
                }
                above = Math.Max(above, run.Height);
            }
            if (y + above + below > doc.PageSize.Height - doc.MarginBottom && y > doc.MarginTop) NewPage();

            double left = doc.MarginLeft + style.Indent;
            double x = left;
            if (style.Align == "center") x += (LineSpace - lineWidth) / 2;
            else if (style.Align == "right") x += LineSpace - lineWidth;
            double baseline = y + above;
            if (marker != null)
            {
                XFont font = GetFont(style);
                gfx.DrawString(marker, font, XBrushes.Black, left - gfx.MeasureString(marker + " ", font).Width, baseline);
                marker = null;
            }
            foreach (Run run in line)
            {
                if (run.Font != null) DrawText(run, x, baseline);
                if (run.Image != null) gfx.DrawImage(run.Image, x, baseline - run.Height, run.Width, run.Height);
                x += run.Width;
            }
            y = baseline + below;
            line.Clear();
            lineWidth = 0;
            space = false;
        }

        /// <summary>
        /// Draws a text run; the face has one weight, so bold is drawn twice a little apart and italic slanted
        /// </summary>
        private void DrawText(Run run, double x, double baseline)
        {
            XGraphicsState state = gfx.Save();
            gfx.TranslateTransform(x, baseline);
            if (run.Font.Italic) gfx.MultiplyTransform(new XMatrix(1, 0, -0.2, 1, 0, 0));
            gfx.DrawString(run.Text, run.Font, XBrushes.Black, 0, 0);
            if (run.Font.Bold) gfx.DrawString(run.Text, run.Font, XBrushes.Black, run.Font.Size / 30, 0);
            gfx.Restore(state);
        }

        private void DrawRule()
        {
            if (y + 12 > doc.PageSize.Height - doc.MarginBottom) NewPage();
            y += 6;
            gfx.DrawLine(XPens.Gray, doc.MarginLeft + Current.Indent, y, doc.PageSize.Width - doc.MarginRight, y);
            y += 6;
        }

        private void NewPage()
        {
            gfx.Dispose();
            gfx = XGraphics.FromPdfPage(doc.NewPage());
            y = doc.MarginTop;
        }
    }

    /// <summary>
    /// Finds a face by the path of its font file; of a .ttc collection the first face is taken
    /// </summary>
    internal class FontFileResolver : IFontResolver
    {
        public string DefaultFontName
        {
            get { return ""; }
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            return new FontResolverInfo(familyName, isBold, isItalic);
        }

        public byte[] GetFont(string faceName)
        {
            byte[] data = File.ReadAllBytes(faceName);
            if (Encoding.ASCII.GetString(data, 0, 4) != "ttcf") return data;
            // the first face's table directory, followed by copies of its tables
            int dir = ReadInt(data, 12);
            int tables = (data[dir + 4] << 8) | data[dir + 5];
            int head = 12 + 16 * tables;
            int size = head;
            for (int i = 0; i < tables; i++) size += (ReadInt(data, dir + 12 + 16 * i + 12) + 3) & ~3;
            byte[] face = new byte[size];
            Array.Copy(data, dir, face, 0, head);
            int pos = head;
            for (int i = 0; i < tables; i++)
            {
                int entry = 12 + 16 * i;
                int length = ReadInt(face, entry + 12);
                Array.Copy(data, ReadInt(face, entry + 8), face, pos, length);
                face[entry + 8] = (byte)(pos >> 24);
                face[entry + 9] = (byte)(pos >> 16);
                face[entry + 10] = (byte)(pos >> 8);
                face[entry + 11] = (byte)pos;
                pos += (length + 3) & ~3;
            }
            return face;
        }

        private static int ReadInt(byte[] data, int i)
        {
            return (data[i] << 24) | (data[i + 1] << 16) | (data[i + 2] << 8) | data[i + 3];
        }
    }
}
