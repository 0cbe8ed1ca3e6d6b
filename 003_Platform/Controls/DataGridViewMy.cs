/*
 * DataGridView subclass that adds drag-over row highlighting, selection of the row under a right
 * click, and a LevelChildClicked event that other code raises through OnLevelChildClicked. Its
 * only state is the index of the highlighted row, which SetRowOver keeps in step with that row's
 * DefaultCellStyle back colour.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Selvetix.TreedNote.WinPc.WinUI.Controls
{
    /// <summary>
    /// 列表控件
    /// </summary>
    public class DataGridViewMy : DataGridView
    {
        /// <summary>
        /// 拖动经过行的背景色
        /// </summary>
        private static readonly Color RowOverColor = Color.FromArgb(204, 228, 247);

        /// <summary>
        /// -1 means no row is highlighted.
        /// </summary>
        private int mRowOverIndex = -1;

        /// <summary>
        /// 右键点击时选中鼠标下的行
        /// </summary>
        public bool IsMouseRightSelectEnable { get; set; } = true;

        /// <summary>
        /// 点击层级(展开/收起下级)
        /// </summary>
        public event DataGridViewCellMouseEventHandler LevelChildClicked;

        public void OnLevelChildClicked(DataGridViewCellMouseEventArgs e)
        {
            if (LevelChildClicked != null)
            {
                LevelChildClicked(this, e);
            }
        }

        /// <summary>
        /// 设置拖动经过的行背景色，-1 清除
        /// </summary>
        /// <param name="rowIndex"></param>
        public void SetRowOver(int rowIndex)
        {
            if (rowIndex == mRowOverIndex)
                return;

            // The stored index is range-checked against RowCount before use. Resetting to
            // Color.Empty lets the row fall back to the grid's normal styles.
            if (mRowOverIndex > -1 && mRowOverIndex < this.RowCount)
            {
                this.Rows[mRowOverIndex].DefaultCellStyle.BackColor = Color.Empty;
            }
            // The new index is stored even when it is out of range. In that case no row is
            // coloured.
            mRowOverIndex = rowIndex;
            if (mRowOverIndex > -1 && mRowOverIndex < this.RowCount)
            {
                this.Rows[mRowOverIndex].DefaultCellStyle.BackColor = RowOverColor;
            }
        }

        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            if (IsMouseRightSelectEnable && e.Button == MouseButtons.Right && e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                // CurrentCell is set before the base handling, so the selection moves to the
                // clicked row. Header clicks, where an index is -1, are ignored.
                this.CurrentCell = this[e.ColumnIndex, e.RowIndex];
            }
            base.OnCellMouseDown(e);
        }
    }
}
