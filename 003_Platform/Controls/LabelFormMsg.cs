/*
 * Temporary notice label. The constructor adds it to the given form, centres it in the client
 * area, brings it to the front and starts a timer. On the first tick the timer and the label are
 * disposed, which removes the label from the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Selvetix.TreedNote.WinPc.WinUI.Controls
{
    /// <summary>
    /// 窗体上的提示信息，显示几秒后自动消失
    /// </summary>
    public class LabelFormMsg : Label
    {
        /// <summary>
        /// 默认显示秒数
        /// </summary>
        private const int DIS_SEC = 3;

        private Timer mTimer;

        public LabelFormMsg(Form f, string msg)
            : this(f, msg, DIS_SEC)
        {
        }

        public LabelFormMsg(Form f, string msg, int disSec)
        {
            this.AutoSize = true;
            this.BackColor = Color.FromArgb(80, 80, 80);
            this.ForeColor = Color.White;
            this.Padding = new Padding(12, 8, 12, 8);
            this.Text = msg;

            //显示在窗体中间
            f.Controls.Add(this);
            // Example: a 400x300 client area and a 120x34 label give the location (140,133).
            this.Location = new Point((f.ClientSize.Width - this.Width) / 2, (f.ClientSize.Height - this.Height) / 2);
            this.BringToFront();

            mTimer = new Timer();
            // disSec is in seconds, while Timer.Interval takes milliseconds, so 3 becomes 3000.
            mTimer.Interval = disSec * 1000;
            mTimer.Tick += new EventHandler(mTimer_Tick);
            mTimer.Start();
        }

        private void mTimer_Tick(object sender, EventArgs e)
        {
            // Stopped first so the tick does not fire again.
            mTimer.Stop();
            mTimer.Dispose();
            this.Dispose();
        }
    }
}
