/*
 * Part of the stand-in for the AForge.Imaging.Filters library (not served by any registry here).
 * PixelBuffer holds a picture's bytes so that the stand-in filters can work on them: 1 byte a
 * pixel for an 8 bpp grayscale picture (index = gray level), 3 for 24 bpp (blue, green, red),
 * 4 for 32 bpp (blue, green, red, alpha). Other formats are read as 32 bpp ARGB.
 * FilterBase is what every stand-in filter derives from: Apply leaves the source untouched and
 * returns a new picture.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace AForge.Imaging.Filters
{
    public abstract class FilterBase
    {
        public Bitmap Apply(Bitmap image)
        {
            return Process(PixelBuffer.FromBitmap(image)).ToBitmap();
        }

        internal abstract PixelBuffer Process(PixelBuffer source);
    }//end public abstract class FilterBase

    internal class PixelBuffer
    {
        public int Width;
        public int Height;
        public int Channels;
        public PixelFormat Format;
        public byte[] Data;

        public PixelBuffer(int width, int height, PixelFormat format)
        {
            Width = width;
            Height = height;
            Format = format;
            Channels = format == PixelFormat.Format8bppIndexed ? 1 : (format == PixelFormat.Format24bppRgb ? 3 : 4);
            Data = new byte[width * height * Channels];
        }

        // the channels that hold colour (alpha, the fourth, is left to each filter)
        public int ColorChannels
        {
            get { return Channels == 4 ? 3 : Channels; }
        }

        public PixelBuffer CopyEmpty()
        {
            return new PixelBuffer(Width, Height, Format);
        }

        public PixelBuffer Copy()
        {
            PixelBuffer copy = CopyEmpty();
            Array.Copy(Data, copy.Data, Data.Length);
            return copy;
        }

        public byte Get(int x, int y, int c)
        {
            return Data[(y * Width + x) * Channels + c];
        }

        // reads with the coordinates held inside the picture, so that the edge pixels repeat outwards
        public byte GetClamped(int x, int y, int c)
        {
            x = x < 0 ? 0 : (x >= Width ? Width - 1 : x);
            y = y < 0 ? 0 : (y >= Height ? Height - 1 : y);
            return Data[(y * Width + x) * Channels + c];
        }

        public void Set(int x, int y, int c, byte value)
        {
            Data[(y * Width + x) * Channels + c] = value;
        }

        public static byte Clamp(double value)
        {
            value = Math.Round(value);
            return (byte)(value < 0 ? 0 : (value > 255 ? 255 : value));
        }

        public static PixelBuffer FromBitmap(Bitmap bmp)
        {
            PixelFormat format = bmp.PixelFormat;
            if (format != PixelFormat.Format8bppIndexed && format != PixelFormat.Format24bppRgb
                && format != PixelFormat.Format32bppArgb && format != PixelFormat.Format32bppRgb)
            {
                format = PixelFormat.Format32bppArgb;
            }

            PixelBuffer buffer = new PixelBuffer(bmp.Width, bmp.Height, format);
            BitmapData bmpData = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, format);
            int rowLength = buffer.Width * buffer.Channels;

            for (int y = 0; y < buffer.Height; y++)
            {
                Marshal.Copy(IntPtr.Add(bmpData.Scan0, y * bmpData.Stride), buffer.Data, y * rowLength, rowLength);
            }

            bmp.UnlockBits(bmpData);
            return buffer;
        }

        public Bitmap ToBitmap()
        {
            Bitmap bmp = new Bitmap(Width, Height, Format);

            if (Format == PixelFormat.Format8bppIndexed)
            {
                ColorPalette palette = bmp.Palette;
                for (int i = 0; i < 256; i++)
                {
                    palette.Entries[i] = Color.FromArgb(i, i, i);
                }
                bmp.Palette = palette;
            }

            BitmapData bmpData = bmp.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.WriteOnly, Format);
            int rowLength = Width * Channels;

            for (int y = 0; y < Height; y++)
            {
                Marshal.Copy(Data, y * rowLength, IntPtr.Add(bmpData.Scan0, y * bmpData.Stride), rowLength);
            }

            bmp.UnlockBits(bmpData);
            return bmp;
        }
    }//end internal class PixelBuffer
}
