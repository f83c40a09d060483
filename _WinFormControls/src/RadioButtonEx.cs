/*
 * A radio button that draws its own 13x13 glyph, then the text to its right and a grey veil when
 * disabled. The glyph comes from one of three images chosen by Checked and by a hover flag, and a
 * null image falls back to an embedded resource. Mouse enter and leave set the flag and
 * invalidate, so the glyph swaps on hover.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using _WinFormControls.Properties;

namespace _WinFormControls
{
    public class RadioButtonEx : RadioButton
    {
        public RadioButtonEx()
        {
            // With Opaque off, the background is painted before OnPaint draws the glyph and text.
            this.SetStyle(ControlStyles.Opaque, false);
        }

        #region Member variable
        private Bitmap _CheckedImage, _UnCheckImage, _MouseOnImage;
        private bool m_bMouseOn = false;
        #endregion

        #region Property
        public Bitmap CheckedImage
        {
            get
            {
                return this._CheckedImage;
            }
            set
            {
                _CheckedImage = value;
            }
        }
        public Bitmap UnCheckImage
        {
            get
            {
                return this._UnCheckImage;
            }
            set
            {
                _UnCheckImage = value;
            }
        }
        /// <summary>
        /// This property is private, so outside code cannot set a hover image and the resource
        /// fallback is used.
        /// </summary>
        private Bitmap MouseOnImage
        {
            get
            {
                return this._MouseOnImage;
            }
            set
            {
                _MouseOnImage = value;
            }
        }
        #endregion

        #region override(OnMouse...)
        protected override void OnMouseEnter(EventArgs eventargs)
        {
            m_bMouseOn = true;
            Invalidate();
            base.OnMouseEnter(eventargs);
        }

        protected override void OnMouseLeave(EventArgs eventargs)
        {
            m_bMouseOn = false;
            Invalidate();
            base.OnMouseLeave(eventargs);
        }
        #endregion

        #region Painting
        protected override void OnPaint(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;
            Bitmap img = null;
            // Checked wins over hover, so a checked button keeps the checked image under the
            // mouse.
            if (this.Checked)
            {
                img = _CheckedImage != null ? _CheckedImage : Resources.Radio_Checked;
            }
            else if (m_bMouseOn)
            {
                img = _MouseOnImage != null ? _MouseOnImage : Resources.Radio_MouseOn;
            }
            else
            {
                img = _UnCheckImage != null ? _UnCheckImage : Resources.Radio_UnCheck;

            }
            // The glyph sits at x 1 and is centred with integer division: Height 20 gives y (20 -
            // 13) / 2 = 3.
            g.DrawImage(img, 1, (this.Height - 13) / 2, 13, 13);

            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            using (SolidBrush brush = new SolidBrush(this.ForeColor))
            {
                Rectangle rect = this.ClientRectangle;
                // The 15 px shift starts the text just past the glyph, which ends at x 14.
                rect.Offset(15, 0);
                g.DrawString(this.Text, this.Font, brush, rect, format);
            }
            format.Dispose();
            // The half-transparent overlay and grey border are drawn after the text, so both glyph
            // and text appear dimmed.
            if (!this.Enabled)
            {
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(125, Color.DarkGray)))
                {
                    g.FillRectangle(brush, this.ClientRectangle);
                }
                g.DrawRectangle(Pens.Gray, 0, 0, this.Width -  1, this.Height - 1);
            }
        }

        #endregion
    }
}
