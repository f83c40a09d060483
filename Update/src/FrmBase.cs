/*
 * Draws a borderless window with its own 26-pixel title strip, caption buttons, title text and a
 * border cut from a bitmap, and animates it with a fade-and-slide when it is shown or hidden.
 * DrawControlBox rebuilds the button and title rectangles on every paint. OnMouseMove uses those
 * rectangles to set the hover flags, OnClick acts on the flags, and OnNcHitTest uses the title
 * rectangle to let the system drag the window. The rectangles are empty until the first paint, so
 * hover, clicks and dragging depend on at least one paint having happened. OnVisibleChanged,
 * HideWindow and ShowWindow share the m_bOnHide flag so that hiding can run its animation before
 * the window really disappears.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;

namespace Update
{
    /// <summary>
    /// Derived forms can change the painting by overriding DrawControlBox, RenderBorder and
    /// OnNcHitTest, and they can read the protected rectangles and hover flags.
    /// </summary>
    public class FrmBase : System.Windows.Forms.Form
    {
        #region 成员变量

        // 控件盒背景色
        private Color _controlBoxColor;

        // 标题颜色
        private Color _titleColor;

        // 标题字体
        private Font _titleFont;

        // 关闭按钮普通图片
        private Bitmap _closeNormalImage;

        // 关闭按钮高亮图片
        private Bitmap _closeHighImage;

        // 最大化按钮普通图片
        private Bitmap _maxNormalImage;

        // 最大化按钮高亮图片
        private Bitmap _maxHighImage;

        // 还原按钮普通图片
        private Bitmap _restoreNormalImage;

        // 还原按钮高亮图片
        private Bitmap _restoreHighImage;

        // 最小化按钮普通图片
        private Bitmap _minNormalImage;

        // 最小化按钮高亮图片
        private Bitmap _minHighImage;

        // 菜单按钮普通图片
        private Bitmap _menuNormalImage;

        // 菜单按钮高亮图片
        private Bitmap _menuHighImage;

        // 是否含有菜单按钮
        private bool _menuBox;

        // 是否有关闭按钮
        private bool _closeBox;

        // 上下文菜单
        private ContextMenuStrip _titleMenuStrip;

        // 关闭按钮正常位置
        protected Rectangle m_rectClose;

        // 最大化按钮正常位置
        protected Rectangle m_rectMax;

        // 最小化按钮正常位置
        protected Rectangle m_rectMin;

        // 菜单按钮正常位置
        protected Rectangle m_rectMenu;

        // 标题栏正常位置
        protected Rectangle m_rectTitle;

        // 是否鼠标在关闭按钮上
        protected bool m_bMouseOnClose;

        // 是否鼠标在最大化按钮上
        protected bool m_bMouseOnMax;

        // 是否鼠标在最小化按钮上
        protected bool m_bMouseOnMin;

        // 是否鼠标在菜单按钮上
        protected bool m_bMouseOnMenu;

        // 当前位置
        private Point m_ptCurrent;

        // 鼠标按下的键
        private MouseButtons m_mBtn;

        // 是否正在隐藏窗体
        private bool m_bOnHide;

        #endregion

        /// <summary>
        /// The form has no system border, so everything in the frame is painted here. ResizeRedraw
        /// is needed because the button positions depend on Width. Double buffering stops the title
        /// strip flickering on hover repaints.
        /// </summary>
        public FrmBase()
        {
            InitializeComponent();
            this.BackColor = Color.WhiteSmoke;
            _titleColor = Color.Gray;
            _titleFont = this.Font;
            _closeBox = true;
            FormBorderStyle = FormBorderStyle.None;
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        #region 公共属性

        // 控件盒背景色
        public Color ControlBoxColor
        {
            // The backing field starts as default(Color), which has zero alpha, so the strip fill
            // is invisible until a colour is assigned.
            get { return _controlBoxColor; }
            set
            {
                if (_controlBoxColor == value)
                    return;

                _controlBoxColor = value;
                // Only the 26-pixel title strip is repainted, because nothing else uses this
                // colour.
                this.Invalidate(new System.Drawing.Rectangle(0, 0, this.Width, 26));
            }
        }

        // 标题颜色
        public Color TitleColor
        {
            get { return _titleColor; }
            set
            {
                if (_titleColor == value)
                    return;

                _titleColor = value;
                // m_rectTitle is the rectangle from the last paint; before the first paint it is
                // empty and nothing is invalidated.
                this.Invalidate(m_rectTitle);
            }
        }

        // 标题字体
        public Font TitleFont
        {
            get { return _titleFont; }
            set
            {
                if (_titleFont == value)
                    return;

                _titleFont = value;
                // The whole form is repainted because a new font can change the title area for any
                // layout.
                this.Invalidate();
            }
        }

        // 关闭按钮普通图片
        public Bitmap CloseNormalImage
        {
            get { return _closeNormalImage; }
            // The image setters do not invalidate, so a new image appears only at the next repaint
            // of the strip. A null value falls back to the built-in resource image in
            // DrawControlBox.
            set { _closeNormalImage = value; }
        }

        // 关闭按钮高亮图片
        public Bitmap CloseHighImage
        {
            get { return _closeHighImage; }
            set { _closeHighImage = value; }
        }

        // 最大化按钮普通图片
        public Bitmap MaxNormalImage
        {
            get { return _maxNormalImage; }
            set { _maxNormalImage = value; }
        }

        // 最大化按钮高亮图片
        public Bitmap MaxHighImage
        {
            get { return _maxHighImage; }
            set { _maxHighImage = value; }
        }

        // 还原按钮普通图片
        public Bitmap RestoreNormalImage
        {
            get { return _restoreNormalImage; }
            set { _restoreNormalImage = value; }
        }

        // 还原按钮高亮图片
        public Bitmap RestoreHighImage
        {
            get { return _restoreHighImage; }
            set { _restoreHighImage = value; }
        }

        // 最小化按钮普通图片
        public Bitmap MinNormalImage
        {
            get { return _minNormalImage; }
            set { _minNormalImage = value; }
        }

        // 最小化按钮高亮图片
        public Bitmap MinHighImage
        {
            get { return _minHighImage; }
            set { _minHighImage = value; }
        }

        // 菜单按钮普通图片
        public Bitmap MenuNormalImage
        {
            get { return _menuNormalImage; }
            set { _menuNormalImage = value; }
        }

        // 菜单按钮高亮图片
        public Bitmap MenuHighImage
        {
            get { return _menuHighImage; }
            set { _menuHighImage = value; }
        }

        // 是否含有菜单按钮
        public bool MenuBox
        {
            get { return _menuBox; }
            set
            {
                if (_menuBox == value)
                    return;

                _menuBox = value;
                // Adding or removing the menu button shifts the title rectangle, so the whole
                // strip is repainted.
                this.Invalidate(new System.Drawing.Rectangle(0, 0, this.Width, 26));
            }
        }

        // 是否有关闭按钮
        public bool CloseBox
        {
            get { return _closeBox; }
            set
            {
                // Unlike the other setters, this one always invalidates, even when the value is
                // unchanged.
                _closeBox = value;
                this.Invalidate(new System.Drawing.Rectangle(0, 0, this.Width, 26));
            }
        }

        // 上下文菜单
        public ContextMenuStrip TitleMenuStrip
        {
            get { return _titleMenuStrip; }
            set { _titleMenuStrip = value; }
        }

        // 标题
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                // The title is painted by DrawControlBox, so only its rectangle is repainted.
                this.Invalidate(m_rectTitle);
            }
        }

        #endregion

        #region OnOtherEvent

        protected override void OnVisibleChanged(EventArgs e)
        {
            if (!DesignMode)
            {
                // Hiding is deferred so it can be animated. The flag is set first, and the form is
                // made visible again; that re-entry sees m_bOnHide set and so does not start the
                // show animation. HideWindow then fades the form out and sets Visible to false for
                // real.
                if (!Visible && !m_bOnHide)
                {
                    this.m_bOnHide = true;
                    Visible = true;
                    HideWindow();
                }

                // This branch is skipped while m_bOnHide is set, so the re-entries caused by
                // HideWindow never start a show animation.
                if (Visible && !m_bOnHide)
                    ShowWindow();
            }

            base.OnVisibleChanged(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Starts the slide-in fade as soon as the form has loaded.
            ShowWindow();
        }

        /// <summary>
        /// The fade-out runs while the form is still visible, once no handler has cancelled the close.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (Visible && !e.Cancel)
                HideWindow();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The padding is forced back after every size change, so docked children stay below
            // the 26-pixel title strip and inside 3-pixel edges.
            Padding = new Padding(3, 26, 3, 3);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // OnClick receives no button information, so the button pressed last is kept here.
            // Only left clicks trigger the caption buttons.
            m_mBtn = e.Button;
            base.OnMouseDown(e);
        }

        protected override void OnClick(EventArgs e)
        {
            // The hover flags come from OnMouseMove, so a click counts as a button press only if
            // the pointer was last seen inside that button's painted rectangle.
            if (m_bMouseOnClose && m_mBtn == MouseButtons.Left)
            {
                Close();
            }

            if (m_bMouseOnMax && m_mBtn == MouseButtons.Left)
            {
                // Toggling only between Normal and Maximized means a click while minimized does
                // nothing.
                if (WindowState == FormWindowState.Normal)
                {
                    WindowState = FormWindowState.Maximized;
                }
                else if (WindowState == FormWindowState.Maximized)
                {
                    WindowState = FormWindowState.Normal;
                }
            }

            if (m_bMouseOnMin && m_mBtn == MouseButtons.Left)
            {
                WindowState = FormWindowState.Minimized;
            }

            if (m_bMouseOnMenu && _titleMenuStrip != null && m_mBtn == MouseButtons.Left)
            {
                // The menu opens just below the strip, at y 26, lined up with the left edge of the
                // menu button.
                _titleMenuStrip.Show(PointToScreen(new Point(m_rectMenu.Left, 26)));
            }

            base.OnClick(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Each call repaints a button only when its hover state flips, which avoids a repaint
            // on every mouse move.
            CheckMouseOnRectangle(m_rectClose, e.Location, ref m_bMouseOnClose);
            CheckMouseOnRectangle(m_rectMax, e.Location, ref m_bMouseOnMax);
            CheckMouseOnRectangle(m_rectMin, e.Location, ref m_bMouseOnMin);
            CheckMouseOnRectangle(m_rectMenu, e.Location, ref m_bMouseOnMenu);

            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            m_bMouseOnClose = m_bMouseOnMax = m_bMouseOnMin = m_bMouseOnMenu = false;
            // Buttons are laid out leftwards from the close button, with the menu button leftmost,
            // so this rectangle covers every button that may still show its highlight.
            Invalidate(new Rectangle(m_rectMenu.Left, 1, this.Width - m_rectMenu.Left, 25));
            base.OnMouseLeave(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // The brush starts with BackColor, but DrawControlBox sets its colour before each use.
            using (SolidBrush sb = new SolidBrush(BackColor))
            {
                DrawControlBox(g, sb);
            }

            // The border is drawn after the control box, so its corners and top edge sit over the
            // strip.
            RenderBorder(g);

            base.OnPaint(e);
        }

        protected override void OnResize(EventArgs e)
        {
            // The window region gets rounded 5x5 corners. It is recreated at every resize because
            // it depends on the current size.
            Win32.SetWindowRgn(this.Handle, Win32.CreateRoundRectRgn(0, 0, this.Width + 1, this.Height + 1, 5, 5), false);
            base.OnResize(e);
        }

        protected override void WndProc(ref Message m)
        {
            const int WM_NCHITTEST = 0x84;
            const int WM_NCCALCSIZE = 0x83;
            const int WM_GETMINMAXINFO = 0x24;

            switch (m.Msg)
            {
                case WM_GETMINMAXINFO:
                    // The structure is copied out of lParam, edited, and written back below.
                    // Without the write-back the system would not see the changes.
                    Win32.MINMAXINFO mmi = (Win32.MINMAXINFO)m.GetLParam(typeof(Win32.MINMAXINFO));

                    // The window cannot be dragged smaller than 100x30.
                    mmi.ptMinTrackSize.X = 100;
                    mmi.ptMinTrackSize.Y = 30;

                    // Maximizing fills the primary screen's working area, which excludes the
                    // taskbar, instead of the full screen.
                    mmi.ptMaxPosition.X = Screen.PrimaryScreen.WorkingArea.X;
                    mmi.ptMaxPosition.Y = Screen.PrimaryScreen.WorkingArea.Y;
                    mmi.ptMaxSize.X = Screen.PrimaryScreen.WorkingArea.Width;
                    mmi.ptMaxSize.Y = Screen.PrimaryScreen.WorkingArea.Height;

                    Marshal.StructureToPtr(mmi, m.LParam, true);
                    break;

                case WM_NCHITTEST:
                    // The virtual OnNcHitTest decides the hit-test result, so derived forms can
                    // change how dragging works.
                    m.Result = OnNcHitTest();
                    break;

                case WM_NCCALCSIZE:
                    // Returning zero without calling base leaves no non-client area, so the whole
                    // window, including the painted border, is client area.
                    m.Result = IntPtr.Zero;
                    break;

                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, width, height, specified);
        }

        #endregion

        #region 自定义方法

        /// <summary>
        /// 画控件盒
        /// </summary>
        /// <param name="g">绘图对象GDI+</param>
        /// <param name="sb">画刷SolidBrush</param>
        protected virtual void DrawControlBox(Graphics g, SolidBrush sb)
        {
            // The strip is 26 pixels high. That height matches the title-strip invalidations and
            // the top padding used elsewhere.
            sb.Color = _controlBoxColor;
            g.FillRectangle(sb, 0, 0, this.Width, 26);

            // 关闭按钮
            Bitmap bitmap = m_bMouseOnClose ?
                (_closeHighImage == null ? Properties.Resources.close_hover : _closeHighImage) :
                (_closeNormalImage == null ? Properties.Resources.close : _closeNormalImage);

            // The hover flag picks the highlight or normal image. A custom image wins, and the
            // resource image is used only when the property is null.
            if (_closeBox)
            {
                // Worked layout for Width 300 with every button shown: close at x 264, max at 229,
                // min at 194, menu at 159. Each button is 35x20 at y 1.
                m_rectClose = new Rectangle(this.Width - 36, 1, 35, 20);
                g.DrawImage(bitmap, m_rectClose);
            }
            else
            {
                // A hidden button gets a zero-size rectangle at the left edge of the button to its
                // right. The next button then takes its slot, and Contains never matches an empty
                // rectangle.
                m_rectClose = new Rectangle(this.Width - 1, 0, 0, 0);
            }

            // 最大化还原按钮
            if (this.MaximizeBox)
            {
                // The icon follows the current state, showing restore while maximized and maximize
                // otherwise.
                if (this.WindowState == FormWindowState.Maximized)
                {
                    bitmap = m_bMouseOnMax ?
                        (_restoreHighImage == null ? Properties.Resources.restore_hover : _restoreHighImage) :
                        (_restoreNormalImage == null ? Properties.Resources.restore : _restoreNormalImage);
                }
                else
                {
                    bitmap = m_bMouseOnMax ?
                        (_maxHighImage == null ? Properties.Resources.max_hover : _maxHighImage) :
                        (_maxNormalImage == null ? Properties.Resources.max : _maxNormalImage);
                }

                m_rectMax = new Rectangle(m_rectClose.Left - 35, 1, 35, 20);
                g.DrawImage(bitmap, m_rectMax);
            }
            else
            {
                m_rectMax = new Rectangle(m_rectClose.Left, 0, 0, 0);
            }

            // 最小化按钮
            if (this.MinimizeBox)
            {
                bitmap = m_bMouseOnMin ?
                    (_minHighImage == null ? Properties.Resources.min_hover : _minHighImage) :
                    (_minNormalImage == null ? Properties.Resources.min : _minNormalImage);

                m_rectMin = new Rectangle(m_rectMax.Left - 35, 1, 35, 20);
                g.DrawImage(bitmap, m_rectMin);
            }
            else
            {
                m_rectMin = new Rectangle(m_rectMax.Left, 0, 0, 0);
            }

            // 菜单按钮
            if (_menuBox)
            {
                bitmap = m_bMouseOnMenu ?
                    (_menuHighImage == null ? Properties.Resources.menu_hover : _menuHighImage) :
                    (_menuNormalImage == null ? Properties.Resources.menu : _menuNormalImage);

                m_rectMenu = new Rectangle(m_rectMin.Left - 35, 1, 35, 20);
                g.DrawImage(bitmap, m_rectMenu);
            }
            else
            {
                m_rectMenu = new Rectangle(m_rectMin.Left, 0, 0, 0);
            }

            // 标题栏区域
            if (this.ShowIcon)
            {
                g.DrawIcon(this.Icon, new Rectangle(3, 3, 21, 21));
                // The title runs from just after the 21-pixel icon to the leftmost button. With
                // the 300-pixel example it covers x 26 to 159, which is 133 pixels.
                m_rectTitle = new Rectangle(26, 1, m_rectMenu.Left - 26, 25);
            }
            else
            {
                m_rectTitle = new Rectangle(1, 1, m_rectMenu.Left - 1, 25);
            }

            // 标题
            sb.Color = _titleColor;
            using (StringFormat strFormat = new StringFormat())
            {
                strFormat.LineAlignment = StringAlignment.Center;    //垂直对齐 
                // The title text is centred vertically and left-aligned inside m_rectTitle.
                g.DrawString(this.Text, _titleFont, sb, m_rectTitle, strFormat);
            }
        }

        /// <summary>
        /// 绘制边框
        /// </summary>
        /// <param name="g">绘图对象GDI+</param>
        protected virtual void RenderBorder(Graphics g)
        {
            // This draws a frame from the bitmap's edges, sampling 5-pixel slices set 5 pixels in
            // from each side. The corners are copied at 5x5, the edges are stretched to the form
            // size, and the middle of the bitmap is not used. The bitmap is disposed after
            // drawing.
            using (Bitmap srcImage = Properties.Resources.form_bkg)
            {
                // 画左上角
                g.DrawImage(srcImage, new Rectangle(0, 0, 5, 5), new Rectangle(5, 5, 5, 5),
                    GraphicsUnit.Pixel);

                // 画右上角
                g.DrawImage(srcImage, new Rectangle(this.Width - 5, 0, 5, 5),
                    new Rectangle(srcImage.Width - 10, 5, 5, 5), GraphicsUnit.Pixel);

                // 画左下角
                g.DrawImage(srcImage, new Rectangle(0, this.Height - 5, 5, 5),
                    new Rectangle(5, srcImage.Height - 10, 5, 5), GraphicsUnit.Pixel);

                // 画右下角
                g.DrawImage(srcImage, new Rectangle(this.Width - 5, this.Height - 5, 5, 5),
                    new Rectangle(srcImage.Width - 10, srcImage.Height - 10, 5, 5),
                    GraphicsUnit.Pixel);

                // 画左边
                g.DrawImage(srcImage, new Rectangle(0, 5, 5, this.Height - 10),
                    new Rectangle(5, 10, 5, srcImage.Height - 20), GraphicsUnit.Pixel);

                // 画上边
                g.DrawImage(srcImage, new Rectangle(5, 0, this.Width - 10, 5),
                    new Rectangle(10, 5, srcImage.Width - 20, 5), GraphicsUnit.Pixel);

                // 画右边
                g.DrawImage(srcImage, new Rectangle(this.Width - 5, 5, 5, this.Height - 10),
                    new Rectangle(srcImage.Width - 10, 10, 5, srcImage.Height - 20),
                    GraphicsUnit.Pixel);

                // 画下边
                g.DrawImage(srcImage, new Rectangle(5, this.Height - 5, this.Width - 10, 5),
                    new Rectangle(10, srcImage.Height - 10, srcImage.Width - 20, 5),
                    GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// Returns HTCAPTION over the title text, so the system drags the window from there.
        /// Everywhere else returns HTCLIENT, so the buttons still get mouse messages.
        /// </summary>
        protected virtual IntPtr OnNcHitTest()
        {
            // MousePosition is in screen coordinates, so it is converted before being compared
            // with the client-space title rectangle.
            m_ptCurrent = PointToClient(MousePosition);
            if (m_rectTitle.Contains(m_ptCurrent))
            {
                return (IntPtr)Win32.HTCAPTION;
            }

            return (IntPtr)Win32.HTCLIENT;
        }

        private void CheckMouseOnRectangle(Rectangle rect, Point pt, ref bool bResult)
        {
            if (rect.Contains(pt))
            {
                // Invalidation happens only on a change of state, so repeated moves within one
                // button cost nothing.
                if (!bResult)
                {
                    bResult = true;
                    this.Invalidate(rect);
                }
            }
            else
            {
                if (bResult)
                {
                    bResult = false;
                    this.Invalidate(rect);
                }
            }
        }

        private void ShowWindow()
        {
            // The target opacity is kept so it can be restored exactly at the end. Worked example:
            // with Opacity 1.0, times is 10, so the form starts 200 pixels left and fully
            // transparent. It then steps right 20 pixels and gains 0.1 opacity every 25 ms.
            double dOpacity = this.Opacity;
            int times = (int)(dOpacity / 0.1);
            this.Left -= times * 20;
            this.Opacity = 0;

            // The loop runs on a background thread so the UI stays responsive. Each step is
            // marshalled back with Invoke because form properties must be changed on the UI
            // thread. Any exception simply ends the animation.
            Thread progress = new Thread(delegate()
            {
                try
                {
                    while (times-- > 0)
                    {
                        this.Invoke((MethodInvoker)delegate()
                        {
                            this.Opacity += 0.1;
                            this.Left += 20;
                        });

                        Thread.Sleep(25);
                    }

                    this.Invoke((MethodInvoker)delegate()
                    {
                        // Setting the saved value at the end removes any rounding left over from
                        // adding 0.1 repeatedly.
                        this.Opacity = dOpacity;
                    });
                }
                catch
                {
                }
            });

            progress.IsBackground = true;
            progress.Start();
        }

        private void HideWindow()
        {
            // Unlike ShowWindow, this runs on the UI thread and blocks it for the whole fade,
            // about 250 ms from opacity 1.0. Each step moves the form 20 pixels left.
            int left = this.Left;
            double dOpacity = this.Opacity;

            while (Opacity > 0)
            {
                Opacity -= 0.1;
                this.Left -= 20;
                Thread.Sleep(25);
            }

            // This assignment re-enters OnVisibleChanged while m_bOnHide is still set, so that
            // call neither restarts the hide nor triggers a show. The flag is cleared only
            // afterwards.
            this.Visible = false;
            m_bOnHide = false;

            // The position and opacity are restored after hiding, so the next show starts from the
            // values the form had before.
            this.Left = left;
            this.Opacity = dOpacity;
        }

        #endregion

        #region 自动生成

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "FrmBase";
        }

        #endregion
    }
}
