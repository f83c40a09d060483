/*
 * Implements a glass button that sizes itself from its image and measured text, placing the text
 * left, top, right or bottom of the image. Setting Image, TextLayout or Text assigns a dummy width
 * that routes through SetBoundsCore. There the requested size is discarded, the text is measured
 * into m_szText, and the fitted size is applied. OnPaint reads m_szText to position the image,
 * draws glass backgrounds only while the button is hovered or pressed, and falls back to a
 * shadowed text label when no image is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using _WinFormControls.Properties;
 
namespace _WinFormControls
{
    public class QGButton : Control
    {
        private Bitmap _Image;
        private QGBtnTextLayout _TextLayout;
        bool m_bMouseOn = false;
        bool m_bMouseDown = false;
        /// <summary>
        /// Measured text size cached by SetBoundsCore and used by OnPaint to offset the image; it
        /// is only as current as the last bounds change.
        /// </summary>
        Size m_szText;

        public QGButton()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
        }

        public Bitmap Image
        {
            get { return _Image; }
            set 
            { 
                _Image = value;
                // The value 10 is never kept; it only triggers SetBoundsCore, which refits the
                // size to the new image, or to 75 by 25 when the image is null.
                Width = 10;
                Invalidate();
            }
        }

        public QGBtnTextLayout TextLayout
        {
            get { return _TextLayout; }
            set 
            { 
                // Returning early on an unchanged layout skips both the refit and the repaint.
                if (_TextLayout == value){
                    return;
                }
                _TextLayout = value;
                Width = 10;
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
                // Forces a refit to the new text through SetBoundsCore, then repaints, since the
                // size may stay the same.
                Width = 10;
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

        protected override void OnPaint(PaintEventArgs e)
        {

            Graphics g = e.Graphics;

            // Pressed wins over hover; in the idle state no background is drawn, so the
            // transparent back color shows.
            if (m_bMouseDown)
            {
                using (Bitmap bmp = Resources.QBtn_Glass_Down)
                    ControlRenderHelper.RenderControlBackground(g, ClientRectangle, bmp);
            }
            else if (m_bMouseOn)
            {
                using (Bitmap bmp = Resources.QBtn_Glass_Hover)
                    ControlRenderHelper.RenderControlBackground(g, ClientRectangle, bmp);
            }

            if (_Image == null)
            {
                // Without an image, the text is drawn twice at the top left: first a white copy
                // one pixel down and right, then gray on top, which gives a drop shadow.
                g.DrawString(Text, Font, Brushes.White, 2, 2);
                g.DrawString(Text, Font, Brushes.Gray, 1, 1);
            }
            else
            {
                StringFormat sf = new StringFormat();
                Point point = new Point(0, 0);
                // With empty text the layout switch is skipped, so the format stays at its
                // defaults and the image is drawn at (0, 0).
                if (!String.IsNullOrEmpty(Text))
                {
                    switch (_TextLayout)
                    {
                        case QGBtnTextLayout.Left:
                            {
                                sf.LineAlignment = StringAlignment.Center;
                                // Left layout: the text sits at the left, vertically centered, and
                                // the image starts at the measured text width.
                                point = new Point(m_szText.Width, 0);
                            }
                            break;
                        case QGBtnTextLayout.Top:
                            {
                                sf.Alignment = StringAlignment.Center;
                                // Top layout: the text is at the top center, and the image is
                                // centered horizontally below it, starting at the text height.
                                point = new Point((Width - _Image.Width) / 2, m_szText.Height);
                            }
                            break;
                        case QGBtnTextLayout.Right:
                            {
                                // Right layout: the image stays at (0, 0), and the text is
                                // right-aligned and vertically centered.
                                sf.Alignment = StringAlignment.Far;
                                sf.LineAlignment = StringAlignment.Center;
                            }
                            break;
                        case QGBtnTextLayout.Bottom:
                            {
                                sf.Alignment = StringAlignment.Center;
                                sf.LineAlignment = StringAlignment.Far;

                                // Bottom layout: the image is at the top center, and the text is
                                // aligned to the bottom edge.
                                point = new Point((Width - _Image.Width) / 2, 0);
                            }
                            break;
                    }
                }
                if (!Enabled)
                {
                    // A half-transparent gray wash covers the background when the button is
                    // disabled; it is drawn before the text and image, so only what lies beneath
                    // them is dimmed.
                    using (SolidBrush SB = new SolidBrush(Color.FromArgb(125,169,169,169)))
                    {
                        g.FillRectangle(SB, ClientRectangle);
                    }

                    g.DrawRectangle(Pens.Gray, 0, 0, Width-1, Height-1);
                }
     
                // 绘制文字
                Rectangle rcText = Rectangle.Inflate(ClientRectangle, 2, 0);
                rcText.Offset(1, 0);
                using (SolidBrush SB = new SolidBrush(Enabled?ForeColor:Color.Gray))
                {
                    g.DrawString(Text, Font, SB, ClientRectangle, sf);
                }
                sf.Dispose();
                // 绘制图标
                g.DrawImage(_Image, point.X, point.Y, _Image.Width, _Image.Height);
            }

            base.OnPaint(e);
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (_Image != null)
            {
                // Every bounds change, including a plain move, lands here, and the requested width
                // and height are replaced by the fitted size.
                m_szText = Size.Round(TextRenderer.MeasureText(Text, Font));
                Size size = _Image.Size;
                if (!String.IsNullOrEmpty(Text))
                {
                    // Example with a 32 by 32 image and 40 by 15 text: Left or Right gives 72 by
                    // 32, while Top or Bottom gives 40 by 47, the width widening to fit the text.
                    if (_TextLayout == QGBtnTextLayout.Left || _TextLayout == QGBtnTextLayout.Right)
                    {
                        size.Width += m_szText.Width;
                    }
                    else
                    {
                        size.Height += m_szText.Height;
                        if (m_szText.Width > size.Width)
                        {
                            size.Width = m_szText.Width;
                        }
                    }

                }
                base.SetBoundsCore(x, y, size.Width, size.Height, specified);
            }
            else
            {
                base.SetBoundsCore(x, y, 75, 25, specified);
            }
 
        }
    }


}
