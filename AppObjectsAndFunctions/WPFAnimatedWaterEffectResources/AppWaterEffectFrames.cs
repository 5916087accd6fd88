/*
 * Computes the frames of the water-reflection (lake) effect of a picture, with System.Drawing
 * only, so that it also runs under Mono. The image control shows the frames in turn on a timer;
 * the last frame leads back smoothly to the first, so they loop.
 *
 * Frame size and layout (every frame is a Format32bppArgb bitmap, W = picture width,
 * H = picture height, L = 1 when whiteLineInMiddle is on, else 0, F = fixForWhiteLine):
 *   width  W
 *   height H + L + H - F
 *   rows 0 .. H-1          the picture, unchanged
 *   row  H (when L is 1)   a row of white pixels
 *   rows H+L-F .. end      the reflection, H rows high; it starts F rows higher and is drawn
 *                          last, so it covers the white line and the bottom rows of the picture
 *                          (the fix that closes a gap between the two halves).
 *
 * Flip (flipXYNone): the axis is named after the coordinate that is mirrored, as in
 * System.Drawing's RotateFlipType: 0 none (same orientation as the picture), 1 X (columns
 * mirrored, left and right swapped), 2 Y (rows mirrored: upside down, the natural lake mirror
 * image and the default), 3 X and then Y (turned by 180 degrees).
 *
 * Ripples, in the reflection only: row r of the reflection (0 at its top) of frame f of N is
 * shifted sideways by A * d * sin(2 pi (r / rippleGranularity - f / N)) pixels and sampled
 * A / 2 * d * cos(same angle) rows lower, where
 *   rippleGranularity is the wavelength in rows (slider 1 to 100, default 30),
 *   A = waveSize / 40 pixels is the amplitude (slider 1 to 300, default 100 gives 2.5 pixels;
 *       0 gives a still reflection, the same in every frame),
 *   d = ((r + 1) / H) ^ (damping / 2) calms the rows near the top of the reflection (slider 0 to
 *       10: 0 moves every row alike, the default 1 grows as the square root, 10 moves only the
 *       rows near the bottom),
 *   and the phase f / N advances by one whole cycle over the N = animationSpeed frames.
 * Pixels shifted past an edge repeat the edge pixel.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace WPFAnimatedWaterEffectResources
{
    public class AppWaterEffectFrames
    {
        public static Bitmap[] MakeImageArray(Bitmap picture, bool whiteLineInMiddle, byte flipXYNone, byte fixForWhiteLine, short rippleGranularity, int damping, int animationSpeed, double waveSize)
        {
            int width = picture.Width;
            int height = picture.Height;
            int[] source = ReadPixels(picture);
            int lineHeight = whiteLineInMiddle ? 1 : 0;
            int reflectionTop = Math.Max(0, height + lineHeight - fixForWhiteLine);
            int frameHeight = reflectionTop + height;
            bool flipX = flipXYNone == 1 || flipXYNone == 3;
            bool flipY = flipXYNone == 2 || flipXYNone == 3;
            double amplitude = waveSize / 40.0;

            // The part above the reflection is the same in every frame.
            int[] top = new int[width * frameHeight];
            Array.Copy(source, top, width * height);
            for (int x = 0; x < width * lineHeight; x++)
            {
                top[width * height + x] = Color.White.ToArgb();
            }

            Bitmap[] frames = new Bitmap[animationSpeed];
            for (int f = 0; f < animationSpeed; f++)
            {
                int[] pixels = (int[])top.Clone();
                for (int r = 0; r < height; r++)
                {
                    double angle = 2 * Math.PI * ((double)r / rippleGranularity - (double)f / animationSpeed);
                    double strength = amplitude * Math.Pow((r + 1.0) / height, damping / 2.0);
                    int shift = (int)Math.Round(strength * Math.Sin(angle));
                    int row = Clamp(r + (int)Math.Round(strength / 2 * Math.Cos(angle)), height);
                    int sourceRow = flipY ? height - 1 - row : row;
                    int target = (reflectionTop + r) * width;
                    for (int x = 0; x < width; x++)
                    {
                        int column = Clamp(x + shift, width);
                        int sourceColumn = flipX ? width - 1 - column : column;
                        pixels[target + x] = source[sourceRow * width + sourceColumn];
                    }
                }
                frames[f] = WritePixels(pixels, width, frameHeight);
            }
            return frames;
        }

        private static int Clamp(int value, int count)
        {
            return Math.Max(0, Math.Min(count - 1, value));
        }

        // The picture's pixels as ARGB values, row after row, whatever its pixel format.
        private static int[] ReadPixels(Bitmap picture)
        {
            int[] pixels = new int[picture.Width * picture.Height];
            BitmapData data = picture.LockBits(new Rectangle(0, 0, picture.Width, picture.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            for (int y = 0; y < picture.Height; y++)
            {
                Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), pixels, y * picture.Width, picture.Width);
            }
            picture.UnlockBits(data);
            return pixels;
        }

        private static Bitmap WritePixels(int[] pixels, int width, int height)
        {
            Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            for (int y = 0; y < height; y++)
            {
                Marshal.Copy(pixels, y * width, new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), width);
            }
            bitmap.UnlockBits(data);
            return bitmap;
        }
    }//end public class AppWaterEffectFrames
}
