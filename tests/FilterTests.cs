/*
 * Tests of the filter library (003) through AppScratchpadFilters, on small pictures that each test
 * makes, comparing pixel values. One class per group of issue 3: rotation, tonal filters, edges and
 * thresholds, geometry, channels, alpha and regions; the branch tests sit in their group.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using AForge;
using ProjectFilters;
using Xunit;

internal static class Pic
{
    // a picture whose pixel (x, y) is colour(x, y)
    public static Bitmap Make(int width, int height, PixelFormat format, Func<int, int, Color> colour)
    {
        Bitmap bmp = new Bitmap(width, height, format);
        for (int y = 0; y < height; y++)
        {
            for (int x = 0; x < width; x++)
            {
                bmp.SetPixel(x, y, colour(x, y));
            }
        }
        return bmp;
    }

    // a different opaque colour at every pixel
    public static Color Distinct(int x, int y)
    {
        return Color.FromArgb(255, 10 + 25 * x, 20 + 20 * y, 200 - 10 * x - 10 * y);
    }

    // a picture whose red channel holds the given values, one row per array, green and blue 0
    public static Bitmap Reds(params int[][] rows)
    {
        return Make(rows[0].Length, rows.Length, PixelFormat.Format24bppRgb, (x, y) => Color.FromArgb(rows[y][x], 0, 0));
    }

    public static void Same(Color expected, Color actual)
    {
        Assert.Equal(expected.ToArgb().ToString("X8"), actual.ToArgb().ToString("X8"));
    }

    // the gray levels of a row of an 8 bpp grayscale result
    public static int[] Row(Bitmap bmp, int y)
    {
        int[] row = new int[bmp.Width];
        for (int x = 0; x < bmp.Width; x++)
        {
            row[x] = bmp.GetPixel(x, y).R;
        }
        return row;
    }
}

public class FilterRotationTests
{
    private readonly AppScratchpadFilters filters = new AppScratchpadFilters();

    private Bitmap Rotate(string kind, Bitmap bmp, double angle, bool keepSize)
    {
        if (kind == "nearest")
        {
            return filters.CallRotateNearestNeighborFiltering(bmp, angle, keepSize, Color.Red);
        }
        if (kind == "bilinear")
        {
            return filters.CallRotateBiLinearFiltering(bmp, angle, keepSize, Color.Red);
        }
        return filters.CallRotateBiCubicFiltering(bmp, angle, keepSize, Color.Red);
    }

    [Theory]
    [InlineData("nearest", PixelFormat.Format24bppRgb)]
    [InlineData("nearest", PixelFormat.Format32bppArgb)]
    [InlineData("bilinear", PixelFormat.Format24bppRgb)]
    [InlineData("bilinear", PixelFormat.Format32bppArgb)]
    [InlineData("bicubic", PixelFormat.Format24bppRgb)]
    [InlineData("bicubic", PixelFormat.Format32bppArgb)]
    public void Rotate90TurnsCounterClockwiseIntoTheTurnedSize(string kind, PixelFormat format)
    {
        Bitmap source = Pic.Make(4, 3, format, Pic.Distinct);

        Bitmap result = Rotate(kind, source, 90, false);

        Assert.Equal(new Size(3, 4), result.Size);
        for (int y = 0; y < 4; y++)
        {
            for (int x = 0; x < 3; x++)
            {
                Pic.Same(source.GetPixel(3 - y, x), result.GetPixel(x, y));
            }
        }
    }

    [Theory]
    [InlineData("nearest")]
    [InlineData("bilinear")]
    [InlineData("bicubic")]
    public void Rotate45KeepsTheColourInsideAndFillsTheCorners(string kind)
    {
        Bitmap source = Pic.Make(4, 4, PixelFormat.Format24bppRgb, (x, y) => Color.FromArgb(50, 100, 150));

        Bitmap result = Rotate(kind, source, 45, false);

        Assert.Equal(new Size(6, 6), result.Size);
        Pic.Same(Color.FromArgb(50, 100, 150), result.GetPixel(2, 2));
        Pic.Same(Color.FromArgb(50, 100, 150), result.GetPixel(3, 3));
        Pic.Same(Color.Red, result.GetPixel(0, 0));
        Pic.Same(Color.Red, result.GetPixel(5, 5));
    }

    [Fact]
    public void KeepSizeTrueCropsToTheSourceSizeAndFillsWhileFalseHoldsAll()
    {
        Bitmap source = Pic.Make(4, 2, PixelFormat.Format32bppArgb, Pic.Distinct);

        Bitmap kept = Rotate("nearest", source, 90, true);
        Bitmap grown = Rotate("nearest", source, 90, false);

        Assert.Equal(new Size(4, 2), kept.Size);
        Pic.Same(Color.Red, kept.GetPixel(0, 0));
        Pic.Same(Color.Red, kept.GetPixel(3, 1));
        Pic.Same(source.GetPixel(2, 0), kept.GetPixel(1, 0));
        Pic.Same(source.GetPixel(2, 1), kept.GetPixel(2, 0));
        Pic.Same(source.GetPixel(1, 1), kept.GetPixel(2, 1));
        Assert.Equal(new Size(2, 4), grown.Size);
        Pic.Same(source.GetPixel(3, 0), grown.GetPixel(0, 0));
        Pic.Same(source.GetPixel(0, 1), grown.GetPixel(1, 3));
    }

    [Fact]
    public void CallRotateImageTurnsClockwiseOntoTheBackground()
    {
        Bitmap source = Pic.Make(4, 3, PixelFormat.Format32bppArgb, Pic.Distinct);

        Bitmap quarter = filters.CallRotateImage(source, 90, Color.Blue);
        Bitmap eighth = filters.CallRotateImage(Pic.Make(4, 4, PixelFormat.Format32bppArgb, (x, y) => Color.Green), 45, Color.Blue);

        Assert.Equal(new Size(3, 4), quarter.Size);
        for (int y = 0; y < 4; y++)
        {
            for (int x = 0; x < 3; x++)
            {
                Pic.Same(source.GetPixel(y, 2 - x), quarter.GetPixel(x, y));
            }
        }
        Assert.Equal(new Size(6, 6), eighth.Size);
        Pic.Same(Color.Blue, eighth.GetPixel(0, 0));
        Pic.Same(Color.Green, eighth.GetPixel(3, 3));
    }
}

public class FilterTonalTests
{
    private readonly AppScratchpadFilters filters = new AppScratchpadFilters();

    [Fact]
    public void SepiaTonesGrayWarm()
    {
        Bitmap result = filters.CallSepiaFilter(Pic.Make(1, 1, PixelFormat.Format24bppRgb, (x, y) => Color.FromArgb(100, 100, 100)));

        Pic.Same(Color.FromArgb(135, 120, 94), result.GetPixel(0, 0));
    }

    [Fact]
    public void BlurSpreadsADotAndKeepsAlpha()
    {
        Bitmap dot = Pic.Make(3, 3, PixelFormat.Format32bppArgb, (x, y) => x == 1 && y == 1 ? Color.White : Color.Black);

        Bitmap result = filters.CallBlurFilter(dot);

        Assert.Equal(new[] { 16, 32, 16 }, Pic.Row(result, 0));
        Assert.Equal(new[] { 32, 64, 32 }, Pic.Row(result, 1));
        Assert.Equal(255, result.GetPixel(0, 0).A);
    }

    [Fact]
    public void InvertTurnsEachColourChannel()
    {
        Bitmap result = filters.CallInvertFilter(Pic.Make(1, 1, PixelFormat.Format32bppArgb, (x, y) => Color.FromArgb(255, 10, 20, 30)));

        Pic.Same(Color.FromArgb(255, 245, 235, 225), result.GetPixel(0, 0));
    }

    [Fact]
    public void OilPaintingTakesTheCommonestColourOfTheBrush()
    {
        Color a = Color.FromArgb(200, 50, 50), b = Color.FromArgb(0, 0, 250);
        Bitmap source = Pic.Make(3, 3, PixelFormat.Format24bppRgb, (x, y) => x == 1 && y == 1 ? b : a);

        Pic.Same(a, filters.CallOilPainting(source, 3).GetPixel(1, 1));
        Pic.Same(b, filters.CallOilPainting(source, 1).GetPixel(1, 1));
    }

    [Fact]
    public void SharpenRaisesTheDifferenceToTheNeighbours()
    {
        Bitmap source = Pic.Make(3, 3, PixelFormat.Format24bppRgb, (x, y) => x == 1 && y == 1 ? Color.FromArgb(150, 0, 0) : Color.FromArgb(100, 0, 0));

        Bitmap result = filters.CallSharpenFilter(source);

        Assert.Equal(new[] { 100, 50, 100 }, Pic.Row(result, 0));
        Assert.Equal(new[] { 50, 255, 50 }, Pic.Row(result, 1));
    }

    [Fact]
    public void GrayscaleVariantsWeighTheChannels()
    {
        Func<Bitmap> source = () => Pic.Make(1, 1, PixelFormat.Format32bppArgb, (x, y) => Color.FromArgb(200, 100, 50));

        Bitmap bt709 = filters.CallGrayscaleFilter(source());

        Assert.Equal(PixelFormat.Format8bppIndexed, bt709.PixelFormat);
        Assert.Equal(118, bt709.GetPixel(0, 0).R);
        Assert.Equal(146, filters.CallGrayscaleRMYFilter(source()).GetPixel(0, 0).R);
        Assert.Equal(124, filters.CallGrayscaleYFilter(source()).GetPixel(0, 0).R);
        Assert.Equal(100, filters.CallGrayscaleFilter(source(), 0, 1, 0).GetPixel(0, 0).G);
    }

    [Fact]
    public void JitterTakesPixelsFromWithinTheRadius()
    {
        Bitmap source = Pic.Make(5, 5, PixelFormat.Format24bppRgb, Pic.Distinct);

        Bitmap still = filters.CallJitterFilter(source, 0);
        Bitmap shaken = filters.CallJitterFilter(source, 1);

        for (int y = 0; y < 5; y++)
        {
            for (int x = 0; x < 5; x++)
            {
                Pic.Same(source.GetPixel(x, y), still.GetPixel(x, y));
                Color c = shaken.GetPixel(x, y);
                int sx = (c.R - 10) / 25, sy = (c.G - 20) / 20;
                Assert.True(Math.Abs(sx - x) <= 1 && Math.Abs(sy - y) <= 1);
                Pic.Same(source.GetPixel(sx, sy), c);
            }
        }
    }

    [Fact]
    public void WaterWavesShiftRowsAlongTheWave()
    {
        Bitmap source = Pic.Make(4, 4, PixelFormat.Format24bppRgb, Pic.Distinct);

        Bitmap result = filters.CallWaterWavesFilter(source, 1, 1, 2, 0);

        for (int x = 0; x < 4; x++)
        {
            Pic.Same(source.GetPixel(x, 0), result.GetPixel(x, 0));
            Pic.Same(source.GetPixel(Math.Min(3, x + 2), 1), result.GetPixel(x, 1));
            Pic.Same(source.GetPixel(Math.Max(0, x - 2), 3), result.GetPixel(x, 3));
        }
    }

    [Fact]
    public void BlackAndWhiteUsesLuminanceOrTheBrightestChannel()
    {
        Func<Bitmap> source = () => Pic.Make(1, 1, PixelFormat.Format32bppArgb, (x, y) => Color.FromArgb(255, 200, 100, 50));

        Pic.Same(Color.FromArgb(124, 124, 124), filters.CallBlackAndWhiteZR(source(), false).GetPixel(0, 0));
        Pic.Same(Color.FromArgb(200, 200, 200), filters.CallBlackAndWhiteZR(source(), true).GetPixel(0, 0));
    }

    [Fact]
    public void FishEyeSwellsTheMiddleAndPaintsTheCornersRed()
    {
        Bitmap source = Pic.Make(9, 9, PixelFormat.Format32bppArgb, Pic.Distinct);

        Bitmap flat = filters.CallFishEye(source, 0);
        Bitmap bulged = filters.CallFishEye(source, 1);

        Pic.Same(source.GetPixel(6, 4), flat.GetPixel(6, 4));
        Pic.Same(source.GetPixel(4, 4), bulged.GetPixel(4, 4));
        Pic.Same(source.GetPixel(5, 4), bulged.GetPixel(6, 4));
        Pic.Same(Color.Red, bulged.GetPixel(0, 0));
        Pic.Same(Color.Red, flat.GetPixel(8, 8));
    }

    [Fact]
    public void SkewSlantsTheTopRightOrTheRightSideUp()
    {
        Bitmap source = Pic.Make(3, 3, PixelFormat.Format32bppArgb, Pic.Distinct);

        Bitmap right = filters.CallSkew(source, 2, 0, Color.Blue);
        Bitmap up = filters.CallSkew(source, 0, 2, Color.Blue);

        Assert.Equal(new Size(5, 3), right.Size);
        Assert.Equal(new Size(3, 5), up.Size);
        for (int i = 0; i < 3; i++)
        {
            Pic.Same(source.GetPixel(i, 0), right.GetPixel(i + 2, 0));
            Pic.Same(source.GetPixel(i, 1), right.GetPixel(i + 1, 1));
            Pic.Same(source.GetPixel(i, 2), right.GetPixel(i, 2));
            Pic.Same(source.GetPixel(0, i), up.GetPixel(0, i + 2));
            Pic.Same(source.GetPixel(2, i), up.GetPixel(2, i));
        }
        Pic.Same(Color.Blue, right.GetPixel(0, 0));
        Pic.Same(Color.Blue, up.GetPixel(0, 0));
    }

    [Fact]
    public void RoundedCornersPaintOnlyOutsideTheCornerCircles()
    {
        Bitmap source = Pic.Make(6, 6, PixelFormat.Format32bppArgb, Pic.Distinct);

        Bitmap result = filters.CallRoundedCorners(source, 3, Color.Transparent);

        Assert.Equal(0, result.GetPixel(0, 0).A);
        Assert.Equal(0, result.GetPixel(5, 0).A);
        Assert.Equal(0, result.GetPixel(0, 5).A);
        Assert.Equal(0, result.GetPixel(5, 5).A);
        Pic.Same(source.GetPixel(1, 0), result.GetPixel(1, 0));
        Pic.Same(source.GetPixel(0, 1), result.GetPixel(0, 1));
        Pic.Same(source.GetPixel(3, 3), result.GetPixel(3, 3));
    }
}

public class FilterEdgeTests
{
    private readonly AppScratchpadFilters filters = new AppScratchpadFilters();

    [Fact]
    public void SobelFindsAStepAndScaleIntensityStretchesIt()
    {
        Bitmap step = Pic.Reds(new[] { 0, 0, 0, 20, 20, 20 }, new[] { 0, 0, 0, 20, 20, 20 });

        Assert.Equal(new[] { 0, 0, 80, 80, 0, 0 }, Pic.Row(filters.CallSobelEdgeDetectorFilter(step, 1, 0, 0, false), 0));
        Assert.Equal(new[] { 0, 0, 255, 255, 0, 0 }, Pic.Row(filters.CallSobelEdgeDetectorFilter(step, 1, 0, 0, true), 1));
    }

    [Fact]
    public void ConvolutionDividesTheWeightedSumByTheKernelSum()
    {
        int[,] kernel = { { 0, 0, 0 }, { 1, 0, 1 }, { 0, 0, 0 } };

        Bitmap result = filters.CallConvolutionFilter(Pic.Reds(new[] { 0, 100, 200 }), 1, 0, 0, kernel);

        Assert.Equal(new[] { 50, 100, 150 }, Pic.Row(result, 0));
    }

    [Fact]
    public void ThresholdSplitsAtTheValue()
    {
        Bitmap result = filters.CallThresholdFilter(Pic.Reds(new[] { 99, 100, 101 }), 1, 0, 0, 100);

        Assert.Equal(new[] { 0, 255, 255 }, Pic.Row(result, 0));
    }

    [Fact]
    public void BradleyDarkensAPixelDarkerThanItsSurroundingsByTheLimit()
    {
        Func<Bitmap> source = () => Pic.Make(5, 5, PixelFormat.Format24bppRgb, (x, y) => Color.FromArgb(x == 2 && y == 2 ? 150 : 200, 0, 0));

        Bitmap strict = filters.CallBradleyLocalThresholding(source(), 1, 0, 0, 0.15f);
        Bitmap loose = filters.CallBradleyLocalThresholding(source(), 1, 0, 0, 0.3f);

        Assert.Equal(new[] { 255, 255, 0, 255, 255 }, Pic.Row(strict, 2));
        Assert.Equal(new[] { 255, 255, 255, 255, 255 }, Pic.Row(loose, 2));
    }

    [Fact]
    public void CannyMarksAThinLineAtAStepAndNothingOnAFlatPicture()
    {
        Bitmap step = Pic.Make(10, 10, PixelFormat.Format24bppRgb, (x, y) => x < 5 ? Color.Black : Color.White);
        Bitmap flat = Pic.Make(10, 10, PixelFormat.Format24bppRgb, (x, y) => Color.Gray);

        Bitmap edges = filters.CallCannyEdgeDetector(step, 0.2125, 0.7154, 0.0721, 20, 100);
        Bitmap none = filters.CallCannyEdgeDetector(flat, 0.2125, 0.7154, 0.0721, 20, 100);

        for (int y = 0; y < 10; y++)
        {
            int[] row = Pic.Row(edges, y);
            Assert.True(row[4] == 255 || row[5] == 255);
            Assert.Equal(new[] { 0, 0, 0, 0, 0, 0 }, new[] { row[0], row[1], row[2], row[7], row[8], row[9] });
            Assert.Equal(new int[10], Pic.Row(none, y));
        }
    }

    [Fact]
    public void DifferenceComparesOppositeNeighboursAndHomogenityTheCentre()
    {
        Func<Bitmap> dot = () => Pic.Reds(new[] { 0, 0, 0 }, new[] { 0, 90, 0 }, new[] { 0, 0, 0 });

        Bitmap difference = filters.CallDifferenceEdgeDetector(dot(), 1, 0, 0);
        Bitmap homogenity = filters.CallHomogenityEdgeDetector(dot(), 1, 0, 0);

        Assert.Equal(new[] { 90, 0, 90 }, Pic.Row(difference, 1));
        Assert.Equal(new[] { 90, 90, 90 }, Pic.Row(difference, 0));
        Assert.Equal(new[] { 90, 90, 90 }, Pic.Row(homogenity, 1));
    }

    [Fact]
    public void AdaptiveSmoothingSmoothsSmallBumpsAndKeepsSteps()
    {
        Bitmap bump = filters.CallAdaptiveSmoothing(Pic.Reds(new[] { 10, 10, 13, 10, 10 }), 1, 0, 0);
        Bitmap step = filters.CallAdaptiveSmoothing(Pic.Reds(new[] { 0, 0, 200, 200 }), 1, 0, 0);

        Assert.Equal(11, Pic.Row(bump, 0)[2]);
        Assert.Equal(new[] { 0, 0, 200, 200 }, Pic.Row(step, 0));
    }

    [Fact]
    public void ThresholdWithColourPaintsEachChannelMinOrMax()
    {
        Bitmap source = Pic.Make(1, 1, PixelFormat.Format32bppArgb, (x, y) => Color.FromArgb(255, 50, 150, 250));

        Bitmap result = filters.CallThresholdFilterWithColor(source, 100, 100, 200, Color.FromArgb(10, 20, 30), Color.FromArgb(210, 220, 230));

        Pic.Same(Color.FromArgb(255, 10, 220, 230), result.GetPixel(0, 0));
    }
}

public class FilterGeometryTests
{
    private readonly AppScratchpadFilters filters = new AppScratchpadFilters();

    // a 2x2 picture whose top-left pixel is transparent
    private static Bitmap Source()
    {
        return Pic.Make(2, 2, PixelFormat.Format32bppArgb, (x, y) => x == 0 && y == 0 ? Color.FromArgb(0, 0, 0, 0) : Pic.Distinct(x, y));
    }

    [Fact]
    public void CropKeepsTheRectangle()
    {
        Bitmap source = Pic.Make(4, 3, PixelFormat.Format24bppRgb, Pic.Distinct);

        Bitmap result = filters.CallCrop(source, new Rectangle(1, 1, 2, 2));

        Assert.Equal(new Size(2, 2), result.Size);
        Pic.Same(source.GetPixel(1, 1), result.GetPixel(0, 0));
        Pic.Same(source.GetPixel(2, 2), result.GetPixel(1, 1));
    }

    [Theory]
    [InlineData("right", 3, 2, 0, 0)]
    [InlineData("left", 3, 2, 1, 0)]
    [InlineData("bottom", 2, 3, 0, 0)]
    [InlineData("top", 2, 3, 0, 1)]
    [InlineData("all", 4, 4, 1, 1)]
    public void PadsAddColouredPixelsAndKeepTransparency(string side, int width, int height, int offsetX, int offsetY)
    {
        Bitmap source = Source();

        Bitmap result = side == "right" ? filters.CallPadRight(source, 1, Color.Red)
            : side == "left" ? filters.CallPadLeft(source, 1, Color.Red)
            : side == "bottom" ? filters.CallPadBottom(source, 1, Color.Red)
            : side == "top" ? filters.CallPadTop(source, 1, Color.Red)
            : filters.CallPadAllSides(source, 1, Color.Red);

        Assert.Equal(new Size(width, height), result.Size);
        for (int y = 0; y < height; y++)
        {
            for (int x = 0; x < width; x++)
            {
                int sx = x - offsetX, sy = y - offsetY;
                bool inside = sx >= 0 && sx < 2 && sy >= 0 && sy < 2;
                if (!inside)
                {
                    Pic.Same(Color.Red, result.GetPixel(x, y));
                }
                else if (sx == 0 && sy == 0)
                {
                    Assert.Equal(0, result.GetPixel(x, y).A);
                }
                else
                {
                    Pic.Same(source.GetPixel(sx, sy), result.GetPixel(x, y));
                }
            }
        }
    }

    [Theory]
    [InlineData("right", 3, 2, 0, 0)]
    [InlineData("left", 3, 2, 1, 0)]
    [InlineData("bottom", 2, 3, 0, 0)]
    [InlineData("top", 2, 3, 0, 1)]
    public void PadsThatFillAllShowTheColourBehindTransparentPixels(string side, int width, int height, int offsetX, int offsetY)
    {
        Bitmap source = Source();

        Bitmap result = side == "right" ? filters.CallPadRighthAndFillWithColorBackgroundForOutputImage(source, 1, Color.Red)
            : side == "left" ? filters.CallPadLeftAndFillWithColorBackgroundForOutputImage(source, 1, Color.Red)
            : side == "bottom" ? filters.CallPadBottomAndFillWithColorBackgroundForOutputImage(source, 1, Color.Red)
            : filters.CallPadTopAndFillWithColorBackgroundForOutputImage(source, 1, Color.Red);

        Assert.Equal(new Size(width, height), result.Size);
        Pic.Same(Color.Red, result.GetPixel(offsetX, offsetY));
        Pic.Same(source.GetPixel(1, 1), result.GetPixel(offsetX + 1, offsetY + 1));
        Pic.Same(Color.Red, result.GetPixel(offsetX == 1 ? 0 : width - 1, offsetY == 1 ? 0 : height - 1));
    }

    [Theory]
    [InlineData(2)]
    [InlineData(3)]
    public void ChessBoardAlternatesInRowsAndColumns(int columns)
    {
        Bitmap result = filters.CallChessBoard(null, 3, columns, 2, 1, Color.White, Color.Black);

        Assert.Equal(new Size(columns, 6), result.Size);
        for (int y = 0; y < 6; y++)
        {
            for (int x = 0; x < columns; x++)
            {
                Pic.Same((y / 2 + x) % 2 == 0 ? Color.White : Color.Black, result.GetPixel(x, y));
            }
        }
    }

    [Fact]
    public void DuplicateOnRowsAndColumnsTilesThePicture()
    {
        Bitmap source = Pic.Make(2, 1, PixelFormat.Format32bppArgb, Pic.Distinct);

        Bitmap result = filters.DuplicateOnRowsAndColumns(source, 3, 2);

        Assert.Equal(new Size(6, 2), result.Size);
        for (int y = 0; y < 2; y++)
        {
            for (int x = 0; x < 6; x++)
            {
                Pic.Same(source.GetPixel(x % 2, 0), result.GetPixel(x, y));
            }
        }
    }

    [Theory]
    [InlineData("horizontal", true, false)]
    [InlineData("vertical", false, true)]
    [InlineData("both", true, true)]
    public void MirrorsFlipTheirAxes(string kind, bool leftRight, bool topBottom)
    {
        Bitmap source = Pic.Make(3, 2, PixelFormat.Format24bppRgb, Pic.Distinct);

        Bitmap result = kind == "horizontal" ? filters.CallMirrorHorizontalFilter(source)
            : kind == "vertical" ? filters.CallMirrorVerticalFilter(source)
            : filters.CallMirrorHorizontalVerticalFilter(source);

        for (int y = 0; y < 2; y++)
        {
            for (int x = 0; x < 3; x++)
            {
                Pic.Same(source.GetPixel(leftRight ? 2 - x : x, topBottom ? 1 - y : y), result.GetPixel(x, y));
            }
        }
    }
}

public class FilterChannelTests
{
    private readonly AppScratchpadFilters filters = new AppScratchpadFilters();

    private static Bitmap One(int r, int g, int b)
    {
        return Pic.Make(1, 1, PixelFormat.Format24bppRgb, (x, y) => Color.FromArgb(r, g, b));
    }

    [Theory]
    [InlineData(AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RGB, 10, 20, 30)]
    [InlineData(AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BGR, 30, 20, 10)]
    [InlineData(AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RRR, 10, 10, 10)]
    [InlineData(AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GBR, 20, 30, 10)]
    public void ReplaceChannelsTakesTheNamedSources(AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS channels, int r, int g, int b)
    {
        Bitmap result = filters.CallReplaceChannelsWithSpecifiedRGBChannels(channels, One(10, 20, 30), null);

        Pic.Same(Color.FromArgb(r, g, b), result.GetPixel(0, 0));
    }

    [Theory]
    [InlineData(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.BLUE25, 10, 20, 25)]
    [InlineData(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.GREEN25, 10, 25, 30)]
    [InlineData(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.RED255, 255, 20, 30)]
    [InlineData(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.RED_ONLY, 10, 0, 0)]
    [InlineData(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.GREEN_AND_BLUE_ONLY, 0, 20, 30)]
    public void SetChannelValueSetsOnlyTheNamedChannel(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE filter, int r, int g, int b)
    {
        Bitmap result = filters.CallSetChannelValueWithSpecifiedEnumValue(filter, One(10, 20, 30), null);

        Pic.Same(Color.FromArgb(r, g, b), result.GetPixel(0, 0));
    }

    [Theory]
    [InlineData(AppFilterDefinitions.SET_SPECIFIED_CHANNEL_WITH_SPECIFIED_VALUE.RED_AND_BLUE, 255, 7, 20, 7)]
    [InlineData(AppFilterDefinitions.SET_SPECIFIED_CHANNEL_WITH_SPECIFIED_VALUE.RED_AND_GREEN_AND_BLUE, 255, 7, 7, 7)]
    [InlineData(AppFilterDefinitions.SET_SPECIFIED_CHANNEL_WITH_SPECIFIED_VALUE.ALPHA, 7, 10, 20, 30)]
    public void SetSpecifiedChannelWritesTheValue(AppFilterDefinitions.SET_SPECIFIED_CHANNEL_WITH_SPECIFIED_VALUE filter, int a, int r, int g, int b)
    {
        Bitmap result = filters.CallSetSpecifiedChannelWithSpecifiedValue(filter, One(10, 20, 30), 7);

        // libgdiplus keeps translucent pixels premultiplied, so only the alpha of a translucent one is exact
        Assert.Equal(a, result.GetPixel(0, 0).A);
        if (a == 255)
        {
            Pic.Same(Color.FromArgb(a, r, g, b), result.GetPixel(0, 0));
        }
    }

    [Theory]
    [InlineData(AppFilterDefinitions.SWITCH_CHANNEL_WITH_SPECIFIED_CHANNEL.RED_WITH_GREEN, 20, 10, 30)]
    [InlineData(AppFilterDefinitions.SWITCH_CHANNEL_WITH_SPECIFIED_CHANNEL.GREEN_WITH_RED, 20, 10, 30)]
    [InlineData(AppFilterDefinitions.SWITCH_CHANNEL_WITH_SPECIFIED_CHANNEL.RED_WITH_BLUE, 30, 20, 10)]
    [InlineData(AppFilterDefinitions.SWITCH_CHANNEL_WITH_SPECIFIED_CHANNEL.GREEN_WITH_BLUE, 10, 30, 20)]
    public void SwitchChannelsSwapsTheNamedPair(AppFilterDefinitions.SWITCH_CHANNEL_WITH_SPECIFIED_CHANNEL filter, int r, int g, int b)
    {
        Bitmap result = filters.CallSwitchChannelWithSpecifiedChannel(filter, One(10, 20, 30), null);

        Pic.Same(Color.FromArgb(r, g, b), result.GetPixel(0, 0));
    }

    private Color Filter(Color pixel, bool fillOutside, bool together, bool red = false, bool alpha = false)
    {
        Bitmap source = Pic.Make(1, 1, PixelFormat.Format32bppArgb, (x, y) => pixel);
        IntRange middle = new IntRange(100, 200);

        Bitmap result = filters.CallColorFiltering(source, middle, middle, middle, new IntRange(0, 100), Color.FromArgb(128, 0, 0, 255),
            fillOutside, together, red, false, false, alpha);
        return result.GetPixel(0, 0);
    }

    [Fact]
    public void ColorFilteringFillsPixelsInsideTheRanges()
    {
        Pic.Same(Color.FromArgb(128, 0, 0, 255), Filter(Color.FromArgb(150, 150, 150), false, true));
        Pic.Same(Color.FromArgb(50, 150, 150), Filter(Color.FromArgb(50, 150, 150), false, true));
    }

    [Fact]
    public void ColorFilteringFillOutsideFillsAPixelWithAnyChannelOutside()
    {
        Pic.Same(Color.FromArgb(128, 0, 0, 255), Filter(Color.FromArgb(150, 150, 0), true, true));
        Pic.Same(Color.FromArgb(150, 150, 0), Filter(Color.FromArgb(150, 150, 0), false, true));
        Pic.Same(Color.FromArgb(150, 150, 150), Filter(Color.FromArgb(150, 150, 150), true, true));
    }

    [Fact]
    public void ColorFilteringSeparatelyFillsOnlyTheChosenChannels()
    {
        Pic.Same(Color.FromArgb(0, 150, 150), Filter(Color.FromArgb(150, 150, 150), false, false, red: true));
        Pic.Same(Color.FromArgb(0, 50, 50), Filter(Color.FromArgb(50, 50, 50), true, false, red: true));
        Pic.Same(Color.FromArgb(150, 50, 50), Filter(Color.FromArgb(150, 50, 50), true, false, red: true));
        Assert.Equal(128, Filter(Color.FromArgb(150, 150, 150), true, false, alpha: true).A);
        Pic.Same(Color.FromArgb(150, 150, 150), Filter(Color.FromArgb(150, 150, 150), false, false));
    }
}

public class FilterAlphaTests
{
    private readonly AppScratchpadFilters filters = new AppScratchpadFilters();

    private static Bitmap Alphas(params int[] alphas)
    {
        return Pic.Make(alphas.Length, 1, PixelFormat.Format32bppArgb, (x, y) => Color.FromArgb(alphas[x], 10 * x + 5, 20, 30));
    }

    [Fact]
    public void AlphaPresenceIsReadAndPutBack()
    {
        int[,] presence = AppScratchpadFilters.GetAlphaPresenceAsArray(Alphas(255, 40, 0));
        Bitmap opaque = Alphas(255, 255, 255);

        Bitmap result = AppScratchpadFilters.PutAlphaPresenceBack(opaque, presence);

        Assert.Equal(new[] { 255, 40, 0 }, new[] { presence[0, 0], presence[1, 0], presence[2, 0] });
        Pic.Same(Color.FromArgb(255, 5, 20, 30), result.GetPixel(0, 0));
        Pic.Same(Color.FromArgb(40, 15, 20, 30), result.GetPixel(1, 0));
        Pic.Same(Color.FromArgb(0, 25, 20, 30), result.GetPixel(2, 0));
    }

    [Fact]
    public void RedPresenceCarriesAlphaThroughARedPicture()
    {
        int[,] alpha = AppScratchpadFilters.GetAlphaPresenceAsArray(Alphas(255, 40, 0));

        Bitmap red = AppScratchpadFilters.BuildImageWithRedChannelBasedOnAlpha(3, 1, alpha);
        int[,] redPresence = AppScratchpadFilters.GetRedPresenceAsArrayFromRedImage(red);
        Bitmap result = AppScratchpadFilters.PutAlphaPresenceBackBasedOnRedImage(Alphas(255, 255, 255), redPresence);

        Pic.Same(Color.FromArgb(255, 40, 0, 0), red.GetPixel(1, 0));
        Assert.Equal(new[] { 255, 40, 0 }, new[] { redPresence[0, 0], redPresence[1, 0], redPresence[2, 0] });
        Assert.Equal(new[] { 255, 40, 0 }, new[] { (int)result.GetPixel(0, 0).A, result.GetPixel(1, 0).A, result.GetPixel(2, 0).A });
    }

    [Fact]
    public void ColoursAndAlphaReplaceEachOther()
    {
        int[,] presence = AppScratchpadFilters.GetAlphaPresenceAsArray(Alphas(255, 40));
        Bitmap painted = AppScratchpadFilters.ReplaceAlphaPresenceWithColor(Alphas(255, 40), presence, Color.Blue);
        Bitmap cleared = AppScratchpadFilters.ReplaceColorWithAlpha(Pic.Make(2, 1, PixelFormat.Format32bppArgb, (x, y) => x == 0 ? Color.White : Color.Blue), Color.White);
        Bitmap copied = AppScratchpadFilters.CopyBitmapFromSourceAndReplaceAlphaWithColor(Alphas(255, 0), Color.Red);
        Bitmap inverted = filters.InvertTransparentPixels(Alphas(255, 40));

        Pic.Same(Color.FromArgb(255, 5, 20, 30), painted.GetPixel(0, 0));
        Pic.Same(Color.Blue, painted.GetPixel(1, 0));
        Pic.Same(Color.FromArgb(0, 255, 255, 255), cleared.GetPixel(0, 0));
        Pic.Same(Color.Blue, cleared.GetPixel(1, 0));
        Pic.Same(Color.FromArgb(255, 5, 20, 30), copied.GetPixel(0, 0));
        Pic.Same(Color.Red, copied.GetPixel(1, 0));
        Assert.Equal(new[] { 0, 215 }, new[] { (int)inverted.GetPixel(0, 0).A, inverted.GetPixel(1, 0).A });
    }

    [Fact]
    public void EncompassingRectanglesFrameWhatDiffersFromTheBackground()
    {
        Bitmap block = Pic.Make(5, 4, PixelFormat.Format32bppArgb, (x, y) => x >= 1 && x <= 2 && y >= 1 && y <= 2 ? Color.Blue : Color.White);
        int[,] presence = new int[4, 3];
        presence[1, 1] = 255;
        presence[2, 1] = 9;

        Assert.Equal(new Rectangle(1, 1, 2, 2), AppScratchpadFilters.GetColoredEncompassingRectangle(block, Color.White));
        Assert.Equal(new Rectangle(1, 1, 2, 1), filters.GetBitmapDimensionsBasedOnAlphaPresence(presence));
        Assert.Equal(-1, filters.GetBitmapDimensionsBasedOnAlphaPresence(new int[4, 3]).X);
    }

    [Fact]
    public void ColourAtXYIsReadFromArgbPicturesOnly()
    {
        Bitmap argb = Pic.Make(3, 2, PixelFormat.Format32bppArgb, Pic.Distinct);

        Pic.Same(Pic.Distinct(2, 1), (Color)AppScratchpadFilters.GetColorFromPositionXY(argb, 2, 1).Property1);
        Assert.Null(AppScratchpadFilters.GetColorFromPositionXY(Pic.Make(3, 2, PixelFormat.Format24bppRgb, Pic.Distinct), 2, 1));
    }

    [Theory]
    [InlineData(1, true, false)]
    [InlineData(2, false, true)]
    [InlineData(3, true, true)]
    public void ArgbArrayFlipsKeepAlpha(int flip, bool leftRight, bool topBottom)
    {
        Bitmap source = Pic.Make(3, 2, PixelFormat.Format32bppArgb, (x, y) => Color.FromArgb(100 + 50 * y, 10 + 40 * x, 20, 30));

        Bitmap result = AppScratchpadFilters.GetBitmapInARGBArray(source, flip);

        for (int y = 0; y < 2; y++)
        {
            for (int x = 0; x < 3; x++)
            {
                Pic.Same(source.GetPixel(leftRight ? 2 - x : x, topBottom ? 1 - y : y), result.GetPixel(x, y));
            }
        }
    }
}
