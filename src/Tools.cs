using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace SansaImageConverter
{
    /// <summary>
    /// Normal image tools that are used repeadately.
    /// </summary>
    public static class Tools
    {
        /// <summary>
        /// Takes the frequency in hertz and the duration in milliseconds.
        /// </summary>
        [DllImport("kernel32")]
        static extern int Beep(int dwFreq, int dwDuration);

        public static void Beep()
        {
            // Frequency in hertz of the beep
            // 440 = A
            int freq = 440;

            // This is how long the beep should be
            int ticks = 500;
            Beep(freq, ticks);
        }

        /// <summary>
        /// Convert selected image to 16 bit Sansa Forma Bitmap.
        /// </summary>
        /// <param name="fileName">Picture file to be converted.</param>
        /// <param name="rotate">Rotate landscape images.</param>
        /// <param name="sizing">(1) Stretch or (2) Letterbox images the fit best.</param>
        /// <param name="quality">Interpolation mode.</param>
        /// <returns>New Sansa Forma compatible bitmap is provided.</returns>
        public static Bitmap ConvertImage(String fileName, bool rotate, int sizing, InterpolationMode quality)
        {
            // A metafile (EMF, WMF) loads as no bitmap, so it is drawn onto one.
            Image source = Image.FromFile(fileName);
            Bitmap img = source as Bitmap ?? new Bitmap(source);
            // The output is always 176x220 pixels in 16-bit RGB565, whatever the size of the
            // source. It is drawn on a canvas of the default format, since libgdiplus draws on no
            // 16-bit format, and copied to RGB565 at the end (libgdiplus keeps 32 bits there).
            Bitmap canvas = new Bitmap(176, 220);

            // Only images wider than tall are turned 90 degrees clockwise. Square ones are left as
            // they are.
            if ((rotate == true) && (img.Width > img.Height))
                img.RotateFlip(RotateFlipType.Rotate90FlipNone);

            // Rotate180FlipX gives the same result as a plain top-to-bottom flip.
            img.RotateFlip(RotateFlipType.Rotate180FlipX);    // Sansa Forma stores all images flipped.

            Point pos;
            Size sz;

            if (sizing == 1)        // Stretch image.
            {
                pos = new Point(0, 0);
                sz = new Size(176, 220);
            }
            else                    // Letterbox
            {
                // 0.8 equals 176/220, the target aspect. At or above it the width fills 176, for
                // example 640x480 gives 176x132. Below it the height fills 220, so 480x640 gives
                // 165x220.
                double sr = (double)img.Width / img.Height;

                if (sr >= 0.8)
                    sz = new Size(176, (int)((176d / img.Width) * img.Height));
                else
                    sz = new Size((int)((220d / img.Height) * img.Width), 220);
                // Centres the image with integer division, giving (0,44) for 176x132 and (5,0) for
                // 165x220.
                pos = new Point(((176 - sz.Width) / 2), ((220 - sz.Height) / 2));
            }

            Graphics g = Graphics.FromImage(canvas);
            g.InterpolationMode = quality;
            // The black fill shows as the bars around a letterboxed picture.
            g.FillRectangle(Brushes.Black, new Rectangle(0, 0, 176, 220));
            g.DrawImage(img, new Rectangle(pos, sz));
            g.Dispose();
            img.Dispose();
            source.Dispose();

            Bitmap photo = canvas.Clone(new Rectangle(0, 0, 176, 220), System.Drawing.Imaging.PixelFormat.Format16bppRgb565);
            canvas.Dispose();

            return photo;
        }

        /// <summary>
        /// Retrieves ListArray of supported images under defined folder.
        /// </summary>
        /// <param name="path">Path</param>
        /// <returns>Array of image filenames with full path.</returns>
        public static String[] GetImageList(String path)
        {
            var list = new List<String>();
            // Files come back grouped by pattern in this order, not sorted by name. On Windows a
            // three-letter pattern such as "*.tif" also matches ".tiff", so repeats are dropped.
            list.AddRange(Directory.GetFiles(path, "*.jpg"));
            list.AddRange(Directory.GetFiles(path, "*.jpeg"));
            list.AddRange(Directory.GetFiles(path, "*.bmp"));
            list.AddRange(Directory.GetFiles(path, "*.gif"));
            list.AddRange(Directory.GetFiles(path, "*.png"));
            list.AddRange(Directory.GetFiles(path, "*.tif"));
            list.AddRange(Directory.GetFiles(path, "*.tiff"));
            list.AddRange(Directory.GetFiles(path, "*.emf"));
            list.AddRange(Directory.GetFiles(path, "*.wmf"));
            list.AddRange(Directory.GetFiles(path, "*.ico"));
            return list.Distinct().ToArray();
        }
    }
}
