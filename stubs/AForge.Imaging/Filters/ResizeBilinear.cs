// Stand-in for AForge.NET's AForge.Imaging.Filters.ResizeBilinear (AForge is not served by the NuGet
// registry here): resizes a bitmap to the given size by bilinear interpolation.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace AForge.Imaging.Filters
{
    public class ResizeBilinear
    {
        private readonly int newWidth;
        private readonly int newHeight;

        public ResizeBilinear(int newWidth, int newHeight)
        {
            this.newWidth = newWidth;
            this.newHeight = newHeight;
        }

        /// <summary>
        /// Returns a new 32 bpp ARGB bitmap of the new size; each of its pixels blends the four source
        /// pixels around the point it maps to, weighted by distance.
        /// </summary>
        public Bitmap Apply(Bitmap image)
        {
            int width = image.Width;
            int height = image.Height;
            int[] source = new int[width * height];
            int[] target = new int[this.newWidth * this.newHeight];
            double xFactor = (double)width / this.newWidth;
            double yFactor = (double)height / this.newHeight;

            Copy(image, source, ImageLockMode.ReadOnly);
            for (int y = 0; y < this.newHeight; y++)
            {
                double sourceY = y * yFactor;
                int y1 = (int)sourceY;
                int y2 = Math.Min(y1 + 1, height - 1);
                double dy = sourceY - y1;

                for (int x = 0; x < this.newWidth; x++)
                {
                    double sourceX = x * xFactor;
                    int x1 = (int)sourceX;
                    int x2 = Math.Min(x1 + 1, width - 1);
                    double dx = sourceX - x1;
                    int pixel = 0;

                    for (int shift = 0; shift < 32; shift += 8)
                    {
                        double top = (1 - dx) * Channel(source[y1 * width + x1], shift) + dx * Channel(source[y1 * width + x2], shift);
                        double bottom = (1 - dx) * Channel(source[y2 * width + x1], shift) + dx * Channel(source[y2 * width + x2], shift);
                        pixel |= (int)Math.Round((1 - dy) * top + dy * bottom) << shift;
                    }

                    target[y * this.newWidth + x] = pixel;
                }
            }

            // This stub always returns a 32 bpp ARGB bitmap and accepts any source format through
            // LockBits. AForge's ResizeBilinear instead keeps the source's pixel format (8 bpp
            // indexed, 24 bpp or 32 bpp) and throws for other formats.
            Bitmap result = new Bitmap(this.newWidth, this.newHeight, PixelFormat.Format32bppArgb);
            Copy(result, target, ImageLockMode.WriteOnly);
            return result;
        }

        private static int Channel(int pixel, int shift)
        {
            return (pixel >> shift) & 0xFF;
        }

        private static void Copy(Bitmap bitmap, int[] pixels, ImageLockMode mode)
        {
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), mode, PixelFormat.Format32bppArgb);
            try
            {
                if (mode == ImageLockMode.ReadOnly)
                {
                    Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
                }
                else
                {
                    Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
        }
    }
}
