/*
 * Draws a rounded, translucent progress bar whose fill width and centred percentage text come from
 * Value relative to MaxValue. Both setters keep 0 <= Value <= MaxValue and MaxValue > 0, and each
 * calls Invalidate so OnPaint redraws. OnResize clips the window to a rounded region. OnPaint
 * layers a nine-slice frame from the form_bkg resource, a grey track, the cyan fill and the text.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Update
{
    public class ProgressBarCu : Control
    {
        public ProgressBarCu()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Size = new Size(200, 15);
            BackColor = Color.Transparent;
            _MaxValue = 100;
            _Value = 50;
        }

        private int _MaxValue;
        public virtual int MaxValue
        {
            get { return _MaxValue; }
            set
            {
                // A repeated value returns before validation, so setting the current value is
                // always a no-op.
                if (_MaxValue == value)
                {
                    return;
                }
                if (value <= 0)
                {
                    throw new ArgumentException("the [MaxValue] must be more than 0");
                }
                // Lowering MaxValue below Value pulls Value down with it, so the fill never
                // exceeds 100%.
                if (value < _Value)
                {
                    _Value = value;
                }
                _MaxValue = value;
                Invalidate();
            }
        }
        private int _Value;
        public virtual int Value
        {
            get { return _Value; }
            set
            {
                // The range check runs before the equality test, so out-of-range input throws even
                // when nothing would change.
                if (value < 0 || value > _MaxValue)
                {
                    throw new ArgumentException("value 必须在最大值和0之间");
                }
                if (_Value == value)
                {
                    return;
                }
                _Value = value;
                Invalidate();
            }
        }

        protected override void OnResize(EventArgs e)
        {
            // The rounded region is rebuilt on every resize, so the clipping shape follows the new
            // size. Creating it needs the window handle.
            Win32.SetWindowRgn(this.Handle, Win32.CreateRoundRectRgn(0, 0, this.Width + 1, this.Height + 1, 5, 5), true);
            base.OnResize(e);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // The resource bitmap and the trimmed copy are both disposed at the end of each paint.
            using (Bitmap bmpBkg = Properties.Resources.form_bkg)
            {
                using (Bitmap bmp = new Bitmap(bmpBkg.Width - 10, bmpBkg.Height - 10))
                {
                    using (Graphics g2 = Graphics.FromImage(bmp))
                    {
                        // The 5 px outer border of form_bkg is trimmed away, and the inner
                        // part then serves as the nine-slice source for the frame under the
                        // bar.
                        g2.DrawImage(bmpBkg, new Rectangle(0, 0, bmp.Width, bmp.Height), new Rectangle(5, 5, bmp.Width, bmp.Height), GraphicsUnit.Pixel);
                        ControlRenderHelper.RenderControlBackground(g, this.ClientRectangle, bmp);
                    }
                }
            }
            // The same brush paints twice. First it fills the whole client area with a translucent
            // white-to-dark-grey track, then it switches colours and fills the progress part over
            // it.
            using (LinearGradientBrush b = new LinearGradientBrush(new Point(0, 0), new Point(0, Height), Color.FromArgb(125, Color.White), Color.FromArgb(125, Color.DarkGray)))
            {
                g.FillRectangle(b, ClientRectangle);
                b.LinearColors = new Color[2] { Color.FromArgb(125, 0, 169, 169), Color.FromArgb(125, 0, 255, 255) };
                // The fill width is Width * Value / MaxValue, computed in double and truncated.
                // For example, Width 200, Value 50 and MaxValue 100 give 100 px.
                g.FillRectangle(b, new Rectangle(0, 0, (int)((double)Width * _Value / _MaxValue), Height));
            }
            using (StringFormat sf = new StringFormat())
            {
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
                // The text uses two decimals: 50 of 100 shows as "50.00%".
                g.DrawString(((double)_Value / MaxValue * 100).ToString("F2") + "%", Font, Brushes.DarkCyan, this.ClientRectangle, sf);
            }
            base.OnPaint(e);
        }
    }
}
