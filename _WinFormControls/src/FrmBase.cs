/*
 * A borderless Form base that draws its own chrome: a 26-pixel title bar with close, maximize or
 * restore, minimize and menu buttons, a rounded window region and an image-based border. It also
 * slides and fades in on show and out on hide. DrawControlBox lays out the button rectangles on
 * every paint. Mouse move and leave test those rectangles to set hover flags and repaint, and
 * OnClick acts on the hovered button when the left button is used. WndProc reports the title
 * rectangle as the caption so the window can be dragged. Visibility changes go through ShowWindow
 * and HideWindow, and m_bOnHide stops them from re-entering each other.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace _WinFormControls
{
    public class FrmBase : Form
	{
        /// <summary>
        /// Designer container, disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FrmBase()
		{
            this.InitializeComponent();

            BackColor = Color.WhiteSmoke;
            _titleColor = Color.Gray;
            _titleFont = Font;
            _closeBox = true;
            // Removing the system frame means only the custom title bar and border are visible.
            FormBorderStyle = FormBorderStyle.None;

            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}



        #region Private Field
        private Color                       _controlBoxColor;       //标题栏颜色
        private Color                       _titleColor;            //标题颜色，默认为Gray
        private Font                        _titleFont;             //标题字体,默认为窗体字体
        private Bitmap                      _closeNormalImage;      //关闭按钮平常图形，默认为close.png
        private Bitmap                      _closeHighImage;        //关闭按钮高亮图形，默认为close_hover.png
        private Bitmap                      _maxNormalImage;        //最大化按钮平常图形，默认为max.png
        private Bitmap                      _maxHighImage;          //最大化按钮高亮图形，默认为max_hover.png
        private Bitmap                      _restoreNormalImage;    //还原按钮平常图形，默认为restore.png
        private Bitmap                      _restoreHighImage;      //还原按钮高亮图形，默认为restore_hover.png
        private Bitmap                      _minNormalImage;        //最小化按钮平常图形，默认为min.png
        private Bitmap                      _minHighImage;          //最小化按钮高亮图形，默认为min_hover.png
        private Bitmap                      _menuNormalImage;        //菜单按钮平常图形，默认为menu.png
        private Bitmap                      _menuHighImage;          //菜单按钮高亮图形，默认为menu_hover.png
        private bool                        _menuBox;               //显示菜单按钮,默认为false
        private bool                        _closeBox;              //显示关闭按钮,默认为true
        private ContextMenuStrip            _titleMenuStrip;        //菜单按钮的菜单
        #endregion

        #region Protected Field
        /// <summary>
        /// These rectangles are rebuilt only in DrawControlBox. Before the first paint they are
        /// empty, so hover and click tests never match.
        /// </summary>
        protected Rectangle                 m_rectClose;                  //关闭按钮的矩形
        protected Rectangle                 m_rectMax;                    //最大化按钮的矩形   
        protected Rectangle                 m_rectMin;                    //最小化按钮的矩形
        /// <summary>
        /// Menu button rectangle. It has zero size when MenuBox is false.
        /// </summary>
        protected Rectangle                 m_rectMenu;
        protected Rectangle                 m_rectTitle;                  //标题栏的矩形
        protected bool                      m_bMouseOnClose = false;      //鼠标是否停留在关闭按钮上面
        protected bool                      m_bMouseOnMax = false;        //鼠标是否停留在最大化按钮上面
        protected bool                      m_bMouseOnMin = false;        //鼠标是否停留在最小化按钮上面
        protected bool                      m_bMouseOnMenu = false;       //鼠标是否停留在菜单按钮上面
        #endregion

        #region Private Field
        /// <summary>
        /// Last mouse position in client coordinates, captured during hit testing.
        /// </summary>
        private Point                       m_ptCurrent;
        #endregion
        /// <summary>
        /// True from the start of a hide animation until it finishes. It makes OnVisibleChanged
        /// ignore the Visible changes that HideWindow makes itself.
        /// </summary>
        private bool m_bOnHide = false;
        /// <summary>
        /// Button from the most recent mouse-down. OnClick does not receive the button, so it reads
        /// it from here.
        /// </summary>
        private MouseButtons m_mBtn;

        #region Public API
        public Color ControlBoxColor
        {
            get { return _controlBoxColor; }
            set
            {
                if ( _controlBoxColor != value )
                {
                    _controlBoxColor = value;
                    // DrawControlBox fills 26 px, as MenuBox invalidates.
                    Invalidate( new Rectangle( 0, 0, this.Width, 26 ) );
                }
            }
        }

        public Color TitleColor
        {
            get { return _titleColor; }
            set
            {
                if ( _titleColor != value )
                {
                    _titleColor = value;
                    // Only the title area from the last paint is repainted.
                    Invalidate( m_rectTitle );
                }
            }
        }

        public Font TitleFont
        {
            get { return _titleFont; }
            set
            {
                if ( _titleFont != value )
                {
                    _titleFont = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// The image setters do not repaint. A new image appears the next time its area is redrawn,
        /// for example on hover.
        /// </summary>
        public Bitmap CloseNormalImage
        {
            get { return _closeNormalImage; }
            set { _closeNormalImage = value; }
        }

       public Bitmap CloseHighImage
        {
            get { return _closeHighImage; }
            set { _closeHighImage = value; }
        }

       public Bitmap MaxNormalImage
        {
            get { return _maxNormalImage; }
            set { _maxNormalImage = value; }
        }

        public Bitmap MaxHighImage
        {
            get { return _maxHighImage; }
            set { _maxHighImage = value; }
        }

        public Bitmap RestoreNormalImage
        {
            get { return _restoreNormalImage; }
            set { _restoreNormalImage = value; }
        }

        public Bitmap RestoreHighImage
        {
            get { return _restoreHighImage; }
            set { _restoreHighImage = value; }
        }

        public Bitmap MinNormalImage
        {
            get { return _minNormalImage; }
            set { _minNormalImage = value; }
        }

        public Bitmap MinHighImage
        {
            get { return _minHighImage; }
            set { _minHighImage = value; }
        }

         public Bitmap MenuNormalImage
         {
             get { return _menuNormalImage; }
             set { _menuNormalImage = value; }
         }

         public Bitmap MenuHighImage
         {
             get { return _menuHighImage; }
             set { _menuHighImage = value; }
         }

        public bool MenuBox
        {
            get { return _menuBox; }
            set
            {
                if ( _menuBox != value )
                {
                    _menuBox = value;
                    Invalidate( new Rectangle( 0, 0, this.Width, 26 ) );
                }
            }
        }

        public bool CloseBox
        {
            get { return _closeBox; }
            set
            {
                // Unlike the other setters, this one repaints the bar even when the value is
                // unchanged.
                _closeBox = value;
                Invalidate( new Rectangle( 0, 0, this.Width, 26 ) );
            }
        }

        /// <summary>
        /// Shown below the menu button on a left click. While null, the menu button does nothing.
        /// </summary>
        public ContextMenuStrip TitleMenuStrip
        {
            get { return _titleMenuStrip; }
            set { _titleMenuStrip = value; }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                Invalidate( this.m_rectTitle );
            }
        }
        #endregion

        #region Override Functions
        protected override void OnVisibleChanged( EventArgs e )
        {
            if ( !this.DesignMode )
            {
                // A hide requested from outside sets the flag and makes the form visible again so
                // the fade can be seen, then runs HideWindow. HideWindow's own Visible changes
                // re-enter here while the flag is true, so they skip both branches. HideWindow
                // clears the flag when it ends.
                if ( !this.Visible && !m_bOnHide )
                {
                    m_bOnHide = true;
                    this.Visible = true;
                    this.HideWindow();
                }

                // A normal show, not one caused by a hide in progress, starts the fade-in.
                if ( this.Visible && !m_bOnHide )
                    this.ShowWindow();
            }

            base.OnVisibleChanged( e );
        }

        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad( e );

            // The fade-in also runs once when the form first loads.
            ShowWindow();
        }

        protected override void OnFormClosing( FormClosingEventArgs e )
        {
            base.OnFormClosing( e );

            // Unless a handler cancelled the close, HideWindow blocks the UI thread until the fade
            // ends, so closing waits about 25 ms for each 0.1 of opacity.
            if ( this.Visible && !e.Cancel )
                HideWindow();
        }

        protected override void OnSizeChanged( EventArgs e )
        {
            base.OnSizeChanged( e );
            
            // Padding is reset on every size change so that docked children stay below the
            // 26-pixel title bar and inside the 3-pixel edges.
            this.Padding = new Padding( 3, 26, 3, 3 );
        }

         protected override void OnMouseDown( MouseEventArgs e )
        {
            m_mBtn = e.Button;

            base.OnMouseDown( e );
        }

        protected override void OnClick( EventArgs e )
        {
            // A hidden button has a zero-size rectangle, and Contains never matches one, so that
            // button cannot be triggered.
            if ( this.m_bMouseOnClose && m_mBtn == MouseButtons.Left )
                this.Close();
            if ( this.m_bMouseOnMax && m_mBtn == MouseButtons.Left )
            {
                // This toggles only between Normal and Maximized. A minimized window is left as it
                // is.
                if ( this.WindowState == FormWindowState.Normal )
                    this.WindowState = FormWindowState.Maximized;
                else if ( this.WindowState == FormWindowState.Maximized )
                    this.WindowState = FormWindowState.Normal;
            }
            if ( this.m_bMouseOnMin && m_mBtn == MouseButtons.Left )
                this.WindowState = FormWindowState.Minimized;
            if ( m_bMouseOnMenu && _titleMenuStrip != null && m_mBtn == MouseButtons.Left )
                _titleMenuStrip.Show( this.PointToScreen( new Point( m_rectMenu.Left, 26 ) ) );

            base.OnClick( e );
        }

         protected override void OnMouseMove( MouseEventArgs e )
         {
             // Each call repaints only a button whose hover state has just changed.
             CheckMouseOnRectangle( m_rectClose, e.Location, ref m_bMouseOnClose );
             CheckMouseOnRectangle( m_rectMax, e.Location, ref m_bMouseOnMax );
             CheckMouseOnRectangle( m_rectMin, e.Location, ref m_bMouseOnMin );
             CheckMouseOnRectangle( m_rectMenu, e.Location, ref m_bMouseOnMenu );
             base.OnMouseMove( e );
         }

        protected override void OnMouseLeave( EventArgs e )
        {
            m_bMouseOnClose = m_bMouseOnMax = m_bMouseOnMin = m_bMouseOnMenu = false;
            // The menu rectangle is the leftmost button, so this strip from its Left to the right
            // edge covers every button.
            this.Invalidate( new Rectangle( m_rectMenu.Left, 1, this.Width - m_rectMenu.Left, 25 ) );

            base.OnMouseLeave( e );
        }

        protected override void OnPaint( PaintEventArgs e )
        {
            Graphics g = e.Graphics;

            // One brush is passed to DrawControlBox, which changes its colour for each step.
            using ( SolidBrush sb = new SolidBrush( this.BackColor ) )
            {
                DrawControlBox( g, sb );
            }
            // The border is drawn after the title bar, so its corners lie over the bar's fill.
            RenderBorder( g );

            base.OnPaint( e );
        }

        protected override void OnResize( EventArgs e )
        {
            // The rounded region with 5-pixel corners is rebuilt on every resize, so it matches
            // the new size.
            Win32.SetWindowRgn( this.Handle, Win32.CreateRoundRectRgn( 0, 0, Width + 1, Height + 1, 5, 5 ), false );

            base.OnResize( e );
        }

        //窗口再主消息循环里接收到消息之后的处理过程
        protected override void WndProc( ref Message m )
        {
            switch ( (uint)m.Msg )
            {
                // The minimum drag size is 100 x 30. A maximized window takes the primary screen's
                // working area, so it does not cover the taskbar. StructureToPtr writes the
                // changed structure back into lParam.
                case Win32.WM_GETMINMAXINFO:
                    Win32.MINMAXINFO mmi = (Win32.MINMAXINFO)m.GetLParam( typeof( Win32.MINMAXINFO ) );

                    mmi.ptMinTrackSize.X = 100;
                    mmi.ptMinTrackSize.Y = 30;

                    mmi.ptMaxPosition.X = Screen.PrimaryScreen.WorkingArea.X;
                    mmi.ptMaxPosition.Y = Screen.PrimaryScreen.WorkingArea.Y;
                    mmi.ptMaxSize.X = Screen.PrimaryScreen.WorkingArea.Width;
                    mmi.ptMaxSize.Y = Screen.PrimaryScreen.WorkingArea.Height;

                    Marshal.StructureToPtr( mmi, m.LParam, true );
                    break;
                case Win32.WM_NCHITTEST:
                    // Returning HTCAPTION for the title area lets the system drag the window. The
                    // buttons lie outside that area, so they get normal client clicks.
                    m.Result = OnNcHitTest();
                    break;
                case Win32.WM_NCCALCSIZE:
                    // Returning zero without calling base reserves no non-client area, so the
                    // whole window is client area that this form paints.
                    m.Result = new IntPtr( 0 );
                    break;
                default:
                    base.WndProc( ref m );
                    break;
            }
        }

        protected override void SetBoundsCore( int x, int y, int width, int height, BoundsSpecified specified )
        {
            base.SetBoundsCore( x, y, width, height, specified );
        }
        #endregion


        /// <summary>
        /// Buttons are laid out right to left, each 35 x 20 at y = 1, starting 36 pixels in from
        /// the right edge. A hidden button gets a zero-size rectangle at the previous button's
        /// Left, so the chain still holds. For Width 400 with all buttons shown: close at 364, max
        /// at 329, min at 294, menu at 259. The title then runs from 26 to 259. A null custom image
        /// falls back to the built-in resource.
        /// </summary>
        protected virtual void DrawControlBox( Graphics g, SolidBrush sb )
        {
            sb.Color = _controlBoxColor;
            g.FillRectangle( sb, 0, 0, this.Width, 26 );
            Bitmap bmp = (m_bMouseOnClose) ? (_closeHighImage == null ? Properties.Resources.close_hover : _closeHighImage) : 
                                                                        (_closeNormalImage == null ? Properties.Resources.close : _closeNormalImage);
            if ( this._closeBox )
            {
                m_rectClose = new Rectangle( this.Width - 36, 1, 35, 20 );
                g.DrawImage( bmp, m_rectClose );
            }
            else
                m_rectClose = new Rectangle( this.Width - 1, 0, 0, 0 );
            if ( this.MaximizeBox )
            {
                // While maximized, the maximize slot shows the restore image.
                if ( this.WindowState == FormWindowState.Maximized )
                    bmp = m_bMouseOnMax ? (_restoreHighImage == null ? Properties.Resources.restore_hover : _restoreHighImage) : 
                                                        (_restoreNormalImage == null ? Properties.Resources.restore : _restoreNormalImage);
                else
                    bmp = m_bMouseOnMax ? (_maxHighImage == null ? Properties.Resources.max_hover : _maxHighImage) : 
                                                        (_maxNormalImage == null ? Properties.Resources.max : _maxNormalImage);
                m_rectMax = new Rectangle( m_rectClose.Left - 35, 1, 35, 20 );
                g.DrawImage( bmp, m_rectMax );
            }
            else
                m_rectMax = new Rectangle( m_rectClose.Left, 0, 0, 0 );

            if ( this.MinimizeBox )
            {
                bmp = m_bMouseOnMin ? (_minHighImage == null ? Properties.Resources.min_hover : _minHighImage) : 
                                                        (_minNormalImage == null? Properties.Resources.min : _minNormalImage);
                m_rectMin = new Rectangle( m_rectMax.Left - 35, 1, 35, 20 );
                g.DrawImage( bmp, m_rectMin );
            }
            else
                m_rectMin = new Rectangle( m_rectMax.Left, 0, 0, 0 );

            if ( _menuBox )
            {
                bmp = m_bMouseOnMenu ? (_menuHighImage == null ? Properties.Resources.menu_hover : _menuHighImage) : 
                                                        (_menuNormalImage == null ? Properties.Resources.menu : _menuNormalImage);
                m_rectMenu = new Rectangle( m_rectMin.Left - 35, 1, 35, 20 );
                g.DrawImage( bmp, m_rectMenu );
            }
            else
                m_rectMenu = new Rectangle( m_rectMin.Left, 0, 0, 0 );

            if ( this.ShowIcon )
            {
                g.DrawIcon( this.Icon, new Rectangle( 3, 3, 21, 21 ) );
                // With an icon, the 21 x 21 icon sits at (3, 3) and the title starts at x = 26.
                // Without one, the title starts at x = 1.
                m_rectTitle = new Rectangle( 26, 1, m_rectMenu.Left - 26, 25 );
            }
            else
                m_rectTitle = new Rectangle( 1, 1, m_rectMenu.Left - 1, 25 );

            sb.Color = _titleColor;
            StringFormat sf = new StringFormat();
            // The title is centred only vertically. Horizontally it is left-aligned and clipped at
            // the first button.
            sf.LineAlignment = StringAlignment.Center;
            g.DrawString( this.Text, _titleFont, sb, m_rectTitle, sf );
            sf.Dispose();
        }

        /// <summary>
        /// The border is built from form_bkg. A 5 x 5 corner is taken 5 pixels in from each corner
        /// of the image. The edge strips between the corners are stretched to the window size. The
        /// centre is not drawn.
        /// </summary>
        protected virtual void RenderBorder( Graphics g )
        {
            using ( Bitmap bmp = Properties.Resources.form_bkg )
            {
                g.DrawImage( bmp, new Rectangle( 0, 0, 5, 5 ),
                    new Rectangle( 5, 5, 5, 5 ), GraphicsUnit.Pixel );

                g.DrawImage( bmp, new Rectangle( Width - 5, 0, 5, 5 ),
                    new Rectangle( bmp.Width - 10, 5, 5, 5 ), GraphicsUnit.Pixel );

                g.DrawImage( bmp, new Rectangle( 0, Height - 5, 5, 5 ),
                    new Rectangle( 5, bmp.Height - 10, 5, 5 ), GraphicsUnit.Pixel );

                g.DrawImage( bmp, new Rectangle( Width - 5, Height - 5, 5, 5 ),
                    new Rectangle( bmp.Width - 10, bmp.Height - 10, 5, 5 ), GraphicsUnit.Pixel );

                ////////////////////////////////////////////////////////////////////////////

                g.DrawImage( bmp, new Rectangle( 0, 5, 5, Height - 10 ),
                    new Rectangle( 5, 10, 5, bmp.Height - 20 ), GraphicsUnit.Pixel );

                g.DrawImage( bmp, new Rectangle( 5, 0, Width - 10, 5 ),
                    new Rectangle( 10, 5, bmp.Width - 20, 5 ), GraphicsUnit.Pixel );

                g.DrawImage( bmp, new Rectangle( Width - 5, 5, 5, Height - 10 ),
                    new Rectangle( bmp.Width - 10, 10, 5, bmp.Height - 20 ), GraphicsUnit.Pixel );

                g.DrawImage( bmp, new Rectangle( 5, Height - 5, Width - 10, 5 ),
                    new Rectangle( 10, bmp.Height - 10, bmp.Width - 20, 5 ), GraphicsUnit.Pixel );
            }
        }

        protected virtual IntPtr OnNcHitTest()
        {
            // Only the title rectangle is reported as caption, and everything else as client. No
            // border hit codes are returned, so the window cannot be resized by dragging its
            // edges.
            m_ptCurrent = PointToClient( Control.MousePosition );

            //鼠标停留处是否属于标题栏
            if ( m_rectTitle.Contains( m_ptCurrent ) )
                return (IntPtr)Win32.HTCAPTION; //主要用此方法拖动窗体

            return (IntPtr)Win32.HTCLIENT;
        }

        /// <summary>
        /// 检查鼠标停留在何处
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="pt"></param>
        /// <param name="bResult"></param>
        private void CheckMouseOnRectangle( Rectangle rect, Point pt, ref bool bResult )
        {
            // The form repaints only when the state changes, not on every mouse move.
            if ( rect.Contains( pt ) )
            {
                if ( !bResult )
                {
                    bResult = true;
                    Invalidate( rect );
                }
            }
            else if ( bResult )
            {
                bResult = false;
                Invalidate( rect );
            }
        }

        private void ShowWindow()
        {
            // The number of steps is the current opacity divided by 0.1. Opacity 1.0 gives 10
            // steps: the form starts 200 pixels left and fully transparent. Each 25 ms it moves 20
            // pixels right and gains 0.1 opacity, through Invoke on the UI thread.
            double dOpacity = Opacity;
            int times = (int)(dOpacity / 0.1);
            Left -= times * 20;
            Opacity = 0;
            Thread th = new Thread( delegate()
            {
                try
                {
                    while ( times-- > 0 )
                    {
                        Invoke( new MethodInvoker( delegate()
                        {
                            Opacity += 0.1;
                            Left += 20;
                        } ) );
                        Thread.Sleep( 25 );
                    }
                    // The final Invoke restores the exact starting opacity. For 0.85 there are 8
                    // steps, which reach only 0.8.
                    Invoke( new MethodInvoker( delegate()
                    {
                        Opacity = dOpacity;
                    } ) );
                }
                catch ( Exception ) { }
            } );
            th.IsBackground = true;
            th.Start();
        }

        private void HideWindow()
        {
            // Runs on the calling thread and blocks it. Each 25 ms it removes 0.1 opacity and
            // moves 20 pixels left until opacity reaches 0. For 1.0 that is 10 steps, 250 ms and
            // 200 pixels. After hiding, the position and opacity are restored so the next show
            // starts from the original state.
            int nLeft = Left;
            double dOpacity = Opacity;
            while ( Opacity > 0 )
            {
                Opacity -= 0.1;
                Left -= 20;
                Thread.Sleep( 25 );
            }

            Visible = false;
            m_bOnHide = false;
            Left = nLeft;
            Opacity = dOpacity;
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose( bool disposing )
        {
            // Only the designer container is disposed here. Everything else is left to the base
            // class.
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // 
            // FrmBase
            // 
            this.Text = "FrmBase";
        }

        #endregion
    }
}
