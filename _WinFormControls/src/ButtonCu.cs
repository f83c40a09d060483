/*
 * Paints the control as a light blue box with a one-pixel blue border, then draws its text
 * centered both ways in the client area before the base paint handler runs.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using _WinFormControls.Properties;

namespace _WinFormControls
{
    public class ButtonCu : Control
    {
        public ButtonCu()
        {
            BackColor = Color.LightBlue;
        }

        protected override void OnPaint(PaintEventArgs e)
        {

            Graphics g = e.Graphics;
            // Using width minus one and height minus one keeps the right and bottom border lines
            // inside the control.
            g.DrawRectangle(Pens.DodgerBlue, 0, 0, Width - 1, Height - 1);

            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            g.DrawString(Text, Font, Brushes.DodgerBlue, ClientRectangle, sf);
            sf.Dispose();

            base.OnPaint(e);
        }
    }
}
