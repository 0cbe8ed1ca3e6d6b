// Stands in for iTextSharp 5 + XMLWorker (iTextSharp.text, iTextSharp.text.pdf): the document, its
// writer and its open action. XMLWorkerHelper lays the XHTML out on its pages through PdfSharpCore.
using System.IO;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;
using PdfSharpCore.Pdf.Advanced;

namespace iTextSharp.text
{
    /// <summary>
    /// Size of a page, in points
    /// </summary>
    public class Rectangle
    {
        public Rectangle(float width, float height)
        {
            Width = width;
            Height = height;
        }

        public float Width { get; private set; }

        public float Height { get; private set; }
    }

    public static class PageSize
    {
        public static readonly Rectangle A4 = new Rectangle(595, 842);
    }

    /// <summary>
    /// Gives the font file that text of a font family is printed with
    /// </summary>
    public interface IFontProvider
    {
        /// <summary>
        /// Path of a .ttf file, or of a .ttc collection whose first face is taken
        /// </summary>
        string GetFontPath(string fontname);
    }

    public class Document
    {
        public Document(Rectangle pageSize, float marginLeft, float marginRight, float marginTop, float marginBottom)
        {
            PageSize = pageSize;
            MarginLeft = marginLeft;
            MarginRight = marginRight;
            MarginTop = marginTop;
            MarginBottom = marginBottom;
        }

        public Rectangle PageSize { get; private set; }

        internal float MarginLeft { get; private set; }
        internal float MarginRight { get; private set; }
        internal float MarginTop { get; private set; }
        internal float MarginBottom { get; private set; }

        internal PdfDocument Pdf { get; private set; }
        internal pdf.PdfWriter Writer { get; set; }

        public void Open()
        {
            Pdf = new PdfDocument();
            NewPage();
        }

        internal PdfPage NewPage()
        {
            PdfPage page = Pdf.AddPage();
            page.Width = XUnit.FromPoint(PageSize.Width);
            page.Height = XUnit.FromPoint(PageSize.Height);
            return page;
        }

        /// <summary>
        /// Writes the PDF to the writer's stream
        /// </summary>
        public void Close()
        {
            pdf.PdfAction action = Writer.OpenAction;
            if (action != null)
            {
                PdfArray dest = new PdfArray(Pdf);
                dest.Elements.Add(PdfInternals.GetReference(Pdf.Pages[action.Page - 1]));
                dest.Elements.Add(new PdfName("/XYZ"));
                dest.Elements.Add(new PdfReal(action.Destination.Left));
                dest.Elements.Add(new PdfReal(action.Destination.Top));
                dest.Elements.Add(new PdfReal(action.Destination.Zoom));
                Pdf.Internals.Catalog.Elements["/OpenAction"] = dest;
            }
            Pdf.Save(Writer.Stream, false);
        }
    }
}

namespace iTextSharp.text.pdf
{
    public class PdfWriter
    {
        internal Stream Stream { get; private set; }
        internal PdfAction OpenAction { get; private set; }

        public static PdfWriter GetInstance(Document document, Stream os)
        {
            PdfWriter writer = new PdfWriter();
            writer.Stream = os;
            document.Writer = writer;
            return writer;
        }

        public void SetOpenAction(PdfAction action)
        {
            OpenAction = action;
        }
    }

    /// <summary>
    /// A place on a page: left, top and zoom
    /// </summary>
    public class PdfDestination
    {
        public const int XYZ = 0;

        public PdfDestination(int type, float left, float top, float zoom)
        {
            Left = left;
            Top = top;
            Zoom = zoom;
        }

        internal float Left { get; private set; }
        internal float Top { get; private set; }
        internal float Zoom { get; private set; }
    }

    public class PdfAction
    {
        internal int Page { get; private set; }
        internal PdfDestination Destination { get; private set; }

        public static PdfAction GotoLocalPage(int page, PdfDestination dest, PdfWriter writer)
        {
            PdfAction action = new PdfAction();
            action.Page = page;
            action.Destination = dest;
            return action;
        }
    }
}
