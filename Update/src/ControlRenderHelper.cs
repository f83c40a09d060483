/*
 * Draws a bitmap stretched over a rectangle as a nine-slice frame, so that the 5 px border of the
 * image keeps its shape at any target size. ProgressBarCu and QButton call it from their paint
 * code.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Update
{
    public static class ControlRenderHelper
    {
        /// <summary>
        /// The four 5x5 corners are copied unscaled. The four edge strips stretch along one axis
        /// only, and the centre stretches on both. Both rect and bmpBkg need to be at least 10 px
        /// in each dimension, or the edge and centre sizes turn negative. For example, a 200x15
        /// rect gives top and bottom strips 190 px wide and side strips 5 px tall.
        /// </summary>
        public static void RenderControlBackground(Graphics g, Rectangle rect, Bitmap bmpBkg)
        {
            g.DrawImage(bmpBkg, new Rectangle(rect.X, rect.Y, 5, 5), new Rectangle(0, 0, 5, 5), GraphicsUnit.Pixel);
            g.DrawImage(bmpBkg, new Rectangle(rect.Right - 5, rect.Y, 5, 5), new Rectangle(bmpBkg.Width - 5, 0, 5, 5), GraphicsUnit.Pixel);
            g.DrawImage(bmpBkg, new Rectangle(rect.X, rect.Bottom - 5, 5, 5), new Rectangle(0, bmpBkg.Height - 5, 5, 5), GraphicsUnit.Pixel);
            g.DrawImage(bmpBkg, new Rectangle(rect.Right - 5, rect.Bottom - 5, 5, 5), new Rectangle(bmpBkg.Width - 5, bmpBkg.Height - 5, 5, 5), GraphicsUnit.Pixel);

            g.DrawImage(bmpBkg, new Rectangle(rect.X, rect.Y + 5, 5, rect.Height - 10), new Rectangle(0, 5, 5, bmpBkg.Height - 10), GraphicsUnit.Pixel);
            g.DrawImage(bmpBkg, new Rectangle(rect.X + 5, rect.Y, rect.Width - 10, 5), new Rectangle(5, 0, bmpBkg.Width - 10, 5), GraphicsUnit.Pixel);
            g.DrawImage(bmpBkg, new Rectangle(rect.Right - 5, rect.Y + 5, 5, rect.Height - 10), new Rectangle(bmpBkg.Width - 5, 5, 5, bmpBkg.Height - 10), GraphicsUnit.Pixel);
            g.DrawImage(bmpBkg, new Rectangle(rect.X + 5, rect.Bottom - 5, rect.Width - 10, 5), new Rectangle(5, bmpBkg.Height - 5, bmpBkg.Width - 10, 5), GraphicsUnit.Pixel);

            g.DrawImage(bmpBkg, new Rectangle(rect.X + 5, rect.Y + 5, rect.Width - 10, rect.Height - 10), new Rectangle(5, 5, bmpBkg.Width - 10, bmpBkg.Height - 10), GraphicsUnit.Pixel);
        }
    }
}
