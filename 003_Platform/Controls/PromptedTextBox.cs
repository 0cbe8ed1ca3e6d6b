/*
 * TextBox that paints PromptText over itself, after the native paint, while it is empty and
 * unfocused. Enter and Leave invalidate the box, so the prompt disappears or reappears when focus
 * changes. Enter can also select all text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Selvetix.TreedNote.WinPc.WinUI.Controls
{
    /// <summary>
    /// 带提示文字的文本框，内容为空时显示提示
    /// </summary>
    public class PromptedTextBox : TextBox
    {
        private const int WM_PAINT = 0x000F;

        /// <summary>
        /// 获得焦点时全选
        /// </summary>
        public bool FocusSelect { get; set; }

        /// <summary>
        /// 提示文字字体
        /// </summary>
        public Font PromptFont { get; set; }

        /// <summary>
        /// 提示文字颜色
        /// </summary>
        public Color PromptForeColor { get; set; } = SystemColors.GrayText;

        /// <summary>
        /// 提示文字
        /// </summary>
        public string PromptText { get; set; } = "";

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // Painted after base.WndProc so the native paint does not cover the prompt. It is
            // skipped while focused, and whenever text or PromptText is empty.
            if (m.Msg == WM_PAINT && this.Text.Length == 0 && !this.Focused && !string.IsNullOrEmpty(PromptText))
            {
                using (Graphics g = this.CreateGraphics())
                {
                    // The font falls back to the box's own font, and the box's back colour fills
                    // behind the prompt text.
                    TextRenderer.DrawText(g, PromptText, PromptFont ?? this.Font, this.ClientRectangle, PromptForeColor, this.BackColor,
                        TextFormatFlags.Left | TextFormatFlags.Top);
                }
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (FocusSelect)
            {
                this.SelectAll();
            }
            // Repaints so the prompt is removed now that the box has focus.
            this.Invalidate();
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            // Repaints so the prompt comes back if the box is still empty.
            this.Invalidate();
        }
    }
}
