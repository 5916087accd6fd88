/*
 * Stands in for the neighbourhood filters of AForge.Imaging.Filters (not served by any registry
 * here): Convolution, Blur, Sharpen, AdaptiveSmoothing, OilPainting. They work on 8 bpp grayscale,
 * 24 bpp and 32 bpp pictures; at the border the edge pixels count as repeated outwards.
 */
using System;

namespace AForge.Imaging.Filters
{
    // each colour channel becomes the kernel-weighted sum of its neighbours divided by the sum of
    // the kernel (or by 1 when that sum is 0)
    public class Convolution : FilterBase
    {
        private int[,] kernel;
        private bool processAlpha;

        public Convolution(int[,] kernel)
        {
            this.kernel = kernel;
        }

        public bool ProcessAlpha
        {
            get { return processAlpha; }
            set { processAlpha = value; }
        }

        internal override PixelBuffer Process(PixelBuffer source)
        {
            PixelBuffer result = source.Copy();
            int size = kernel.GetLength(0), radius = size / 2;
            int divisor = 0;

            foreach (int k in kernel)
            {
                divisor += k;
            }
            if (divisor == 0)
            {
                divisor = 1;
            }

            int channels = processAlpha ? source.Channels : source.ColorChannels;

            for (int y = 0; y < source.Height; y++)
            {
                for (int x = 0; x < source.Width; x++)
                {
                    for (int c = 0; c < channels; c++)
                    {
                        int sum = 0;
                        for (int ky = 0; ky < size; ky++)
                        {
                            for (int kx = 0; kx < size; kx++)
                            {
                                sum += kernel[ky, kx] * source.GetClamped(x + kx - radius, y + ky - radius, c);
                            }
                        }
                        result.Set(x, y, c, PixelBuffer.Clamp((double)sum / divisor));
                    }
                }
            }

            return result;
        }
    }//end public class Convolution

    // a 3x3 weighted average (1 2 1 / 2 4 2 / 1 2 1)
    public class Blur : Convolution
    {
        public Blur() : base(new int[,] { { 1, 2, 1 }, { 2, 4, 2 }, { 1, 2, 1 } })
        {
        }
    }//end public class Blur

    // the pixel weighed five times against its four direct neighbours
    public class Sharpen : Convolution
    {
        public Sharpen() : base(new int[,] { { 0, -1, 0 }, { -1, 5, -1 }, { 0, -1, 0 } })
        {
        }
    }//end public class Sharpen

    // a 3x3 average whose weights fall with the gradient at each neighbour, so that edges stay sharp
    public class AdaptiveSmoothing : FilterBase
    {
        private double factor = 3.0;

        internal override PixelBuffer Process(PixelBuffer source)
        {
            PixelBuffer result = source.Copy();
            double twoFactorSquared = 2 * factor * factor;

            for (int y = 0; y < source.Height; y++)
            {
                for (int x = 0; x < source.Width; x++)
                {
                    for (int c = 0; c < source.ColorChannels; c++)
                    {
                        double weightedSum = 0, weights = 0;
                        for (int ny = y - 1; ny <= y + 1; ny++)
                        {
                            for (int nx = x - 1; nx <= x + 1; nx++)
                            {
                                int gx = source.GetClamped(nx + 1, ny, c) - source.GetClamped(nx - 1, ny, c);
                                int gy = source.GetClamped(nx, ny + 1, c) - source.GetClamped(nx, ny - 1, c);
                                double weight = Math.Exp(-(gx * gx + gy * gy) / twoFactorSquared);
                                weightedSum += weight * source.GetClamped(nx, ny, c);
                                weights += weight;
                            }
                        }
                        result.Set(x, y, c, PixelBuffer.Clamp(weights > 0 ? weightedSum / weights : source.Get(x, y, c)));
                    }
                }
            }

            return result;
        }
    }//end public class AdaptiveSmoothing

    // within brushSize / 2 pixels of the pixel each way, the most frequent intensity wins: the pixel
    // takes the average colour of the neighbours of that intensity; a brush size below 3 counts as 3
    // and one above 21 as 21
    public class OilPainting : FilterBase
    {
        private int brushSize;

        public OilPainting(int brushSize)
        {
            this.brushSize = Math.Max(3, Math.Min(21, brushSize));
        }

        internal override PixelBuffer Process(PixelBuffer source)
        {
            PixelBuffer result = source.Copy();
            int radius = brushSize / 2;
            int[] counts = new int[256];
            int[,] sums = new int[256, 3];

            for (int y = 0; y < source.Height; y++)
            {
                for (int x = 0; x < source.Width; x++)
                {
                    Array.Clear(counts, 0, counts.Length);
                    Array.Clear(sums, 0, sums.Length);
                    int best = 0;

                    for (int ny = Math.Max(0, y - radius); ny <= Math.Min(source.Height - 1, y + radius); ny++)
                    {
                        for (int nx = Math.Max(0, x - radius); nx <= Math.Min(source.Width - 1, x + radius); nx++)
                        {
                            int intensity = 0;
                            for (int c = 0; c < source.ColorChannels; c++)
                            {
                                intensity += source.Get(nx, ny, c);
                            }
                            intensity /= source.ColorChannels;

                            counts[intensity]++;
                            for (int c = 0; c < source.ColorChannels; c++)
                            {
                                sums[intensity, c] += source.Get(nx, ny, c);
                            }
                            if (counts[intensity] > counts[best])
                            {
                                best = intensity;
                            }
                        }
                    }

                    for (int c = 0; c < source.ColorChannels; c++)
                    {
                        result.Set(x, y, c, (byte)(sums[best, c] / counts[best]));
                    }
                }
            }

            return result;
        }
    }//end public class OilPainting
}
