/*
 * Draws a thin vertical scroll bar straight onto a host form without being a control itself. The
 * constructor hooks the form's Paint, MouseMove and MouseLeave events. Each paint recomputes the
 * ratio of visible height to content height and draws the track and a thumb scaled by that ratio.
 * ThumbTop holds the thumb offset in bar pixels and is clamped on set. Value turns that offset
 * back into a content offset, which the host uses to shift its text. The thumb is red while the
 * pointer is over the bound content area and blue otherwise.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Update
{
    /// <summary>
    /// 竖形滚动条
    /// </summary>
    public class CtrlVScroll
    {
        Color backColor;
        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }
        Color foreColor;
        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; }
        }
        Rectangle bounds;
        public Rectangle Bounds
        {
            get { return bounds; }
            set { bounds = value; }
        }
        Rectangle bindBounds;
        public Rectangle BindBounds
        {
            get { return bindBounds; }
            set { bindBounds = value; }
        }
        int maxHeight;
        public int MaxHeight
        {
            get { return maxHeight; }
            set { maxHeight = value; }
        }
        int thumbTop;
        public int ThumbTop
        {
            get { return thumbTop; }
            set
            {
                // The largest offset that keeps the thumb inside the bar. For example, with a 150
                // px bar and content area and 600 px of content, the scale is 0.25, the thumb is
                // 37 px and the maximum is 113. m_fScale is only refreshed in paint, so before the
                // first paint it is 1.
                int nMax = bounds.Height - (int)(bindBounds.Height * m_fScale);
                int nSet = value;
                if (nSet > nMax) nSet = nMax;
                if (nSet < 0) nSet = 0;
                if (nSet == thumbTop) return;
                thumbTop = nSet;
                // Both rectangles are redrawn so the host repaints its shifted text along with the
                // thumb.
                m_frm.Invalidate(bindBounds);
                m_frm.Invalidate(bounds);
            }
        }

        /// <summary>
        /// 32位的真实值
        /// </summary>
        public int Value
        {
            get
            {
                // Converts thumb pixels to content pixels; for example, thumbTop 113 at scale 0.25
                // gives 452.
                return (int)(thumbTop / m_fScale);
            }
        }

        /// <summary>
        /// 对应的数据高度
        /// </summary>
        int rHeight;


        /// <summary>
        /// 对应的数据高度
        /// </summary>
        public int RHeight
        {
            get { return rHeight; }
            set { rHeight = value; }
        }

        /// <summary>
        /// 绑定的窗体对象
        /// </summary>
        Form m_frm;

        /// <summary>
        /// Visible height divided by content height, capped at 1; starts at 1 and is recomputed on
        /// every paint of the form.
        /// </summary>
        float m_fScale;

        public CtrlVScroll(Form frm, Rectangle rect, Rectangle rectBind, int h)
        {
            m_frm = frm;
            m_fScale = 1.0f;
            this.bounds = rect;
            this.bindBounds = rectBind;
            this.rHeight = h;
            backColor = Color.FromArgb(150, 255, 255, 255);
            foreColor = Color.FromArgb(150, 0, 0, 255);
            frm.Paint += frm_Paint;
            frm.MouseMove += frm_MouseMove;
            frm.MouseLeave += frm_MouseLeave;
        }

        void frm_MouseLeave(object sender, System.EventArgs e)
        {
            foreColor = Color.Blue;
            m_frm.Invalidate(bounds);
        }

        /// <summary>
        /// Only invalidates when the colour actually changes, so ordinary mouse movement does not
        /// trigger repaints.
        /// </summary>
        void frm_MouseMove(object sender, MouseEventArgs e)
        {
            if (bindBounds.Contains(e.Location))
            {
                if (foreColor != Color.Red)
                {
                    foreColor = Color.Red;
                    m_frm.Invalidate(bounds);
                }
            }
            else
            {
                if (foreColor != Color.Blue)
                {
                    foreColor = Color.Blue;
                    m_frm.Invalidate(bounds);
                }
            }
        }

        void frm_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // When the content fits inside the area the scale stays at 1. The thumb then spans the
            // whole area height, and with a bar as tall as the area, ThumbTop can only be 0.
            m_fScale = (float)bindBounds.Height / rHeight;
            if (bindBounds.Height > rHeight)
                m_fScale = 1;
            using (SolidBrush sb = new SolidBrush(backColor))
            {
                g.FillRectangle(sb, bounds);
                sb.Color = foreColor;
                g.FillRectangle(sb, Bounds.Left, (float)(Bounds.Top + thumbTop), bounds.Width, bindBounds.Height * m_fScale);
            }
        }
    }
}
