/*
 * A text box that draws its own border on the window's non-client area after default processing of
 * WM_PAINT and WM_NCPAINT. The outer 1 px rectangle uses BorderDefaultColor, or BorderHighColor
 * while the mouse is over the box or it has focus, and a white ring lies just inside it. The
 * window is clipped to a rounded rectangle of RoundRadius on every resize and whenever the radius
 * is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace _WinFormControls
{
    public class TextBoxEx : TextBox
    {
        public TextBoxEx()
            : base()
        {
            _BorderDefaultColor = Color.Gray;
            _BorderHighColor = Color.DodgerBlue;
        }

        #region Member variable
        private Color _BorderDefaultColor;
        private Color _BorderHighColor;
        private bool m_bMouseEnter = false;
        /// <summary>
        /// A radius of 0 gives a plain rectangular region.
        /// </summary>
        private int _RoundRadius = 0;
        #endregion

        #region Property
        public Color BorderDefaultColor
        {
            get { return _BorderDefaultColor; }
            set
            {
                _BorderDefaultColor = value;
                // BorderDefaultColor and the mouse handlers send WM_NCPAINT so the border is
                // repainted at once; this reads Handle, so the handle is created if it does not
                // exist yet.
                Win32.SendMessage(this.Handle, Win32.WM_NCPAINT, IntPtr.Zero, IntPtr.Zero);
            }
        }
        public Color BorderHighColor
        {
            get { return this._BorderHighColor; }
            // No repaint is requested here, so the new colour appears at the next paint or hover
            // change.
            set { _BorderHighColor = value; }
        }

        public int RoundRadius
        {
            get { return _RoundRadius; }
            set
            {
                _RoundRadius = value;
                // Reads Handle, so setting the radius creates the window if it does not exist yet.
                SetCurrentWindowRgn();
            }
        }
        #endregion

        #region override(OnMouse...)
        protected override void OnMouseEnter(EventArgs e)
        {
            m_bMouseEnter = true;
            Win32.SendMessage(this.Handle, Win32.WM_NCPAINT, IntPtr.Zero, IntPtr.Zero);
            base.OnMouseEnter(e);
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            m_bMouseEnter = false;
            Win32.SendMessage(this.Handle, Win32.WM_NCPAINT, IntPtr.Zero, IntPtr.Zero);
            base.OnMouseLeave(e);
        }

        protected override void OnResize(EventArgs e)
        {
            SetCurrentWindowRgn();
            base.OnResize(e);
        }

        #endregion

        #region Painting
        protected override void WndProc(ref Message m)
        {
            // Default painting runs first and the border is drawn over it; the other order would
            // let the default painting cover the border.
            base.WndProc(ref m);
            switch (m.Msg)
            {
                case (int)Win32.WM_NCPAINT:
                case (int)Win32.WM_PAINT:
                    // GetWindowDC covers the whole window, including the non-client area, with its
                    // origin at the window's top-left corner. The DC is released only after the
                    // Graphics using it is disposed.
                    IntPtr hdc = Win32.GetWindowDC(this.Handle);
                    using (Graphics g = Graphics.FromHdc(hdc))
                    using (Pen p = new Pen(_BorderDefaultColor))
                    {
                        Rectangle rect = this.GetCurrentWindowRect();
                        if (m_bMouseEnter || this.Focused)
                            p.Color = _BorderHighColor;
                        // For a 100x24 window, the outer line covers 0 to 99 by 0 to 23, and the
                        // white ring sits one pixel inside it.
                        g.DrawRectangle(p, 0, 0, rect.Width - 1, rect.Height - 1);
                        g.DrawRectangle(Pens.White, 1, 1, rect.Width - 3, rect.Height - 3);
                    }
                    Win32.ReleaseDC(this.Handle, hdc);
                    break;
            }
        }

        #endregion

        #region Tools
        protected virtual Rectangle GetCurrentWindowRect()
        {
            Win32.LPRECT rect= new Win32.LPRECT();
            Win32.GetWindowRect(this.Handle, ref rect);
            // GetWindowRect gives screen coordinates; callers use only the width and height.
            return new Rectangle(rect.Left, rect.Top, rect.Right - rect.Left, rect.Bottom - rect.Top);
        }

        protected virtual void SetCurrentWindowRgn()
        {
            Rectangle r = this.GetCurrentWindowRect();
            // r.Right - r.Left is just the width, and 1 is added to each size so the region
            // reaches the last column and row.
            IntPtr rgnHandle = Win32.CreateRoundRectRgn(0, 0, r.Right - r.Left + 1, r.Bottom - r.Top + 1, this.RoundRadius, this.RoundRadius);
            // Redraw is false, so the new region shows at the next repaint.
            Win32.SetWindowRgn(this.Handle, rgnHandle, false);
        }
        #endregion
    }
}
