/*
 * Draws a button from one of several background bitmaps chosen by pressed, hover, focus and
 * enabled state, with an optional icon followed by the text centered over it. Mouse, focus and
 * property changes only update flags and invalidate. OnPaint picks the bitmap and hands it to the
 * virtual RenderButton, which subclasses can override and which can read the protected flags.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using _WinFormControls.Properties;
using System.Drawing.Drawing2D;

namespace _WinFormControls
{
    public class QButton : Control
    {
        /// <summary>
        /// Protected so that subclasses overriding RenderButton can read the hover and pressed
        /// states.
        /// </summary>
        protected bool m_bMouseOn = false;
        protected bool m_bMouseDown = false;

        private Bitmap _IcoImage;

        public QButton()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
        }

        public Bitmap IcoImage
        {
            get { return _IcoImage; }
            set 
            { 
                _IcoImage = value;
                Invalidate();
            }
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                Invalidate();
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            m_bMouseOn = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            m_bMouseOn = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Taking focus on press makes ContainsFocus true, so the focus bitmap shows once the
            // mouse has left.
            Focus();
            m_bMouseDown = true;
            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            m_bMouseDown = false;
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            // Focus changes alter which bitmap OnPaint chooses, so both focus handlers repaint.
            Invalidate();
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            Invalidate();
            base.OnLostFocus(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Bitmap bmp = Resources.QBtn_Normal;
            // The order of these tests sets the precedence: pressed, then hover, then focus, then
            // disabled, and otherwise normal.
            if (m_bMouseDown)
            {
                bmp = Resources.QBtn_Down;
            }
            else if (m_bMouseOn)
            {
                bmp = Resources.QBtn_High;
            }
            else if (ContainsFocus)
            {
                bmp = Resources.QBtn_Focus;
            }
            else if (!Enabled)
            {
                bmp = Resources.Qbtn_Gray;
            }

            RenderButton(e.Graphics, bmp);
            bmp.Dispose();
            base.OnPaint(e);
        }

        protected virtual void RenderButton(Graphics g,Bitmap bmpBkg)
        {
            // 背景绘制
            ControlRenderHelper.RenderControlBackground(g, ClientRectangle, bmpBkg);

            // Without an icon, the text is centered on its measured size; for a 100 by 30 control
            // and 40 by 15 text, it starts at (30, 7).
            Size szText = TextRenderer.MeasureText(Text, Font);
            Point ptStart = new Point((Width - szText.Width) / 2, (Height - szText.Height) / 2);
            // 图标绘制
            if (_IcoImage != null)
            {
                // The icon and the text are centered as one block: a width of 100, a 16-pixel icon
                // and 40-pixel text put the icon at x 22 and the text at x 38. The icon is
                // centered vertically on its own height.
                Point pt = new Point((Width - (_IcoImage.Width + szText.Width)) / 2, (Height - _IcoImage.Height) / 2);
                g.DrawImage(_IcoImage, pt.X, pt.Y, _IcoImage.Width, _IcoImage.Height);
                ptStart.X = pt.X + _IcoImage.Width;
            }

            // 文字绘制
            using (SolidBrush sb = new SolidBrush(ForeColor))
            {
                // Disabled text is drawn white regardless of ForeColor.
                if (!Enabled) {
                    sb.Color = Color.White;
                }
                g.DrawString(Text, Font, sb, ptStart);
            }
        }
    }
}
