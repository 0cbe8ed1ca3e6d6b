/*
 * Combines a borderless PromptedTextBox and a flat image button into one search-box control that
 * draws its own one-pixel border. The constructor routes mouse enter and leave from the control
 * and from both children into one shared hover flag. That flag and the text box's focus pick the
 * border colour in OnPaint, and when IsDisBtnAll is false the flag also decides whether the button
 * is shown. OnLayout puts the button at the right edge inside Padding and gives the text box the
 * rest of the width. Button clicks are re-raised as BtnClick, with this control as the sender.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Selvetix.TreedNote.WinPc.WinUI.Controls
{
    /// <summary>
    /// 带按钮的文本框(搜索框)
    /// </summary>
    public class BtnTextbox : UserControl
    {
        public PromptedTextBox txtMain;
        private Button btnMain;
        private ToolTip ttMain;
        private IContainer components;

        /// <summary>
        /// Border colour used when the control is neither hovered nor focused. It is Transparent by
        /// default, so no border shows in that state.
        /// </summary>
        private Color mBorderColor = Color.Transparent;
        private Color mBorderColorHover = Color.SkyBlue;
        private Font mBtnFont;
        private Image mBtnImg;
        private Image mBtnHoverImg;
        private bool mBtnVisible = true;
        /// <summary>
        /// When true the button stays visible. When false, SetBtnVisible shows it only while
        /// mIsHover is set.
        /// </summary>
        private bool mIsDisBtnAll = true;
        /// <summary>
        /// Vertical offset of the text box inside the padded area. OnLayout also shrinks the text
        /// box's height by the same amount.
        /// </summary>
        private int mTxtMainMarginTop = 0;
        /// <summary>
        /// Set by SetHover from the enter and leave handlers of all three controls. Read by OnPaint
        /// and SetBtnVisible.
        /// </summary>
        private bool mIsHover = false;

        /// <summary>
        /// 按钮点击
        /// </summary>
        public event EventHandler BtnClick;

        public BtnTextbox()
        {
            components = new Container();
            ttMain = new ToolTip(components);

            txtMain = new PromptedTextBox();
            txtMain.BorderStyle = BorderStyle.None;
            txtMain.TabIndex = 0;
            // Focus changes only trigger a repaint, so the border switches between BorderColor and
            // BorderColorHover.
            txtMain.GotFocus += new EventHandler(txtMain_FocusChanged);
            txtMain.LostFocus += new EventHandler(txtMain_FocusChanged);

            btnMain = new Button();
            btnMain.BackgroundImageLayout = ImageLayout.Center;
            btnMain.Cursor = Cursors.Hand;
            btnMain.FlatStyle = FlatStyle.Flat;
            btnMain.FlatAppearance.BorderSize = 0;
            // The button is skipped by Tab, so keyboard focus lands only on the text box.
            btnMain.TabStop = false;
            btnMain.Click += new EventHandler(btnMain_Click);
            btnMain.MouseEnter += new EventHandler(btnMain_MouseEnter);
            btnMain.MouseLeave += new EventHandler(btnMain_MouseLeave);

            this.Controls.Add(txtMain);
            this.Controls.Add(btnMain);
            // Each of the three controls raises its own enter and leave events, so moving from the
            // text box onto the button fires a leave and then an enter. Part_MouseLeave rechecks
            // the cursor position so hover is not dropped in between.
            foreach (Control c in new Control[] { this, txtMain, btnMain })
            {
                c.MouseEnter += new EventHandler(Part_MouseEnter);
                c.MouseLeave += new EventHandler(Part_MouseLeave);
            }
            // ResizeRedraw repaints the whole control on resize, so the border drawn at Width-1
            // and Height-1 follows the new size.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
        }

        #region 属性

        /// <summary>
        /// 边框颜色
        /// </summary>
        public Color BorderColor
        {
            get { return mBorderColor; }
            set { mBorderColor = value; Invalidate(); }
        }

        /// <summary>
        /// 鼠标经过或有焦点时的边框颜色
        /// </summary>
        public Color BorderColorHover
        {
            get { return mBorderColorHover; }
            set { mBorderColorHover = value; Invalidate(); }
        }

        public Font BtnFont
        {
            // Falls back to the control's Font when no button font is set. OnLayout measures the
            // button text with this font.
            get { return mBtnFont ?? this.Font; }
            set { mBtnFont = value; btnMain.Font = value; PerformLayout(); }
        }

        public Color BtnForeColor
        {
            get { return btnMain.ForeColor; }
            set { btnMain.ForeColor = value; }
        }

        /// <summary>
        /// 鼠标经过时的按钮图片
        /// </summary>
        public Image BtnHoverImg
        {
            get { return mBtnHoverImg; }
            // Only stored here. The button picks it up on its next MouseEnter, not immediately.
            set { mBtnHoverImg = value; }
        }

        public Image BtnImg
        {
            get { return mBtnImg; }
            // Also applied to the button at once, and put back on every MouseLeave of the button.
            set { mBtnImg = value; btnMain.BackgroundImage = value; }
        }

        public string BtnText
        {
            get { return btnMain.Text; }
            set { btnMain.Text = value; PerformLayout(); }
        }

        public string BtnToolTip
        {
            get { return ttMain.GetToolTip(btnMain); }
            set { ttMain.SetToolTip(btnMain, value); }
        }

        public bool BtnVisible
        {
            get { return mBtnVisible; }
            set { mBtnVisible = value; SetBtnVisible(); }
        }

        /// <summary>
        /// 一直显示按钮，否则只在鼠标经过时显示
        /// </summary>
        public bool IsDisBtnAll
        {
            get { return mIsDisBtnAll; }
            set { mIsDisBtnAll = value; SetBtnVisible(); }
        }

        /// <summary>
        /// 提示文字
        /// </summary>
        public string PrompteText
        {
            get { return txtMain.PromptText; }
            set { txtMain.PromptText = value; txtMain.Invalidate(); }
        }

        public Font PromptFont
        {
            get { return txtMain.PromptFont; }
            set { txtMain.PromptFont = value; txtMain.Invalidate(); }
        }

        public Color PromptForeColor
        {
            get { return txtMain.PromptForeColor; }
            set { txtMain.PromptForeColor = value; txtMain.Invalidate(); }
        }

        /// <summary>
        /// 文本框距顶部
        /// </summary>
        public int TxtMainMarginTop
        {
            get { return mTxtMainMarginTop; }
            set { mTxtMainMarginTop = value; PerformLayout(); }
        }

        #endregion

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // Example: a ClientSize of 200x24 with Padding 1 on every side gives r = (1,1,198,22).
            Rectangle r = new Rectangle(Padding.Left, Padding.Top,
                ClientSize.Width - Padding.Horizontal, ClientSize.Height - Padding.Vertical);

            //按钮靠右，有文字时按文字宽度
            int btnWidth = r.Height;
            // With no text the button is square, r.Height wide (22 in the example). With text it
            // is widened to the measured text width plus 6 when that is larger, so text measuring
            // 40 px gives a 46 px button.
            if (btnMain.Text != "")
            {
                btnWidth = Math.Max(btnWidth, TextRenderer.MeasureText(btnMain.Text, BtnFont).Width + 6);
            }
            btnMain.SetBounds(r.Right - btnWidth, r.Top, btnWidth, r.Height);
            // The text box starts 2 px inside r and ends 2 px before the button, hence width
            // r.Width - btnWidth - 4. In the example that is 198-22-4 = 172.
            txtMain.SetBounds(r.Left + 2, r.Top + mTxtMainMarginTop, r.Width - btnWidth - 4, r.Height - mTxtMainMarginTop);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Hover, or focus in the inner text box, selects the highlight colour. The border is
            // drawn around the full control, outside Padding.
            Color c = (mIsHover || txtMain.Focused) ? mBorderColorHover : mBorderColor;
            using (Pen p = new Pen(c))
            {
                e.Graphics.DrawRectangle(p, 0, 0, this.Width - 1, this.Height - 1);
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Forwards focus, so focusing the composite control puts the caret in the text box.
            txtMain.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void SetBtnVisible()
        {
            // Hidden whenever BtnVisible is false. Otherwise shown when IsDisBtnAll is true or the
            // pointer is over the control.
            btnMain.Visible = mBtnVisible && (mIsDisBtnAll || mIsHover);
        }

        private void Part_MouseEnter(object sender, EventArgs e)
        {
            SetHover(true);
        }

        private void Part_MouseLeave(object sender, EventArgs e)
        {
            // Leaving one part can mean entering another, so hover stays on while the cursor is
            // still inside this control's client area.
            SetHover(this.ClientRectangle.Contains(this.PointToClient(Control.MousePosition)));
        }

        private void SetHover(bool isHover)
        {
            // Skips the visibility update and the repaint when the state is unchanged, which
            // happens often as the pointer crosses between parts.
            if (mIsHover == isHover)
                return;
            mIsHover = isHover;
            SetBtnVisible();
            Invalidate();
        }

        private void txtMain_FocusChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        private void btnMain_MouseEnter(object sender, EventArgs e)
        {
            // Falls back to the normal image when no hover image is set.
            btnMain.BackgroundImage = mBtnHoverImg ?? mBtnImg;
        }

        private void btnMain_MouseLeave(object sender, EventArgs e)
        {
            btnMain.BackgroundImage = mBtnImg;
        }

        private void btnMain_Click(object sender, EventArgs e)
        {
            if (BtnClick != null)
            {
                BtnClick(this, e);
            }
        }
    }
}
