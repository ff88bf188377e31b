using System;
using System.Drawing;
using ObveDex.Mobile.Common;

namespace System.Drawing
{
    /// <summary>
    /// Specifies the type of rotation to apply to an image.
    /// </summary>
    public enum RotateFlipType
    {
        RotateNoneFlipNone,
        Rotate90FlipNone,
        Rotate180FlipNone,
        Rotate270FlipNone,
        RotateNoneFlipX,
        Rotate90FlipX,
        Rotate180FlipX,
        Rotate270FlipX,
    }

    public static class ImageEx
    {
        /// <summary>
        /// Rotates an image based on the <see cref="RotateFlipType"/> option.
        /// </summary>
        /// <param name="rotationAngle">Option to rotate an image.</param>
        /// <param name="originalBitmap">Original bitmap to be rotated.</param>
        /// <returns>A rotated image if successful.</returns>
        public static Image RotateImage(RotateFlipType rotationAngle,
            Bitmap originalBitmap)
        {
            if (originalBitmap != null)
            {
                // No rotation and no flip hands back the caller's own instance, not a copy.
                if (rotationAngle == RotateFlipType.RotateNoneFlipNone)
                    return originalBitmap;

                bool swap = false;

                // Do width/height have to be swapped?
                if (IsAspectRatioChanged(rotationAngle, out swap))
                {
                    int width = swap ? originalBitmap.Height : originalBitmap.Width;
                    int height = swap ? originalBitmap.Width : originalBitmap.Height;
                    Bitmap rotatedBitmap = new Bitmap(width, height);
                    // Rotation runs before the flip, so FlipX mirrors the already rotated picture.
                    if (InternalRotateImage(rotationAngle, originalBitmap, ref rotatedBitmap)
                        && FlipImage(rotationAngle, ref rotatedBitmap))
                    {
                        return rotatedBitmap;
                    }
                }
            }
            // Null covers a null input, an unknown rotation value and a failed rotate or flip
            // step.
            return null;
        }

        /// <summary>
        /// Gets a value indicating if an aspect ratio has changed.
        /// </summary>
        /// <param name="rotationAngle">Rotation angle</param>
        /// <param name="aspectRatioChanged">Value indicating if an aspect ratio has changed.</param>
        private static bool IsAspectRatioChanged(RotateFlipType rotationAngle, out bool aspectRatioChanged)
        {
            // The bool result only says whether the value is a known member. The out parameter
            // carries the swap decision.
            switch (rotationAngle)
            {
                case RotateFlipType.RotateNoneFlipNone:
                case RotateFlipType.Rotate180FlipNone:
                case RotateFlipType.RotateNoneFlipX:
                case RotateFlipType.Rotate180FlipX:
                    aspectRatioChanged = false;
                    return true;
                case RotateFlipType.Rotate90FlipNone:
                case RotateFlipType.Rotate270FlipNone:
                case RotateFlipType.Rotate90FlipX:
                case RotateFlipType.Rotate270FlipX:
                    aspectRatioChanged = true;
                    return true;
            }
            aspectRatioChanged = false;
            return false;
        }

