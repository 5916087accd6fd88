/*
 * Stands in for the ZRLabs.Yael.BasicFilters library (not served by any registry here): the five
 * filters that AppScratchpadFilters calls, RotateFilter, SkewFilter, BlackAndWhiteFilter,
 * RoundedCorners and FisheyeFilter. Each returns a new 32 bpp ARGB picture; where the result shows
 * no part of the picture, BackGroundColor shows (BlackAndWhiteFilter covers all of it).
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace ZRLabs.Yael.BasicFilters
{
    public abstract class BasicFilter
    {
        private Color backGroundColor = Color.FromArgb(0, 0, 0, 0);

        public Color BackGroundColor
        {
            get { return backGroundColor; }
            set { backGroundColor = value; }
        }

        public abstract Image ExecuteFilter(Image image);

        // the picture's pixels as ARGB values, row after row
        internal static int[] ReadPixels(Image image)
        {
            Bitmap bmp = image as Bitmap;
            bool made = bmp == null;
            if (made)
            {
                bmp = new Bitmap(image);
            }

            int[] pixels = new int[bmp.Width * bmp.Height];
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            for (int y = 0; y < bmp.Height; y++)
            {
                Marshal.Copy(IntPtr.Add(data.Scan0, y * data.Stride), pixels, y * bmp.Width, bmp.Width);
            }
            bmp.UnlockBits(data);

            if (made)
            {
                bmp.Dispose();
            }
            return pixels;
        }

        internal static Bitmap WritePixels(int[] pixels, int width, int height)
        {
            Bitmap bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            for (int y = 0; y < height; y++)
            {
                Marshal.Copy(pixels, y * width, IntPtr.Add(data.Scan0, y * data.Stride), width);
            }
            bmp.UnlockBits(data);
            return bmp;
        }
    }//end public abstract class BasicFilter

    // turns the picture clockwise by RotateDegrees about its centre, into a picture large enough
    // to hold all of it (nearest pixel)
    public class RotateFilter : BasicFilter
    {
        private float rotateDegrees;

        public float RotateDegrees
        {
            get { return rotateDegrees; }
            set { rotateDegrees = value; }
        }

        public override Image ExecuteFilter(Image image)
        {
            int w = image.Width, h = image.Height;
            int[] source = ReadPixels(image);
            double radians = rotateDegrees * Math.PI / 180;
            double cos = Math.Round(Math.Cos(radians), 12), sin = Math.Round(Math.Sin(radians), 12);
            int newWidth = (int)Math.Ceiling(Math.Round(w * Math.Abs(cos) + h * Math.Abs(sin), 6));
            int newHeight = (int)Math.Ceiling(Math.Round(w * Math.Abs(sin) + h * Math.Abs(cos), 6));
            int[] result = new int[newWidth * newHeight];

            for (int y = 0; y < newHeight; y++)
            {
                for (int x = 0; x < newWidth; x++)
                {
                    double dx = x - (newWidth - 1) / 2.0, dy = y - (newHeight - 1) / 2.0;
                    int sx = (int)Math.Floor((w - 1) / 2.0 + dx * cos + dy * sin + 0.5);
                    int sy = (int)Math.Floor((h - 1) / 2.0 - dx * sin + dy * cos + 0.5);
                    bool inside = sx >= 0 && sx < w && sy >= 0 && sy < h;
                    result[y * newWidth + x] = inside ? source[sy * w + sx] : BackGroundColor.ToArgb();
                }
            }

            return WritePixels(result, newWidth, newHeight);
        }
    }//end public class RotateFilter

    // slants the picture: its top edge moves RightShift pixels to the right of its bottom edge, and
    // its right edge UpShift pixels above its left edge (negative values slant the other way)
    public class SkewFilter : BasicFilter
    {
        private int rightShift;
        private int upShift;

        public int RightShift
        {
            get { return rightShift; }
            set { rightShift = value; }
        }

        public int UpShift
        {
            get { return upShift; }
            set { upShift = value; }
        }

        public override Image ExecuteFilter(Image image)
        {
            int w = image.Width, h = image.Height;
            int[] source = ReadPixels(image);
            int newWidth = w + Math.Abs(rightShift), newHeight = h + Math.Abs(upShift);
            int[] result = new int[newWidth * newHeight];

            // a source pixel (x, y) lands at X = x + a * (h - 1 - y) + offsetX, Y = y + b * (w - 1 - x) + offsetY;
            // each result pixel solves these two lines for (x, y)
            double a = h > 1 ? (double)rightShift / (h - 1) : 0;
            double b = w > 1 ? (double)upShift / (w - 1) : 0;
            int offsetX = rightShift < 0 ? -rightShift : 0, offsetY = upShift < 0 ? -upShift : 0;

            for (int y = 0; y < newHeight; y++)
            {
                for (int x = 0; x < newWidth; x++)
                {
                    double px = x - offsetX - a * (h - 1), py = y - offsetY - b * (w - 1);
                    double sxExact = (px + a * py) / (1 - a * b);
                    double syExact = (py + b * px) / (1 - a * b);
                    int sx = (int)Math.Floor(sxExact + 0.5), sy = (int)Math.Floor(syExact + 0.5);
                    bool inside = sx >= 0 && sx < w && sy >= 0 && sy < h;
                    result[y * newWidth + x] = inside ? source[sy * w + sx] : BackGroundColor.ToArgb();
                }
            }

            return WritePixels(result, newWidth, newHeight);
        }
    }//end public class SkewFilter

    // gray = 0.299 red + 0.587 green + 0.114 blue, or with Brighter the largest of the three;
    // alpha is kept
    public class BlackAndWhiteFilter : BasicFilter
    {
        private bool brighter;

        public bool Brighter
        {
            get { return brighter; }
            set { brighter = value; }
        }

        public override Image ExecuteFilter(Image image)
        {
            int[] pixels = ReadPixels(image);

            for (int i = 0; i < pixels.Length; i++)
            {
                Color c = Color.FromArgb(pixels[i]);
                int gray = brighter ? Math.Max(c.R, Math.Max(c.G, c.B)) : (int)Math.Round(0.299 * c.R + 0.587 * c.G + 0.114 * c.B);
                pixels[i] = Color.FromArgb(c.A, gray, gray, gray).ToArgb();
            }

            return WritePixels(pixels, image.Width, image.Height);
        }
    }//end public class BlackAndWhiteFilter

    // the corners outside quarter circles of radius CornerRadius become BackGroundColor
    public class RoundedCorners : BasicFilter
    {
        private float cornerRadius;

        public float CornerRadius
        {
            get { return cornerRadius; }
            set { cornerRadius = value; }
        }

        public override Image ExecuteFilter(Image image)
        {
            int w = image.Width, h = image.Height;
            int[] pixels = ReadPixels(image);

            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    // the pixel's centre, and the centre of the nearest corner's circle
                    double px = x + 0.5, py = y + 0.5;
                    double cx = px < cornerRadius ? cornerRadius : (px > w - cornerRadius ? w - cornerRadius : px);
                    double cy = py < cornerRadius ? cornerRadius : (py > h - cornerRadius ? h - cornerRadius : py);
                    if ((px - cx) * (px - cx) + (py - cy) * (py - cy) > cornerRadius * cornerRadius)
                    {
                        pixels[y * w + x] = BackGroundColor.ToArgb();
                    }
                }
            }

            return WritePixels(pixels, w, h);
        }
    }//end public class RoundedCorners

    // a fish-eye lens: inside the largest circle around the centre, a point at distance r (1 at the
    // circle) shows the picture at distance r to the power (1 + Curvature), so the middle swells;
    // outside the circle BackGroundColor shows
    public class FisheyeFilter : BasicFilter
    {
        private float curvature;

        public float Curvature
        {
            get { return curvature; }
            set { curvature = value; }
        }

        public override Image ExecuteFilter(Image image)
        {
            int w = image.Width, h = image.Height;
            int[] source = ReadPixels(image);
            int[] result = new int[w * h];
            double cx = (w - 1) / 2.0, cy = (h - 1) / 2.0;
            double radius = Math.Max(Math.Min(w, h) / 2.0, 1);

            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    double nx = (x - cx) / radius, ny = (y - cy) / radius;
                    double r = Math.Sqrt(nx * nx + ny * ny);

                    if (r > 1)
                    {
                        result[y * w + x] = BackGroundColor.ToArgb();
                        continue;
                    }

                    double scale = r > 0 ? Math.Pow(r, 1 + curvature) / r : 0;
                    int sx = (int)Math.Floor(cx + nx * scale * radius + 0.5);
                    int sy = (int)Math.Floor(cy + ny * scale * radius + 0.5);
                    sx = Math.Max(0, Math.Min(w - 1, sx));
                    sy = Math.Max(0, Math.Min(h - 1, sy));
                    result[y * w + x] = source[sy * w + sx];
                }
            }

            return WritePixels(result, w, h);
        }
    }//end public class FisheyeFilter
}
