/*
 * Owner-drawn tab control. Each paint fills the tab band with TitleBackColor and the page area
 * with BodyBackColor. It then draws every tab header from one of three skin bitmaps (selected,
 * hovered, normal), rotated to match Alignment and nine-sliced into the tab rectangle, with the
 * page text on top. The band rectangle is recomputed during paint and stored in m_rectTitle, so
 * the mouse handlers can repaint just the band as the hover highlight moves. The same file
 * declares Win32, a holder of native struct layouts, message and hit-test constants, and
 * user32/gdi32 imports.
 */
using System.Windows.Forms;
using System.Drawing;
using System;
using System.Runtime.InteropServices;
using _WinFormControls.Properties;

namespace _WinFormControls
{
    public class TabControlEx : TabControl
    {
        /// <summary>
        /// The BackColor override only reads and writes this field and triggers no repaint.
        /// </summary>
        private Color _BackColor;
        private Color _TitleBackColor;
        private Color _BodyBackColor;
        /// <summary>
        /// Tab band area from the last paint; it is empty before the first one.
        /// </summary>
        private Rectangle m_rectTitle;

        public TabControlEx()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor
                | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            // Fixed sizing gives every tab the same ItemSize, here 120 by 35.
            SizeMode = TabSizeMode.Fixed;
            ItemSize = new Size(120, 35);
            _TitleBackColor = Color.LightGray;
            _BodyBackColor = SystemColors.Control;
            // Applies the styles set above to the existing window.
            UpdateStyles();
        }

        public override Color BackColor
        {
            get { return _BackColor; }
            set { _BackColor = value; }
        }

        public Color TitleBackColor
        {
            get { return _TitleBackColor; }
            set
            {
                if (_TitleBackColor == value)
                    return;
                _TitleBackColor = value;
                Invalidate();
            }
        }

