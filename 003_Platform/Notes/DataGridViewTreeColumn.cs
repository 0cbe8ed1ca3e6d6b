/*
 * Draws and handles clicks for the cells of a note tree grid. Each cell's NoteTreeData supplies an
 * indent, an optional level image, and the note whose title, tags and icon are painted. A single
 * left click inside the indent and image area goes to the owning DataGridViewMy as a level click;
 * any other single left click goes to the normal cell handling. The cell's Paint wraps a long
 * title onto a second line and then places the tags and the lock or body icon after it. When the
 * title fits on one line, the title and tags are drawn side by side, or stacked if they don't both
 * fit.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Selvetix.TreedNote.WinPc.Entity;
using Selvetix.TreedNote.WinPc.WinUI.Properties;
using Selvetix.TreedNote.WinPc.WinUI.Controls;

namespace Selvetix.TreedNote.WinPc.WinUI.Notes
{
    [System.ComponentModel.ToolboxItem(false)]
    public sealed class DataGridViewTreeColumn : DataGridViewColumn
    {
        public DataGridViewTreeColumn() : base(new DataGridViewTreeTextBoxCell())
        {
        }
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Ensure that the cell used for the template is a DataGridViewTreeTextBoxCell.
                if (value != null &&
                    !value.GetType().IsAssignableFrom(typeof(DataGridViewTreeTextBoxCell)))
                {
                    throw new InvalidCastException("Must be a DataGridViewEventCell");
                }
                base.CellTemplate = value;
            }
        }
    }

    [System.ComponentModel.ToolboxItem(false)]
    public sealed class DataGridViewTreeTextBoxCell : DataGridViewTextBoxCell
    {
        public DataGridViewTreeTextBoxCell()
        {
        }

        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            // Header clicks (row index below 0), non-left buttons and multi-clicks return here
            // without reaching the base handler.
            if (e.RowIndex < 0 || e.Button != MouseButtons.Left || e.Clicks != 1)
                return;
            NoteTreeData d = (NoteTreeData)this.Value;
            DataGridViewMy myDG = (DataGridViewMy)this.DataGridView;
            // e.X is measured from the cell's left edge, so the hit area is the indent plus 20 px;
            // e.g. PaddingLeft 40 sends clicks with X below 60 to OnLevelChildClicked.
            if (e.X < d.PaddingLeft + 20)
            {
                myDG.OnLevelChildClicked(e);
            }
            else
            {
                base.OnMouseClick(e);
            }
        }

        /// <summary>
        /// As in the list cell, the base paints the chrome with empty text and the content is drawn
        /// over it.
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // base.Paint
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value,
                    "", errorText, cellStyle, advancedBorderStyle, paintParts);
            if (value == null)
                return;
            NoteTreeData n = (NoteTreeData)value;
            int x = cellBounds.X + n.PaddingLeft;
            if (n.LevelImage != null)
            {
                // Subtracting 8 from the vertical middle centres an image 16 px tall, drawn 5 px
                // past the indent at its natural size.
                Point p = new Point(x + 5, cellBounds.Y + cellBounds.Height / 2 - 8);
                graphics.DrawImageUnscaled(n.LevelImage, p);
            }

            Font font = cellStyle.Font;
            Size size = TextRenderer.MeasureText("是", font);
            // Text starts 27 px after the indent; e.g. cell X 0, PaddingLeft 20 and width 300 give
            // x = 20, r.X = 47 and r.Width = 240.
            Rectangle r = new Rectangle(x+27, cellBounds.Y + 3, cellBounds.Width - 40 - x, size.Height);
            string title = n.Note.Title;
            // strLen is the number of leading title characters that fit on one line of r.Width.
            int strLen = GetStrOneLineLength(title, font, r.Width);
            string tag = n.Note.Tags.Length < 3 ? "" : n.Note.Tags.Substring(1, n.Note.Tags.Length - 2);
            Size tagSize = new Size(0, 0);
            if (tag != "")
            {
                tagSize = TextRenderer.MeasureText(tag, font);
            }
            bool isEncryOrContent = n.Note.IsEncrypt || n.Note.HasBody();
            // When the title overflows, the fitting prefix fills the first line, and the rest, the
            // tags and the icon share the second line.
            if (strLen < title.Length)
            {
                TextRenderer.DrawText(graphics, title.Substring(0, strLen), font, r, cellStyle.ForeColor, TextFormatFlags.Default);
                r.Y += size.Height;
                // The tag width, plus 20 px when an icon will follow, is taken off so that the
                // title remainder is ellipsized before them.
                r.Width -= tagSize.Width;
                if (isEncryOrContent)
                {
                    r.Width -= 20;
                }
                TextRenderer.DrawText(graphics, title.Substring(strLen), font, r, cellStyle.ForeColor, TextFormatFlags.EndEllipsis);
                Size s = TextRenderer.MeasureText(title.Substring(strLen), font);
                // r moves past the drawn remainder, capped at the width it was allowed, plus a 3
                // px gap.
                r.X += (s.Width > r.Width ? r.Width : s.Width) + 3;
                if (tag.Length > 0)
                {
                    r.Width = tagSize.Width;
                    TextRenderer.DrawText(graphics, tag, font, r, Color.Gray, TextFormatFlags.EndEllipsis);
                    r.X += tagSize.Width;
                }
                r.Width = 20;
                DrawFlagImg(graphics, r, n.Note);
            }
            else
            {
                Size s = TextRenderer.MeasureText(title.Substring(0, strLen), font);
                if (tag.Length > 0)
                {
                    // When the title and tags fit side by side, one line is drawn 10 px lower to
                    // sit near the middle of the cell; otherwise the tags go on a second line
                    // under the title.
                    if (s.Width + tagSize.Width < r.Width)
                    {
                        r.Y += 10;
                        TextRenderer.DrawText(graphics, title.Substring(0, strLen), font, r, cellStyle.ForeColor, TextFormatFlags.Default);
                        r.X += s.Width + 3;
                        TextRenderer.DrawText(graphics, tag, font, r, Color.Gray, TextFormatFlags.Default);
                    }
                    else
                    {
                        TextRenderer.DrawText(graphics, title.Substring(0, strLen), font, r, cellStyle.ForeColor, TextFormatFlags.Default);
                        r.Y += size.Height;
                        TextRenderer.DrawText(graphics, tag, font, r, Color.Gray, TextFormatFlags.Default);
                    }
                    // The icon is placed after the tag width whichever layout was used.
                    r.X += tagSize.Width + 5;
                }
                else
                {
                    // A title with no tags is a single line lowered 10 px.
                    r.Y += 10;
                    TextRenderer.DrawText(graphics, title.Substring(0, strLen), font, r, cellStyle.ForeColor, TextFormatFlags.Default);
                    r.X += s.Width + 3;
                }

                if (isEncryOrContent)
                {
                    DrawFlagImg(graphics, r, n.Note);
                }
            }
        }
        /// <summary>
        /// 绘制加密/边界 图片
        /// </summary>
        private void DrawFlagImg(Graphics g, Rectangle r, Note note)
        {
            if (note.IsEncrypt)
            {
                g.DrawImage(Resources.lock10, new Point(r.X, r.Y + 3));
            }
            else if (note.HasBody())
            {
                g.DrawImage(Resources.note10, new Point(r.X, r.Y + 3));
            }
        }
        /// <summary>
        /// 获取字符串一行的长度
        /// </summary>
        private int GetStrOneLineLength(string s, Font f, int width)
        {
            // Prefixes are measured from the full length downward, and the first one that fits is
            // returned; e.g. if "abcdef" is 60 px and "abcd" is 40 px, a width of 40 returns 4.
            // Each call costs up to Length + 1 measurements.
            for (int i = s.Length; i >= 0; i--)
            {
                if (TextRenderer.MeasureText(s.Substring(0, i), f).Width <= width)
                {
                    return i;
                }
            }
            return 0;
        }
    }
}
