/*
 * Extension methods that scale a Bitmap with AForge's bilinear filter, either to an exact size or
 * to fit inside a bounding box while keeping its aspect ratio, with the proportional method
 * working out the target size and passing it to Resize.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using AForge.Imaging.Filters;

namespace EllaLin.Platform.Drawing
{
    public static class BitmapExtension
    {
        public static Bitmap Resize(this Bitmap bitmap, int width, int height)
        {
            if (width <= 0)
            {
                throw new ArgumentOutOfRangeException("width");
            }

            if (height <= 0)
            {
                throw new ArgumentOutOfRangeException("height");
            }

            ResizeBilinear resizer = new ResizeBilinear(width, height);

            return resizer.Apply(bitmap);
        }

        public static Bitmap ResizeProportional(this Bitmap bitmap, int maxWidth, int maxHeight)
        {
            if (maxWidth <= 0)
            {
                throw new ArgumentOutOfRangeException("width");
            }

            if (maxHeight <= 0)
            {
                throw new ArgumentOutOfRangeException("height");
            }

            int width = maxWidth;
            // Images already narrow enough keep their width, so the result is never wider than the
            // source.
            if (bitmap.Width <= maxWidth)
            {
                width = bitmap.Width;
            }

            // Integer division truncates and Max keeps at least one pixel, e.g. 200x400 into
            // 100x100 gives height 200, too tall, so width becomes 50 and height 100.
            int height = Math.Max(1, (bitmap.Height * width) / bitmap.Width);
            if (height > maxHeight)
            {
                width = Math.Max(1, (bitmap.Width * maxHeight) / bitmap.Height);
                height = maxHeight;
            }

            return bitmap.Resize(width, height);
        }
    }
}
