/*
 * Tests the Resize and ResizeProportional bitmap extensions: exact resizing with interpolated
 * pixels, fitting inside a box without enlarging, and refusing sizes of zero or less.
 */
using System;
using System.Drawing;
using EllaLin.Platform.Drawing;
using Xunit;

namespace EllaLin.SiteManagement.Tests
{
    public class BitmapExtensionTests
    {
        [Fact]
        public void ResizeInterpolatesToTheExactSize()
        {
            using (Bitmap bitmap = new Bitmap(2, 1))
            {
                bitmap.SetPixel(0, 0, Color.Black);
                bitmap.SetPixel(1, 0, Color.White);

                using (Bitmap resized = bitmap.Resize(4, 3))
                {
                    Assert.Equal(new Size(4, 3), resized.Size);
                    Assert.Equal(Color.Black.ToArgb(), resized.GetPixel(0, 2).ToArgb());
                    // Under bilinear mapping, column 1 of 4 maps to source x 1 × 2/4 = 0.5. That
                    // gives 0.5 × 0 + 0.5 × 255 = 127.5 on each channel, which rounds to 128.
                    Assert.Equal(Color.FromArgb(128, 128, 128).ToArgb(), resized.GetPixel(1, 1).ToArgb());
                    // Column 3 maps to source x 1.5, beyond the last source pixel, so both samples
                    // are the white pixel.
                    Assert.Equal(Color.White.ToArgb(), resized.GetPixel(3, 0).ToArgb());
                }
            }
        }

        [Theory]
        [InlineData(200, 100, 50, 25)]
        [InlineData(100, 200, 25, 50)]
        [InlineData(20, 10, 20, 10)]
        [InlineData(200, 1, 50, 1)]
        [InlineData(1, 200, 1, 50)]
        public void ResizeProportionalFitsTheBoxAndNeverEnlarges(int width, int height, int expectedWidth, int expectedHeight)
        {
            using (Bitmap bitmap = new Bitmap(width, height))
            using (Bitmap resized = bitmap.ResizeProportional(50, 50))
            {
                Assert.Equal(new Size(expectedWidth, expectedHeight), resized.Size);
            }
        }

        [Fact]
        public void ASizeOfZeroOrLessIsRefused()
        {
            using (Bitmap bitmap = new Bitmap(4, 4))
            {
                Assert.Throws<ArgumentOutOfRangeException>(() => bitmap.Resize(0, 4));
                Assert.Throws<ArgumentOutOfRangeException>(() => bitmap.ResizeProportional(4, -1));
            }
        }
    }
}
