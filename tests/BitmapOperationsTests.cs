/*
 * Test of the two rulers of AppBitmapOperations. Both rulers start at the window's corner and the
 * board 20 pixels in, behind the other ruler, so with an offset of 30 ruler pixel p stands over
 * board coordinate p + 10: the long tick of 100 at pixel 90 with its number just after it, the
 * short tick of 110 at pixel 100 at the far edge only, and nothing drawn before 90 or between the
 * hundreds.
 */
using System;
using System.Drawing;
using AppObjectsAndFunctions;
using Xunit;

public class BitmapOperationsTests
{
    private static bool IsDark(Color colour)
    {
        return colour.R < 128 && colour.G < 128 && colour.B < 128;
    }

    [Fact]
    public void RulersPutEachTickOverTheBoardCoordinateItIsLabelledWith()
    {
        AppBitmapOperations operations = new AppBitmapOperations();
        using (Bitmap rulerX = operations.BuildMeasurementBitmapForX(300, 20, 30))
        using (Bitmap rulerY = operations.BuildMeasurementBitmapForY(20, 300, 30))
        {
            Assert.Equal(new Size(300, 20), rulerX.Size);
            Assert.Equal(new Size(20, 300), rulerY.Size);
            foreach (Bitmap ruler in new[] { rulerX, rulerY })
            {
                // whether the pixel at position p along the ruler and depth d across it is dark
                Func<int, int, bool> dark = (p, d) => IsDark(ruler == rulerX ? ruler.GetPixel(p, d) : ruler.GetPixel(d, p));
                Func<int, int, bool> anyDark = (from, to) =>
                {
                    for (int p = from; p <= to; p++)
                    {
                        for (int d = 0; d <= 13; d++)
                        {
                            if (dark(p, d))
                            {
                                return true;
                            }
                        }
                    }
                    return false;
                };

                Assert.True(dark(90, 0) && dark(90, 19));
                Assert.False(dark(89, 19) || dark(91, 19));
                Assert.True(dark(190, 19));
                Assert.True(dark(100, 19));
                Assert.False(dark(100, 14));
                Assert.False(anyDark(0, 89));
                Assert.True(anyDark(92, 120));
                Assert.False(anyDark(150, 185));
            }
        }
    }
}
