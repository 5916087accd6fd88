/*
 * Tests of the filter library (003) through AppScratchpadFilters, on small pictures that each test
 * makes, comparing pixel values. The logic that AppScratchpadFilters holds itself (pads, chessboard,
 * channels, colour filtering, alpha and regions, flips) is tested rule by rule; for the filters
 * that it hands to the AForge and ZRLabs stand-ins one test a group checks that it hands on its own
 * settings (angle, fill colour, keep size, flags, thresholds, shifts, background).
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using AForge;
using ProjectFilters;
using Xunit;

/// <summary>
/// Small pictures are built pixel by pixel, run through AppScratchpadFilters, and read back with
/// GetPixel so each result is checked against a value worked out from coordinates alone. Pic makes
/// each source picture from a colour function, so a test knows every input pixel without storing
/// it. Each test class makes its own AppScratchpadFilters instance for instance calls, and calls
/// the static helpers (alpha presence, rectangles, mirroring) on the type. Where a call ends in the
/// BasicFilters math, the expected pixels come from tracing that math with the test's sizes and
/// settings.
/// </summary>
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
        // Red grows with x and green with y, so no two pixels match; on the largest picture used,
        // 9 by 9, pixel (8, 8) gives red 210, green 180 and blue 40, all still inside 0..255.
        return Color.FromArgb(255, 10 + 25 * x, 20 + 20 * y, 200 - 10 * x - 10 * y);
    }

    // a picture whose red channel holds the given values, one row per array, green and blue 0
    public static Bitmap Reds(params int[][] rows)
    {
        // Rows are indexed [y][x], so the first array is the top row and every row must be as long
        // as the first.
        return Make(rows[0].Length, rows.Length, PixelFormat.Format24bppRgb, (x, y) => Color.FromArgb(rows[y][x], 0, 0));
    }

    public static void Same(Color expected, Color actual)
    {
        // Comparing the packed ARGB as hex text makes a failure print both colours, and lets a
        // named colour such as Color.Red equal FromArgb(255, 255, 0, 0), which Color's own
        // equality would not.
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

    [Fact]
    public void RotationsPassOnTheirAngleFillColourAndKeepSize()
    {
        // A 4 by 2 picture turned a quarter while keeping its size cannot fit, so the corners are
        // left to the fill colour.
        Bitmap source = Pic.Make(4, 2, PixelFormat.Format32bppArgb, Pic.Distinct);

        foreach (Bitmap kept in new[] { filters.CallRotateNearestNeighborFiltering(source, 90, true, Color.Red),
            filters.CallRotateBiLinearFiltering(source, 90, true, Color.Red), filters.CallRotateBiCubicFiltering(source, 90, true, Color.Red) })
        {
            // Each of the three interpolations must keep 4 by 2 rather than the 2 by 4 a quarter
            // turn gives, show red where no source lands, and show source (2, 0) at (1, 0).
            Assert.Equal(new Size(4, 2), kept.Size);
            Pic.Same(Color.Red, kept.GetPixel(0, 0));
            Pic.Same(source.GetPixel(2, 0), kept.GetPixel(1, 0));
        }
        // Traced through RotateFilter: cos and sin are about 0.7071, so the new side is ceil(4
        // times 0.7071 plus 4 times 0.7071) = ceil(5.657) = 6; pixel (0, 0) maps to source x =
        // floor(1.5 - 3.536 + 0.5) = -2, outside, so the blue background shows.
        Bitmap eighth = filters.CallRotateImage(Pic.Make(4, 4, PixelFormat.Format32bppArgb, (x, y) => Color.Green), 45, Color.Blue);
        Assert.Equal(new Size(6, 6), eighth.Size);
        Pic.Same(Color.Blue, eighth.GetPixel(0, 0));
    }
}

public class FilterTonalTests
{
    private readonly AppScratchpadFilters filters = new AppScratchpadFilters();

    [Fact]
    public void OilPaintingWithTheMenusBrushSizeOfOnePaintsOverALonePixel()
    {
        Color a = Color.FromArgb(200, 50, 50), b = Color.FromArgb(0, 0, 250);
        Bitmap source = Pic.Make(3, 3, PixelFormat.Format24bppRgb, (x, y) => x == 1 && y == 1 ? b : a);

        // The centre's eight neighbours are all colour a against one b, so a brush size of one is
        // expected to paint the lone pixel over with a.
        Pic.Same(a, filters.CallOilPainting(source, 1).GetPixel(1, 1));
    }

    [Fact]
    public void FishEyeAndBlackAndWhitePassOnTheirSettings()
    {
        Bitmap source = Pic.Make(9, 9, PixelFormat.Format32bppArgb, Pic.Distinct);

        // With curvature 1 on 9 by 9, the centre is (4, 4) and the radius 4.5; corner (0, 0) lies
        // at r of about 1.26, outside the circle, so the red expected there is the background
        // colour the call hands to the filter.
        Bitmap bulged = filters.CallFishEye(source, 1);
        Bitmap brighter = filters.CallBlackAndWhiteZR(Pic.Make(1, 1, PixelFormat.Format32bppArgb, (x, y) => Color.FromArgb(255, 200, 100, 50)), true);

        Pic.Same(Color.Red, bulged.GetPixel(0, 0));
        // For (6, 4): r = 2 / 4.5 = 0.444, the scale is r squared over r = 0.444, and source x =
        // floor(4 + 0.444 times 0.444 times 4.5 + 0.5) = floor(5.39) = 5, hence source (5, 4).
        Pic.Same(source.GetPixel(5, 4), bulged.GetPixel(6, 4));
        // Brighter takes the largest channel, 200; the weighted sum would give 124, so the result
        // shows the flag was passed on.
        Pic.Same(Color.FromArgb(200, 200, 200), brighter.GetPixel(0, 0));
    }
}

public class FilterEdgeTests
{
    private readonly AppScratchpadFilters filters = new AppScratchpadFilters();

    [Fact]
    public void SobelAndCannyPassOnTheirFlagAndThresholds()
    {
        Bitmap step = Pic.Reds(new[] { 0, 0, 0, 20, 20, 20 }, new[] { 0, 0, 0, 20, 20, 20 });
        Bitmap weakStep = Pic.Make(10, 10, PixelFormat.Format24bppRgb, (x, y) => Color.FromArgb(x < 5 ? 0 : 40, 0, 0));
        // True when row 5 of the Canny result holds any pixel at 255, which here can only be the
        // marked edge between columns 4 and 5.
        Func<byte, byte, bool> marked = (low, high) => Array.IndexOf(Pic.Row(filters.CallCannyEdgeDetector(weakStep, 1, 0, 0, low, high), 5), 255) >= 0;

        // Without scaling, the two columns on each side of the 0 to 20 step are expected to read
        // 80 and the flat columns 0; with the flag set, the same 80 must be stretched to 255.
        Assert.Equal(new[] { 0, 0, 80, 80, 0, 0 }, Pic.Row(filters.CallSobelEdgeDetectorFilter(step, 1, 0, 0, false), 0));
        Assert.Equal(new[] { 0, 0, 255, 255, 0, 0 }, Pic.Row(filters.CallSobelEdgeDetectorFilter(step, 1, 0, 0, true), 0));
        // Thresholds 5 and 10 both sit below what the 0 to 40 step is expected to yield, so it is
        // marked; moving either one to 250 must remove the mark, which proves that each number
        // reaches its own place.
        Assert.True(marked(5, 10));
        Assert.False(marked(5, 250));
        Assert.False(marked(250, 10));
    }


    [Fact]
    public void ThresholdWithColourPaintsEachChannelMinOrMax()
    {
        Bitmap source = Pic.Make(1, 1, PixelFormat.Format32bppArgb, (x, y) => Color.FromArgb(255, 50, 150, 250));

        // Each channel is compared with its own threshold: red 50 is below 100 and takes the low
        // colour's 10, green 150 reaches 100 and takes 220, blue 250 reaches 200 and takes 230.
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
    public void SkewPassesOnItsShiftsAndBackground()
    {
        Bitmap source = Pic.Make(3, 3, PixelFormat.Format32bppArgb, Pic.Distinct);

        // Traced through SkewFilter with a shift of 2 right: the width grows to 3 + 2 = 5 and a =
        // 2 / 2 = 1, so result (2, 0) solves back to source (0, 0), while result (0, 0) solves to
        // x = -2, outside, and takes blue.
        Bitmap right = filters.CallSkew(source, 2, 0, Color.Blue);
        Bitmap up = filters.CallSkew(source, 0, 1, Color.Blue);

        Assert.Equal(new Size(5, 3), right.Size);
        Assert.Equal(new Size(3, 4), up.Size);
        Pic.Same(source.GetPixel(0, 0), right.GetPixel(2, 0));
        Pic.Same(Color.Blue, right.GetPixel(0, 0));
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
                // The offsets say where source (0, 0) sits in the result: one step right for a
                // left pad, one down for a top pad, and both for all sides.
                int sx = x - offsetX, sy = y - offsetY;
                bool inside = sx >= 0 && sx < 2 && sy >= 0 && sy < 2;
                if (!inside)
                {
                    Pic.Same(Color.Red, result.GetPixel(x, y));
                }
                else if (sx == 0 && sy == 0)
                {
                    // The added pixels are red, but the transparent source pixel must stay
                    // transparent; its colour channels are left unchecked.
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
        // In the fill variants the transparent source pixel, found at the offsets, must show red,
        // while opaque source pixels are kept.
        Pic.Same(Color.Red, result.GetPixel(offsetX, offsetY));
        Pic.Same(source.GetPixel(1, 1), result.GetPixel(offsetX + 1, offsetY + 1));
        // This picks the corner on the padded side, which holds a new pixel in each of the four
        // cases.
        Pic.Same(Color.Red, result.GetPixel(offsetX == 1 ? 0 : width - 1, offsetY == 1 ? 0 : height - 1));
    }

    [Fact]
    public void ChessBoardWithAnOddColumnCountAlternatesInRowsAndColumns()
    {
        // The arguments are expected to give a picture 3 wide and 6 tall, made of cells one pixel
        // wide and two tall that start white at the top left.
        Bitmap result = filters.CallChessBoard(null, 3, 3, 2, 1, Color.White, Color.Black);

        Assert.Equal(new Size(3, 6), result.Size);
        for (int y = 0; y < 6; y++)
        {
            for (int x = 0; x < 3; x++)
            {
                // y / 2 gives the cell row, so with an odd count of 3 columns the colours must
                // still swap both along a row and from one cell row to the next.
                Pic.Same((y / 2 + x) % 2 == 0 ? Color.White : Color.Black, result.GetPixel(x, y));
            }
        }
    }

    [Fact]
    public void DuplicateOnRowsAndColumnsTilesThePicture()
    {
        Bitmap source = Pic.Make(2, 1, PixelFormat.Format32bppArgb, Pic.Distinct);

        // Three copies across and two down turn the 2 by 1 source into 6 by 2, with every result
        // pixel equal to source column x % 2.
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
}

public class FilterChannelTests
{
    private readonly AppScratchpadFilters filters = new AppScratchpadFilters();

    private static Bitmap One(int r, int g, int b)
    {
        return Pic.Make(1, 1, PixelFormat.Format24bppRgb, (x, y) => Color.FromArgb(r, g, b));
    }

    [Theory]
    [InlineData(AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BGR, 30, 20, 10)]
    [InlineData(AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RRR, 10, 10, 10)]
    [InlineData(AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GBR, 20, 30, 10)]
    public void ReplaceChannelsTakesTheNamedSources(AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS channels, int r, int g, int b)
    {
        // The enum names the source for red, green and blue in that order; from (10, 20, 30), BGR
        // gives (30, 20, 10) and GBR gives (20, 30, 10).
        Bitmap result = filters.CallReplaceChannelsWithSpecifiedRGBChannels(channels, One(10, 20, 30), null);

        Pic.Same(Color.FromArgb(r, g, b), result.GetPixel(0, 0));
    }

    [Theory]
    [InlineData(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.GREEN25, 10, 25, 30)]
    [InlineData(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.RED_ONLY, 10, 0, 0)]
    public void SetChannelValueSetsOnlyTheNamedChannel(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE filter, int r, int g, int b)
    {
        Bitmap result = filters.CallSetChannelValueWithSpecifiedEnumValue(filter, One(10, 20, 30), null);

        Pic.Same(Color.FromArgb(r, g, b), result.GetPixel(0, 0));
    }

    [Theory]
    [InlineData(AppFilterDefinitions.SET_SPECIFIED_CHANNEL_WITH_SPECIFIED_VALUE.RED_AND_BLUE, 255, 7, 20, 7)]
    [InlineData(AppFilterDefinitions.SET_SPECIFIED_CHANNEL_WITH_SPECIFIED_VALUE.ALPHA, 7, 10, 20, 30)]
    public void SetSpecifiedChannelWritesTheValue(AppFilterDefinitions.SET_SPECIFIED_CHANNEL_WITH_SPECIFIED_VALUE filter, int a, int r, int g, int b)
    {
        // RED_AND_BLUE writes 7 into red and blue and keeps green at 20; ALPHA writes 7 into alpha
        // only.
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
        // Red, green and blue are all given the range 100..200, and the fill colour is blue at
        // half alpha.
        IntRange middle = new IntRange(100, 200);

        Bitmap result = filters.CallColorFiltering(source, middle, middle, middle, new IntRange(0, 100), Color.FromArgb(128, 0, 0, 255),
            fillOutside, together, red, false, false, alpha);
        return result.GetPixel(0, 0);
    }

    [Fact]
    public void ColorFilteringFillsPixelsInsideTheRanges()
    {
        // (150, 150, 150) lies inside on every channel and is filled; (50, 150, 150) has red
        // outside and is kept as it was.
        Pic.Same(Color.FromArgb(128, 0, 0, 255), Filter(Color.FromArgb(150, 150, 150), false, true));
        Pic.Same(Color.FromArgb(50, 150, 150), Filter(Color.FromArgb(50, 150, 150), false, true));
    }

    [Fact]
    public void ColorFilteringFillOutsideFillsAPixelWithAnyChannelOutside()
    {
        // When filling outside, one channel outside is enough: blue 0 fails 100..200, so the whole
        // pixel is filled.
        Pic.Same(Color.FromArgb(128, 0, 0, 255), Filter(Color.FromArgb(150, 150, 0), true, true));
        Pic.Same(Color.FromArgb(150, 150, 150), Filter(Color.FromArgb(150, 150, 150), true, true));
    }

    [Fact]
    public void ColorFilteringSeparatelyFillsOnlyTheChosenChannels()
    {
        // When channels are handled separately only red is chosen here, so red alone takes the
        // fill's red 0 and green and blue keep 150.
        Pic.Same(Color.FromArgb(0, 150, 150), Filter(Color.FromArgb(150, 150, 150), false, false, red: true));
        Pic.Same(Color.FromArgb(0, 50, 50), Filter(Color.FromArgb(50, 50, 50), true, false, red: true));
        Pic.Same(Color.FromArgb(150, 50, 50), Filter(Color.FromArgb(150, 50, 50), true, false, red: true));
        // Alpha 255 lies outside the range 0..100 and, filling outside with alpha chosen, must
        // become the fill's 128.
        Assert.Equal(128, Filter(Color.FromArgb(150, 150, 150), true, false, alpha: true).A);
        // With no channel chosen, separate filtering must leave the pixel untouched.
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
        // The array is indexed [x, y], so presence[2, 0] is the third pixel of the single row.
        int[,] presence = AppScratchpadFilters.GetAlphaPresenceAsArray(Alphas(255, 40, 0));
        Bitmap opaque = Alphas(255, 255, 255);

        Bitmap result = AppScratchpadFilters.PutAlphaPresenceBack(opaque, presence);

        Assert.Equal(new[] { 255, 40, 0 }, new[] { presence[0, 0], presence[1, 0], presence[2, 0] });
        Pic.Same(Color.FromArgb(255, 5, 20, 30), result.GetPixel(0, 0));
        // Putting alpha 40 back must keep the colour channels exactly as they were, (15, 20, 30),
        // rather than scaled by the alpha.
        Pic.Same(Color.FromArgb(40, 15, 20, 30), result.GetPixel(1, 0));
        Pic.Same(Color.FromArgb(0, 25, 20, 30), result.GetPixel(2, 0));
    }

    [Fact]
    public void RedPresenceCarriesAlphaThroughARedPicture()
    {
        int[,] alpha = AppScratchpadFilters.GetAlphaPresenceAsArray(Alphas(255, 40, 0));

        // The red picture stores each alpha as its red channel at full opacity, so pixel 1 reads
        // (255, 40, 0, 0), and reading red back must give the same 255, 40, 0.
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
        // Only the pixel with partial alpha is painted: alpha 255 keeps its colour, alpha 40
        // becomes opaque blue.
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
        // Inverting gives 255 minus alpha: 255 becomes 0 and 40 becomes 215.
        Assert.Equal(new[] { 0, 215 }, new[] { (int)inverted.GetPixel(0, 0).A, inverted.GetPixel(1, 0).A });
    }

    [Fact]
    public void EncompassingRectanglesFrameWhatDiffersFromTheBackground()
    {
        Bitmap block = Pic.Make(5, 4, PixelFormat.Format32bppArgb, (x, y) => x >= 1 && x <= 2 && y >= 1 && y <= 2 ? Color.Blue : Color.White);
        int[,] presence = new int[4, 3];
        presence[1, 1] = 255;
        presence[2, 1] = 9;

        // The blue block covers x 1..2 and y 1..2, so the frame around pixels that differ from
        // white is (1, 1, 2, 2).
        Assert.Equal(new Rectangle(1, 1, 2, 2), AppScratchpadFilters.GetColoredEncompassingRectangle(block, Color.White));
        // Any nonzero entry counts, the 9 as much as the 255, so entries [1, 1] and [2, 1] give a
        // frame 2 wide and 1 tall at (1, 1).
        Assert.Equal(new Rectangle(1, 1, 2, 1), filters.GetBitmapDimensionsBasedOnAlphaPresence(presence));
        // An array with no nonzero entry is expected to give X of -1.
        Assert.Equal(-1, filters.GetBitmapDimensionsBasedOnAlphaPresence(new int[4, 3]).X);
    }

    [Fact]
    public void ColourAtXYIsReadFromArgbPicturesOnly()
    {
        Bitmap argb = Pic.Make(3, 2, PixelFormat.Format32bppArgb, Pic.Distinct);

        Pic.Same(Pic.Distinct(2, 1), (Color)AppScratchpadFilters.GetColorFromPositionXY(argb, 2, 1).Property1);
        // The same picture in 24 bpp RGB is expected to give null instead of a result.
        Assert.Null(AppScratchpadFilters.GetColorFromPositionXY(Pic.Make(3, 2, PixelFormat.Format24bppRgb, Pic.Distinct), 2, 1));
    }

    [Theory]
    [InlineData(1, true, false)]
    [InlineData(2, false, true)]
    [InlineData(3, true, true)]
    public void MirroredBitmapFlipsKeepAlpha(int flip, bool leftRight, bool topBottom)
    {
        Bitmap source = Pic.Make(3, 2, PixelFormat.Format32bppArgb, (x, y) => Color.FromArgb(100 + 50 * y, 10 + 40 * x, 20, 30));

        // Flip 1 mirrors left to right, 2 top to bottom, 3 both; alpha differs by row, so a lost
        // or moved alpha would show.
        Bitmap result = AppScratchpadFilters.GetMirroredBitmap(source, flip);

        for (int y = 0; y < 2; y++)
        {
            for (int x = 0; x < 3; x++)
            {
                Pic.Same(source.GetPixel(leftRight ? 2 - x : x, topBottom ? 1 - y : y), result.GetPixel(x, y));
            }
        }
    }
}