        public Color BodyBackColor
        {
            get { return _BodyBackColor; }
            set
            {
                if (_BodyBackColor == value)
                    return;
                _BodyBackColor = value;
                Invalidate();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Repainting the band on every move lets the hovered tab pick its highlight image.
            Invalidate(m_rectTitle);
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            Invalidate(m_rectTitle);
            base.OnMouseLeave(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            DrawTabPageTitles(e.Graphics);
            base.OnPaint(e);
        }

        protected virtual void DrawTabPageTitles(Graphics g)
        {
            using (SolidBrush brush = new SolidBrush(_TitleBackColor))
            {
                Rectangle rectBody = DisplayRectangle;
                // Band thickness follows ItemSize.Height on every side, since for Left and Right
                // tabs Height is the horizontal extent. Example for Top on a 300x200 control with
                // ItemSize 120x35: band (0,0,300,38), body (0,38,300,162).
                switch (Alignment)
                {
                    case TabAlignment.Top:
                        m_rectTitle = new Rectangle(0, 0, Width, ItemSize.Height + 3);
                        rectBody = new Rectangle(0, ItemSize.Height + 3, Width, Height - ItemSize.Height - 3);
                        break;
                    case TabAlignment.Left:
                        m_rectTitle = new Rectangle(0, 0, ItemSize.Height + 3, Height);
                        rectBody = new Rectangle(ItemSize.Height + 3, 0, Width - ItemSize.Height - 3, Height);
                        break;
                    case TabAlignment.Right:
                        m_rectTitle = new Rectangle(Width - ItemSize.Height - 2, 0, ItemSize.Height + 3, Height);
                        rectBody = new Rectangle(0, 0, Width - ItemSize.Height - 2, Height);
                        break;
                    case TabAlignment.Bottom:
                        m_rectTitle = new Rectangle(0, Height - ItemSize.Height - 2, Width, ItemSize.Height + 2);
                        rectBody = new Rectangle(0, 0, Width, Height - ItemSize.Height - 2);
                        break;
                }
                // One brush is reused: it fills the band first and is then recoloured for the
                // body.
                g.FillRectangle(brush, m_rectTitle);
                brush.Color = _BodyBackColor;
                g.FillRectangle(brush, rectBody);
            }

            for (int i = 0, count = TabCount; i < count; i++)
            {
                Rectangle rectTab = GetTabRect(i);
                switch (Alignment)
                {
                    case TabAlignment.Top:
                    case TabAlignment.Bottom:
                        // Each tab rectangle grows 2 pixels on both sides across the band. For
                        // example, a tab 35 high becomes 39 high and starts 2 pixels higher.
                        rectTab.Inflate(0, 2);
                        break;
                    case TabAlignment.Left:
                    case TabAlignment.Right:
                        rectTab.Inflate(2, 0);
                        break;
                }
                DrawTabPageTitle(g, i, rectTab);
            }
        }

        protected virtual void DrawTabPageTitle(Graphics g, int index, Rectangle rectTitle)
        {
            Bitmap bmp = null;
            // The selected tab always uses the checked image, even under the pointer.
            if (SelectedIndex == index)
            {
                bmp = Resources.tab_check;
            }
            else
            {
                Point mpos = PointToClient(MousePosition);
                // The hover test shrinks the rectangle back by the 2 pixels added in
                // DrawTabPageTitles, so it matches GetTabRect's own area.
                if (Rectangle.Inflate(rectTitle, 0, -2).Contains(mpos))
                    bmp = Resources.tab_highlight;
                else
                    bmp = Resources.tab_bkg;
            }

            if (bmp != null)
            {
                Size size = bmp.Size;
                Point offset = Point.Empty;
                int angle = 0;
                // Rotation is applied before translation because each transform call is prepended.
                // For a 30x20 bitmap drawn Left, -90 degrees maps (x,y) to (y,-x), and the offset
                // (0,30) brings it to (y,30-x), filling a 20x30 canvas. Right maps to (20-y,x) and
                // Bottom to (30-x,20-y). Top keeps the bitmap unrotated.
                switch (Alignment)
                {
                    case TabAlignment.Left:
                        size = new Size(bmp.Height, bmp.Width);
                        offset = new Point(0, bmp.Width);
                        angle = -90;
                        break;
                    case TabAlignment.Right:
                        size = new Size(bmp.Height, bmp.Width);
                        offset = new Point(bmp.Height, 0);
                        angle = 90;
                        break;
                    case TabAlignment.Bottom:
                        offset = new Point(bmp.Width, bmp.Height);
                        angle = 180;
                        break;
                }

                using (Bitmap bmpRotated = new Bitmap(size.Width, size.Height))
                {
                    using (Graphics gRotated = Graphics.FromImage(bmpRotated))
                    {
                        gRotated.TranslateTransform(offset.X, offset.Y);
                        gRotated.RotateTransform(angle);
                        gRotated.DrawImage(bmp, 0, 0, bmp.Width, bmp.Height);
                    }
                    // The rotated image is nine-sliced into the tab, so its 5-pixel corners stay
                    // unstretched.
                    ControlRenderHelper.RenderControlBackground(g, rectTitle, bmpRotated);
                }
            }

            g.ResetTransform();
            TabPage page = TabPages[index];
            // Title text is always black and uses each page's own Font.
            TextRenderer.DrawText(g, page.Text, page.Font, rectTitle, Color.Black);
        }
    }

    public class Win32
    {
        /// <summary>
        /// Matches the native POINT layout of two 32-bit integers.
        /// </summary>
        public struct LPPOINT
        {
            public int X;
            public int Y;
        }

        /// <summary>
        /// Matches the native RECT layout, with edges in the order left, top, right, bottom.
        /// </summary>
        public struct LPRECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        /// <summary>
        /// Layout of the structure passed with WM_GETMINMAXINFO; the field order must stay as
        /// declared for marshaling.
        /// </summary>
        public struct MINMAXINFO
        {
            public LPPOINT ptReserved;
            public LPPOINT ptMaxSize;
            public LPPOINT ptMaxPosition;
            public LPPOINT ptMinTrackSize;
            public LPPOINT ptMaxTrackSize;
        }

        /// <summary>
        /// cbSize must hold the structure's marshaled size before GetScrollBarInfo is called.
        /// rgstate is marshaled inline as exactly 6 integers.
        /// </summary>
        public struct SCROLLBARINFO
        {
            public int cbSize;
            public LPRECT rcScrollBar;
            public int dxyLineButton;
            public int xyThumbTop;
            public int xyThumbBottom;
            public int reserved;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public int[] rgstate;
        }

        public const uint WM_CLOSE = 16;
        public const uint WM_PAINT = 15;
        public const uint WM_NCPAINT = 0x85;
        public const uint WM_NCACTIVATE = 0x86;
        public const uint WM_NCCALCSIZE = 0x83;
        public const uint WM_NCHITTEST = 0x84;
        public const uint WM_LBUTTONDOWN = 0x0201;
        public const uint WM_LBUTTONUP = 0x0202;
        public const uint WM_LBUTTONDBLCLK = 0x0203;
        public const uint WM_RBUTTONDOWN = 0x0204;
        public const uint WM_NCMOUSEMOVE = 0x00A0;
        public const uint WM_NCLBUTTONDOWN = 0x00A1;
        public const uint WM_NCLBUTTONUP = 0x00A2;

        /// <summary>
        /// Hit-test codes as returned for WM_NCHITTEST.
        /// </summary>
        public const uint HTCLIENT = 1;
        public const uint HTCAPTION = 2;
        public const uint HTSYSMENU = 3;
        public const uint HTHSCROLL = 6;
        public const uint HTVSCROLL = 7;
        public const uint HTMINBUTTON = 8;
        public const uint HTMAXBUTTON = 9;
        public const uint HTLEFT = 10;
        public const uint HTRIGHT = 11;
        public const uint HTTOP = 12;
        public const uint HTTOPLEFT = 13;
        public const uint HTTOPRIGHT = 14;
        public const uint HTBOTTOM = 15;
        public const uint HTBOTTOMLEFT = 16;
        public const uint HTBOTTOMRIGHT = 17;
        public const uint HTCLOSE = 20;


        public const uint WM_GETMINMAXINFO = 0x24;

        /// <summary>
        /// These are the 32-bit two's-complement forms of -6, -5 and -4.
        /// </summary>
        public const uint OBJID_HSCROLL = 0xFFFFFFFA;
        public const uint OBJID_VSCROLL = 0xFFFFFFFB;
        public const uint OBJID_CLIENT = 0xFFFFFFFC;

        /// <summary>
        /// A device context obtained here has to be given back with ReleaseDC.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("user32.dll")]
        public static extern bool GetWindowRect(IntPtr hWnd, ref LPRECT lpRect);

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, uint uMsg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// A region handed to SetWindowRgn successfully becomes owned by the system and is not
        /// deleted by the caller.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateRoundRectRgn
        (
            int nLeft,      // x-coordinate of upper-left corner
            int nTop,      // y-coordinate of upper-left corner
            int nRight,      // x-coordinate of lower-right corner
            int nBottom,      // y-coordinate of lower-right corner
            int nWidth,      // width of ellipse
            int nHeight      // height of ellipse
        ); // handle to rounded rectangular region

        [DllImport("user32.dll")]
        public static extern int SetWindowRgn
        (
            IntPtr hWnd,      // handle to window
            IntPtr hRgh,      // handle to region
            bool bReDraw      // window redraw flag
        ); 

        /// <summary>
        /// SetLastError lets a false result be examined through Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool GetScrollBarInfo(IntPtr hWnd, uint idObject, ref SCROLLBARINFO psbi);

        //WS_EX_Transparent        
        public const Int32 WS_EX_TRANSPARENT = 0x00000020;
        public const Int32 WS_EX_LAYERED = 0x00080000;        
        /// <summary>
        /// Index passed to SetWindowLong to replace a window's extended styles, such as the two
        /// flags above.
        /// </summary>
        public const Int32 GWL_EXSTYLE = -20;

        [DllImport("user32.dll")]
        public static extern uint SetWindowLong(IntPtr hWnd, int nIndex, uint dwNewLong);

        /// <summary>
        /// Converts the point in place from screen coordinates to the window's client coordinates.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ScreenToClient(IntPtr hWnd, ref LPPOINT lpPt);
    }
}
