/*
 * Tests of the water-reflection frames (AppWaterEffectFrames.MakeImageArray) on small pictures
 * whose pixels all differ, so that each reflected pixel tells where it came from.
 */
using System.Drawing;
using System.Drawing.Imaging;
using WPFAnimatedWaterEffectResources;
using Xunit;

public class WaterEffectTests
{
    private const int W = 16;
    private const int H = 12;

    private static Bitmap MakePicture()
    {
        Bitmap picture = new Bitmap(W, H, PixelFormat.Format32bppArgb);
        for (int y = 0; y < H; y++)
        {
            for (int x = 0; x < W; x++)
            {
                picture.SetPixel(x, y, Color.FromArgb(255, 10 + x * 14, 10 + y * 14, 100));
            }
        }
        return picture;
    }

    private static int Pixel(Bitmap bitmap, int x, int y)
    {
        return bitmap.GetPixel(x, y).ToArgb();
    }

    // True when rows fromRow .. toRow - 1 of the two frames are equal.
    private static bool RowsEqual(Bitmap a, Bitmap b, int fromRow, int toRow)
    {
        for (int y = fromRow; y < toRow; y++)
        {
            for (int x = 0; x < W; x++)
            {
                if (Pixel(a, x, y) != Pixel(b, x, y))
                {
                    return false;
                }
            }
        }
        return true;
    }

    [Fact]
    public void DefaultSettingsGiveLoopOfFramesWithPictureOnTopAndRipplingMirrorBelow()
    {
        Bitmap picture = MakePicture();
        Bitmap[] frames = AppWaterEffectFrames.MakeImageArray(picture, true, 2, 0, 30, 1, 24, 100);

        Assert.Equal(24, frames.Length);
        foreach (Bitmap frame in frames)
        {
            Assert.Equal(new Size(W, 2 * H + 1), frame.Size);
            for (int x = 0; x < W; x++)
            {
                for (int y = 0; y < H; y++)
                {
                    Assert.Equal(Pixel(picture, x, y), Pixel(frame, x, y));
                }
            }
        }
        // Right under the line the mirror starts with the picture's bottom row, barely moving.
        for (int x = 0; x < W; x++)
        {
            Assert.Equal(Pixel(picture, x, H - 1), Pixel(frames[0], x, H + 1));
        }
        Assert.False(RowsEqual(frames[0], frames[12], H + 1, 2 * H + 1));
        Assert.False(RowsEqual(frames[0], frames[6], H + 1, 2 * H + 1));
        // With a wavelength of 4 rows, no damping and amplitude 200 / 40 = 5, the first frame
        // shifts reflection rows 0 .. 7 sideways by 5 sin(2 pi r / 4); red tells the column taken.
        Bitmap rippled = AppWaterEffectFrames.MakeImageArray(picture, false, 0, 0, 4, 0, 8, 200)[0];
        int[] shifts = new int[8];
        for (int r = 0; r < 8; r++)
        {
            shifts[r] = (rippled.GetPixel(8, H + r).R - 10) / 14 - 8;
        }
        Assert.Equal(new[] { 0, 5, 0, -5, 0, 5, 0, -5 }, shifts);
    }

    [Theory]
    [InlineData(0, false, false)]
    [InlineData(1, true, false)]
    [InlineData(2, false, true)]
    [InlineData(3, true, true)]
    public void FlipModeMirrorsColumnsRowsOrBoth(byte flipXYNone, bool columnsMirrored, bool rowsMirrored)
    {
        Bitmap picture = MakePicture();
        Bitmap frame = AppWaterEffectFrames.MakeImageArray(picture, false, flipXYNone, 0, 30, 1, 4, 0)[0];

        for (int y = 0; y < H; y++)
        {
            for (int x = 0; x < W; x++)
            {
                int sourceX = columnsMirrored ? W - 1 - x : x;
                int sourceY = rowsMirrored ? H - 1 - y : y;
                Assert.Equal(Pixel(picture, sourceX, sourceY), Pixel(frame, x, H + y));
            }
        }
    }

    [Theory]
    [InlineData(true, 0, 2 * H + 1, H + 1)]
    [InlineData(false, 0, 2 * H, H)]
    [InlineData(true, 3, 2 * H - 2, H - 2)]
    public void WhiteLineAndOverlapPlaceTheReflection(bool whiteLine, byte fix, int frameHeight, int reflectionTop)
    {
        Bitmap picture = MakePicture();
        Bitmap frame = AppWaterEffectFrames.MakeImageArray(picture, whiteLine, 2, fix, 30, 1, 4, 0)[0];

        // The last row of the picture that the reflection leaves visible.
        int lastRow = System.Math.Min(reflectionTop, H) - 1;
        Assert.Equal(frameHeight, frame.Height);
        for (int x = 0; x < W; x++)
        {
            Assert.Equal(Pixel(picture, x, lastRow), Pixel(frame, x, lastRow));
            Assert.Equal(Pixel(picture, x, H - 1), Pixel(frame, x, reflectionTop));
            if (whiteLine && fix == 0)
            {
                Assert.Equal(Color.White.ToArgb(), Pixel(frame, x, H));
            }
        }
    }

    [Fact]
    public void HigherDampingCalmsTheTopRowsOfTheReflection()
    {
        Bitmap picture = MakePicture();
        Bitmap[] undamped = AppWaterEffectFrames.MakeImageArray(picture, false, 2, 0, 30, 0, 8, 300);
        Bitmap[] damped = AppWaterEffectFrames.MakeImageArray(picture, false, 2, 0, 30, 10, 8, 300);

        // Top three rows of the reflection: they move without damping, stand still with it.
        Assert.False(RowsEqual(undamped[0], undamped[2], H, H + 3));
        for (int f = 1; f < 8; f++)
        {
            Assert.True(RowsEqual(damped[0], damped[f], H, H + 3));
        }
        // The bottom row still moves under high damping.
        Assert.False(RowsEqual(damped[0], damped[2], 2 * H - 1, 2 * H));
    }
}
