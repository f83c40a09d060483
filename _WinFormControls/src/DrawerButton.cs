/*
 * Button skin that uses only the middle columns of the background bitmap, leaving out its 5-pixel
 * left and right borders, and stretches them across the full width. It then draws an optional icon
 * with the text centered after it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace _WinFormControls
{
    public class DrawerButton:QButton
    {
        protected override void RenderButton(Graphics g, Bitmap bmpBkg)
        {
            g.DrawImage(bmpBkg, 
                new Rectangle(0, 0, Width, 5),
                new Rectangle(5, 0, bmpBkg.Width - 10, 5),
                GraphicsUnit.Pixel);
            g.DrawImage(bmpBkg, 
                new Rectangle(0, Height-5, Width, 5),
                new Rectangle(5, bmpBkg.Height - 5, bmpBkg.Width - 10, 5),
                GraphicsUnit.Pixel);
            g.DrawImage(bmpBkg, 
                new Rectangle(0, 5, Width, Height-10),
                new Rectangle(5, 5, bmpBkg.Width - 10, bmpBkg.Height - 10),
                GraphicsUnit.Pixel);

            Size size = TextRenderer.MeasureText(Text, Font);
            Point pos = new Point((Width - size.Width) / 2, (Height - size.Height) / 2);
            if (IcoImage != null)
            {
                // Icon and text are centered as one group. With Width 100, an icon 16 wide and
                // text 40 wide, the icon starts at x 22 and the text at x 38, while the text keeps
                // its own vertical centering.
                Point pos1 = new Point((Width - (IcoImage.Width + size.Width)) / 2, (Height - IcoImage.Height) / 2);
                g.DrawImage(IcoImage, pos1.X, pos1.Y, IcoImage.Width, IcoImage.Height);
                pos.X = pos1.X + IcoImage.Width; 
            }

            using (SolidBrush brush = new SolidBrush(ForeColor))
            {
                if (!Enabled)
                {
                    brush.Color = Color.White;
                }
                g.DrawString(Text, Font, brush, pos);
            }
        }
    }


}
