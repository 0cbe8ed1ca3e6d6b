/*
 * ToolStrip that, when ClickThrough is set, changes the activate-and-discard answer to
 * WM_MOUSEACTIVATE into a plain activate. This lets the first click on an inactive window reach
 * the tool strip items.
 */
using System;
using System.Windows.Forms;

namespace Selvetix.TreedNote.WinPc.WinUI.Controls
{
    /// <summary>
    /// 工具栏：窗体未激活时第一次点击即响应
    /// </summary>
    public class ToolStripEx : ToolStrip
    {
        private const int WM_MOUSEACTIVATE = 0x0021;
        private const int MA_ACTIVATE = 1;
        private const int MA_ACTIVATEANDEAT = 2;

        /// <summary>
        /// 窗体未激活时，点击是否直接响应
        /// </summary>
        public bool ClickThrough { get; set; }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // Only that one result from the default handling is replaced. Every other result
            // passes through unchanged.
            if (ClickThrough && m.Msg == WM_MOUSEACTIVATE && m.Result == (IntPtr)MA_ACTIVATEANDEAT)
            {
                m.Result = (IntPtr)MA_ACTIVATE;
            }
        }
    }
}
