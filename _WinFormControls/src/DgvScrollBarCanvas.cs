/*
 * Draws a custom-coloured copy of a ScrollBar in a control laid exactly over the real bar, and
 * passes mouse presses through to the real bar. The constructor sizes the canvas from the bar.
 * Init hooks the bar's visibility and value events and the parent's move and paint events. Each of
 * those hooks calls GetScrollBarInfo, which reads the bar's live geometry from Win32, moves the
 * canvas onto the bar and rebuilds the button and thumb rectangles. OnPaint draws only from those
 * rectangles. The constructor reads scrbar.Parent, so the bar must already have a parent when the
 * canvas is created.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;


namespace _WinFormControls
{
    /// <summary>
    /// 绘制滚动条
    /// </summary>
    [ToolboxItem(false)]
    public class DgvScrollBarCanvas : Control
    {
        /// <summary>
        /// The scroll bar being covered. Its handle, size, type and events drive all layout and
        /// input.
        /// </summary>
        private ScrollBar m_scrBar;
        /// <summary>
        /// Rectangles in the canvas's own client coordinates. GetScrollBarInfo rebuilds them and
        /// OnPaint reads them, so they stay empty until the first visible refresh.
        /// </summary>
        private Rectangle m_rcUpButton;
        private Rectangle m_rcDownButton;
        private Rectangle m_rcSlider;

        /// <summary>
        /// 滚动条按钮颜色
        /// </summary>
        private Color _BtnColor;
        /// <summary>
        /// 滚动条箭头颜色
        /// </summary>
        private Color _ArrowColor;

        public DgvScrollBarCanvas( ScrollBar scrbar )
        {
            //双缓冲
            this.SetStyle( ControlStyles.UserPaint, true );
            this.SetStyle( ControlStyles.ResizeRedraw, true );
            this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
            this.SetStyle( ControlStyles.OptimizedDoubleBuffer, true );
            this.SetStyle( ControlStyles.SupportsTransparentBackColor, true );

            m_scrBar = scrbar;
            

            this.Size = scrbar.Size;
            // This is only a first guess at the position, taken from the bar's parent.
            // GetScrollBarInfo moves the canvas onto the bar's real screen position once the
            // canvas has a Parent.
            this.Location = new Point( scrbar.Parent.Left,
                                                                scrbar.Parent.Bottom - this.Height );

            Init();
        }

        private void Init()
        {
            // The canvas follows the bar's visibility, so it is never shown over a hidden bar.
            m_scrBar.VisibleChanged += new EventHandler( ( s, e ) =>
            {
                this.Visible = m_scrBar.Visible;
                if ( this.Visible )
                    this.Invalidate();
            } );
            m_scrBar.ValueChanged += new EventHandler( ( s, e ) =>
            {
                GetScrollBarInfo();
            } );
            // When the parent moves or repaints, the canvas is synced to the bar's position and
            // thumb again, so it keeps up with grid scrolling and resizing.
            m_scrBar.Parent.LocationChanged += new EventHandler( ( s, e ) =>
            {
                GetScrollBarInfo();
            } );
            m_scrBar.Parent.Paint += new PaintEventHandler( ( s, e ) =>
            {
                GetScrollBarInfo();
            } );

            // Visibility must be set before the first GetScrollBarInfo call, because that method
            // does nothing while the canvas is hidden.
            this.Visible = m_scrBar.Visible;
            this.SetStyle( ControlStyles.ResizeRedraw, true );
            this.SetStyle( ControlStyles.UserPaint, true );
            this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
            this.SetStyle( ControlStyles.OptimizedDoubleBuffer, true );
            this.SetStyle( ControlStyles.SupportsTransparentBackColor, true );

            // The opaque track colour shows through around the 1-pixel-inset button fills.
            this.BackColor = Color.FromArgb( 255, 230, 230, 230 );
            _BtnColor = Color.LightGray;
            _ArrowColor = Color.Gray;

            GetScrollBarInfo();
        }

        /// <summary>
        /// 滚动条按钮的颜色
        /// </summary>
        public Color BtnColor
        {
            get { return _BtnColor; }
            set { _BtnColor = value; }
        }

        /// <summary>
        /// 滚动条箭头颜色
        /// </summary>
        public Color ArrowColor
        {
            get { return _ArrowColor; }
            set { _ArrowColor = value; }
        }

        protected override void OnMouseDown( MouseEventArgs e )
        {
            // WM_LBUTTONDOWN packs client coordinates into lParam, with Y in the high word and X
            // in the low word. A click at (10, 5) gives (5 << 16) | 10 = 327690. The canvas
            // matches the bar's size and position, so the point needs no conversion.
            Win32.SendMessage( m_scrBar.Handle, Win32.WM_LBUTTONDOWN, new IntPtr( 0 ), new IntPtr( ( e.Y << 16 ) | e.X ) );
            base.OnMouseDown( e );
        }

        protected override void OnPaint( PaintEventArgs e )
        {
            Graphics g = e.Graphics;
            
            using ( SolidBrush sb = new SolidBrush( _BtnColor ) )
            {
                // Each fill is inset by 1 pixel on every side. The up button always starts at the
                // origin, so its fill starts at (1, 1).
                g.FillRectangle( sb, 1, 1, m_rcUpButton.Width - 2, m_rcUpButton.Height - 2 );
                g.FillRectangle( sb, m_rcDownButton.Left + 1, m_rcDownButton.Top + 1, m_rcDownButton.Width - 2, m_rcDownButton.Height - 2 );
                g.FillRectangle( sb, m_rcSlider.Left + 1, m_rcSlider.Top + 1, m_rcSlider.Width - 2, m_rcSlider.Height - 2 );

                // The same brush is reused to fill the arrow triangles.
                sb.Color = _ArrowColor;

                if ( m_scrBar is HScrollBar )
                {
                    ControlRenderHelper.RenderControlBackground(g, m_rcSlider, Properties.Resources.QBtn_Glass_Hover);
                    ControlRenderHelper.RenderControlBackground(g, m_rcUpButton, Properties.Resources.QBtn_Glass_Hover);
                    ControlRenderHelper.RenderControlBackground(g, m_rcDownButton, Properties.Resources.QBtn_Glass_Hover);

                    // Left-pointing triangle: the tip sits 2 pixels left of the button's centre,
                    // and the base is 4 pixels to the right and 8 pixels tall. For a 17 x 17
                    // button the points are (6,8), (10,4) and (10,12).
                    Point[] pp = new Point[3];
                    pp[0] = new Point(m_rcUpButton.Width / 2 - 2, m_rcUpButton.Height / 2);
                    pp[1] = new Point(m_rcUpButton.Width / 2 + 2, m_rcUpButton.Height / 2 - 4);
                    pp[2] = new Point(m_rcUpButton.Width / 2 + 2, m_rcUpButton.Height / 2 + 4);
                    g.FillPolygon( sb, pp );
                    // Right-pointing triangle, placed using the down button's Left offset because
                    // that button sits at the far end.
                    pp[0] = new Point(m_rcDownButton.Left + m_rcDownButton.Width / 2 + 3, m_rcDownButton.Height / 2);
                    pp[1] = new Point(m_rcDownButton.Left + m_rcDownButton.Width / 2 - 1, m_rcDownButton.Height / 2 - 4);
                    pp[2] = new Point(m_rcDownButton.Left + m_rcDownButton.Width / 2 - 1, m_rcDownButton.Height / 2 + 4);
                    g.FillPolygon( sb, pp );
                }
                else
                {
                    ControlRenderHelper.RenderControlBackground(g, m_rcSlider, Properties.Resources.QS_Glass_Hover);
                    ControlRenderHelper.RenderControlBackground(g, m_rcUpButton, Properties.Resources.QS_Glass_Hover);
                    ControlRenderHelper.RenderControlBackground(g, m_rcDownButton, Properties.Resources.QS_Glass_Hover);

                    Point[] pp = new Point[3];
                    // Upward triangle with its apex 3 pixels above the centre of the top button.
                    pp[0] = new Point(m_rcUpButton.Width / 2, m_rcUpButton.Height / 2 - 3);
                    pp[1] = new Point(m_rcUpButton.Width / 2 - 4, m_rcUpButton.Height / 2 + 2);
                    pp[2] = new Point(m_rcUpButton.Width / 2 + 5, m_rcUpButton.Height / 2 + 2);
                    g.FillPolygon( sb, pp );
                    // Downward triangle, offset by the down button's Top, with its apex 3 pixels
                    // below that button's centre.
                    pp[0] = new Point(m_rcDownButton.Width / 2, m_rcDownButton.Top + m_rcDownButton.Height / 2 + 3);
                    pp[1] = new Point(m_rcDownButton.Width / 2 - 3, m_rcDownButton.Top + m_rcDownButton.Height / 2 - 1);
                    pp[2] = new Point(m_rcDownButton.Width / 2 + 4, m_rcDownButton.Top + m_rcDownButton.Height / 2 - 1);
                    g.FillPolygon( sb, pp );
                }
            }
            base.OnPaint( e );
        }


        private void GetScrollBarInfo()
        {
            // While hidden, the previous rectangles and position are kept.
            if ( !this.Visible ) return;

            //滚动条的详细信息
            Win32.SCROLLBARINFO scrbarinfo = new Win32.SCROLLBARINFO();
            // SCROLLBARINFO requires cbSize to be set before GetScrollBarInfo is called, or the
            // call fails.
            scrbarinfo.cbSize = Marshal.SizeOf( scrbarinfo );

            // OBJID_CLIENT is the object id used for a stand-alone scroll bar control. rcScrollBar
            // comes back in screen coordinates.
            Win32.GetScrollBarInfo( m_scrBar.Handle, Win32.OBJID_CLIENT, ref scrbarinfo );

            //检查位置
            Size = m_scrBar.Size;
            if ( this.Parent != null )
            {
                // The bar's screen top-left is converted into the parent's client coordinates, so
                // the canvas sits exactly on top of the bar.
                Win32.LPPOINT pt = new Win32.LPPOINT();
                pt.X = scrbarinfo.rcScrollBar.Left;
                pt.Y = scrbarinfo.rcScrollBar.Top;

                Win32.ScreenToClient( Parent.Handle, ref pt );
                Left = pt.X;
                Top = pt.Y;
            }

            //滚动条按钮上下左右的矩形
            if ( m_scrBar is HScrollBar )
            {
                // dxyLineButton is the arrow button length, and xyThumbTop and xyThumbBottom are
                // the thumb's start and end along the bar. The thumb is trimmed by 1 pixel at each
                // end: a thumb from 40 to 90 gives x = 41 and width 48.
                m_rcUpButton = new Rectangle( 0, 0,
                                                                        scrbarinfo.dxyLineButton, this.Height );
                m_rcDownButton = new Rectangle( this.Width - scrbarinfo.dxyLineButton, 0,
                                                                        scrbarinfo.dxyLineButton, this.Height );
                m_rcSlider = new Rectangle( scrbarinfo.xyThumbTop + 1, 0,
                                                                        scrbarinfo.xyThumbBottom - scrbarinfo.xyThumbTop - 2, this.Height );
            }
            else
            {
                // Vertical layout: the same values are applied along Y, and the buttons span the
                // full width.
                m_rcUpButton = new Rectangle( 0, 0,
                                                                        this.Width, scrbarinfo.dxyLineButton );
                m_rcDownButton = new Rectangle( 0, this.Height - scrbarinfo.dxyLineButton,
                                                                        this.Width, scrbarinfo.dxyLineButton );
                m_rcSlider = new Rectangle( 0, scrbarinfo.xyThumbTop + 1,
                                                                        this.Width, scrbarinfo.xyThumbBottom - scrbarinfo.xyThumbTop - 2 );
            }

            // The canvas is raised to the top each time, so the real bar cannot paint over it.
            BringToFront();
            Invalidate();
        }
    }
}
