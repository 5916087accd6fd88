/*
 * Stands in for the filters of AForge.Imaging.Filters that move pixels (not served by any registry
 * here): Mirror, Crop, Jitter, WaterWave. They keep the picture's format (8 bpp grayscale, 24 bpp
 * or 32 bpp).
 */
using System;
using System.Drawing;

namespace AForge.Imaging.Filters
{
    // mirrorX mirrors about the X axis (top and bottom swap), mirrorY about the Y axis (left and
    // right swap)
    public class Mirror : FilterBase
    {
        private bool mirrorX;
        private bool mirrorY;

        public Mirror(bool mirrorX, bool mirrorY)
        {
            this.mirrorX = mirrorX;
            this.mirrorY = mirrorY;
        }

        internal override PixelBuffer Process(PixelBuffer source)
        {
            PixelBuffer result = source.CopyEmpty();

            for (int y = 0; y < source.Height; y++)
            {
                for (int x = 0; x < source.Width; x++)
                {
                    int sx = mirrorY ? source.Width - 1 - x : x;
                    int sy = mirrorX ? source.Height - 1 - y : y;
                    for (int c = 0; c < source.Channels; c++)
                    {
                        result.Set(x, y, c, source.Get(sx, sy, c));
                    }
                }
            }

            return result;
        }
    }//end public class Mirror

    // the part of the picture inside the rectangle
    public class Crop : FilterBase
    {
        private Rectangle rect;

        public Crop(Rectangle rect)
        {
            this.rect = rect;
        }

        internal override PixelBuffer Process(PixelBuffer source)
        {
            Rectangle area = Rectangle.Intersect(rect, new Rectangle(0, 0, source.Width, source.Height));
            PixelBuffer result = new PixelBuffer(area.Width, area.Height, source.Format);

            for (int y = 0; y < area.Height; y++)
            {
                for (int x = 0; x < area.Width; x++)
                {
                    for (int c = 0; c < source.Channels; c++)
                    {
                        result.Set(x, y, c, source.Get(area.X + x, area.Y + y, c));
                    }
                }
            }

            return result;
        }
    }//end public class Crop

    // each pixel takes the value of a random pixel at most radius away in x and in y
    public class Jitter : FilterBase
    {
        private int radius;
        private Random random = new Random();

        public Jitter(int radius)
        {
            this.radius = radius;
        }

        internal override PixelBuffer Process(PixelBuffer source)
        {
            PixelBuffer result = source.CopyEmpty();

            for (int y = 0; y < source.Height; y++)
            {
                for (int x = 0; x < source.Width; x++)
                {
                    int sx = x + random.Next(-radius, radius + 1);
                    int sy = y + random.Next(-radius, radius + 1);
                    for (int c = 0; c < source.Channels; c++)
                    {
                        result.Set(x, y, c, source.GetClamped(sx, sy, c));
                    }
                }
            }

            return result;
        }
    }//end public class Jitter

    // horizontal waves move pixels sideways by up to HorizontalWavesAmplitude, HorizontalWavesCount
    // waves down the height; vertical waves move them up and down by up to VerticalWavesAmplitude,
    // VerticalWavesCount waves across the width
    public class WaterWave : FilterBase
    {
        private int horizontalWavesCount;
        private int horizontalWavesAmplitude;
        private int verticalWavesCount;
        private int verticalWavesAmplitude;

        public int HorizontalWavesCount
        {
            get { return horizontalWavesCount; }
            set { horizontalWavesCount = value; }
        }

        public int HorizontalWavesAmplitude
        {
            get { return horizontalWavesAmplitude; }
            set { horizontalWavesAmplitude = value; }
        }

        public int VerticalWavesCount
        {
            get { return verticalWavesCount; }
            set { verticalWavesCount = value; }
        }

        public int VerticalWavesAmplitude
        {
            get { return verticalWavesAmplitude; }
            set { verticalWavesAmplitude = value; }
        }

        internal override PixelBuffer Process(PixelBuffer source)
        {
            PixelBuffer result = source.CopyEmpty();

            for (int y = 0; y < source.Height; y++)
            {
                for (int x = 0; x < source.Width; x++)
                {
                    double sx = x + horizontalWavesAmplitude * Math.Sin(2 * Math.PI * horizontalWavesCount * y / source.Height);
                    double sy = y + verticalWavesAmplitude * Math.Sin(2 * Math.PI * verticalWavesCount * x / source.Width);
                    for (int c = 0; c < source.Channels; c++)
                    {
                        result.Set(x, y, c, source.GetClamped((int)Math.Round(sx), (int)Math.Round(sy), c));
                    }
                }
            }

            return result;
        }
    }//end public class WaterWave
}
