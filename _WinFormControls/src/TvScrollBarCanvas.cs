/*
 * Overlays a custom-drawn scroll bar on one of a TreeView's native scroll bars, horizontal when
 * the type string is "h" and vertical otherwise. The constructor hooks tree events that can move
 * or change the native bar, and each of them calls GetScrollBarInfo. That method queries the bar
 * through Win32, shows or hides the canvas, moves and sizes it over the bar, and recomputes the
 * button and thumb rectangles. OnPaint only draws those cached rectangles, and mouse presses are
 * passed back to the tree so that the native bar still does the scrolling.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using _WinFormControls.Properties;
using System.Runtime.InteropServices;

namespace _WinFormControls
{
    [ToolboxItem(false)]
    public class TvScrollBarCanvas : Control
    {
        /// <summary>
        /// Compared against "h" in several places to choose horizontal geometry; any other value is
        /// treated as vertical.
        /// </summary>
        private string m_strType;
        private TreeView m_tvTreeViewOwner;
        /// <summary>
        /// These rectangles are in canvas coordinates and are set only by GetScrollBarInfo, so they
        /// stay empty until the first hooked tree event fires.
        /// </summary>
        private Rectangle m_rcUpButton;
        private Rectangle m_rcDownButton;
        private Rectangle m_rcSlider;

        private Color _BtnColor;
        private Color _ArrowColor;

        public TvScrollBarCanvas(TreeView tree, string type)
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            m_tvTreeViewOwner = tree;
            m_strType = type;

            tree.AfterCollapse += delegate(object s, TreeViewEventArgs e)
            {
                GetScrollBarInfo();
            };
            tree.AfterExpand += delegate(object s, TreeViewEventArgs e)
            {
                GetScrollBarInfo();
            };
            // DrawNode is raised only when the tree uses an owner-draw mode, so in the default
            // drawing mode, node repaints do not refresh the overlay.
            tree.DrawNode += delegate(object s, DrawTreeNodeEventArgs e)
            {
                GetScrollBarInfo();
            };

            tree.LocationChanged += delegate(object s, EventArgs e)
            {
                GetScrollBarInfo();
            };

            tree.VisibleChanged += delegate(object s, EventArgs e)
            {
                // Hiding the tree hides the overlay too; showing it again re-runs the query, which
                // then decides visibility from the bar's state.
                if (tree.Visible)
                {
                    GetScrollBarInfo();
                }
                else
                {
                    Visible = false;
                }
            };

            // This gray shows through in the track areas that the buttons and thumb do not cover.
            BackColor = Color.FromArgb(255,230,230,230);
            _BtnColor = Color.LightBlue;
            _ArrowColor = Color.Gray;
        }

        public Color BtnColor
        {
            get { return _BtnColor; }
            set { _BtnColor = value; }
        }

        public Color ArrowColor
        {
            get { return _ArrowColor; }
            set { _ArrowColor = value; }
        }
 
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The hit-test value for the scroll bar makes the tree start its native drag or scroll
            // under the overlay. The lParam packs the screen cursor position as Y in the high word
            // and X in the low word.
            Win32.SendMessage(m_tvTreeViewOwner.Handle, Win32.WM_NCLBUTTONDOWN,
                (IntPtr)(m_strType == "h" ? Win32.HTHSCROLL : Win32.HTVSCROLL),
                (IntPtr)((Cursor.Position.Y << 16) | (Cursor.Position.X & 0xFFFF)));

          base.OnMouseDown(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {

            Graphics g = e.Graphics;

            // The solid button color is laid down first, then the glass bitmaps over it, then the
            // arrows, for which the same brush is recolored.
            using (SolidBrush sb = new SolidBrush(_BtnColor))
            {
                g.FillRectangle(sb, m_rcUpButton);
                g.FillRectangle(sb, m_rcDownButton);
                g.FillRectangle(sb, m_rcSlider);

                sb.Color = _ArrowColor;

                if (m_strType == "h")
                {
                    ControlRenderHelper.RenderControlBackground(g, m_rcSlider, Resources.QBtn_Glass_Hover);
                    ControlRenderHelper.RenderControlBackground(g, m_rcUpButton, Resources.QBtn_Glass_Hover);
                    ControlRenderHelper.RenderControlBackground(g, m_rcDownButton, Resources.QBtn_Glass_Hover);

                    // Left-pointing arrow: its tip is two pixels left of the button center, and
                    // its base is two pixels right of center, spanning four pixels above and
                    // below.
                    g.FillPolygon(sb, new Point[]{
                        new Point(m_rcUpButton.Width/2 - 2,m_rcUpButton.Height/2), 
                        new Point(m_rcUpButton.Width/2 + 2, m_rcUpButton.Height/2 - 4), 
                        new Point(m_rcUpButton.Width/2+2,m_rcUpButton.Height/2+4)});

                    // Right-pointing mirror of the first arrow; the down button's Left is added
                    // because that button sits at the far end of the bar.
                    g.FillPolygon(sb, new Point[]{
                        new Point(m_rcDownButton.Left + m_rcDownButton.Width/2 + 2,m_rcDownButton.Height/2), 
                        new Point(m_rcDownButton.Left + m_rcDownButton.Width/2 - 2, m_rcDownButton.Height/2-4), 
                        new Point(m_rcDownButton.Left +m_rcDownButton.Width/2-2,m_rcDownButton.Height/2+4)});



                }
                else
                {
                    ControlRenderHelper.RenderControlBackground(g, m_rcSlider, Resources.QS_Glass_Hover);
                    ControlRenderHelper.RenderControlBackground(g, m_rcUpButton, Resources.QS_Glass_Hover);
                    ControlRenderHelper.RenderControlBackground(g, m_rcDownButton, Resources.QS_Glass_Hover);

                    // Up arrow with its tip three pixels above center; x needs no offset because
                    // both vertical buttons start at x 0.
                    g.FillPolygon(sb, new Point[]{ 
                        new Point(m_rcUpButton.Width/2,m_rcUpButton.Height/2-3), 
                        new Point(m_rcUpButton.Width/2-4,m_rcUpButton.Height/2+2), 
                        new Point(m_rcUpButton.Width/2+5,m_rcUpButton.Height/2+2)});
                    // Down arrow with its tip below center, offset by the button's Top to reach
                    // the bottom end of the bar.
                    g.FillPolygon(sb, new Point[]{ 
                        new Point(m_rcDownButton.Width/2,m_rcDownButton.Top+m_rcDownButton.Height/2+3), 
                        new Point(m_rcDownButton.Width/2-3,m_rcDownButton.Top+m_rcDownButton.Height/2-1), 
                        new Point(m_rcDownButton.Width/2+4,m_rcDownButton.Top+m_rcDownButton.Height/2-1)});
                }
            }


            base.OnPaint(e);
        }

        private void GetScrollBarInfo()
        {
            Win32.SCROLLBARINFO barInfo = new Win32.SCROLLBARINFO();
            // GetScrollBarInfo requires cbSize to be set to the struct size before the call.
            barInfo.cbSize = Marshal.SizeOf(barInfo);
            Win32.GetScrollBarInfo(m_tvTreeViewOwner.Handle,
                m_strType == "h" ? Win32.OBJID_HSCROLL : Win32.OBJID_VSCROLL,
                ref barInfo);
            // A thumb bottom above its top is treated as no usable bar, so the overlay hides and
            // keeps its previous rectangles.
            if (barInfo.xyThumbBottom < barInfo.xyThumbTop)
            {
                Visible = false;
                return;
            }
            else{
                Visible = true;
            }

            if (this.Parent != null)
            {
                Win32.LPPOINT pt = new Win32.LPPOINT();
                pt.X = barInfo.rcScrollBar.Left;
                pt.Y = barInfo.rcScrollBar.Top;
                // rcScrollBar is in screen coordinates, so its top-left corner is converted to the
                // parent's client coordinates before it becomes Left and Top; without a parent,
                // the position is left unchanged.
                Win32.ScreenToClient(Parent.Handle, ref  pt);
                Left = pt.X;
                Top = pt.Y;
            }

            Width = barInfo.rcScrollBar.Right - barInfo.rcScrollBar.Left;
            Height = barInfo.rcScrollBar.Bottom - barInfo.rcScrollBar.Top;
            if (m_strType == "h")
            {
                // The thumb positions are measured along the bar; the slider is inset by one pixel
                // at each end.
                m_rcUpButton = new Rectangle(0, 0, barInfo.dxyLineButton, Height);
                m_rcDownButton = new Rectangle(Width - barInfo.dxyLineButton, 0, barInfo.dxyLineButton, Height);
                m_rcSlider = new Rectangle(barInfo.xyThumbTop + 1, 0, barInfo.xyThumbBottom - barInfo.xyThumbTop - 2, Height);
            }
            else
            {
                // Example: a vertical bar of 17 by 200 with 17-pixel buttons and a thumb from 40
                // to 80 gives up (0, 0, 17, 17), down (0, 183, 17, 17) and slider (0, 41, 17, 38).
                m_rcUpButton = new Rectangle(0, 0, Width, barInfo.dxyLineButton);
                m_rcDownButton = new Rectangle(0, Height - barInfo.dxyLineButton, Width, barInfo.dxyLineButton);
                m_rcSlider = new Rectangle(0, barInfo.xyThumbTop + 1, Width, barInfo.xyThumbBottom - barInfo.xyThumbTop - 2);

            }

            Invalidate();
        }
    }
}
