/*
 * Draws each row of a note-or-tag list grid by hand. The base text box cell paints the background,
 * selection and borders with empty text, and the cell then draws the content over it in two rows.
 * The first row holds the item's title. For a note, the second row runs left to right: last-edit
 * date in gray, child count coloured by level, a lock or note icon, then the tags. For a tag, the
 * second row shows only a gray note count. The column supplies this cell as its template, so every
 * cell in the column paints this way.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Selvetix.TreedNote.WinPc.Entity;
using Selvetix.TreedNote.WinPc.WinUI.Properties;

namespace Selvetix.TreedNote.WinPc.WinUI.Notes
{
    [System.ComponentModel.ToolboxItem(false)]
    public sealed class DataGridViewListColumn : DataGridViewColumn
    {
        /// <summary>
        /// Passing a DataGridViewListTextBoxCell as the template makes every new row in this column
        /// use the custom Paint below.
        /// </summary>
        public DataGridViewListColumn() : base(new DataGridViewListTextBoxCell())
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
                // Ensure that the cell used for the template is a DataGridViewListTextBoxCell.
                if (value != null &&
                    !value.GetType().IsAssignableFrom(typeof(DataGridViewListTextBoxCell)))
                {
                    throw new InvalidCastException("Must be a DataGridViewEventCell");
                }
                base.CellTemplate = value;
            }
        }
    }

    [System.ComponentModel.ToolboxItem(false)]
    public sealed class DataGridViewListTextBoxCell : DataGridViewTextBoxCell
    {
        public DataGridViewListTextBoxCell()
        {
        }

        /// <summary>
        /// The empty string given as the formatted value lets the base draw the background,
        /// selection and borders but no text, so the drawing below is not doubled.
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // 用默认的单元格绘制
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value,
                    "", errorText, cellStyle, advancedBorderStyle, paintParts);
            // A null value leaves only the base painting; any other value is cast to ListItemData,
            // so a value of another type throws here.
            if (value == null)
                return;
            ListItemData itemData = (ListItemData)value;
            string title = itemData.DataType == emItemDataType.Note ? itemData.DataNote.Title : itemData.DataTag.Name;
            Font font = cellStyle.Font;
            // Measuring a single character gives the font's line height, which sets the height of
            // both rows.
            Size size = TextRenderer.MeasureText("是", font);
            // The title row starts 6 px below the cell top and spans the full cell width;
            // EndEllipsis cuts a long title with an ellipsis.
            Rectangle r = new Rectangle(cellBounds.X, cellBounds.Y + 6, cellBounds.Width, size.Height);
            TextRenderer.DrawText(graphics, title, font, r, cellStyle.ForeColor, TextFormatFlags.EndEllipsis);

            // The second row starts one line height plus a 2 px gap below the first.
            r.Y += size.Height + 2;
            if (itemData.DataType == emItemDataType.Note)
            {
                Note n = itemData.DataNote;
                string dateStr = DateTimeSys.ToDateStr(n.LastEditTime);
                // Each piece is drawn in a rectangle of its own measured size, and r then moves
                // right by that width plus 5 px while shrinking by the same amount, so r always
                // holds the space left on the row; e.g. a 70 px date in a 200 px cell leaves r.X
                // += 75 and r.Width = 125.
                Size dateSize = TextRenderer.MeasureText(dateStr, font);
                Rectangle dateRec = new Rectangle(r.X, r.Y, dateSize.Width, dateSize.Height);
                TextRenderer.DrawText(graphics, dateStr, font, dateRec, Color.Gray);

                r.X += dateSize.Width + 5;
                r.Width -= dateSize.Width + 5;
                int childSum = n.ChildSum;
                Size childSumSize = TextRenderer.MeasureText(childSum.ToString(), font);
                Rectangle childSumRec = new Rectangle(r.X, r.Y, childSumSize.Width, childSumSize.Height);
                TextRenderer.DrawText(graphics, n.ChildSum.ToString(), font, childSumRec, GetLevelColor(n.Level));

                r.X += childSumSize.Width + 5;
                r.Width -= childSumSize.Width + 5;
                // The lock icon takes precedence over the body icon, and both are drawn 3 px lower
                // to line up with the text.
                if (n.IsEncrypt)
                {
                    graphics.DrawImage(Resources.lock10, new Point(r.X, r.Y + 3));
                }
                else if (n.HasBody())
                {
                    graphics.DrawImage(Resources.note10, new Point(r.X, r.Y + 3));
                }
                // The 15 px icon slot is reserved only when an icon was actually drawn.
                if (n.IsEncrypt || n.HasBody())
                {
                    r.X += 15;
                    r.Width -= 15;
                }
                DrawTag(graphics, r, cellStyle, font, n);
            }
            else
            {
                int noteSum = itemData.DataTag.NoteSum;
                Size noteSumSize = TextRenderer.MeasureText(noteSum.ToString(), font);
                Rectangle noteSumRec = new Rectangle(r.X, r.Y, noteSumSize.Width, noteSumSize.Height);
                TextRenderer.DrawText(graphics, itemData.DataTag.NoteSum.ToString(), font, noteSumRec, Color.Gray);
            }
        }
        /// <summary>
        /// 获取级别字体颜色
        /// </summary>
        private Color GetLevelColor(int lev)
        {
            // Only levels 2 to 5 get their own colour; every other level, including 0, 1 and
            // anything above 5, is gray.
            switch (lev)
            {
                case 2:
                    return Color.Green;
                case 3:
                    return Color.Blue;
                case 4:
                    return Color.OrangeRed;
                case 5:
                    return Color.Red;
                default:
                    return Color.Gray;
            }
        }
        /// <summary>
        /// 绘制标签
        /// </summary>
        private Size DrawTag(Graphics g, Rectangle r, DataGridViewCellStyle cellStyle, Font f, Note note)
        {
            // With under 20 px left, nothing is drawn and the rectangle's size is returned
            // unchanged.
            if (r.Width < 20)
            {
                return r.Size;
            }
            r.Width -= 20;
            // A Tags string shorter than 3 characters shows nothing; otherwise its first and last
            // characters are dropped, so a 5-character string shows its middle 3.
            string tag = note.Tags.Length < 3 ? "" : note.Tags.Substring(1, note.Tags.Length - 2);
            Size tagSize = TextRenderer.MeasureText(tag, f);
            // Clamping the width to the remaining space makes EndEllipsis cut long tags at the
            // cell's right margin.
            if (tagSize.Width > r.Width)
            {
                tagSize.Width = r.Width;
            }
            Rectangle tagRec = new Rectangle(r.X, r.Y, tagSize.Width, tagSize.Height);
            TextRenderer.DrawText(g, tag, f, tagRec, Color.Gray, TextFormatFlags.EndEllipsis);
            return tagSize;
        }
    }
}
