/*
 * Stands in for the edge detectors and local thresholding of AForge.Imaging.Filters (not served by
 * any registry here): SobelEdgeDetector, DifferenceEdgeDetector, HomogenityEdgeDetector,
 * CannyEdgeDetector, BradleyLocalThresholding. Like the real ones they take the 8 bpp grayscale
 * picture that Grayscale returns (channel 0 of any other picture) and return an 8 bpp grayscale one.
 * At the border the edge pixels count as repeated outwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;

namespace AForge.Imaging.Filters
{
    // the length of the Sobel gradient, at most 255; ScaleIntensity stretches the strongest to 255
    public class SobelEdgeDetector : FilterBase
    {
        private bool scaleIntensity = true;

        public bool ScaleIntensity
        {
            get { return scaleIntensity; }
            set { scaleIntensity = value; }
        }

        internal static void Gradient(PixelBuffer s, int x, int y, out int gx, out int gy)
        {
            gx = s.GetClamped(x + 1, y - 1, 0) + 2 * s.GetClamped(x + 1, y, 0) + s.GetClamped(x + 1, y + 1, 0)
                - s.GetClamped(x - 1, y - 1, 0) - 2 * s.GetClamped(x - 1, y, 0) - s.GetClamped(x - 1, y + 1, 0);
            gy = s.GetClamped(x - 1, y + 1, 0) + 2 * s.GetClamped(x, y + 1, 0) + s.GetClamped(x + 1, y + 1, 0)
                - s.GetClamped(x - 1, y - 1, 0) - 2 * s.GetClamped(x, y - 1, 0) - s.GetClamped(x + 1, y - 1, 0);
        }

        /// <summary>
        /// Any picture is accepted here and its channel 0 is read, whereas AForge throws an
        /// UnsupportedImageFormatException for anything other than an 8 bpp grayscale picture.
        /// </summary>
        internal override PixelBuffer Process(PixelBuffer source)
        {
            PixelBuffer result = new PixelBuffer(source.Width, source.Height, PixelFormat.Format8bppIndexed);
            double[] magnitudes = new double[source.Width * source.Height];
            double max = 0;

            // Border pixels are computed here from the repeated edge pixels, whereas AForge's
            // SobelEdgeDetector leaves the one-pixel frame of the result black.
            for (int y = 0; y < source.Height; y++)
            {
                for (int x = 0; x < source.Width; x++)
                {
                    int gx, gy;
                    Gradient(source, x, y, out gx, out gy);
                    double magnitude = Math.Min(255, Math.Sqrt(gx * gx + gy * gy));
                    magnitudes[y * source.Width + x] = magnitude;
                    max = Math.Max(max, magnitude);
                }
            }

            double scale = (scaleIntensity && max > 0) ? 255 / max : 1;
            for (int i = 0; i < magnitudes.Length; i++)
            {
                result.Data[i] = PixelBuffer.Clamp(magnitudes[i] * scale);
            }

            return result;
        }
    }//end public class SobelEdgeDetector

    // the largest difference between the opposite neighbours of a pixel
    public class DifferenceEdgeDetector : FilterBase
    {
        internal override PixelBuffer Process(PixelBuffer s)
        {
            PixelBuffer result = new PixelBuffer(s.Width, s.Height, PixelFormat.Format8bppIndexed);

            for (int y = 0; y < s.Height; y++)
            {
                for (int x = 0; x < s.Width; x++)
                {
                    int d1 = Math.Abs(s.GetClamped(x - 1, y - 1, 0) - s.GetClamped(x + 1, y + 1, 0));
                    int d2 = Math.Abs(s.GetClamped(x, y - 1, 0) - s.GetClamped(x, y + 1, 0));
                    int d3 = Math.Abs(s.GetClamped(x + 1, y - 1, 0) - s.GetClamped(x - 1, y + 1, 0));
                    int d4 = Math.Abs(s.GetClamped(x - 1, y, 0) - s.GetClamped(x + 1, y, 0));
                    result.Set(x, y, 0, (byte)Math.Max(Math.Max(d1, d2), Math.Max(d3, d4)));
                }
            }

            return result;
        }
    }//end public class DifferenceEdgeDetector

    // the largest difference between a pixel and any of its eight neighbours
    public class HomogenityEdgeDetector : FilterBase
    {
        internal override PixelBuffer Process(PixelBuffer s)
        {
            PixelBuffer result = new PixelBuffer(s.Width, s.Height, PixelFormat.Format8bppIndexed);

            for (int y = 0; y < s.Height; y++)
            {
                for (int x = 0; x < s.Width; x++)
                {
                    int center = s.Get(x, y, 0), max = 0;
                    for (int ny = y - 1; ny <= y + 1; ny++)
                    {
                        for (int nx = x - 1; nx <= x + 1; nx++)
                        {
                            max = Math.Max(max, Math.Abs(center - s.GetClamped(nx, ny, 0)));
                        }
                    }
                    result.Set(x, y, 0, (byte)max);
                }
            }

            return result;
        }
    }//end public class HomogenityEdgeDetector

    // Canny: a 5x5 Gaussian blur (sigma 1.4), Sobel gradients, thinning to the local maxima along
    // the gradient, then edges at or above HighThreshold kept with the connected ones at or above
    // LowThreshold; edge pixels are 255, the rest 0
    public class CannyEdgeDetector : FilterBase
    {
        private byte lowThreshold = 20;
        private byte highThreshold = 100;

        public byte LowThreshold
        {
            get { return lowThreshold; }
            set { lowThreshold = value; }
        }

        public byte HighThreshold
        {
            get { return highThreshold; }
            set { highThreshold = value; }
        }

        internal override PixelBuffer Process(PixelBuffer source)
        {
            int w = source.Width, h = source.Height;
            PixelBuffer blurred = new PixelBuffer(w, h, PixelFormat.Format8bppIndexed);
            double sigma = 1.4;

            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    double sum = 0, weights = 0;
                    for (int dy = -2; dy <= 2; dy++)
                    {
                        for (int dx = -2; dx <= 2; dx++)
                        {
                            double weight = Math.Exp(-(dx * dx + dy * dy) / (2 * sigma * sigma));
                            sum += weight * source.GetClamped(x + dx, y + dy, 0);
                            weights += weight;
                        }
                    }
                    blurred.Set(x, y, 0, PixelBuffer.Clamp(sum / weights));
                }
            }

            double[,] magnitude = new double[w, h];
            int[,] direction = new int[w, h];
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    int gx, gy;
                    SobelEdgeDetector.Gradient(blurred, x, y, out gx, out gy);
                    magnitude[x, y] = Math.Sqrt(gx * gx + gy * gy);
                    double angle = Math.Atan2(gy, gx) * 180 / Math.PI;
                    if (angle < 0)
                    {
                        angle += 180;
                    }
                    direction[x, y] = angle < 22.5 || angle >= 157.5 ? 0 : (angle < 67.5 ? 45 : (angle < 112.5 ? 90 : 135));
                }
            }

            // neighbour steps along the gradient for 0, 45, 90 and 135 degrees (y grows downwards)
            PixelBuffer result = new PixelBuffer(w, h, PixelFormat.Format8bppIndexed);
            Stack<int> strong = new Stack<int>();
            bool[,] weak = new bool[w, h];

            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    int sx = 1, sy = 0;
                    if (direction[x, y] == 45) { sx = 1; sy = 1; }
                    else if (direction[x, y] == 90) { sx = 0; sy = 1; }
                    else if (direction[x, y] == 135) { sx = -1; sy = 1; }

                    double m = magnitude[x, y];
                    double before = InsideOrZero(magnitude, x - sx, y - sy, w, h);
                    double after = InsideOrZero(magnitude, x + sx, y + sy, w, h);

                    if (m < before || m < after || m < lowThreshold)
                    {
                        continue;
                    }
                    if (m >= highThreshold)
                    {
                        result.Set(x, y, 0, 255);
                        strong.Push(y * w + x);
                    }
                    else
                    {
                        weak[x, y] = true;
                    }
                }
            }

            while (strong.Count > 0)
            {
                int index = strong.Pop(), x = index % w, y = index / w;
                for (int ny = Math.Max(0, y - 1); ny <= Math.Min(h - 1, y + 1); ny++)
                {
                    for (int nx = Math.Max(0, x - 1); nx <= Math.Min(w - 1, x + 1); nx++)
                    {
                        if (weak[nx, ny])
                        {
                            weak[nx, ny] = false;
                            result.Set(nx, ny, 0, 255);
                            strong.Push(ny * w + nx);
                        }
                    }
                }
            }

            return result;
        }

        private static double InsideOrZero(double[,] values, int x, int y, int w, int h)
        {
            return (x < 0 || y < 0 || x >= w || y >= h) ? 0 : values[x, y];
        }
    }//end public class CannyEdgeDetector

    // Bradley local thresholding: a pixel becomes 0 when it is darker than the mean of the 41x41
    // square around it by more than PixelBrightnessDifferenceLimit (a fraction), otherwise 255
    public class BradleyLocalThresholding : FilterBase
    {
        private int windowSize = 41;
        private float pixelBrightnessDifferenceLimit = 0.15f;

        public float PixelBrightnessDifferenceLimit
        {
            get { return pixelBrightnessDifferenceLimit; }
            set { pixelBrightnessDifferenceLimit = value; }
        }

        internal override PixelBuffer Process(PixelBuffer source)
        {
            int w = source.Width, h = source.Height, radius = windowSize / 2;
            long[,] integral = new long[w + 1, h + 1];

            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    integral[x + 1, y + 1] = source.Get(x, y, 0) + integral[x, y + 1] + integral[x + 1, y] - integral[x, y];
                }
            }

            PixelBuffer result = new PixelBuffer(w, h, PixelFormat.Format8bppIndexed);
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    int x1 = Math.Max(0, x - radius), y1 = Math.Max(0, y - radius);
                    int x2 = Math.Min(w - 1, x + radius), y2 = Math.Min(h - 1, y + radius);
                    long count = (long)(x2 - x1 + 1) * (y2 - y1 + 1);
                    long sum = integral[x2 + 1, y2 + 1] - integral[x1, y2 + 1] - integral[x2 + 1, y1] + integral[x1, y1];

                    bool dark = source.Get(x, y, 0) * count <= sum * (1.0 - pixelBrightnessDifferenceLimit);
                    result.Set(x, y, 0, (byte)(dark ? 0 : 255));
                }
            }

            return result;
        }
    }//end public class BradleyLocalThresholding
}
