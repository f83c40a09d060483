/*
 * Paints a skin bitmap into a rectangle of any size by nine-slicing it. The four 5-pixel corners
 * are copied at their original size, the four edge strips are stretched along their length only,
 * and the center is stretched both ways. TabControlEx uses it to draw each tab header from one
 * small image.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace _WinFormControls
{
    public static class ControlRenderHelper
    {
        /// <summary>
        /// Example: rect (0,0,120,35) with a 20x20 bitmap puts the top-left corner at (0,0,5,5) and
        /// the left edge at (0,5,5,25), taken from source (0,5,5,10). The center lands at
        /// (5,5,110,25), taken from source (5,5,10,10). Both the rect and the bitmap need at least
        /// 10 pixels each way for the middle slices to have any area.
        /// </summary>
        public static void RenderControlBackground(Graphics g, Rectangle rect, Bitmap bmpBkg)
        {
            //根据原来的尺寸画4个转角
            g.DrawImage(bmpBkg, new Rectangle(rect.X, rect.Y, 5, 5),
                            new Rectangle(0, 0, 5, 5),
                            GraphicsUnit.Pixel);
            g.DrawImage(bmpBkg, new Rectangle(rect.Right - 5, rect.Y, 5, 5),/*右上角*/
                            new Rectangle(bmpBkg.Width - 5, 0, 5, 5),
                            GraphicsUnit.Pixel);
            g.DrawImage(bmpBkg, new Rectangle(rect.X, rect.Bottom - 5, 5, 5),
                new Rectangle(0, bmpBkg.Height - 5, 5, 5),
                            GraphicsUnit.Pixel);
            g.DrawImage(bmpBkg, new Rectangle(rect.Right - 5, rect.Bottom - 5, 5, 5),
                new Rectangle(bmpBkg.Width - 5, bmpBkg.Height - 5, 5, 5),
                            GraphicsUnit.Pixel);


            //根据原来的尺寸画4条边
            g.DrawImage(bmpBkg,
                new Rectangle(rect.X, rect.Y + 5, 5, rect.Height - 10),
                new Rectangle(0, 5, 5, bmpBkg.Height - 10),
                GraphicsUnit.Pixel);
            g.DrawImage(bmpBkg,
                new Rectangle(rect.X + 5, rect.Y, rect.Width - 10, 5),
                new Rectangle(5, 0, bmpBkg.Width - 10, 5),
                GraphicsUnit.Pixel);
            g.DrawImage(bmpBkg,
                new Rectangle(rect.Right - 5, rect.Y + 5, 5, rect.Height - 10),
                new Rectangle(bmpBkg.Width - 5, 5, 5, bmpBkg.Height - 10),
                GraphicsUnit.Pixel);
            g.DrawImage(bmpBkg,
                new Rectangle(rect.X + 5, rect.Bottom - 5, rect.Width - 10, 5),
                new Rectangle(5, bmpBkg.Height - 5, bmpBkg.Width - 10, 5),
                GraphicsUnit.Pixel);


            //背景墙 
            g.DrawImage(bmpBkg, new Rectangle(rect.X + 5, rect.Y + 5, rect.Width - 10, rect.Height - 10),
                new Rectangle(5, 5, bmpBkg.Width - 10, bmpBkg.Height - 10),
                GraphicsUnit.Pixel);
        }

    }
}
