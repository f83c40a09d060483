/*
 * Replaces the stock check box drawing with a 13 by 13 state image at the left, an optional
 * centered image, and the text to the right of the glyph. Mouse enter and leave set a hover flag
 * and invalidate. Each paint then picks one state image from that flag and from Checked, falling
 * back to built-in resources when no custom bitmap is set.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using _WinFormControls.Properties;

namespace _WinFormControls
{
    public class CheckBoxEx : CheckBox
    {
        private Bitmap _CheckedImage;
        private Bitmap _UnCheckImage;
        private Bitmap _MouseOnImage;
        /// <summary>
        /// Set by mouse enter and cleared by mouse leave; it is read only in OnPaint to choose the
        /// hover image.
        /// </summary>
        bool m_bMouseOn = false;

        public CheckBoxEx()
        {
            this.SetStyle(ControlStyles.Opaque, false);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // This style has to be on before the transparent BackColor below is assigned, because
            // WinForms rejects a transparent back color otherwise.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = System.Drawing.Color.Transparent;
        }

        public Bitmap CheckedImage
        {
            get { return _CheckedImage; }
            set { _CheckedImage = value; }
        }

        public Bitmap UnCheckImage
        {
            get { return _UnCheckImage; }
            set
            {
                _UnCheckImage = value;
            }
        }

        private Bitmap MouseOnImage
        {
            get { return _MouseOnImage; }
            set { _MouseOnImage = value; }
        }
        
        protected override void OnMouseEnter(EventArgs eventargs)
        {
            m_bMouseOn = true;
            this.Invalidate();
            base.OnMouseEnter(eventargs);
        }
        
        protected override void OnMouseLeave(EventArgs eventargs)
        {
            m_bMouseOn = false;
            this.Invalidate();
            base.OnMouseLeave(eventargs);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;
            Bitmap img = null;
            // Checked takes precedence over hover, so a checked box keeps its checked image while
            // the mouse is over it.
            if (this.Checked)
            {
                img = _CheckedImage != null ? _CheckedImage : Resources.CheckBox_Checked;
            }
            else if (this.m_bMouseOn)
            {
                img = _MouseOnImage != null ? _MouseOnImage : Resources.CheckBox_MouseOn;
            }
            else
            {
                img = _UnCheckImage != null ? _UnCheckImage : Resources.CheckBox_UnCheck;
            }
            // The glyph sits at x 1 and is centered vertically; for a height of 21 it lands at y
            // 4.
            g.DrawImage(img, 1, (this.Height - 13) / 2, 13, 13);

            if (this.Image != null)
            {
                // Centers the image in the area to the right of the 15-pixel glyph column: a width
                // of 100 and an image width of 20 give x = (100 - 15 - 20) / 2 + 15 = 47.
                g.DrawImage(this.Image, (this.Width - 15 - this.Image.Width) / 2 + 15,
                    (this.Height - this.Image.Height) / 2,
                    Image.Width, Image.Height);
            }

            StringFormat sF = new StringFormat();
            sF.LineAlignment = StringAlignment.Center;

            using (SolidBrush sb = new SolidBrush(this.ForeColor))
            {
                Rectangle recttxt = this.ClientRectangle;
                // Shifting the client rectangle 15 pixels to the right starts the text just past
                // the glyph; the line alignment centers it vertically.
                recttxt.Offset(15, 0);
                g.DrawString(this.Text, this.Font, sb,recttxt,sF);
            }
            sF.Dispose();
        }


    }
}
