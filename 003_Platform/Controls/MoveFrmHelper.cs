/*
 * Lets any control drag the form it sits on. Attach hooks MouseDown and MouseMove with lambdas
 * that share one captured screen point for each attached control. MouseDown records the cursor
 * position. Each MouseMove with the left button held shifts the form by the cursor's movement
 * since the last point, then stores the new point.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Selvetix.TreedNote.WinPc.WinUI.Controls
{
    /// <summary>
    /// 按住左键拖动控件时，移动其所在窗体
    /// </summary>
    internal static class MoveFrmHelper
    {
        public static void Attach(Control ctl)
        {
            Point mousePoint = Point.Empty;
            ctl.MouseDown += (sender, e) =>
            {
                if (e.Button == MouseButtons.Left)
                {
                    mousePoint = Control.MousePosition;
                }
            };
            ctl.MouseMove += (sender, e) =>
            {
                Form f = ctl.FindForm();
                // No move when the control is not on a form, or when the form is maximized or
                // minimized.
                if (e.Button != MouseButtons.Left || f == null || f.WindowState != FormWindowState.Normal)
                    return;

                //按鼠标移动距离移动窗体
                Point p = Control.MousePosition;
                // Example: a last point of (100,100) and a cursor now at (110,95) move the form 10
                // px right and 5 px up.
                f.Location = new Point(f.Left + p.X - mousePoint.X, f.Top + p.Y - mousePoint.Y);
                mousePoint = p;
            };
        }
    }
}
