/*
 * Draws an owner-painted button whose background image is picked from its mouse, focus and enabled
 * state, with an optional icon beside centred text. The mouse and focus handlers only update the
 * two flags and call Invalidate. OnPaint then picks the image and passes it to the virtual
 * RenderButton, which subclasses can override to change the layout.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Update
{
    public class QButton : Control
    {
        /// <summary>
        /// Hover and press flags are protected so that derived buttons can read them in their own
        /// RenderButton.
        /// </summary>
        protected bool m_bMouseOn;
        protected bool m_bMouseDown;
        public QButton()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
        }

        private Bitmap _IcoImage;
        public Bitmap IcoImage
        {
            get { return _IcoImage; }
            set
            {
                // Setting the icon repaints at once because RenderButton uses its size to lay out
                // the text.
                _IcoImage = value;
                this.Invalidate();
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
                this.Invalidate();
            }
        }
        #region OnMouse 事件相关
        protected override void OnMouseEnter(EventArgs e)
        {
            m_bMouseOn = true;
            this.Invalidate();
            base.OnMouseEnter(e);
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            m_bMouseOn = false;
            this.Invalidate();
            base.OnMouseLeave(e);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Taking focus first means the focus image shows once the press ends, while the mouse
            // is still over the button.
            this.Focus();
            m_bMouseDown = true;
            this.Invalidate();
            base.OnMouseDown(e);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            m_bMouseDown = false;
            this.Invalidate();
            base.OnMouseUp(e);
        }
        #endregion
        /// <summary>
        /// Focus changes repaint because ContainsFocus affects which background OnPaint chooses.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            this.Invalidate();
            base.OnGotFocus(e);
        }
        protected override void OnLostFocus(EventArgs e)
        {
            this.Invalidate();
            base.OnLostFocus(e);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // The images are checked in priority order: pressed, then hover, then focused, then
            // disabled, then normal. A button that is hovered and focused shows the hover image,
            // and the disabled image appears only when none of the first three apply.
            Bitmap bmpBkg = Properties.Resources.QBtn_Normal;
            if (m_bMouseDown)
            {
                bmpBkg = Properties.Resources.QBtn_Down;
            }
            else if (m_bMouseOn)
            {
                bmpBkg = Properties.Resources.QBtn_High;
            }
            else if (this.ContainsFocus)
            {
                bmpBkg = Properties.Resources.QBtn_Focus;
            }
            else if (!this.Enabled)
            {
                bmpBkg = Properties.Resources.Qbtn_Gray;
            }
            RenderButton(e.Graphics, bmpBkg);
            // The chosen resource bitmap is disposed once it has been drawn.
            bmpBkg.Dispose();
            base.OnPaint(e);
        }
        protected virtual void RenderButton(Graphics g, Bitmap bmpBkg)
        {
            ControlRenderHelper.RenderControlBackground(g, this.ClientRectangle, bmpBkg);
            Size sizeText = TextRenderer.MeasureText(Text, Font);
            // Without an icon, the measured text is centred on both axes.
            Point pointText = new Point((Width - sizeText.Width) / 2, (Height - sizeText.Height) / 2);
            if (_IcoImage != null)
            {
                // With an icon, the icon and text are centred together as one row. For example,
                // Width 100, a 16 px icon and 40 px of text put the icon at X 22 and the text at X
                // 38.
                Point pointImg = new Point((Width - (_IcoImage.Width + sizeText.Width)) / 2, (Height - _IcoImage.Height) / 2);
                g.DrawImage(_IcoImage, pointImg.X, pointImg.Y, _IcoImage.Width, _IcoImage.Height);
                pointText.X = pointImg.X + _IcoImage.Width;
            }
            using (SolidBrush b = new SolidBrush(this.ForeColor))
            {
                // Disabled text is drawn in white, whatever ForeColor is set to.
                if (!Enabled)
                {
                    b.Color = Color.White;
                }
                g.DrawString(Text, Font, b, pointText);
            }
        }
    }
}
