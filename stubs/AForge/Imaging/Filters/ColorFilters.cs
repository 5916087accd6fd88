/*
 * Stands in for the colour filters of AForge.Imaging.Filters (not served by any registry here):
 * Grayscale, Sepia, Invert, Threshold. Alpha, where there is one, is kept.
 */
using System.Drawing.Imaging;

namespace AForge.Imaging.Filters
{
    // gray = cr * red + cg * green + cb * blue; the result is an 8 bpp grayscale picture
    public class Grayscale : FilterBase
    {
        private double cr;
        private double cg;
        private double cb;

        public Grayscale(double cr, double cg, double cb)
        {
            this.cr = cr;
            this.cg = cg;
            this.cb = cb;
        }

        internal override PixelBuffer Process(PixelBuffer source)
        {
            PixelBuffer result = new PixelBuffer(source.Width, source.Height, PixelFormat.Format8bppIndexed);

            for (int y = 0; y < source.Height; y++)
            {
                for (int x = 0; x < source.Width; x++)
                {
                    if (source.Channels == 1)
                    {
                        result.Set(x, y, 0, source.Get(x, y, 0));
                    }
                    else
                    {
                        result.Set(x, y, 0, PixelBuffer.Clamp(cr * source.Get(x, y, 2) + cg * source.Get(x, y, 1) + cb * source.Get(x, y, 0)));
                    }
                }
            }

            return result;
        }
    }//end public class Grayscale

    // the usual sepia tone matrix on a 24 or 32 bpp colour picture
    public class Sepia : FilterBase
    {
        internal override PixelBuffer Process(PixelBuffer source)
        {
            PixelBuffer result = source.Copy();

            for (int y = 0; y < source.Height; y++)
            {
                for (int x = 0; x < source.Width; x++)
                {
                    int b = source.Get(x, y, 0), g = source.Get(x, y, 1), r = source.Get(x, y, 2);

                    result.Set(x, y, 2, PixelBuffer.Clamp(0.393 * r + 0.769 * g + 0.189 * b));
                    result.Set(x, y, 1, PixelBuffer.Clamp(0.349 * r + 0.686 * g + 0.168 * b));
                    result.Set(x, y, 0, PixelBuffer.Clamp(0.272 * r + 0.534 * g + 0.131 * b));
                }
            }

            return result;
        }
    }//end public class Sepia

    // each colour channel becomes 255 minus itself
    public class Invert : FilterBase
    {
        internal override PixelBuffer Process(PixelBuffer source)
        {
            PixelBuffer result = source.Copy();

            for (int i = 0; i < result.Data.Length; i += result.Channels)
            {
                for (int c = 0; c < result.ColorChannels; c++)
                {
                    result.Data[i + c] = (byte)(255 - result.Data[i + c]);
                }
            }

            return result;
        }
    }//end public class Invert

    // a value at or above the threshold becomes 255, a lower one 0
    public class Threshold : FilterBase
    {
        private int thresholdValue;

        public Threshold(int thresholdValue)
        {
            this.thresholdValue = thresholdValue;
        }

        internal override PixelBuffer Process(PixelBuffer source)
        {
            PixelBuffer result = source.Copy();

            for (int i = 0; i < result.Data.Length; i += result.Channels)
            {
                for (int c = 0; c < result.ColorChannels; c++)
                {
                    result.Data[i + c] = (byte)(result.Data[i + c] >= thresholdValue ? 255 : 0);
                }
            }

            return result;
        }
    }//end public class Threshold
}