        /// <summary>
        /// Rotates an image based on the <see cref="RotateFlipType"/> option.
        /// </summary>
        /// <param name="rotationAngle">Option to rotate an image.</param>
        /// <param name="originalBitmap">Original bitmap to be rotated.</param>
        /// <param name="rotatedBitmap">Rotated bitmap.</param>
        /// <returns>True if successful.</returns>
        private static bool InternalRotateImage(RotateFlipType rotationAngle,
            Bitmap originalBitmap, ref Bitmap rotatedBitmap)
        {
            if ((originalBitmap != null) && (rotatedBitmap != null))
            {
                // These cases need no pixel move, so the source is copied as is into the ref
                // target. The flip step then works on that copy.
                if ((rotationAngle == RotateFlipType.RotateNoneFlipNone) ||
                    (rotationAngle == RotateFlipType.RotateNoneFlipX))
                {
                    using (var g = Graphics.FromImage(rotatedBitmap))
                    {
                        g.CompositingMode = Drawing2D.CompositingMode.SourceCopy;
                        g.DrawImage(originalBitmap,
                            new Rectangle(0, 0, rotatedBitmap.Width, rotatedBitmap.Height),
                            new Rectangle(0, 0, originalBitmap.Width, originalBitmap.Height),
                            GraphicsUnit.Pixel);
                    }
                    return true;
                }
                int rotatedWidth = rotatedBitmap.Width;
                int rotatedHeight = rotatedBitmap.Height;
                int originalWidth = originalBitmap.Width;
                int originalHeight = originalBitmap.Height;

                // Last valid index along each axis. Mirrored coordinates are measured back from
                // these.
                int rotatedWidth1 = rotatedWidth - 1;
                int rotatedHeight1 = rotatedHeight - 1;

                // Both buffers are locked as 32bpp so one int is one pixel, and the pointer loops
                // below can copy whole pixels.
                var originalBitmapData = originalBitmap.LockBits(new Rectangle(0, 0, originalWidth, originalHeight),
                                                                 Imaging.ImageLockMode.ReadOnly,
                                                                 Imaging.PixelFormat.Format32bppRgb);
                var rotatedBitmapData = rotatedBitmap.LockBits(new Rectangle(0, 0, rotatedBitmap.Width, rotatedBitmap.Height),
                                                               Imaging.ImageLockMode.WriteOnly,
                                                               Imaging.PixelFormat.Format32bppRgb);

                unsafe
                {
                    var originalPixels = (int*)originalBitmapData.Scan0.ToPointer();
                    var rotatedPixels = (int*)rotatedBitmapData.Scan0.ToPointer();
                    switch (rotationAngle)
                    {
                        case RotateFlipType.Rotate90FlipNone:
                        case RotateFlipType.Rotate90FlipX:
                            for (int y1 = 0; y1 < originalHeight; y1++)
                            {
                                int xx1 = rotatedWidth1 - y1;

                                for (int x1 = 0; x1 < originalWidth; x1++)
                                {
                                    // Plain x + y * width indexing holds because 32bpp rows are
                                    // width ints long with no padding.
                                    int i1 = x1 + y1 * originalWidth;
                                    // Each source row y1 becomes rotated column rotatedWidth1 -
                                    // y1, and source column x1 becomes rotated row x1. For a 4x3
                                    // source (rotated 3x4), pixel (1,0) lands at 1*3 + 2 = 5,
                                    // which is row 1, column 2.
                                    int offset1 = x1 * rotatedWidth + xx1;
                                    rotatedPixels[offset1] = originalPixels[i1];
                                }
                            }
                            break;
                        case RotateFlipType.Rotate180FlipNone:
                        case RotateFlipType.Rotate180FlipX:
                            for (int y2 = 0; y2 < originalHeight; y2++)
                            {
                                // Row offset of the mirrored row, computed once per source row.
                                // For a 4x3 source, row 0 maps to (2 - 0) * 4 = 8, so pixel (0,0)
                                // ends at 8 + 3 = 11, the last pixel.
                                int yy2 = (rotatedHeight1 - y2) * rotatedWidth;

                                for (int x2 = 0; x2 < originalWidth; x2++)
                                {
                                    int i2 = x2 + y2 * originalWidth;
                                    int xx2 = rotatedWidth1 - x2;
                                    // Put the pixel data in the reverse order
                                    // Flips it vertically and horizontally
                                    int offset2 = xx2 + yy2;
                                    rotatedPixels[offset2] = originalPixels[i2];
                                }
                            }
                            break;
                        case RotateFlipType.Rotate270FlipNone:
                        case RotateFlipType.Rotate270FlipX:
                            for (int y3 = 0; y3 < originalHeight; y3++)
                            {
                                int xx3 = y3;

                                for (int x3 = 0; x3 < originalWidth; x3++)
                                {
                                    int i3 = x3 + y3 * originalWidth;
                                    // Source column x3 becomes rotated row rotatedHeight1 - x3,
                                    // and source row y3 becomes rotated column y3. For a 4x3
                                    // source (rotated 3x4), pixel (0,0) lands at 0 + 3 * 3 = 9,
                                    // the bottom-left corner.
                                    int yy3 = rotatedHeight1 - x3;
                                    int offset3 = xx3 + yy3 * rotatedWidth;
                                    rotatedPixels[offset3] = originalPixels[i3];
                                }
                            }
                            break;
                        default:
                            return false;
                    }
                    originalBitmap.UnlockBits(originalBitmapData);
                    rotatedBitmap.UnlockBits(rotatedBitmapData);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Performs a horizontal flip on the bitmap.
        /// This is required on mirror image (reverse) operations.
        /// </summary>
        /// <param name="rotationAngle">Rotation angle.</param>
        /// <param name="bitmap">Bitmap to perform the operation on.</param>
        /// <returns>True if operation is successful.</returns>
        private static bool FlipImage(RotateFlipType rotationAngle, ref Bitmap bitmap)
        {
            if (bitmap != null)
            {
                switch (rotationAngle)
                {
                    case RotateFlipType.RotateNoneFlipX:
                    case RotateFlipType.Rotate90FlipX:
                    case RotateFlipType.Rotate180FlipX:
                    case RotateFlipType.Rotate270FlipX:
                        // The bitmap is both source and target of the draw, so it is first copied
                        // through a GDI handle. Drawing a surface onto itself would read pixels
                        // already overwritten.
                        var hTemp = bitmap.GetHbitmap();
                        using (var imgTemp = Image.FromHbitmap(hTemp))
                        using (var g = Graphics.FromImage(bitmap))
                        {
                            /*****************************************************************
                            * The following statement just flips the bitmap horizontally *
                            * from the left edge to the right edge, which is just what we *
                            * want; it doesn't scale the bitmap at all. *
                            *****************************************************************/
                            g.DrawImage(imgTemp, new Rectangle(imgTemp.Width, 0,
                             -imgTemp.Width, imgTemp.Height),
                             new Rectangle(0, 0, imgTemp.Width, imgTemp.Height),
                             GraphicsUnit.Pixel);
                        }
                        // GetHbitmap creates a new GDI object that is not tied to the managed
                        // bitmap. It must be deleted here, or every flip leaks one handle.
                        Win32API.DeleteObject(hTemp);
                        break;
                }
                // Rotation types without FlipX leave the bitmap untouched and still count as
                // success.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Wraps the original <see cref="Image.FromHbitmap(IntPtr)"/>. Ensures that the caller
        /// does not pass IntPtr.Zero to avoid runtime error.
        /// </summary>
        /// <param name="hbitmap">An unmanaged Handle that represents the bitmap.</param>
        /// <param name="bitmap">Receives the new bitmap; a previous bitmap is disposed.</param>
        /// <returns>True if the bitmap was created.</returns>
        public static bool FromHbitmap(IntPtr hbitmap, ref Bitmap bitmap)
        {
            // The old reference is kept so it can be disposed only after a new bitmap has replaced
            // it. On a zero handle the caller's bitmap stays as it was.
            Image tempImage = bitmap;
            if (hbitmap != IntPtr.Zero)
            {
                bitmap = Image.FromHbitmap(hbitmap);
                if (tempImage != null)
                    tempImage.Dispose();
                return true;
            }
            return false;
        }
    }
}
