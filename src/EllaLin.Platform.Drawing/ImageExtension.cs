/*
 * An empty static class with no members in this namespace.
 */
using System.Drawing.Drawing2D;

namespace EllaLin.Platform.Drawing
{
    public static class ImageExtension
    {
    }
}
