/*
 * Stands in for the rotation filters of AForge.Imaging.Filters (not served by any registry here):
 * RotateNearestNeighbor, RotateBilinear, RotateBicubic. The picture turns about its centre by the
 * angle in degrees, counter-clockwise for a positive angle. With KeepSize the result has the
 * source's size, otherwise the size that holds the whole turned picture; where no source pixel
 * falls, FillColor shows (its gray level in an 8 bpp grayscale picture).
 */
using System;
using System.Drawing;

namespace AForge.Imaging.Filters
{
    public abstract class RotateFilterBase : FilterBase
    {
        private double angle;
        private bool keepSize;
        private Color fillColor = Color.Black;

        protected RotateFilterBase(double angle, bool keepSize)
        {
            this.angle = angle;
            this.keepSize = keepSize;
        }

        public bool KeepSize
        {
            get { return keepSize; }
            set { keepSize = value; }
        }

        public Color FillColor
        {
            get { return fillColor; }
            set { fillColor = value; }
        }

        // the value of channel c at the point (sx, sy), which lies inside the picture
        internal abstract double Sample(PixelBuffer source, double sx, double sy, int c);

        internal override PixelBuffer Process(PixelBuffer source)
        {
            double radians = angle * Math.PI / 180;
            double cos = Math.Round(Math.Cos(radians), 12), sin = Math.Round(Math.Sin(radians), 12);
            int w = source.Width, h = source.Height;
            int newWidth = w, newHeight = h;

            if (!keepSize)
            {
                newWidth = (int)Math.Ceiling(Math.Round(w * Math.Abs(cos) + h * Math.Abs(sin), 6));
                newHeight = (int)Math.Ceiling(Math.Round(w * Math.Abs(sin) + h * Math.Abs(cos), 6));
            }

            PixelBuffer result = new PixelBuffer(newWidth, newHeight, source.Format);
            byte[] fill = source.Channels == 1
                ? new byte[] { PixelBuffer.Clamp(0.2125 * fillColor.R + 0.7154 * fillColor.G + 0.0721 * fillColor.B) }
                : new byte[] { fillColor.B, fillColor.G, fillColor.R, fillColor.A };
            double cx = (w - 1) / 2.0, cy = (h - 1) / 2.0;
            double newCx = (newWidth - 1) / 2.0, newCy = (newHeight - 1) / 2.0;

            for (int y = 0; y < newHeight; y++)
            {
                for (int x = 0; x < newWidth; x++)
                {
                    double dx = x - newCx, dy = y - newCy;
                    double sx = cx + dx * cos - dy * sin;
                    double sy = cy + dx * sin + dy * cos;
                    bool inside = sx >= -0.5 && sx < w - 0.5 && sy >= -0.5 && sy < h - 0.5;

                    for (int c = 0; c < source.Channels; c++)
                    {
                        result.Set(x, y, c, inside ? PixelBuffer.Clamp(Sample(source, sx, sy, c)) : fill[c]);
                    }
                }
            }

            return result;
        }
    }//end public abstract class RotateFilterBase

    public class RotateNearestNeighbor : RotateFilterBase
    {
        public RotateNearestNeighbor(double angle, bool keepSize) : base(angle, keepSize)
        {
        }

        internal override double Sample(PixelBuffer source, double sx, double sy, int c)
        {
            return source.GetClamped((int)Math.Floor(sx + 0.5), (int)Math.Floor(sy + 0.5), c);
        }
    }//end public class RotateNearestNeighbor

    // weighs the four pixels around the point by their nearness
    public class RotateBilinear : RotateFilterBase
    {
        public RotateBilinear(double angle, bool keepSize) : base(angle, keepSize)
        {
        }

        internal override double Sample(PixelBuffer source, double sx, double sy, int c)
        {
            int x0 = (int)Math.Floor(sx), y0 = (int)Math.Floor(sy);
            double fx = sx - x0, fy = sy - y0;
            double top = (1 - fx) * source.GetClamped(x0, y0, c) + fx * source.GetClamped(x0 + 1, y0, c);
            double bottom = (1 - fx) * source.GetClamped(x0, y0 + 1, c) + fx * source.GetClamped(x0 + 1, y0 + 1, c);
            return (1 - fy) * top + fy * bottom;
        }
    }//end public class RotateBilinear

    // weighs the sixteen pixels around the point with the cubic convolution kernel (a = -0.5)
    public class RotateBicubic : RotateFilterBase
    {
        public RotateBicubic(double angle, bool keepSize) : base(angle, keepSize)
        {
        }

        private static double Weight(double d)
        {
            d = Math.Abs(d);
            if (d <= 1)
            {
                return 1.5 * d * d * d - 2.5 * d * d + 1;
            }
            if (d < 2)
            {
                return -0.5 * d * d * d + 2.5 * d * d - 4 * d + 2;
            }
            return 0;
        }

        internal override double Sample(PixelBuffer source, double sx, double sy, int c)
        {
            int x0 = (int)Math.Floor(sx), y0 = (int)Math.Floor(sy);
            double sum = 0;

            for (int ny = y0 - 1; ny <= y0 + 2; ny++)
            {
                for (int nx = x0 - 1; nx <= x0 + 2; nx++)
                {
                    sum += Weight(sx - nx) * Weight(sy - ny) * source.GetClamped(nx, ny, c);
                }
            }

            return sum;
        }
    }//end public class RotateBicubic
}
