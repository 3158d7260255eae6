using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using SansaImageConverter;
using Xunit;

namespace SansaImageConverter.Tests
{
    public class ToolsTests
    {
        /// <summary>
        /// Saves a white picture whose right or lower half is blue, as a PNG in a new folder.
        /// </summary>
        private static string Picture(int width, int height, bool lowerHalf)
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            string file = Path.Combine(folder, "picture.png");
            using (Bitmap bitmap = new Bitmap(width, height))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.FillRectangle(Brushes.White, 0, 0, width, height);
                g.FillRectangle(Brushes.Blue, lowerHalf ? new Rectangle(0, height / 2, width, height) : new Rectangle(width / 2, 0, width, height));
                bitmap.Save(file, ImageFormat.Png);
            }
            return file;
        }

        /// <summary>
        /// Converts as the worker does and names the colour at each point: White, Blue or Black.
        /// </summary>
        private static string[] Colours(string file, bool rotate, int sizing, params Point[] points)
        {
            using (Bitmap photo = Tools.ConvertImage(file, rotate, sizing, InterpolationMode.NearestNeighbor))
            {
                Assert.Equal(new Size(176, 220), photo.Size);
                return points.Select(p => photo.GetPixel(p.X, p.Y)).Select(c => c.R > 128 ? "White" : c.B > 128 ? "Blue" : "Black").ToArray();
            }
        }

        [Fact]
        public void LetterboxCentresThePictureBetweenBlackBarsAndStretchFillsAll()
        {
            // 640x480 lands at (0,44) as 176x132; its lower half is blue after the flip moved it up.
            Assert.Equal(new[] { "Black", "Blue", "White", "Black" },
                Colours(Picture(640, 480, true), false, 2, new Point(88, 43), new Point(88, 44), new Point(88, 175), new Point(88, 176)));
            // 480x640 lands at (5,0) as 165x220.
            Assert.Equal(new[] { "Black", "White", "Blue", "Black" },
                Colours(Picture(480, 640, false), false, 2, new Point(4, 110), new Point(5, 110), new Point(169, 110), new Point(170, 110)));
            Assert.Equal(new[] { "Blue", "Blue", "White", "White" },
                Colours(Picture(640, 480, true), false, 1, new Point(0, 0), new Point(175, 0), new Point(0, 219), new Point(175, 219)));
        }

        [Fact]
        public void FlipsVerticallyAndRotatesOnlyLandscapePictures()
        {
            // The blue lower half ends at the top.
            Assert.Equal(new[] { "Blue", "White" }, Colours(Picture(100, 100, true), false, 1, new Point(88, 10), new Point(88, 210)));
            // Turned clockwise the blue right half comes below, then the flip puts it on top.
            Assert.Equal(new[] { "Blue", "White" }, Colours(Picture(200, 100, false), true, 1, new Point(88, 10), new Point(88, 210)));
            // A square one keeps its blue right half.
            Assert.Equal(new[] { "White", "Blue" }, Colours(Picture(100, 100, false), true, 1, new Point(10, 110), new Point(165, 110)));
        }

        [Fact]
        public void GetImageListReturnsTheSupportedPatternsOnly()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            foreach (string name in new[] { "notes.txt", "c.png", "a.jpg", "song.mp3", "b.jpeg", "d.ico", "e.tiff" })
                File.WriteAllText(Path.Combine(folder, name), "");

            Assert.Equal(new[] { "a.jpg", "b.jpeg", "c.png", "e.tiff", "d.ico" }, Tools.GetImageList(folder).Select(Path.GetFileName));
        }
    }
}
