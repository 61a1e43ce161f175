/*
 * Turns an image into a shape for clipping a control. Every pixel whose color differs from the
 * top-left pixel becomes a 1×1 rectangle in a GraphicsPath, which the form wraps in a Region.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CytaRex
{
    static class Utility
    {
        public static GraphicsPath Transparent(Image im)
        {
            Bitmap bm = new Bitmap(im);
            GraphicsPath TransPath = new GraphicsPath();
            // The corner pixel defines the background color, so an image whose corner is not
            // background clips away the wrong pixels.
            Color TransparentColor = bm.GetPixel(0, 0);

            for (int x = 0; x <= bm.Width - 1; x++)
            {
                for (int y = 0; y <= bm.Height - 1; y++)
                {
                    if (!bm.GetPixel(x, y).Equals(TransparentColor))
                    {
                        TransPath.AddRectangle(new Rectangle(x, y, 1, 1));
                    }
                }
            }

            bm.Dispose();
            return TransPath;
        }
    }
}
