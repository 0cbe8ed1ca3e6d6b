/*
 * Collects Win32 constants and user32 P/Invoke declarations for the Windows Forms UI, plus one
 * static slot for the main window handle. EnumTheWindows is a callback for EnumWindows. It stores
 * the first top-level window whose title contains Application.ProductName in MainFormHWnd and
 * stops the enumeration there.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Selvetix.TreedNote.WinPc.WinUI.Comm
{
    /// <summary>
    /// window API
    /// </summary>
    public sealed class WinAPI
    {
       
#pragma warning disable 169
        /// <summary>
        /// 用户操作消息
        /// </summary>
        const int USER = 0x0500;

        /// <summary>
        /// 自定义消息，界面信息提示
        /// </summary>
        public const int WM_DISWIN = USER + 1;
        
        
        /// <summary>
        /// Window style bits; each is a separate flag, and they are combined with bitwise OR.
        /// </summary>
        public const int WS_SYSMENU = 0x00080000;  // 系统菜单控制框
        public const int WS_MINIMIZEBOX = 0x00020000;   // 加载最小化按钮
        public const int WS_MAXIMIZEBOX = 0x00010000;   // 加载最大化按钮

        public const int WM_SYSCOMMAND = 0x0112;
        public const int HTCAPTION = 0x0002;
        /// <summary>
        /// In Win32, WM_NCLBUTTONDOWN with HTCAPTION as wParam reports a left click on a window's
        /// caption area.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0x00A1;

        /// <summary>
        /// In Win32 this value shows the window at its most recent size and position without
        /// activating it.
        /// </summary>
        public const int SW_SHOWNOACTIVATE = 4;  //显示窗口并激活窗口位置为最近使用位置 

        #region API functions

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr GetFocus();

        [DllImport("User32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("User32.dll")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32")]
        public static extern IntPtr FindWindowEx(IntPtr hWnd1, IntPtr hWnd2, string lpsz1, string lpsz2);

        [DllImport("user32.dll")]
        public static extern IntPtr SetParent(IntPtr child, IntPtr parent);

        /// <summary>
        /// Both take wParam and lParam as int, so only values that fit in 32 bits can be passed.
        /// SendMessage waits until the message is handled, while PostMessage queues it and returns
        /// at once.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern int PostMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetWindowText(IntPtr hWnd, StringBuilder strText, int maxCount);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetWindowTextLength(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool EnumWindows(EnumWindowsProc enumProc, IntPtr lParam);

        public delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

        /// <summary>
        /// Stays IntPtr.Zero until it is set directly or found by EnumTheWindows. It is not cleared
        /// between enumerations.
        /// </summary>
        static IntPtr _mainFormHWnd = IntPtr.Zero;

        public static IntPtr MainFormHWnd
        {
            get { return _mainFormHWnd; }
            set { _mainFormHWnd = value; }
        }

        public static bool EnumTheWindows(IntPtr hWnd, IntPtr lParam)
        {
            int size = GetWindowTextLength(hWnd);
            // The test uses the length before the increment. The increment then makes room for the
            // terminating null, which GetWindowText counts in maxCount; for example, a
            // 10-character title gets a buffer of 11.
            if (size++ > 0)
            {
                StringBuilder sb = new StringBuilder(size);
                GetWindowText(hWnd, sb, size);
                string str = sb.ToString();
                // This is a substring match, so any window whose title merely contains the product
                // name also matches.
                if (str.Contains(Application.ProductName))
                {
                    _mainFormHWnd = hWnd;
                    // Returning false stops EnumWindows at the first match; returning true moves
                    // on to the next window.
                    return false;
                }
            }
            return true;
        }
        #endregion
        
    }
}
