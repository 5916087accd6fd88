/*
 * Tests of the two rulers of AppBitmapOperations: with an offset of 50, canvas coordinate 100 lies
 * at pixel 50, where the long tick must be, with its number just after it; coordinate 110 (pixel
 * 60) has a short tick only at the far edge, and no number is drawn between the hundreds.
 */
using System.Drawing;
using AppObjectsAndFunctions;
using Xunit;

public class BitmapOperationsTests
{
    private static bool IsDark(Color colour)
    {
        return colour.R < 128 && colour.G < 128 && colour.B < 128;
    }

    // whether any pixel of the rectangle (inclusive bounds) is dark
    private static bool AnyDark(Bitmap bitmap, int left, int top, int right, int bottom)
    {
        for (int y = top; y <= bottom; y++)
        {
            for (int x = left; x <= right; x++)
            {
                if (IsDark(bitmap.GetPixel(x, y)))
                {
                    return true;
                }
            }
        }
        return false;
    }

    [Fact]
    public void RulerForX_PutsTicksAndNumbersWhereTheOffsetPutsTheirCoordinates()
    {
        using (Bitmap ruler = new AppBitmapOperations().BuildMeasurementBitmapForX(300, 20, 50))
        {
            Assert.Equal(new Size(300, 20), ruler.Size);
            // long tick of 100 at x = 50, across the whole height, one pixel wide
            Assert.True(IsDark(ruler.GetPixel(50, 0)));
            Assert.True(IsDark(ruler.GetPixel(50, 19)));
            Assert.False(IsDark(ruler.GetPixel(49, 19)));
            Assert.False(IsDark(ruler.GetPixel(51, 19)));
            // long tick of 200 at x = 150
            Assert.True(IsDark(ruler.GetPixel(150, 19)));
            // short tick of 110 at x = 60: only at the bottom
            Assert.True(IsDark(ruler.GetPixel(60, 19)));
            Assert.False(IsDark(ruler.GetPixel(60, 14)));
            // the number "100" just right of its tick, and nothing between 140 and 190
            Assert.True(AnyDark(ruler, 52, 0, 75, 13));
            Assert.False(AnyDark(ruler, 90, 0, 140, 13));
        }
    }

    [Fact]
    public void RulerForY_PutsTicksAndNumbersWhereTheOffsetPutsTheirCoordinates()
    {
        using (Bitmap ruler = new AppBitmapOperations().BuildMeasurementBitmapForY(20, 300, 50))
        {
            Assert.Equal(new Size(20, 300), ruler.Size);
            // long tick of 100 at y = 50, across the whole width, one pixel high
            Assert.True(IsDark(ruler.GetPixel(0, 50)));
            Assert.True(IsDark(ruler.GetPixel(19, 50)));
            Assert.False(IsDark(ruler.GetPixel(19, 49)));
            Assert.False(IsDark(ruler.GetPixel(19, 51)));
            // long tick of 200 at y = 150
            Assert.True(IsDark(ruler.GetPixel(19, 150)));
            // short tick of 110 at y = 60: only at the right
            Assert.True(IsDark(ruler.GetPixel(19, 60)));
            Assert.False(IsDark(ruler.GetPixel(14, 60)));
            // the digits of "100" just below their tick, and nothing between 160 and 190
            Assert.True(AnyDark(ruler, 0, 52, 13, 85));
            Assert.False(AnyDark(ruler, 0, 110, 13, 140));
        }
    }
}
