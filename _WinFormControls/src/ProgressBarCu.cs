/*
 * A horizontal progress bar holding a Value from 0 to MaxValue, with MaxValue always above 0. It
 * paints a cropped background image, a translucent track, a cyan fill proportional to Value /
 * MaxValue and a centred percentage with two decimals. Each resize clips the window to a rounded
 * rectangle.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using _WinFormControls.Properties;

namespace _WinFormControls
{
    public class ProgressBarCu : Control
    {
        /// <summary>
        /// The setters keep 0 &lt;= _Value &lt;= _MaxValue and _MaxValue &gt; 0, so the divisions
        /// in OnPaint never divide by zero.
        /// </summary>
        private int _MaxValue;
        private int _Value;
        public ProgressBarCu()
        {
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.Size = new Size(200, 15);
            this.BackColor = Color.Transparent;
            _MaxValue = 100;
            _Value = 50;
        }

        public virtual int MaxValue
        {
            get
            {
                return _MaxValue;
            }
            set
            {
                if (_MaxValue == value)
                {
                    return;
                }
                if (value <= 0)
                {
                    throw new ArgumentException("the [MaxValue] must be more than 0");
                }
                // Shrinking the maximum clamps the value: with Value 80, setting MaxValue to 50
                // also sets Value to 50.
                if (value < _Value)
                {
                    _Value = value;
                }
                _MaxValue = value;
                this.Invalidate();
            }
        }
        public virtual int Value
        {
            get { return _Value; }
            set
            {
                // The range check runs before the equality test, so an out-of-range value throws
                // even if it is unchanged.
                if (value < 0 || value > _MaxValue)
                {
                    throw new ArgumentException("value 必须在最大值和0之间");
                }
                if (_Value == value)
                {
                    return;
                }
                _Value = value;
                this.Invalidate();
            }
        }

        protected override void OnResize(EventArgs e)
        {
            // Reading Handle creates the window if needed. The region uses 5 px corner ellipses,
            // and one pixel is added to each size so the region reaches the last row and column.
            Win32.SetWindowRgn(this.Handle, Win32.CreateRoundRectRgn(0, 0, this.Width + 1, this.Height + 1, 5, 5), true);
            base.OnResize(e);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            //设置背景图片
            Bitmap bitmap = Resources.form_bkg;
            // The trimmed copy drops a 5 px band on every side. A 300x200 image becomes 290x190
            // copied from (5,5), and it is then handed with ClientRectangle to
            // ControlRenderHelper.RenderControlBackground.
            using (Bitmap newBitmap = new Bitmap(bitmap.Width - 10, bitmap.Height - 10))
            using (Graphics newGraphics = Graphics.FromImage(newBitmap))
            {
                newGraphics.DrawImage(bitmap, new Rectangle(0, 0, newBitmap.Width, newBitmap.Height),
                    new Rectangle(5, 5, newBitmap.Width, newBitmap.Height), GraphicsUnit.Pixel);
                ControlRenderHelper.RenderControlBackground(g, this.ClientRectangle, newBitmap);
            }
            bitmap.Dispose();
            using (LinearGradientBrush brush = new LinearGradientBrush(new Point(0, 0), new Point(0, this.Height),
                Color.FromArgb(125, Color.White), Color.FromArgb(125, Color.DarkGray)))
            {
                g.FillRectangle(brush, this.ClientRectangle);
                // The same brush is recoloured for the bar. Its width is computed in double and
                // truncated: Width 200 with Value 1 of MaxValue 3 gives 66.67, so 66 px.
                brush.LinearColors = new Color[] { Color.FromArgb(125, Color.FromArgb(0, 169, 169)), Color.FromArgb(125, Color.FromArgb(0, 255, 255)) };
                g.FillRectangle(brush, new Rectangle(0, 0, (int)((double)this.Width * this._Value / this._MaxValue), this.Height));
            }
            using (StringFormat format = new StringFormat())
            {
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                // Text uses the current culture's decimal separator, so 1 of 3 shows "33.33%" or
                // "33,33%".
                g.DrawString(((double)this._Value / this.MaxValue * 100).ToString("F2") + "%", this.Font, Brushes.DarkCyan, this.ClientRectangle, format);
            }
            base.OnPaint(e);
        }
    }
}
