/*
 * Applies image filters to GDI+ bitmaps and converts between them and WPF image objects.
 * FilterImage drives the flow: it turns an ImageSource into a Bitmap through a PNG round trip,
 * picks a branch from the runtime enum type and value of the filter definition, reads options from
 * param, and encodes the result back into a BitmapImage. Branches call thin wrappers over AForge
 * and ZRLabs filters or unsafe loops over locked pixel memory, where each pixel's bytes run blue,
 * green, red, then alpha. Several branches save every pixel's alpha in an [x, y] array before
 * filtering and write it back afterwards.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Media.Imaging;
using WPFProjectFilters;
using System.Collections;
using PathGeometry = System.Windows.Media.PathGeometry;

namespace ProjectFilters
{
    /// <summary>
    /// Has no fields: each method depends only on its arguments, and the static helpers can be
    /// called without an instance.
    /// </summary>
    public class AppScratchpadFilters
    {
        public AppScratchpadFilters()
        {
            
        }

        /// <summary>
        /// Configures a ZRLabs rotate filter with the angle as RotateDegrees and the given
        /// background colour, runs it on image and returns its result.
        /// </summary>
        public Bitmap CallRotateImage(Bitmap image, float angle, Color backgroundColor)
        {
            ZRLabs.Yael.BasicFilters.RotateFilter rotateFilter = new ZRLabs.Yael.BasicFilters.RotateFilter();
            rotateFilter.BackGroundColor = backgroundColor;
            rotateFilter.RotateDegrees = angle;
            Image imageToReturn = rotateFilter.ExecuteFilter(image);
            // ExecuteFilter returns an Image; the explicit cast throws InvalidCastException if the
            // object it returns is not a Bitmap. The other ZRLabs wrappers below use the same
            // pattern.
            return (Bitmap)imageToReturn;
        }

        /// <summary>
        /// Rotates with AForge nearest-neighbour sampling: each output pixel copies the single
        /// closest source pixel, which is fastest but gives jagged edges. With keepSize true the
        /// result keeps the source dimensions and the corners are cut off; with false it grows to
        /// hold the whole rotated image. Areas the source does not cover take fillColor.
        /// </summary>
        public Bitmap CallRotateNearestNeighborFiltering(Bitmap image, double angle, bool keepSize, Color fillColor)
        {
            AForge.Imaging.Filters.RotateNearestNeighbor rNearestNeighborFilter = new AForge.Imaging.Filters.RotateNearestNeighbor(angle, keepSize);
            rNearestNeighborFilter.KeepSize = keepSize;
            rNearestNeighborFilter.FillColor = fillColor;
            // Apply returns a new bitmap and the parameter is only reassigned, so the caller's
            // bitmap is left as it was and is still the caller's to dispose.
            image = rNearestNeighborFilter.Apply(image);
            return image;
        }

        /// <summary>
        /// Same contract as the nearest-neighbour rotation, but each output pixel interpolates
        /// between the four nearest source pixels, giving smoother edges at more cost.
        /// </summary>
        public Bitmap CallRotateBiLinearFiltering(Bitmap image, double angle, bool keepSize, Color fillColor)
        {
            AForge.Imaging.Filters.RotateBilinear biLinearFilter = new AForge.Imaging.Filters.RotateBilinear(angle, keepSize);
            biLinearFilter.FillColor = fillColor;
            biLinearFilter.KeepSize = keepSize;
            image = biLinearFilter.Apply(image);
            return image;
        }

        /// <summary>
        /// Same contract again with bicubic interpolation over a 4 by 4 neighbourhood, the
        /// smoothest and slowest of the three AForge rotations.
        /// </summary>
        public Bitmap CallRotateBiCubicFiltering(Bitmap image, double angle, bool keepSize, Color fillColor)
        {
            AForge.Imaging.Filters.RotateBicubic biCubicFilter = new AForge.Imaging.Filters.RotateBicubic(angle, keepSize);
            biCubicFilter.FillColor = fillColor;
            biCubicFilter.KeepSize = keepSize;
            image = biCubicFilter.Apply(image);
            return image;
        }

        /// <summary>
        /// Tones the image to sepia with AForge. FilterImage hands it a 32bpp ARGB copy drawn over
        /// white and restores the saved alpha afterwards.
        /// </summary>
        public Bitmap CallSepiaFilter(Bitmap image)
        {
            AForge.Imaging.Filters.Sepia sepiaFilter = new AForge.Imaging.Filters.Sepia();
            image = sepiaFilter.Apply(image);
            return image;
        }

        /// <summary>
        /// Blurs with AForge's fixed blur kernel and returns the new bitmap.
        /// </summary>
        public Bitmap CallBlurFilter(Bitmap bmp)
	    {
		    AForge.Imaging.Filters.Blur blurFilter = new AForge.Imaging.Filters.Blur();
            // Keeps the alpha bytes out of the convolution, so only the colour channels of a 32bpp
            // ARGB image are blurred and transparency is copied unchanged.
            blurFilter.ProcessAlpha = false;

            bmp = blurFilter.Apply(bmp);

            return bmp; 
	    }

        /// <summary>
        /// Replaces each colour byte v with 255 - v, so 200 becomes 55; applying it twice restores
        /// the image.
        /// </summary>
        public Bitmap CallInvertFilter(Bitmap image)
        {
            AForge.Imaging.Filters.Invert invertFilter = new AForge.Imaging.Filters.Invert();
            image = invertFilter.Apply(image);
            return image;
        }

        /// <summary>
        /// Runs AForge's oil painting filter: each pixel takes the colour of the most frequent
        /// intensity in a square of brushSize pixels around it, so larger sizes give coarser
        /// strokes and slower runs.
        /// </summary>
        public Bitmap CallOilPainting(Bitmap image, int brushSize)
        {
            AForge.Imaging.Filters.OilPainting oilPaintingFilter = new AForge.Imaging.Filters.OilPainting(brushSize);
            image = oilPaintingFilter.Apply(image);
            return image;
        }

        /// <summary>
        /// Skews the image through ZRLabs using the right and up shift amounts, with backColor
        /// passed as the filter's background.
        /// </summary>
        public Bitmap CallSkew(Bitmap image, int rightShift, int upShift, Color backColor)
        {
            ZRLabs.Yael.BasicFilters.SkewFilter skewFilter = new ZRLabs.Yael.BasicFilters.SkewFilter();

            skewFilter.BackGroundColor = backColor;
            skewFilter.RightShift = rightShift;
            skewFilter.UpShift = upShift;

            Image imageToReturn = skewFilter.ExecuteFilter(image);
            return (Bitmap)imageToReturn;
        }

        /// <summary>
        /// Converts to black and white through ZRLabs. The background colour is fixed to red here;
        /// only the Brighter flag comes from the caller.
        /// </summary>
        public Bitmap CallBlackAndWhiteZR(Bitmap image, bool brighter)
        {
            ZRLabs.Yael.BasicFilters.BlackAndWhiteFilter blackAndWhiteFilter = new ZRLabs.Yael.BasicFilters.BlackAndWhiteFilter();

            blackAndWhiteFilter.BackGroundColor = System.Drawing.Color.Red;

            blackAndWhiteFilter.Brighter = brighter;      

            Image imageToReturn = blackAndWhiteFilter.ExecuteFilter(image);
            return (Bitmap)imageToReturn;
        }

        /// <summary>
        /// Rounds the corners through ZRLabs with the given radius, passing backgroundColor as the
        /// filter's background.
        /// </summary>
        public Bitmap CallRoundedCorners(Bitmap image, float radius, Color backgroundColor)
        {
            ZRLabs.Yael.BasicFilters.RoundedCorners roundedCornersFilter = new ZRLabs.Yael.BasicFilters.RoundedCorners();
            roundedCornersFilter.BackGroundColor = backgroundColor;
            roundedCornersFilter.CornerRadius = radius;

            Image imageToReturn = roundedCornersFilter.ExecuteFilter(image);
            return (Bitmap)imageToReturn;
        }

        /// <summary>
        /// Applies the ZRLabs fisheye filter. The radius argument becomes the filter's Curvature,
        /// and the background is fixed to opaque red; FilterImage then puts the saved alpha back
        /// over the result.
        /// </summary>
        public Bitmap CallFishEye(Bitmap image, float radius)
        {
            ZRLabs.Yael.BasicFilters.FisheyeFilter fishEyeFilter = new ZRLabs.Yael.BasicFilters.FisheyeFilter();

            fishEyeFilter.Curvature = radius;
            fishEyeFilter.BackGroundColor = System.Drawing.Color.FromArgb(255, 255, 0, 0);

            Image imageToReturn =  fishEyeFilter.ExecuteFilter(image);
            return (Bitmap)imageToReturn;
        }

        /// <summary>
        /// Returns a new bitmap holding only the pixels inside rect, through AForge's crop filter;
        /// the source is not changed.
        /// </summary>
        public Bitmap CallCrop(Bitmap image, System.Drawing.Rectangle rect)
        {
            AForge.Imaging.Filters.Crop cropFilter = new AForge.Imaging.Filters.Crop(rect);
            return cropFilter.Apply(image);
        }

        /// <summary>
        /// Widens the image by numberOfPixels on the right. A 100 by 50 image padded by 10 becomes
        /// 110 by 50, with the colour strip covering columns 100 to 109. A new Bitmap starts as
        /// transparent 32bpp ARGB, so transparent source pixels stay transparent rather than
        /// showing the pad colour. A zero or negative total width makes the Bitmap constructor
        /// throw ArgumentException.
        /// </summary>
        public Bitmap CallPadRight(Bitmap image, int numberOfPixels, Color colorToPadd)
        {
            Bitmap bmp = new Bitmap(image.Width + numberOfPixels, image.Height);
            Graphics g = Graphics.FromImage(bmp);

            g.FillRectangle(new SolidBrush(colorToPadd), new System.Drawing.Rectangle(new System.Drawing.Point(image.Width, 0), new Size(numberOfPixels, bmp.Height)));

            // Passing width and height keeps the copy at exactly the source's pixel size, flush
            // left so the strip stays visible to its right.
            g.DrawImage(image, 0, 0, image.Width, image.Height);
            g.Dispose();

            return bmp;
        }

        /// <summary>
        /// Widens the image on the left: the strip fills columns 0 to numberOfPixels - 1 and the
        /// source is drawn from x = numberOfPixels, so a 100 by 50 image with 10 pixels gives 110
        /// by 50 with the image on columns 10 to 109.
        /// </summary>
        public Bitmap CallPadLeft(Bitmap image, int numberOfPixels, Color colorToPadd)
        {
            Bitmap bmp = new Bitmap(image.Width + numberOfPixels, image.Height);
            Graphics g = Graphics.FromImage(bmp);

            g.FillRectangle(new SolidBrush(colorToPadd), new System.Drawing.Rectangle(new Point(0, 0), new Size(numberOfPixels, bmp.Height)));

            g.DrawImage(image, numberOfPixels, 0);
            g.Dispose();

            return bmp;
        }

        /// <summary>
        /// Adds numberOfPixels on every side, so a 100 by 50 image with 5 pixels becomes 110 by 60.
        /// Four strips are painted first, then the source is drawn into the middle area they leave
        /// uncovered.
        /// </summary>
        public Bitmap CallPadAllSides(Bitmap image, int numberOfPixels, Color colorToPadd)
        {
            Bitmap bmp = new Bitmap(image.Width + (2 * numberOfPixels), image.Height + (2 * numberOfPixels));
            Graphics g = Graphics.FromImage(bmp);

            // Left strip: columns 0 to 4 in the example, full height.
            g.FillRectangle(new SolidBrush(colorToPadd), new System.Drawing.Rectangle(new Point(0, 0), new Size(numberOfPixels, bmp.Height)));
            // Right strip starts at image.Width + numberOfPixels, column 105 in the example, and
            // runs to the right edge.
            g.FillRectangle(new SolidBrush(colorToPadd), new System.Drawing.Rectangle(new Point(image.Width + numberOfPixels, 0), new Size(numberOfPixels, bmp.Height)));
            // Bottom strip starts at row image.Height + numberOfPixels, row 55 in the example, and
            // spans the full width.
            g.FillRectangle(new SolidBrush(colorToPadd), new System.Drawing.Rectangle(new Point(0, image.Height + numberOfPixels), new Size(bmp.Width, numberOfPixels)));
            // Top strip: rows 0 to numberOfPixels - 1 across the full width.
            g.FillRectangle(new SolidBrush(colorToPadd), new System.Drawing.Rectangle(new Point(0, 0), new Size(bmp.Width, numberOfPixels)));

            // Drawn at (numberOfPixels, numberOfPixels) so the image lands exactly inside the four
            // strips.
            g.DrawImage(image, numberOfPixels, numberOfPixels);
            g.Dispose();

            return bmp;
        }

        /// <summary>
        /// Heightens the image at the bottom: rows from image.Height onwards take the colour and
        /// the source stays at the top-left, so 100 by 50 plus 10 gives 100 by 60 with the strip on
        /// rows 50 to 59.
        /// </summary>
        public Bitmap CallPadBottom(Bitmap image, int numberOfPixels, Color colorToPadd)
        {
            Bitmap bmp = new Bitmap(image.Width, image.Height + numberOfPixels);
            Graphics g = Graphics.FromImage(bmp);

            g.FillRectangle(new SolidBrush(colorToPadd), new System.Drawing.Rectangle(new System.Drawing.Point(0, image.Height), new Size(bmp.Width, numberOfPixels)));

            g.DrawImage(image, 0, 0, image.Width, image.Height);
            g.Dispose();

            return bmp;
        }

        /// <summary>
        /// Heightens the image at the top: the strip covers rows 0 to numberOfPixels - 1 and the
        /// source is drawn shifted down by that amount.
        /// </summary>
        public Bitmap CallPadTop(Bitmap image, int numberOfPixels, Color colorToPadd)
        {
            Bitmap bmp = new Bitmap(image.Width, image.Height + numberOfPixels);
            Graphics g = Graphics.FromImage(bmp);

            g.FillRectangle(new SolidBrush(colorToPadd), new System.Drawing.Rectangle(new System.Drawing.Point(0, 0), new Size(bmp.Width, numberOfPixels)));

            g.DrawImage(image, 0, numberOfPixels);
            g.Dispose();

            return bmp;
        }

        /// <summary>
        /// Pads on the right like CallPadRight, but fills the whole canvas with the colour first,
        /// so the colour also shows through any transparent or translucent source pixels. The fill
        /// has to come before the draw, or it would cover the image.
        /// </summary>
        public Bitmap CallPadRighthAndFillWithColorBackgroundForOutputImage(Bitmap image, int numberOfPixels, Color colorToPadd)
        {
            Bitmap bmp = new Bitmap(image.Width + numberOfPixels, image.Height);
            Graphics g = Graphics.FromImage(bmp);

            g.FillRectangle(new SolidBrush(colorToPadd), new System.Drawing.Rectangle(new Point(0, 0), new Size(bmp.Width, bmp.Height)));

            g.DrawImage(image, 0, 0);
            g.Dispose();

            return bmp;
        }

        /// <summary>
        /// Left-padding counterpart: the whole canvas is filled, then the source is drawn at x =
        /// numberOfPixels.
        /// </summary>
        public Bitmap CallPadLeftAndFillWithColorBackgroundForOutputImage(Bitmap image, int numberOfPixels, Color colorToPadd)
        {
            Bitmap bmp = new Bitmap(image.Width + numberOfPixels, image.Height);
            Graphics g = Graphics.FromImage(bmp);

            g.FillRectangle(new SolidBrush(colorToPadd), new System.Drawing.Rectangle(new Point(0, 0), new Size(bmp.Width, bmp.Height)));

            g.DrawImage(image, numberOfPixels, 0);
            g.Dispose();

            return bmp;
        }

        /// <summary>
        /// Bottom-padding counterpart: the whole canvas is filled, then the source is drawn at the
        /// top-left, leaving the colour visible on the bottom numberOfPixels rows.
        /// </summary>
        public Bitmap CallPadBottomAndFillWithColorBackgroundForOutputImage(Bitmap image, int numberOfPixels, Color colorToPadd)
        {
            Bitmap bmp = new Bitmap(image.Width, image.Height + numberOfPixels);
            Graphics g = Graphics.FromImage(bmp);

            g.FillRectangle(new SolidBrush(colorToPadd), new System.Drawing.Rectangle(new System.Drawing.Point(0, 0), new Size(bmp.Width, bmp.Height)));

            g.DrawImage(image, 0, 0);
            g.Dispose();

            return bmp;
        }

        /// <summary>
        /// Top-padding counterpart: the whole canvas is filled, then the source is drawn
        /// numberOfPixels rows down.
        /// </summary>
        public Bitmap CallPadTopAndFillWithColorBackgroundForOutputImage(Bitmap image, int numberOfPixels, Color colorToPadd)
        {
            Bitmap bmp = new Bitmap(image.Width, image.Height + numberOfPixels);
            Graphics g = Graphics.FromImage(bmp);

            g.FillRectangle(new SolidBrush(colorToPadd), new System.Drawing.Rectangle(new Point(0, 0), new Size(bmp.Width, bmp.Height)));

            g.DrawImage(image, 0, numberOfPixels);
            g.Dispose();

            return bmp;
        }

        /// <summary>
        /// Draws a checkerboard of rows by columns cells, each columnWidth wide and rowHeight tall,
        /// on a new canvas. FilterImage's defaults, 8 by 8 cells of 100 pixels, give an 800 by 800
        /// bitmap.
        /// </summary>
        public Bitmap CallChessBoard(Bitmap image, int rows, int columns, int rowHeight, int columnWidth, Color firstColor, Color secondColor)
        {
            // Canvas size is the cell count times the cell size on each axis; a zero in any of
            // them makes the Bitmap constructor throw ArgumentException.
            Bitmap bmp = new Bitmap(columns * columnWidth, rows * rowHeight);
            Graphics g = Graphics.FromImage(bmp);
            bool switchColor = false;

            for (int i = 1; i <= rows; i++)
            {
                // Resets the starting colour from the row's parity on every row. Toggling alone
                // would carry over from the previous row, and with an even column count every row
                // would then start with the same colour, giving stripes instead of a checkerboard.
                switchColor = (i % 2 == 1);
                for (int j = 1; j <= columns; j++)
                {
                    if (switchColor == true)
                    {
                        // Rows and columns count from 1, so cell (i, j) has its top-left corner at
                        // ((j - 1) * columnWidth, (i - 1) * rowHeight). With 2 rows and 3 columns
                        // the colours come out first, second, first on row 1 and second, first,
                        // second on row 2.
                        g.FillRectangle(new SolidBrush(firstColor), new System.Drawing.Rectangle(new Point((j - 1) * columnWidth, (i - 1) * rowHeight), new Size(columnWidth, rowHeight)));
                    }
                    else
                    {
                        g.FillRectangle(new SolidBrush(secondColor), new System.Drawing.Rectangle(new Point((j - 1) * columnWidth, (i - 1) * rowHeight), new Size(columnWidth, rowHeight)));
                    }

                    // Alternates the colour along the row.
                    switchColor = !switchColor;
                }
            }

            g.Dispose();
            return bmp;
        }

        /// <summary>
        /// The two Mirror flags choose which axes AForge flips; this wrapper sets only the second
        /// one.
        /// </summary>
        public Bitmap CallMirrorHorizontalFilter(Bitmap image)
        {
            AForge.Imaging.Filters.Mirror mirrorFilter = new AForge.Imaging.Filters.Mirror(false, true);
            return mirrorFilter.Apply(image);
        }

        /// <summary>
        /// Sets only the first Mirror flag, flipping the axis that CallMirrorHorizontalFilter
        /// leaves alone.
        /// </summary>
        public Bitmap CallMirrorVerticalFilter(Bitmap image)
        {
            AForge.Imaging.Filters.Mirror mirrorFilter = new AForge.Imaging.Filters.Mirror(true, false);
            return mirrorFilter.Apply(image);
        }

        /// <summary>
        /// Sets both flags, which flips both axes and equals a 180-degree rotation.
        /// </summary>
        public Bitmap CallMirrorHorizontalVerticalFilter(Bitmap image)
        {
            AForge.Imaging.Filters.Mirror mirrorFilter = new AForge.Imaging.Filters.Mirror(true, true);
            return mirrorFilter.Apply(image);
        }

        /// <summary>
        /// Sharpens with AForge's fixed 3 by 3 sharpening kernel.
        /// </summary>
        public Bitmap CallSharpenFilter(Bitmap image)
        {
            AForge.Imaging.Filters.Sharpen sharpenFilter = new AForge.Imaging.Filters.Sharpen();
            image = sharpenFilter.Apply(image);
            return image;
        }

        /// <summary>
        /// Converts to grayscale with the BT.709 weights 0.2125, 0.7154 and 0.0721, which sum to 1
        /// so white stays white. A pixel with R 200, G 100, B 50 gives 42.5 + 71.54 + 3.6, about
        /// 117.
        /// </summary>
        public Bitmap CallGrayscaleFilter(Bitmap image)
        {
            AForge.Imaging.Filters.Grayscale grayscaleFilter = new AForge.Imaging.Filters.Grayscale(0.2125, 0.7154, 0.0721);
            image = grayscaleFilter.Apply(image);
            return image;
        }

        /// <summary>
        /// Grayscale with caller-supplied weights: gray = cr * R + cg * G + cb * B for each pixel,
        /// so weights that do not sum to 1 change the overall brightness.
        /// </summary>
        public Bitmap CallGrayscaleFilter(Bitmap image, double cr, double cg, double cb)
        {
            AForge.Imaging.Filters.Grayscale grayscaleFilter = new AForge.Imaging.Filters.Grayscale(cr, cg, cb);
            image = grayscaleFilter.Apply(image);
            return image;
        }

        /// <summary>
        /// Grayscale with the RMY weights 0.5, 0.419 and 0.081, which also sum to 1 but give red
        /// far more weight than the BT.709 set.
        /// </summary>
        public Bitmap CallGrayscaleRMYFilter(Bitmap image)
        {
            AForge.Imaging.Filters.Grayscale grayscaleFilter = new AForge.Imaging.Filters.Grayscale(0.5000, 0.4190, 0.0810);
            image = grayscaleFilter.Apply(image);
            return image;
        }

        /// <summary>
        /// Grayscale with the 0.299, 0.587, 0.114 luma weights, the same ones MakeImageGrayscale
        /// puts in its colour matrix.
        /// </summary>
        public Bitmap CallGrayscaleYFilter(Bitmap image)
        {
            AForge.Imaging.Filters.Grayscale grayscaleFilter = new AForge.Imaging.Filters.Grayscale(0.299, 0.587, 0.114);
            image = grayscaleFilter.Apply(image);
            return image;
        }

        /// <summary>
        /// Moves each pixel to a random position within radius pixels of itself, so two runs on the
        /// same image give different results; radius 1 is the mildest.
        /// </summary>
        public Bitmap CallJitterFilter(Bitmap image, int radius)
        {
            AForge.Imaging.Filters.Jitter jitterFilter = new AForge.Imaging.Filters.Jitter(radius);
            image = jitterFilter.Apply(image);
            return image;
        }

        /// <summary>
        /// Distorts with AForge water waves: the counts set how many waves cross the image on each
        /// axis and the amplitudes how far, in pixels, pixels are displaced.
        /// </summary>
        public Bitmap CallWaterWavesFilter(Bitmap image, int wavesHorizontal, int wavesVertical, int waveAmplHorizontal, int waveAmplVertical)
        {
            AForge.Imaging.Filters.WaterWave waterwaveFilter = new AForge.Imaging.Filters.WaterWave();
            waterwaveFilter.HorizontalWavesCount = wavesHorizontal;
            waterwaveFilter.HorizontalWavesAmplitude = waveAmplHorizontal;
            waterwaveFilter.VerticalWavesCount = wavesVertical;
            waterwaveFilter.VerticalWavesAmplitude = waveAmplVertical;
            image = waterwaveFilter.Apply(image);
            return image;
        }

        /// <summary>
        /// Reduces the image to grayscale with the given weights, then runs the Sobel detector on
        /// that result. With scaleIntensity true the strongest edge found is stretched to 255, so
        /// faint edge maps stay visible.
        /// </summary>
        public Bitmap CallSobelEdgeDetectorFilter(Bitmap image, double cr, double cg, double cb, bool scaleIntensity)
        {
            AForge.Imaging.Filters.Grayscale grayscaleFilter = new AForge.Imaging.Filters.Grayscale(cr, cg, cb);
            image = grayscaleFilter.Apply(image);
            AForge.Imaging.Filters.SobelEdgeDetector sobelFilter = new AForge.Imaging.Filters.SobelEdgeDetector();
            sobelFilter.ScaleIntensity = scaleIntensity;
            image = sobelFilter.Apply(image);
            return image;
        }

        /// <summary>
        /// Grayscale first, then a convolution with the caller's kernel; the weights decide which
        /// colours give strong responses. FilterImage passes 3 by 3 emboss and edge kernels.
        /// </summary>
        public Bitmap CallConvolutionFilter(Bitmap image, double cr, double cg, double cb, int[,] kernel)
        {
            AForge.Imaging.Filters.Grayscale grayscaleFilter = new AForge.Imaging.Filters.Grayscale(cr, cg, cb);
            image = grayscaleFilter.Apply(image);
            AForge.Imaging.Filters.Convolution convolutionFilter = new AForge.Imaging.Filters.Convolution(kernel);
            image = convolutionFilter.Apply(image);
            return image;
        }

        /// <summary>
        /// Grayscale first, then binarisation: pixels whose gray value is at or above
        /// thresholdValue turn white and the rest black. With 128, gray 128 turns white and 127
        /// black.
        /// </summary>
        public Bitmap CallThresholdFilter(Bitmap image, double cr, double cg, double cb, byte thresholdValue)
        {
            AForge.Imaging.Filters.Grayscale grayscaleFilter = new AForge.Imaging.Filters.Grayscale(cr, cg, cb);
            image = grayscaleFilter.Apply(image);
            AForge.Imaging.Filters.Threshold threshFilter = new AForge.Imaging.Filters.Threshold(thresholdValue);
            image = threshFilter.Apply(image);
            return image;
        }

        /// <summary>
        /// Grayscale first, then each pixel is compared with the mean of its own neighbourhood
        /// rather than one global value. With a limit of 0.15 and a neighbourhood mean of 100,
        /// pixels below 85 turn black and the rest white.
        /// </summary>
        public Bitmap CallBradleyLocalThresholding(Bitmap image, double cr, double cg, double cb, float pixelBrightnessDifferenceLimit)
        {
            AForge.Imaging.Filters.Grayscale grayscaleFilter = new AForge.Imaging.Filters.Grayscale(cr, cg, cb);
            image = grayscaleFilter.Apply(image);
            AForge.Imaging.Filters.BradleyLocalThresholding bradFilter = new AForge.Imaging.Filters.BradleyLocalThresholding();
            bradFilter.PixelBrightnessDifferenceLimit = pixelBrightnessDifferenceLimit;
            image = bradFilter.Apply(image);

            return image;
        }

        /// <summary>
        /// Grayscale first, then Canny edge detection with hysteresis: gradients above
        /// highThreshold are kept as edges, those below lowThreshold are dropped, and those in
        /// between survive only when connected to a strong edge.
        /// </summary>
        public Bitmap CallCannyEdgeDetector(Bitmap image, double cr, double cg, double cb, byte lowThreshold, byte highThreshold)

        {
            AForge.Imaging.Filters.Grayscale grayscaleFilter = new AForge.Imaging.Filters.Grayscale(cr, cg, cb);
            image = grayscaleFilter.Apply(image);
            AForge.Imaging.Filters.CannyEdgeDetector cannyFilter = new AForge.Imaging.Filters.CannyEdgeDetector();
            cannyFilter.LowThreshold = lowThreshold;
            cannyFilter.HighThreshold = highThreshold;

            image = cannyFilter.Apply(image);

            return image;

        }

        /// <summary>
        /// Grayscale first, then marks edges by the largest difference between opposite neighbours
        /// around each pixel.
        /// </summary>
        public Bitmap CallDifferenceEdgeDetector(Bitmap image, double cr, double cg, double cb)
        {
            AForge.Imaging.Filters.Grayscale grayscaleFilter = new AForge.Imaging.Filters.Grayscale(cr, cg, cb);
            image = grayscaleFilter.Apply(image);
            AForge.Imaging.Filters.DifferenceEdgeDetector differenceFilter = new AForge.Imaging.Filters.DifferenceEdgeDetector();
            image = differenceFilter.Apply(image);
            return image;
        }

        /// <summary>
        /// Grayscale first, then marks edges by the largest difference between each pixel and its
        /// eight neighbours.
        /// </summary>
        public Bitmap CallHomogenityEdgeDetector(Bitmap image, double cr, double cg, double cb)
        {
            AForge.Imaging.Filters.Grayscale grayscaleFilter = new AForge.Imaging.Filters.Grayscale(cr, cg, cb);
            image = grayscaleFilter.Apply(image);
            AForge.Imaging.Filters.HomogenityEdgeDetector homoFilter = new AForge.Imaging.Filters.HomogenityEdgeDetector();
            image = homoFilter.Apply(image);
            return image;
        }

        /// <summary>
        /// Grayscale first, then AForge adaptive smoothing, which smooths flat areas while keeping
        /// edges.
        /// </summary>
        public Bitmap CallAdaptiveSmoothing(Bitmap image, double cr, double cg, double cb)
        {
            AForge.Imaging.Filters.Grayscale grayscaleFilter = new AForge.Imaging.Filters.Grayscale(cr, cg, cb);
            image = grayscaleFilter.Apply(image);
            AForge.Imaging.Filters.AdaptiveSmoothing adaptiveFilter = new AForge.Imaging.Filters.AdaptiveSmoothing();
            image = adaptiveFilter.Apply(image);
            return image;
        }

        /// <summary>
        /// Tiles the image columns by rows on a new canvas: a 50 by 40 image with 3 columns and 2
        /// rows gives 150 by 80 with six copies, the one for column i and row j at ((i - 1) * 50,
        /// (j - 1) * 40). Zero columns or rows makes the Bitmap constructor throw
        /// ArgumentException.
        /// </summary>
        public Bitmap DuplicateOnRowsAndColumns(Bitmap image, int columns, int rows)
        {

            Bitmap bmp = new Bitmap(image.Width * columns, image.Height * rows);
            Graphics g = Graphics.FromImage(bmp);

            for (int i = 1; i <= columns; i++)
            {
                for (int j = 1; j <= rows; j++)
                {
                    g.DrawImage(image, image.Width * (i - 1), image.Height * (j - 1));
                }
            }

            g.Dispose();
            return bmp;
        }

        /// <summary>
        /// Replaces pixels by comparing their channels with inclusive ranges and returns a modified
        /// copy. fillOutsideInside chooses whether pixels outside or inside the ranges are
        /// replaced; channelsTakenTogetherOrSeparately chooses whether the whole pixel is tested
        /// against the red, green and blue ranges at once, or each enabled channel, alpha included,
        /// is tested and replaced on its own.
        /// </summary>
        public unsafe Bitmap CallColorFiltering(Bitmap bmp, AForge.IntRange redRange, AForge.IntRange greenRange, AForge.IntRange blueRange, AForge.IntRange alphaRange, Color fillColor, bool fillOutsideInside, bool channelsTakenTogetherOrSeparately, bool whenSeparatelyProcessRed, bool whenSeparatelyProcessGreen, bool whenSeparatelyProcessBlue, bool whenSeparatelyProcessAlpha)
        {
            // Works on a copy so the caller's bitmap is unchanged. The copy constructor gives a
            // 32bpp ARGB bitmap, so each pixel has four bytes and index 3 is alpha.
            bmp = new Bitmap(bmp);

            BitmapData bmpData = bmp.LockBits(
                new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height),
                System.Drawing.Imaging.ImageLockMode.ReadWrite, bmp.PixelFormat);

            // number of bytes in pixel (3 or 4)
            int pixelSize = BytesPerPixel(bmp.PixelFormat);
            // Bytes of padding at the end of each row, since GDI+ rounds Stride up to a multiple
            // of 4. A 5-pixel-wide 24bpp row holds 15 bytes and has a stride of 16, so 1 byte is
            // skipped per row; at 4 bytes per pixel the padding is 0.
            int offset = bmpData.Stride - bmpData.Width * pixelSize;
            // The pointer moves pixelSize bytes per pixel and offset bytes at each row end; it is
            // valid only while the lock lasts, up to UnlockBits below.
            byte* scan0 = (byte*)bmpData.Scan0.ToPointer();

            // process the filter


            for (int i = 0; i < bmpData.Height; i++)
            {
                for (int j = 0; j < bmpData.Width; j++)
                {

                    // Outside mode: a pixel is replaced when it falls outside the ranges.
                    if (fillOutsideInside == true)
                    {
                        if (channelsTakenTogetherOrSeparately == true) //taken together
                        {
                            // Together: one channel out of range is enough. With all ranges at 100
                            // to 200, a pixel R 150, G 50, B 150 is replaced because green is
                            // outside. The alpha range is not tested in this mode, yet all four
                            // bytes, alpha included, take the fill colour.
                            if ((scan0[0] < blueRange.Min || scan0[0] > blueRange.Max) // blue
                                || (scan0[1] < greenRange.Min || scan0[1] > greenRange.Max) //green
                                || (scan0[2] < redRange.Min || scan0[2] > redRange.Max)) //red
                            {
                                scan0[0] = fillColor.B;
                                scan0[1] = fillColor.G;
                                scan0[2] = fillColor.R;
                                scan0[3] = fillColor.A;
                            }
                        }
                        else //taken separately
                        {
                            // Separately: each enabled channel is tested against its own range and
                            // only that byte is replaced, so a pixel can end up mixing original
                            // and fill channels.
                            if (whenSeparatelyProcessBlue == true)
                            {
                                if (scan0[0] < blueRange.Min || scan0[0] > blueRange.Max)
                                {
                                    scan0[0] = fillColor.B;
                                }
                            }
                            
                            if (whenSeparatelyProcessGreen == true)
                            {
                                if (scan0[1] < greenRange.Min || scan0[1] > greenRange.Max)
                                {
                                    scan0[1] = fillColor.G;
                                }
                            }

                            if (whenSeparatelyProcessRed == true)
                            {
                                if (scan0[2] < redRange.Min || scan0[2] > redRange.Max)
                                {
                                    scan0[2] = fillColor.R;
                                }
                            }

                            if (whenSeparatelyProcessAlpha == true)
                            {
                                if (scan0[3] < alphaRange.Min || scan0[3] > alphaRange.Max)
                                {
                                    scan0[3] = fillColor.A;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Inside mode, the reverse test.
                        if (channelsTakenTogetherOrSeparately)//Taken Together
                        {
                            // Together: all three channels must lie in range. The pixel R 150, G
                            // 50, B 150 from the example above is kept here, while R 150, G 150, B
                            // 150 is replaced. With FilterImage's defaults this turns mid-tone
                            // pixels into transparent white.
                            if ((scan0[0] >= blueRange.Min && scan0[0] <= blueRange.Max)// blue
                                && (scan0[1] >= greenRange.Min && scan0[1] <= greenRange.Max) //green
                                && (scan0[2] >= redRange.Min && scan0[2] <= redRange.Max)) //red
                            {
                                scan0[0] = fillColor.B;
                                scan0[1] = fillColor.G;
                                scan0[2] = fillColor.R;
                                scan0[3] = fillColor.A;
                            }
                        }
                        else //separatelly
                        {
                            // Separately: each enabled channel that lies inside its range takes
                            // the fill colour's matching byte.
                            if (whenSeparatelyProcessBlue == true)
                            {
                                if (scan0[0] >= blueRange.Min && scan0[0] <= blueRange.Max)
                                {
                                    scan0[0] = fillColor.B;
                                }
                            }
                            
                            if (whenSeparatelyProcessGreen == true)
                            {
                                 if (scan0[1] >= greenRange.Min && scan0[1] <= greenRange.Max)
                                {
                                    scan0[1] = fillColor.G;
                                }
                            }
                            
                            if (whenSeparatelyProcessRed == true)
                            {
                                if (scan0[2] >= redRange.Min && scan0[2] <= redRange.Max)
                                {
                                    scan0[2] = fillColor.R;
                                }
                            }
                            
                            if (whenSeparatelyProcessAlpha == true)
                            {
                                if (scan0[3] >= alphaRange.Min && scan0[3] <= alphaRange.Max)
                                {
                                    scan0[3] = fillColor.A;
                                }
                            }
                        }
                    }                

                    // Next pixel in the row.
                    scan0 += pixelSize;
                }
                // Skips the row padding to reach the first pixel of the next row.
                scan0 += offset;
            }

            // Releases the lock so GDI+ can use the bitmap again with the edited bytes.
            bmp.UnlockBits(bmpData);
            return bmp;
        }  

        //WORK WITH 24BPP & 32 BPP
        public unsafe Bitmap CallReplaceChannelsWithSpecifiedRGBChannels(AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS specifiedChannels, Bitmap bmp, object param)
        {
            // Rebuilds each pixel's red, green and blue from its own original channels as named by
            // a three-letter value: the first letter picks the source for red, the second for
            // green, the third for blue. RGB leaves the pixel as it was, BGR swaps red and blue,
            // GGG copies green into all three. Works on a 32bpp ARGB copy, so alpha and the
            // caller's bitmap stay unchanged.
            bmp = new System.Drawing.Bitmap(bmp);
            BitmapData bmpData = bmp.LockBits(
                new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height),
                System.Drawing.Imaging.ImageLockMode.ReadWrite, bmp.PixelFormat);
          
            int r, g, b;

            int pixelSize = BytesPerPixel(bmp.PixelFormat);
            int offset = bmpData.Stride - bmpData.Width * pixelSize;

            // Snapshot of the original colours, taken before any byte is written. The second pass
            // writes in place, so without it a value like GRR would read red after it had already
            // been replaced by green, and the pixel would come out green in all three channels.
            Color[,] colors = new Color[bmpData.Height + 1, bmpData.Width + 1];

            byte* scan0 = (byte*)bmpData.Scan0.ToPointer();

            // First pass only reads, copying every pixel's colour into the snapshot.
            for (int i = 0; i < bmpData.Height; i++)
            {
                for (int j = 0; j < bmpData.Width; j++)
                {
                    b = scan0[0];
                    g = scan0[1];
                    r = scan0[2];

                    // Color.FromArgb(r, g, b) gives an opaque colour; only its R, G and B are read
                    // back later.
                    colors[i, j] = Color.FromArgb(r, g, b);

                    scan0 += pixelSize;
                }
                scan0 += offset;
            }

            // Rewinds to the first pixel for the writing pass.
            scan0 = (byte*)bmpData.Scan0.ToPointer();

            for (int i = 0; i < bmpData.Height; i++)
            {
                // This loop advances the pointer in its header, so the body has no pixel step of
                // its own.
                for (int j = 0; j < bmpData.Width; j++, scan0 += pixelSize)
                {
                    // First letter R: the red byte, at index 2, takes the original red.
                    if (specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RRR
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RRG
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RRB
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RGR
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RGG
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RGB
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RBR
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RBG
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RBB)
                    {
                        scan0[2] = colors[i, j].R;
                    }
                    else if (specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GRR
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GRG
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GRB
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GGR
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GGG
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GGB
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GBR
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GBG
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GBB)
                    {
                        // First letter G: the red byte takes the original green.
                        scan0[2] = colors[i, j].G;
                    }
                    else if (specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BRR
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BRG
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BRB
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BGR
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BGG
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BGB
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BBR
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BBG
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BBB)

                    {
                        // First letter B: the red byte takes the original blue.
                        scan0[2] = colors[i, j].B;
                    }

                    // Second letter sets the green byte, index 1; this group lists every value
                    // whose middle letter is R.
                    if (specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RRR
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RRG
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RRB
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GRR
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GRG
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GRB
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BRR
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BRG
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BRB)
                    {
                        scan0[1] = colors[i, j].R;  
                    }
                    else if (specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RGR
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RGG
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RGB
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GGR
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GGG
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GGB
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BGR
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BGG
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BGB)
                    {
                        scan0[1] = colors[i, j].G;
                    }
                    else if (specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RBR
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RBG
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RBB
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GBR
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GBG
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GBB
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BBR
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BBG
                        || specifiedChannels == AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BBB)
                    {
                        scan0[1] = colors[i, j].B;
                    }                  

                    // Third letter sets the blue byte, index 0; each of the three switches covers
                    // the nine values ending in one letter, so exactly one of them writes for each
                    // of the 27 listed values.
                    switch (specifiedChannels)
                    {
                        case AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RRR:
                        case AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RGR:
                        case AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RBR:
                        case AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GRR:
                        case AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GGR:
                        case AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GBR:
                        case AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BRR:
                        case AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BGR:
                        case AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BBR:
                            scan0[0] = colors[i, j].R;
                            break;
                    }

                    switch (specifiedChannels)
                    {
                        case AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RRG:
                        case AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RGG:
                        case AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RBG:
                        case AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GRG:
                        case AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GGG:
                        case AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GBG:
                        case AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BRG:
                        case AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BGG:
                        case AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BBG:
                            scan0[0] = colors[i, j].G;
                            break;
                    }

                    switch (specifiedChannels)
                    {
                        case AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RRB:
                        case AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RGB:
                        case AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.RBB:
                        case AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GRB:
                        case AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GGB:
                        case AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.GBB:
                        case AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BRB:
                        case AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BGB:
                        case AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS.BBB:
                            scan0[0] = colors[i, j].B;
                            break;
                    }
                    

                }
                // Skips the row padding; the pixel step already happened in the loop header.
                scan0 += offset;
            }

            colors = null;
            bmp.UnlockBits(bmpData);
            return bmp;
        }

        //WORK WITH 24BPP & 32 BPP
        public unsafe Bitmap CallSetChannelValueWithSpecifiedEnumValue(AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE filter, Bitmap bmp, object param)
        {
            // Sets one channel of every pixel to a fixed level chosen by the enum value, or zeroes
            // channels for the ONLY values, on a 32bpp ARGB copy. Each of the four chains below
            // reacts only to its own group of values, so one filter value changes at most one
            // group. GREEN_ONLY, for example, turns R 10, G 20, B 30 into R 0, G 20, B 0.
            bmp = new System.Drawing.Bitmap(bmp);
            BitmapData bmpData = bmp.LockBits(
                new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height),
                System.Drawing.Imaging.ImageLockMode.ReadWrite, bmp.PixelFormat);

            int pixelSize = BytesPerPixel(bmp.PixelFormat);
            int offset = bmpData.Stride - bmpData.Width * pixelSize;
            byte* scan0 = (byte*)bmpData.Scan0.ToPointer();

            for (int i = 0; i < bmpData.Height; i++)
            {
                for (int j = 0; j < bmpData.Width; j++)
                {
                    // Blue levels: BLUEn writes n into the blue byte at index 0.
                    if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.BLUE0)
                    {
                        scan0[0] = 0;
                    }
                    else if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.BLUE25)
                    {
                        scan0[0] = 25;
                    }
                    else if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.BLUE50)
                    {
                        scan0[0] = 50;
                    }
                    else if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.BLUE75)
                    {
                        scan0[0] = 75;
                    }
                    else if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.BLUE75)
                    {
                        scan0[0] = 75;
                    }
                    else if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.BLUE100)
                    {
                        scan0[0] = 100;
                    }
                    else if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.BLUE125)
                    {
                        scan0[0] = 125;
                    }
                    else if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.BLUE150)
                    {
                        scan0[0] = 150;
                    }
                    else if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.BLUE175)
                    {
                        scan0[0] = 175;
                    }
                    else if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.BLUE200)
                    {
                        scan0[0] = 200;
                    }
                    else if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.BLUE225)
                    {
                        scan0[0] = 225;
                    }
                    else if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.BLUE255)
                    {
                        scan0[0] = 255;
                    }

                    // Green levels, written into index 1.
                    if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.GREEN0)
                    {
                        scan0[1] = 0;
                    }
                    else if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.GREEN25)
                    {
                        scan0[1] = 25;
                    }
                    else if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.GREEN50)
                    {
                        scan0[1] = 50;
                    }
                    else if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.GREEN75)
                    {
                        scan0[1] = 75;
                    }
                    else if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.GREEN75)
                    {
                        scan0[1] = 75;
                    }
                    else if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.GREEN100)
                    {
                        scan0[1] = 100;
                    }
                    else if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.GREEN125)
                    {
                        scan0[1] = 125;
                    }
                    else if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.GREEN150)
                    {
                        scan0[1] = 150;
                    }
                    else if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.GREEN175)
                    {
                        scan0[1] = 175;
                    }
                    else if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.GREEN200)
                    {
                        scan0[1] = 200;
                    }
                    else if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.GREEN225)
                    {
                       scan0[1] = 225;
                    }
                    else if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.GREEN255)
                    {
                            scan0[1] = 255;
                    }

                    // Red levels, written into index 2.
                    if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.RED0)
                    {
                        scan0[2] = 0;
                    }
                    else if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.RED25)
                    {
                        scan0[2] = 25;
                    }
                    else if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.RED50)
                    {
                        scan0[2] = 50;
                    }
                    else if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.RED75)
                    {
                        scan0[2] = 75;
                    }
                    else if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.RED75)
                    {
                        scan0[2] = 75;
                    }
                    else if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.RED100)
                    {
                        scan0[2] = 100;
                    }
                    else if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.RED125)
                    {
                        scan0[2] = 125;
                    }
                    else if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.RED150)
                    {
                        scan0[2] = 150;
                    }
                    else if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.RED175)
                    {
                        scan0[2] = 175;
                    }
                    else if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.RED200)
                    {
                        scan0[2] = 200;
                    }
                    else if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.RED225)
                    {
                        scan0[2] = 225;
                    }
                    else if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.RED255)
                    {
                        scan0[2] = 255;
                    }


                    // ONLY values keep the named channels and zero the others; RED_AND_GREEN_ONLY,
                    // for example, zeroes just blue.
                    if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.RED_ONLY)
                    {
                        scan0[0] = 0;
                        scan0[1] = 0;
                    }
                    else if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.GREEN_ONLY)
                    {
                        scan0[0] = 0;
                        scan0[2] = 0;
                    }
                    else if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.BLUE_ONLY)
                    {
                        scan0[1] = 0;
                        scan0[2] = 0;
                    }
                    else if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.RED_AND_GREEN_ONLY)
                    {
                        scan0[0] = 0;
                    }
                    else if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.RED_AND_BLUE_ONLY)
                    {
                        scan0[1] = 0;
                    }
                    else if (filter == AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE.GREEN_AND_BLUE_ONLY)
                    {
                        scan0[2] = 0;  
                    }
                    
                    scan0 += pixelSize;
                }
                scan0 += offset;
            }

            bmp.UnlockBits(bmpData);
            return bmp;
        }

        //WORK WITH 24BPP & 32 BPP
        public unsafe Bitmap CallSetSpecifiedChannelWithSpecifiedValue(AppFilterDefinitions.SET_SPECIFIED_CHANNEL_WITH_SPECIFIED_VALUE filter, Bitmap bmp, byte valueForChannel)
        {
            // Writes valueForChannel into the channels the enum value names, on every pixel of a
            // 32bpp ARGB copy. With FilterImage's default of 255, RED turns R 10, G 20, B 30 into
            // R 255, G 20, B 30.
            bmp = new System.Drawing.Bitmap(bmp);
            BitmapData bmpData = bmp.LockBits(
                new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height),
                System.Drawing.Imaging.ImageLockMode.ReadWrite, bmp.PixelFormat);

            int pixelSize = BytesPerPixel(bmp.PixelFormat);
            int offset = bmpData.Stride - bmpData.Width * pixelSize;
            byte* scan0 = (byte*)bmpData.Scan0.ToPointer();

            for (int i = 0; i < bmpData.Height; i++)
            {
                for (int j = 0; j < bmpData.Width; j++)
                {
                    if (filter == AppFilterDefinitions.SET_SPECIFIED_CHANNEL_WITH_SPECIFIED_VALUE.BLUE)
                    {
                        scan0[0] = valueForChannel;
                    }
                    else if (filter == AppFilterDefinitions.SET_SPECIFIED_CHANNEL_WITH_SPECIFIED_VALUE.GREEN)
                    {
                        scan0[1] = valueForChannel;
                    }
                    else if (filter == AppFilterDefinitions.SET_SPECIFIED_CHANNEL_WITH_SPECIFIED_VALUE.RED)
                    {
                        scan0[2] = valueForChannel;
                    }
                    else if (filter == AppFilterDefinitions.SET_SPECIFIED_CHANNEL_WITH_SPECIFIED_VALUE.GREEN_AND_BLUE)
                    {
                        // Index 0 is blue and index 1 is green, matching GREEN_AND_BLUE.
                        scan0[0] = valueForChannel;
                        scan0[1] = valueForChannel;
                    }
                    else if (filter == AppFilterDefinitions.SET_SPECIFIED_CHANNEL_WITH_SPECIFIED_VALUE.RED_AND_BLUE)
                    {
                        scan0[0] = valueForChannel;
                        scan0[2] = valueForChannel;
                    }
                    else if (filter == AppFilterDefinitions.SET_SPECIFIED_CHANNEL_WITH_SPECIFIED_VALUE.RED_AND_GREEN)
                    {
                        scan0[1] = valueForChannel;
                        scan0[2] = valueForChannel;
                    }
                    else if (filter == AppFilterDefinitions.SET_SPECIFIED_CHANNEL_WITH_SPECIFIED_VALUE.ALPHA)
                    {
                        // ALPHA writes the fourth byte, which exists because the working copy is
                        // 32bpp ARGB; a value of 0 makes every pixel fully transparent.
                        scan0[3] = valueForChannel;
                    }
                    else if (filter == AppFilterDefinitions.SET_SPECIFIED_CHANNEL_WITH_SPECIFIED_VALUE.RED_AND_GREEN_AND_BLUE)
                    {
                        scan0[0] = valueForChannel;
                        scan0[1] = valueForChannel;
                        scan0[2] = valueForChannel;
                    }

                    scan0 += pixelSize;
                }
                scan0 += offset;
            }

            bmp.UnlockBits(bmpData);
            return bmp;
        }

        //WORK WITH 24BPP & 32 BPP
        public unsafe Bitmap CallSwitchChannelWithSpecifiedChannel(AppFilterDefinitions.SWITCH_CHANNEL_WITH_SPECIFIED_CHANNEL filter, Bitmap bmp, object param)
        {
            // Swaps two colour channels in every pixel of a 32bpp ARGB copy. A swap is symmetric,
            // so GREEN_WITH_RED and RED_WITH_GREEN give the same result; RED_WITH_BLUE turns R 10,
            // G 20, B 30 into R 30, G 20, B 10. Values matching no branch leave the pixels
            // unchanged.
            bmp = new System.Drawing.Bitmap(bmp);
            BitmapData bmpData = bmp.LockBits(
                new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height),
                System.Drawing.Imaging.ImageLockMode.ReadWrite, bmp.PixelFormat);

            int pixelSize = BytesPerPixel(bmp.PixelFormat);
            int offset = bmpData.Stride - bmpData.Width * pixelSize;
            byte* scan0 = (byte*)bmpData.Scan0.ToPointer();

            for (int i = 0; i < bmpData.Height; i++)
            {
                for (int j = 0; j < bmpData.Width; j++)
                {
                    if (filter == AppFilterDefinitions.SWITCH_CHANNEL_WITH_SPECIFIED_CHANNEL.GREEN_WITH_RED || filter == AppFilterDefinitions.SWITCH_CHANNEL_WITH_SPECIFIED_CHANNEL.RED_WITH_GREEN)
                    {
                        // The temporary holds one byte so the second assignment does not read the
                        // value it has just overwritten.
                        byte toSwitch = scan0[1];
                        scan0[1] = scan0[2];
                        scan0[2] = toSwitch;
                    }
                    else if (filter == AppFilterDefinitions.SWITCH_CHANNEL_WITH_SPECIFIED_CHANNEL.RED_WITH_BLUE)
                    {
                        byte toSwitch = scan0[0];
                        scan0[0] = scan0[2];
                        scan0[2] = toSwitch;
                    }
                    else if (filter == AppFilterDefinitions.SWITCH_CHANNEL_WITH_SPECIFIED_CHANNEL.GREEN_WITH_BLUE)
                    {
                        byte toSwitch = scan0[0];
                        scan0[0] = scan0[1];
                        scan0[1] = toSwitch;
                    }

                    scan0 += pixelSize;
                }
                scan0 += offset;
            }

            bmp.UnlockBits(bmpData);
            return bmp;
        }

        /// <summary>
        /// Draws rotated copies of bitmap onto bitmap itself in one-degree steps from 0 to 360,
        /// each copy placed at (100, 100), and returns the last copy. The source is changed in
        /// place.
        /// </summary>
        public Bitmap RotateImage(Bitmap bitmap)
        {
            Bitmap bitmapNew = bitmap;
            using (var graphic = System.Drawing.Graphics.FromImage(bitmap))
            {
                for (int i = 0; i <= 360; i++)
                {
                    // Disposes the copy from the previous step; the check keeps the first pass
                    // from disposing the caller's bitmap, which bitmapNew starts out as.
                    if (bitmapNew != bitmap)
                    {
                        bitmapNew.Dispose();
                    }
                    bitmapNew = new Bitmap(bitmap.Width, bitmap.Height);
                    using (var bitmapGraphics = System.Drawing.Graphics.FromImage(bitmapNew))
                    {
                        // Translate to the centre, rotate, translate back: this turns the image
                        // about its centre instead of its top-left corner. For a 200 by 100 image
                        // the pivot is (100, 50).
                        bitmapGraphics.TranslateTransform(bitmap.Width / 2, bitmap.Height / 2);
                        bitmapGraphics.RotateTransform(i);
                        bitmapGraphics.TranslateTransform(-bitmap.Width / 2, -bitmap.Height / 2);
                        bitmapGraphics.DrawImage(bitmap, 0, 0);
                    }
                    graphic.DrawImage(bitmapNew, 100, 100);
                }
            }
            // Returns the 360-degree copy; the caller owns it and has to dispose it.
            return bitmapNew;
        }

        /// <summary>
        /// Converts a WPF image to a GDI+ Bitmap by encoding it as PNG into memory and decoding it
        /// back. The argument has to be a BitmapSource; other ImageSource kinds make the cast throw
        /// InvalidCastException.
        /// </summary>
        public Bitmap GetBitmapFromImageSource(System.Windows.Media.ImageSource imageSource)
        {
            System.Windows.Media.Imaging.BitmapSource bitmapSource = (System.Windows.Media.Imaging.BitmapSource)imageSource;

            using (MemoryStream outStream = new MemoryStream())
            {
                // PNG keeps the alpha channel, so transparency survives the trip.
                System.Windows.Media.Imaging.BitmapEncoder enc = new System.Windows.Media.Imaging.PngBitmapEncoder();
                enc.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(bitmapSource));
                enc.Save(outStream);

                Bitmap bitmap = new Bitmap(outStream);
                // A Bitmap read from a stream needs that stream for its whole lifetime; copying it
                // into a new Bitmap detaches the result, so the first bitmap can be disposed and
                // the using block can close the stream. The copy is 32bpp ARGB.
                Bitmap bitmap2 = new Bitmap(bitmap);
                bitmap.Dispose();
                return bitmap2;
            }
        }

        /// <summary>
        /// Converts a GDI+ Bitmap to a WPF BitmapImage through an in-memory PNG. The stream is left
        /// open because the BitmapImage reads from it as its StreamSource; once Save has run, bmp
        /// can be disposed without affecting the result.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage GetBitmapImageFromBitmap(Bitmap bmp)
        {
            MemoryStream memStream = new MemoryStream();
            bmp.Save(memStream, System.Drawing.Imaging.ImageFormat.Png);
            // Save leaves the position at the end of the data; without the reset the decoder would
            // find nothing to read.
            memStream.Position = 0;
            System.Windows.Media.Imaging.BitmapImage bmpImg = new System.Windows.Media.Imaging.BitmapImage();
            bmpImg.BeginInit();
            bmpImg.StreamSource = memStream;
            bmpImg.EndInit();
            return bmpImg;
        }
        
        /// <summary>
        /// Thresholds each colour channel on its own and changes bmp in place. A channel below its
        /// threshold takes fillColorMin's matching byte, otherwise fillColorMax's; with 128 for
        /// red, R 127 takes the min colour's red and R 128 the max colour's. Alpha is not touched.
        /// </summary>
        public unsafe Bitmap CallThresholdFilterWithColor(Bitmap bmp, byte thresholdR, byte thresholdG, byte thresholdB, Color fillColorMin, Color fillColorMax)
        {
            BitmapData bmpData = bmp.LockBits(
                new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height),
                System.Drawing.Imaging.ImageLockMode.ReadWrite, bmp.PixelFormat);

            byte* scan0 = (byte*)bmpData.Scan0.ToPointer();
            int pixelSize = BytesPerPixel(bmp.PixelFormat);
            int offset = bmpData.Stride - bmpData.Width * pixelSize;

            for (int i = 0; i < bmpData.Height; i++)
            {
                for (int j = 0; j < bmpData.Width; j++)
                {

                    if(scan0[0] < thresholdB)
                    {
                        scan0[0] = fillColorMin.B;
                    }
                    else
                    {
                        scan0[0] = fillColorMax.B;
                    }

                    if (scan0[1] < thresholdG)
                    {
                        scan0[1] = fillColorMin.G;
                    }
                    else
                    {
                        scan0[1] = fillColorMax.G;
                    }

                    if (scan0[2] < thresholdR)
                    {
                        scan0[2] = fillColorMin.R;
                    }
                    else
                    {
                        scan0[2] = fillColorMax.R;
                    }

                    scan0 += pixelSize;
                }
                scan0 += offset;
            }

            bmp.UnlockBits(bmpData);
            return bmp;
        }

        /// <summary>
        /// Copies each pixel's alpha into an array indexed [x, y], so its first dimension is the
        /// width. Only 32bpp ARGB images are read; for any other format the array comes back all
        /// zeros.
        /// </summary>
        public unsafe static int[,] GetAlphaPresenceAsArray(Bitmap bmp)
        {
            int[,] presence = new int[bmp.Width, bmp.Height];

            if (bmp.PixelFormat == PixelFormat.Format32bppArgb)
            {
                // lock image
                BitmapData bmpData = bmp.LockBits(
                    new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height),
                    System.Drawing.Imaging.ImageLockMode.ReadWrite, bmp.PixelFormat);

                // number of bytes in pixel (3 or 4)
                int pixelSize = BytesPerPixel(bmp.PixelFormat);

                byte* scan0 = (byte*)bmpData.Scan0.ToPointer();
                int offset = bmpData.Stride - bmpData.Width * pixelSize;

                // 32bpp, 4 channeled image with alpha
                for (int i = 0; i < bmpData.Height; i++)
                {
                    for (int j = 0; j < bmpData.Width; j++)
                    {
                        // x is j and y is i, the transpose of the loop order; every reader of
                        // these arrays in this class uses the same [x, y] indexing.
                        presence[j, i] = scan0[3];
                        scan0 += pixelSize;
                    }
                    scan0 += offset;
                }

                // unlock image
                bmp.UnlockBits(bmpData);
            }

            return presence;
        }

        /// <summary>
        /// Returns the colour at (xPos, yPos), boxed in a new AppFilterContainerObject's Property1,
        /// by walking pixels in memory order until that position is reached. Returns null for
        /// formats other than 32bpp ARGB and for positions outside the image, since then no pixel
        /// matches.
        /// </summary>
        public unsafe static AppFilterContainerObject GetColorFromPositionXY(Bitmap bmp, int xPos, int yPos)
        {
            AppFilterContainerObject objToReturn = null;

            if (bmp.PixelFormat == PixelFormat.Format32bppArgb)
            {
                byte red, green, blue, alpha;


                BitmapData bmpData = bmp.LockBits(
                    new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height),
                    System.Drawing.Imaging.ImageLockMode.ReadWrite, bmp.PixelFormat);

                byte* scan0 = (byte*)bmpData.Scan0.ToPointer();
                int pixelSize = BytesPerPixel(bmp.PixelFormat);
                int offset = bmpData.Stride - bmpData.Width * pixelSize;


                for (int i = 0; i < bmpData.Height; i++)
                {
                    // Ends the row loop once the pixel is found; the inner break only leaves the
                    // current row.
                    if (objToReturn != null)
                    {
                        break;
                    }

                    for (int j = 0; j < bmpData.Width; j++)
                    {
                        if (xPos == j && yPos == i)
                        {
                            blue = scan0[0];
                            green = scan0[1];
                            red = scan0[2];
                            alpha = scan0[3];

                            objToReturn = new AppFilterContainerObject();
                            // Bytes were read as blue, green, red, alpha and are reassembled in
                            // ARGB order.
                            objToReturn.Property1 = Color.FromArgb(alpha, red, green, blue);
                            break;
                        }

                        scan0 += pixelSize;
                    }
                    scan0 += offset;
                }

                bmp.UnlockBits(bmpData);
            }

            return objToReturn;
        }

        /// <summary>
        /// Finds the smallest rectangle holding every pixel whose colour differs from color in any
        /// of its four channels, used by the border trimming in FilterImage. A 10 by 10 image with
        /// a 2-pixel white frame, tested against white, gives (2, 2, 6, 6). Formats other than
        /// 32bpp ARGB give an all-zero rectangle.
        /// </summary>
        public unsafe static System.Drawing.Rectangle GetColoredEncompassingRectangle(Bitmap bmp, Color color)
        {
            System.Drawing.Rectangle rectToReturn = new System.Drawing.Rectangle();

            if (bmp.PixelFormat == PixelFormat.Format32bppArgb)
            {
                byte red, green, blue, alpha;
                // Sentinels: left starts at int.MaxValue and right and bottom at int.MinValue, so
                // the first differing pixel replaces them; top starts at int.MinValue and is set
                // once, on the first row with a difference. If no pixel differs, top stays
                // int.MinValue, the rectangle gets a negative Y, and the callers' non-negative
                // checks reject it.
                int top = int.MinValue, left = int.MaxValue, right = int.MinValue, bottom = int.MinValue;

                BitmapData bmpData = bmp.LockBits(
                    new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height),
                    System.Drawing.Imaging.ImageLockMode.ReadWrite, bmp.PixelFormat);

                byte* scan0 = (byte*)bmpData.Scan0.ToPointer();
                int pixelSize = BytesPerPixel(bmp.PixelFormat);
                int offset = bmpData.Stride - bmpData.Width * pixelSize;


                for (int i = 0; i < bmpData.Height; i++)
                {
                    for (int j = 0; j < bmpData.Width; j++)
                    {
                        blue = scan0[0];
                        green = scan0[1];
                        red = scan0[2];
                        alpha = scan0[3];

                        if (color.R != red || color.G != green || color.B != blue || color.A != alpha)
                        {
                            // True only while top still holds its sentinel; rows are scanned top
                            // down, so the first hit is the topmost row.
                            if (top < -1)
                            {
                                top = i;
                            }
                            // Keeps the leftmost differing column seen so far.
                            if (left >= j)
                            {
                                left = j;
                            }
                            if (right < j)
                            {
                                right = j;
                            }
                            if (bottom < i)
                            {
                                bottom = i;
                            }
                        }

                        scan0 += pixelSize;
                    }
                    scan0 += offset;
                }

                bmp.UnlockBits(bmpData);

                // Width and height are inclusive: columns 2 to 7 give 7 - 2 + 1 = 6.
                rectToReturn = new System.Drawing.Rectangle(left, top, right - left + 1, bottom - top + 1);
            }

            return rectToReturn;
        }

        /// <summary>
        /// Copies each pixel's red byte into an [x, y] array, the counterpart of
        /// GetAlphaPresenceAsArray for an image whose red channel carries a mask. Formats other
        /// than 32bpp ARGB give an all-zero array.
        /// </summary>
        public unsafe static int[,] GetRedPresenceAsArrayFromRedImage(Bitmap bmp)
        {
            int[,] presence = new int[bmp.Width, bmp.Height];

            if (bmp.PixelFormat == PixelFormat.Format32bppArgb)
            {
                // lock image
                BitmapData bmpData = bmp.LockBits(
                    new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height),
                    System.Drawing.Imaging.ImageLockMode.ReadWrite, bmp.PixelFormat);

                // number of bytes in pixel (3 or 4)
                int pixelSize = BytesPerPixel(bmp.PixelFormat);

                byte* scan0 = (byte*)bmpData.Scan0.ToPointer();
                int offset = bmpData.Stride - bmpData.Width * pixelSize;

                // 32bpp, 4 channeled image with alpha
                for (int i = 0; i < bmpData.Height; i++)
                {
                    for (int j = 0; j < bmpData.Width; j++)
                    {
                        presence[j, i] = scan0[2];
                        scan0 += pixelSize;
                    }
                    scan0 += offset;
                }

                // unlock image
                bmp.UnlockBits(bmpData);
            }

            return presence;
        }

        /// <summary>
        /// Builds an opaque image whose red channel holds the given alpha values and whose green
        /// and blue are zero, so fully opaque areas show as bright red and transparent ones as
        /// black. Its output is in the layout GetRedPresenceAsArrayFromRedImage reads back.
        /// </summary>
        public unsafe static Bitmap BuildImageWithRedChannelBasedOnAlpha(int imageWidth, int imageHeight, int[,] alphaPresence)
        {
            // new Bitmap(width, height) is 32bpp ARGB, so four bytes per pixel are written. The
            // array has to be at least imageWidth by imageHeight.
            Bitmap bmpToReturn = new Bitmap(imageWidth, imageHeight);

            BitmapData bmpData = bmpToReturn.LockBits(
               new System.Drawing.Rectangle(0, 0, bmpToReturn.Width, bmpToReturn.Height),
               System.Drawing.Imaging.ImageLockMode.ReadWrite, bmpToReturn.PixelFormat);

            byte* scan0 = (byte*)bmpData.Scan0.ToPointer();
            int pixelSize = BytesPerPixel(bmpToReturn.PixelFormat);
            int offset = bmpData.Stride - bmpData.Width * pixelSize;

            // 32bpp, 4 channeled image with alpha
            for (int i = 0; i < bmpData.Height; i++)
            {
                for (int j = 0; j < bmpData.Width; j++)
                {
                    scan0[0] = 0;
                    scan0[1] = 0;
                    // The cast keeps only the low byte, so entries are expected in 0 to 255, the
                    // range the presence arrays built here hold.
                    scan0[2] = (byte)alphaPresence[j, i];
                    scan0[3] = 255;
                    scan0 += pixelSize;
                }
                scan0 += offset;
            }

            bmpToReturn.UnlockBits(bmpData);

            return bmpToReturn;
        }

        /// <summary>
        /// Repaints in place, with newcolor, every pixel whose saved alpha is below 255, meaning
        /// any pixel that was not fully opaque. alphaPresence has to match bmp's size and be
        /// indexed [x, y].
        /// </summary>
        public unsafe static Bitmap ReplaceAlphaPresenceWithColor(Bitmap bmp, int[,] alphaPresence, Color newcolor)
        {
            BitmapData bmpData = bmp.LockBits(
                new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height),
                System.Drawing.Imaging.ImageLockMode.ReadWrite, bmp.PixelFormat);

            byte* scan0 = (byte*)bmpData.Scan0.ToPointer();
            int pixelSize = BytesPerPixel(bmp.PixelFormat);
            int offset = bmpData.Stride - bmpData.Width * pixelSize;

            for (int i = 0; i < bmpData.Height; i++)
            {
                for (int j = 0; j < bmpData.Width; j++)
                {
                    if (alphaPresence[j, i] != 255)
                    {
                        scan0[0] = newcolor.B;
                        scan0[1] = newcolor.G;
                        scan0[2] = newcolor.R;
                        scan0[3] = newcolor.A;
                    }

                    scan0 += pixelSize;
                }
                scan0 += offset;
            }

            bmp.UnlockBits(bmpData);
            return bmp;
        }

        /// <summary>
        /// Turns every pixel whose red, green and blue match backgroundColor into fully transparent
        /// white, in place; alpha plays no part in the match. With FilterImage's white default,
        /// pure white areas vanish.
        /// </summary>
        public unsafe static Bitmap ReplaceColorWithAlpha(Bitmap bmp, Color backgroundColor)
        {
            BitmapData bmpData = bmp.LockBits(
                new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height),
                System.Drawing.Imaging.ImageLockMode.ReadWrite, bmp.PixelFormat);

            byte* scan0 = (byte*)bmpData.Scan0.ToPointer();
            int pixelSize = BytesPerPixel(bmp.PixelFormat);
            int offset = bmpData.Stride - bmpData.Width * pixelSize;

            for (int i = 0; i < bmpData.Height; i++)
            {
                for (int j = 0; j < bmpData.Width; j++)
                {
                    if (scan0[0] == backgroundColor.B && scan0[1] == backgroundColor.G && scan0[2] == backgroundColor.R)
                    {
                        // The colour is set to white as well as alpha to 0, so every removed pixel
                        // ends up with identical bytes.
                        scan0[0] = 255;
                        scan0[1] = 255;
                        scan0[2] = 255;
                        scan0[3] = 0;
                    }

                    scan0 += pixelSize;
                }
                scan0 += offset;
            }

            bmp.UnlockBits(bmpData);
            return bmp;
        }

        /// <summary>
        /// Restores saved transparency in place: pixels that were not fully opaque get their old
        /// alpha back, while pixels that were opaque keep whatever alpha the filter produced.
        /// FilterImage calls this on a 32bpp ARGB copy of the filter output.
        /// </summary>
        public unsafe static Bitmap PutAlphaPresenceBack(Bitmap bmp, int[,] alphaPresence)
        {
            BitmapData bmpData = bmp.LockBits(
                new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height),
                System.Drawing.Imaging.ImageLockMode.ReadWrite, bmp.PixelFormat);

            byte* scan0 = (byte*)bmpData.Scan0.ToPointer();
            int pixelSize = BytesPerPixel(bmp.PixelFormat);
            int offset = bmpData.Stride - bmpData.Width * pixelSize;

            for (int i = 0; i < bmpData.Height; i++)
            {
                for (int j = 0; j < bmpData.Width; j++)
                {
                    if (alphaPresence[j, i] != 255)
                    {
                        scan0[3] = (byte)alphaPresence[j, i];
                    }

                    scan0 += pixelSize;
                }
                scan0 += offset;
            }

            bmp.UnlockBits(bmpData);
            return bmp;
        }

        /// <summary>
        /// Writes the values from GetRedPresenceAsArrayFromRedImage into alpha for every pixel, in
        /// place; unlike PutAlphaPresenceBack, entries of 255 are written too.
        /// </summary>
        public unsafe static Bitmap PutAlphaPresenceBackBasedOnRedImage(Bitmap bmp, int[,] redPresence)
        {
            BitmapData bmpData = bmp.LockBits(
                new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height),
                System.Drawing.Imaging.ImageLockMode.ReadWrite, bmp.PixelFormat);

            byte* scan0 = (byte*)bmpData.Scan0.ToPointer();
            int pixelSize = BytesPerPixel(bmp.PixelFormat);
            int offset = bmpData.Stride - bmpData.Width * pixelSize;

            for (int i = 0; i < bmpData.Height; i++)
            {
                for (int j = 0; j < bmpData.Width; j++)
                {
                    scan0[3] = (byte)redPresence[j, i];
                    scan0 += pixelSize;
                }
                scan0 += offset;
            }

            bmp.UnlockBits(bmpData);
            return bmp;
        }


        /// <summary>
        /// POSSIBLE: (Format1bppIndexed=196865, Format4bppIndexed=197634, Format8bppIndexed=198659, Format16bppGrayScale=1052676, Format16bppRgb555=135173, Format16bppRgb565=135174, 
        /// Format16bppArgb1555=397319, Format24bppRgb=137224, Format32bppRgb=139273, Format32bppArgb=2498570, Format32bppPArgb=925707, Format48bppRgb=1060876, Format64bppArgb=3424269, Format64bppPArgb=1851402)
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        public static int BytesPerPixel(PixelFormat format)
        {
            // Bytes per pixel for the pixel loops in this class, used to step the pointer and to
            // size the row padding; Format48bppRgb, for example, gives 6.
            switch (format)
            {
                case PixelFormat.Format16bppArgb1555:
                case PixelFormat.Format16bppGrayScale:
                case PixelFormat.Format16bppRgb555:
                case PixelFormat.Format16bppRgb565:
                    return 2;
                case PixelFormat.Format24bppRgb:
                    return 3;
                case PixelFormat.Format32bppArgb:
                case PixelFormat.Format32bppPArgb:
                case PixelFormat.Format32bppRgb:
                    return 4;
                case PixelFormat.Format48bppRgb:
                    return 6;
                case PixelFormat.Format64bppArgb:
                case PixelFormat.Format64bppPArgb:
                    return 8;
                case PixelFormat.Format8bppIndexed:
                    return 1;
            }
            // Any other format, including 1bpp and 4bpp indexed, throws before a caller reads a
            // pixel.
            throw new Exception();
        }

        /// <summary>
        /// Redraws image into a new bitmap of toPixelFormat; FilterImage uses it to give filters
        /// 24bpp or 32bpp input.
        /// </summary>
        public static Bitmap ConvertBitmapFromXBPPToYBPP(Bitmap image, PixelFormat toPixelFormat)
        {
            Bitmap bmp = new Bitmap(image.Width, image.Height, toPixelFormat);


            // Graphics.FromImage throws for indexed formats, so toPixelFormat has to be a
            // non-indexed one.
            Graphics g = Graphics.FromImage(bmp);
            // Pixel units make the rectangles below map one-to-one onto pixels.
            g.PageUnit = System.Drawing.GraphicsUnit.Pixel;

            // White background first: transparent and translucent source pixels are blended over
            // white, which is what a 24bpp target without alpha ends up holding.
            g.FillRectangle(Brushes.White, new System.Drawing.Rectangle(0, 0, image.Width, image.Height));
            // Drawing into an explicit rectangle of the source size keeps the result at the same
            // pixel dimensions.
            g.DrawImage(image, new System.Drawing.Rectangle(0, 0, image.Width, image.Height));
            g.Dispose();

            return bmp;
        }

        /// <summary>
        /// Re-encodes the bitmap in imageFormat through memory and decodes it again, so a lossy
        /// format such as JPEG changes the pixels. The stream is not disposed because the returned
        /// Bitmap reads from it for its lifetime.
        /// </summary>
        public static Bitmap ConvertBitmapTo(Bitmap originalBitmap, ImageFormat imageFormat)
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            originalBitmap.Save(ms, imageFormat);
            return new Bitmap(ms);
        }

        /// <summary>
        /// Returns a copy of bmpSource in which fully transparent pixels, alpha 0, take newcolor,
        /// while partly transparent ones keep their colour. The source is only read, and it needs
        /// four bytes per pixel for its alpha to be found at index 3.
        /// </summary>
        public unsafe static Bitmap CopyBitmapFromSourceAndReplaceAlphaWithColor(Bitmap bmpSource, Color newcolor)
        {
            int[,] alphaPresence = new int[bmpSource.Width, bmpSource.Height];
            // This copy constructor yields 32bpp ARGB of the same size, which the second loop
            // relies on for its four-byte writes.
            Bitmap dupBitmap = new Bitmap(bmpSource, bmpSource.Width, bmpSource.Height);

            BitmapData bmpData = bmpSource.LockBits(
               new System.Drawing.Rectangle(0, 0, bmpSource.Width, bmpSource.Height),
               System.Drawing.Imaging.ImageLockMode.ReadWrite, bmpSource.PixelFormat);

            byte* scan0 = (byte*)bmpData.Scan0.ToPointer();
            int pixelSize = BytesPerPixel(bmpSource.PixelFormat);
            int offset = bmpData.Stride - bmpData.Width * pixelSize;

            int i, j;

            for (i = 0; i < bmpData.Height; i++)
            {
                for (j = 0; j < bmpData.Width; j++)
                {
                    // First pass records the source alpha in an [x, y] array; the source is
                    // unlocked before the copy is locked.
                    alphaPresence[j, i] = scan0[3];
                    scan0 += pixelSize;
                }
                scan0 += offset;
            }

            bmpSource.UnlockBits(bmpData);

            bmpData = dupBitmap.LockBits(
                new System.Drawing.Rectangle(0, 0, dupBitmap.Width, dupBitmap.Height),
                System.Drawing.Imaging.ImageLockMode.ReadWrite, dupBitmap.PixelFormat);

            byte* dupScan0 = (byte*)bmpData.Scan0.ToPointer();
            int dupPixelSize = BytesPerPixel(dupBitmap.PixelFormat);
            int dupOffset = bmpData.Stride - bmpData.Width * dupPixelSize;

            for (i = 0; i < bmpData.Height; i++)
            {
                for (j = 0; j < bmpData.Width; j++)
                {
                    // Tests the saved source alpha rather than the copy's own bytes.
                    if (alphaPresence[j, i] == 0)
                    {
                        dupScan0[0] = newcolor.B;
                        dupScan0[1] = newcolor.G;
                        dupScan0[2] = newcolor.R;
                        dupScan0[3] = newcolor.A;
                    }

                    dupScan0 += dupPixelSize;
                }
                dupScan0 += dupOffset;
            }

            dupBitmap.UnlockBits(bmpData);

            return dupBitmap;
        }

        /// <summary>
        /// Fades the image horizontally toward backColor, drawing on bitmap in place, and returns
        /// the result as a BitmapImage.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage ImageFadeAway(Bitmap bitmap, Color backColor)
        {
            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap);
            System.Drawing.Rectangle imageSideToFadeAway = new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height);
            graphics.DrawImage(bitmap, imageSideToFadeAway);

            // Angle 0 runs the gradient left to right: fully transparent black at the left edge,
            // backColor at the right. In a 200-pixel-wide image the overlay is about half strength
            // at x = 100.
            LinearGradientBrush brush = new LinearGradientBrush(new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height),
                System.Drawing.Color.FromArgb(0, 0, 0, 0), backColor, 0.0f, false);

            // Painting the gradient over the whole image leaves the left edge nearly untouched and
            // covers the right edge with backColor.
            graphics.FillRectangle(brush, imageSideToFadeAway);
            graphics.Dispose();

            return this.GetBitmapImageFromBitmap(bitmap);
        }

        /// <summary>
        /// Maps every pixel, in place, to the colour from newColors that NearestColorManagement
        /// reports as nearest, then returns the image as a BitmapImage. Alpha is passed to the
        /// lookup but left unchanged in the pixel; the pixel format needs four bytes per pixel.
        /// </summary>
        public unsafe System.Windows.Media.Imaging.BitmapImage ReplaceColorsInImageWithNearestGivenColors(Bitmap bmp, ArrayList newColors)
        {
            int red, green, blue, alpha;

            BitmapData bmpData = bmp.LockBits(
               new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height),
               System.Drawing.Imaging.ImageLockMode.ReadWrite, bmp.PixelFormat);

            byte* scan0 = (byte*)bmpData.Scan0.ToPointer();
            int pixelSize = BytesPerPixel(bmp.PixelFormat);
            int offset = bmpData.Stride - bmpData.Width * pixelSize;

            int i, j;
            Color nearestColor;

            for (i = 0; i < bmpData.Height; i++)
            {
                for (j = 0; j < bmpData.Width; j++)
                {
                    blue = scan0[0];
                    green = scan0[1];
                    red = scan0[2];
                    alpha = scan0[3];

                    nearestColor = WPFProjectFilters.NearestColor.NearestColorManagement.GetNearestColorFromArrayOfGivenColors(Color.FromArgb(alpha, red, green, blue),
                        newColors);

                    // Only blue, green and red are written.
                    scan0[0] = nearestColor.B;
                    scan0[1] = nearestColor.G;
                    scan0[2] = nearestColor.R;

                    scan0 += pixelSize;
                }
                scan0 += offset;
            }

            bmp.UnlockBits(bmpData);

            return this.GetBitmapImageFromBitmap(bmp);
        }

        /// <summary>
        /// Returns a new 32bpp ARGB bitmap holding a mirrored copy of bmp: 1 reverses the columns,
        /// 2 the rows, 3 both; any other value leaves the result fully transparent. bmp needs four
        /// bytes per pixel and is read but not changed.
        /// </summary>
        public unsafe static Bitmap GetMirroredBitmap(Bitmap bmp, int mirrorHorizontally1OrVertically2OrBoth3)
        {
            // Channel snapshots indexed [x, y]; reading every pixel first lets the source lock be
            // released before the output is locked.
            int[,] presenceA = new int[bmp.Width, bmp.Height];
            int[,] presenceR = new int[bmp.Width, bmp.Height];
            int[,] presenceG = new int[bmp.Width, bmp.Height];
            int[,] presenceB = new int[bmp.Width, bmp.Height];

            int a, r, g, b;


            BitmapData bmpData = bmp.LockBits(
               new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height),
               System.Drawing.Imaging.ImageLockMode.ReadWrite, bmp.PixelFormat);

            // number of bytes in pixel (3 or 4)
            int pixelSize = BytesPerPixel(bmp.PixelFormat);

            byte* scan0 = (byte*)bmpData.Scan0.ToPointer();
            int offset = bmpData.Stride - bmpData.Width * pixelSize;

            // 32bpp, 4 channeled image with alpha
            for (int i = 0; i < bmpData.Height; i++)
            {
                for (int j = 0; j < bmpData.Width; j++)
                {
                    b = scan0[0];
                    g = scan0[1];
                    r = scan0[2];
                    a = scan0[3];


                    presenceA[j, i] = a;
                    presenceR[j, i] = r;
                    presenceG[j, i] = g;
                    presenceB[j, i] = b;



                    scan0 += pixelSize;
                }
                scan0 += offset;
            }

            bmp.UnlockBits(bmpData);

            Bitmap bmpToReturn = new Bitmap(bmp.Width, bmp.Height, PixelFormat.Format32bppArgb);


            BitmapData bmpDataToReturn = bmpToReturn.LockBits(
              new System.Drawing.Rectangle(0, 0, bmpToReturn.Width, bmpToReturn.Height),
              System.Drawing.Imaging.ImageLockMode.ReadWrite, bmpToReturn.PixelFormat);

            byte* scan0ToReturn = (byte*)bmpDataToReturn.Scan0.ToPointer();
            int pixelSizeToReturn = BytesPerPixel(bmp.PixelFormat);
            int offsetToReturn = bmpDataToReturn.Stride - bmpDataToReturn.Width * pixelSizeToReturn;

            // 32bpp, 4 channeled image with alpha
            for (int i = 0; i < bmpDataToReturn.Height; i++)
            {
                for (int j = 0; j < bmpDataToReturn.Width; j++)
                {
                    // Mode 1: output column j reads source column Width - 1 - j, so with width 4
                    // column 0 takes column 3 and column 3 takes column 0.
                    if (mirrorHorizontally1OrVertically2OrBoth3 == 1)
                    {
                        scan0ToReturn[0] = (byte)presenceB[bmpDataToReturn.Width - 1 - j, i];
                        scan0ToReturn[1] = (byte)presenceG[bmpDataToReturn.Width - 1 - j, i];
                        scan0ToReturn[2] = (byte)presenceR[bmpDataToReturn.Width - 1 - j, i];
                        scan0ToReturn[3] = (byte)presenceA[bmpDataToReturn.Width - 1 - j, i];
                    }
                    else if (mirrorHorizontally1OrVertically2OrBoth3 == 2)
                    {
                        // Mode 2: output row i reads source row Height - 1 - i.
                        scan0ToReturn[0] = (byte)presenceB[j, bmpDataToReturn.Height - 1 - i];
                        scan0ToReturn[1] = (byte)presenceG[j, bmpDataToReturn.Height - 1 - i];
                        scan0ToReturn[2] = (byte)presenceR[j, bmpDataToReturn.Height - 1 - i];
                        scan0ToReturn[3] = (byte)presenceA[j, bmpDataToReturn.Height - 1 - i];
                    }
                    else if (mirrorHorizontally1OrVertically2OrBoth3 == 3)
                    {
                        // Mode 3 combines both, which equals a 180-degree rotation.
                        scan0ToReturn[0] = (byte)presenceB[bmpDataToReturn.Width - 1 - j, bmpDataToReturn.Height - 1 - i];
                        scan0ToReturn[1] = (byte)presenceG[bmpDataToReturn.Width - 1 - j, bmpDataToReturn.Height - 1 - i];
                        scan0ToReturn[2] = (byte)presenceR[bmpDataToReturn.Width - 1 - j, bmpDataToReturn.Height - 1 - i];
                        scan0ToReturn[3] = (byte)presenceA[bmpDataToReturn.Width - 1 - j, bmpDataToReturn.Height - 1 - i];
                    }

                    scan0ToReturn += pixelSizeToReturn;
                }

                scan0ToReturn += offsetToReturn;
            }



            bmpToReturn.UnlockBits(bmpDataToReturn);

            return bmpToReturn;
        }

        /// <summary>
        /// Clears pixels to fully transparent black in place based on a WPF geometry: with
        /// selectedAreaOrInverted true the pixels inside it, with false the pixels outside it. Each
        /// pixel is tested at its integer coordinate (x, y), so the geometry has to be in pixel
        /// units.
        /// </summary>
        public unsafe Bitmap SetRegionToTransparentBasedOnGeometry(Bitmap bmp, PathGeometry pathGeometry, bool selectedAreaOrInverted)
        {
            BitmapData bmpData = bmp.LockBits(
               new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height),
               System.Drawing.Imaging.ImageLockMode.ReadWrite, bmp.PixelFormat);

            byte* scan0 = (byte*)bmpData.Scan0.ToPointer();
            int pixelSize = BytesPerPixel(bmp.PixelFormat);
            int offset = bmpData.Stride - bmpData.Width * pixelSize;

            for (int i = 0; i < bmpData.Height; i++)
            {
                for (int j = 0; j < bmpData.Width; j++)
                {
                    if (selectedAreaOrInverted == true)
                    {
                        // FillContains tests the filled area, so points inside any closed figure
                        // count, not only points on its outline.
                        if (pathGeometry.FillContains(new System.Windows.Point(j, i)))
                        {
                            scan0[0] = 0;
                            scan0[1] = 0;
                            scan0[2] = 0;
                            scan0[3] = 0;
                        }
                    }
                    else
                    {
                        if (pathGeometry.FillContains(new System.Windows.Point(j, i)) == false)
                        {
                            scan0[0] = 0;
                            scan0[1] = 0;
                            scan0[2] = 0;
                            scan0[3] = 0;
                        }
                    }

                    scan0 += pixelSize;
                }
                scan0 += offset;
            }

            bmp.UnlockBits(bmpData);

            return bmp;
        }

        /// <summary>
        /// Replaces each pixel's alpha with 255 - alpha, in place: opaque becomes fully transparent
        /// and 64 becomes 191. Needs four bytes per pixel.
        /// </summary>
        public unsafe Bitmap InvertTransparentPixels(Bitmap bmp)
        {
            int alpha;

            BitmapData bmpData = bmp.LockBits(
               new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height),
               System.Drawing.Imaging.ImageLockMode.ReadWrite, bmp.PixelFormat);

            byte* scan0 = (byte*)bmpData.Scan0.ToPointer();
            int pixelSize = BytesPerPixel(bmp.PixelFormat);
            int offset = bmpData.Stride - bmpData.Width * pixelSize;

            for (int i = 0; i < bmpData.Height; i++)
            {
                for (int j = 0; j < bmpData.Width; j++)
                {
                    alpha = scan0[3];

                    if (alpha < 0)
                    {
                        alpha = 0;
                    }
                    scan0[3] = (byte)(255 - alpha);

                    scan0 += pixelSize;
                }
                scan0 += offset;
            }

            bmp.UnlockBits(bmpData);
            return bmp;
        }

        public Bitmap CropRegionBasedOnGeometry(Bitmap bmp, PathGeometry pathGeometry, bool selectedAreaOrInverted)
        {
            return SetRegionToTransparentBasedOnGeometry(bmp, pathGeometry, false);
        }

        /// <summary>
        /// Finds the bounding box of nonzero entries in an [x, y] alpha array by scanning in from
        /// each side and stopping at the first hit. With nonzero entries only at (1, 1) and (2, 2)
        /// the result is (1, 1, 2, 2). An all-zero array leaves every bound at -1, so the result is
        /// (-1, -1, 1, 1), which callers reject by its negative X and Y.
        /// </summary>
        public System.Drawing.Rectangle GetBitmapDimensionsBasedOnAlphaPresence(int[,] alphaPresence)
        {

            int top = -1, left = -1, bottom = -1, right = -1;
            // GetLength(0) is the width because the arrays are indexed [x, y].
            int presenceWidth = alphaPresence.GetLength(0);
            int presenceHeight = alphaPresence.GetLength(1);

            // Top: the first row, scanning downwards, that holds any nonzero entry.
            for (int i = 0; i <= presenceHeight - 1; i++) //from top
            {
                if (top != -1)
                {
                    break;
                }

                for (int j = 0; j <= presenceWidth - 1; j++)
                {
                    if (alphaPresence[j, i] != 0 && top == -1)
                    {
                        top = i;
                        break;
                    }
                }
            }

            // Bottom: the same scan from the last row upwards.
            for (int i = presenceHeight - 1; i >= 0; i--) //from bottom
            {
                if (bottom != -1)
                {
                    break;
                }

                for (int j = presenceWidth - 1; j >= 0; j--)
                {
                    if (alphaPresence[j, i] != 0 && bottom == -1)
                    {
                        bottom = i;
                        break;
                    }
                }
            }

            // Left: the first column, scanning rightwards, that holds a nonzero entry; here the
            // outer index is x.
            for (int i = 0; i <= presenceWidth - 1; i++) //from left to right
            {
                if (left != -1)
                {
                    break;
                }

                for (int j = 0; j <= presenceHeight - 1; j++)
                {
                    if (alphaPresence[i, j] != 0 && left == -1)
                    {
                        left = i;
                        break;
                    }
                }
            }

            // Right: the same scan from the last column leftwards.
            for (int i = presenceWidth - 1; i >= 0; i--) //from right to left
            {
                if (right != -1)
                {
                    break;
                }

                for (int j = presenceHeight - 1; j >= 0; j--)
                {
                    if (alphaPresence[i, j] != 0 && right == -1)
                    {
                        right = i;
                        break;
                    }
                }
            }

            if (left <= right && top <= bottom)
            {
                // Bounds are inclusive, so a box from column 1 to column 2 is 2 wide.
                return new System.Drawing.Rectangle(left, top, right - left + 1, bottom - top + 1);
            }

            return new System.Drawing.Rectangle(-1, -1, -1, -1);
        }

        /// <summary>
        /// Abort callback that GetThumbnailImage requires; returning false lets the thumbnail
        /// finish.
        /// </summary>
        public bool ThumbnailCallback()
        {
            return false;
        }

        /// <summary>
        /// Counts how often each exact ARGB colour occurs and returns one chip per distinct colour,
        /// with its count in TimesInPalette, in the order colours are first met. Images wider than
        /// 100 pixels are first reduced to a 100 by 100 thumbnail, which caps the scan at 10,000
        /// pixels.
        /// </summary>
        public unsafe List<WPFProjectFilters.AppColorPaletteChip> GetColorPallete(System.Windows.Media.ImageSource imageSource)
        {
            Bitmap bmp;
            Bitmap bmpImageSource = this.GetBitmapFromImageSource(imageSource);
            // Only the width is tested; narrower images are scanned at full size.
            if (bmpImageSource.Width > 100)
            {
                Image.GetThumbnailImageAbort myCallback = new Image.GetThumbnailImageAbort(this.ThumbnailCallback);
                bmp = (Bitmap)bmpImageSource.GetThumbnailImage(100, 100, myCallback, IntPtr.Zero);
                // The thumbnail is a separate bitmap, so the decoded source can be disposed here;
                // in the other branch bmp is the source itself and is disposed after the scan.
                bmpImageSource.Dispose();
            }
            else
            {
                bmp = bmpImageSource;
            }
            List<WPFProjectFilters.AppColorPaletteChip> colorChipList = new List<WPFProjectFilters.AppColorPaletteChip>();

            if (bmp != null)
            {
                int blue, green, red, alpha;


                BitmapData bmpData = bmp.LockBits(
                    new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height),
                    System.Drawing.Imaging.ImageLockMode.ReadWrite, bmp.PixelFormat);

                byte* scan0 = (byte*)bmpData.Scan0.ToPointer();
                int pixelSize = BytesPerPixel(bmp.PixelFormat);
                int offset = bmpData.Stride - bmpData.Width * pixelSize;

                WPFProjectFilters.AppColorPaletteChip found;
                for (int i = 0; i < bmpData.Height; i++)
                {
                    for (int j = 0; j < bmpData.Width; j++)
                    {
                        blue = scan0[0];
                        green = scan0[1];
                        red = scan0[2];
                        alpha = scan0[3];

                        // Linear search through the chips found so far, so the cost grows with the
                        // pixel count times the number of distinct colours.
                        found = this.IsColorChipInColorChipList(colorChipList, alpha, red, green, blue);

                        if (found == null)
                        {
                            WPFProjectFilters.AppColorPaletteChip colorChip = new WPFProjectFilters.AppColorPaletteChip();
                            colorChip.Blue = blue;
                            colorChip.Green = green;
                            colorChip.Red = red;
                            colorChip.Alpha = alpha;
                            colorChipList.Add(colorChip);
                            // The chip is added before its count is raised; the list holds the
                            // same object, so the increment is seen through the list.
                            colorChip.TimesInPalette++;
                        }
                        else
                        {
                            found.TimesInPalette = found.TimesInPalette + 1;
                        }

                        scan0 += pixelSize;
                    }
                    scan0 += offset;
                }

                bmp.UnlockBits(bmpData);
                bmp.Dispose();
            }

            return colorChipList;
        }

        /// <summary>
        /// Returns the first chip whose alpha, red, green and blue all equal the arguments, or null
        /// when none does; GetColorPallete uses null as the signal to add a new chip.
        /// </summary>
        public WPFProjectFilters.AppColorPaletteChip IsColorChipInColorChipList(List<WPFProjectFilters.AppColorPaletteChip> colorChipList, int a, int r, int g, int b)
        {
            WPFProjectFilters.AppColorPaletteChip foundElement = null;

            foreach (var tmpElement in colorChipList)
            {
                if (r == tmpElement.Red &&
                    g == tmpElement.Green &&
                    b == tmpElement.Blue &&
                    a == tmpElement.Alpha)
                {
                    foundElement = tmpElement;
                    break;
                }
            }

            return foundElement;
        }

        // Convert an image to grayscale.
        public static void MakeImageGrayscale(System.Drawing.Image img)
        {
            // Make the GrayscaleMatrix.
            ColorMatrix grayscale_matrix = new ColorMatrix(
                new float[][]
                {
                    new float[] {0.299f, 0.299f, 0.299f, 0, 0},
                    new float[] {0.587f, 0.587f, 0.587f, 0, 0},
                    new float[] {0.114f, 0.114f, 0.114f, 0, 0},
                    new float[] {     0,      0,      0, 1, 0},
                    new float[] {     0,      0,      0, 1, 0}
                });

            // SetColorMatrix multiplies each colour as a row vector (R, G, B, A, 1) by the matrix,
            // so the first three rows feed 0.299 of red, 0.587 of green and 0.114 of blue into
            // every output colour channel. Pure red 255 becomes about 76 in all three channels,
            // pure green about 150.
            ImageAttributes image_attributes = new ImageAttributes();
            image_attributes.SetColorMatrix(grayscale_matrix);

            Graphics gr = Graphics.FromImage(img);

            // Draws img onto itself through the matrix, replacing its pixels in place;
            // Graphics.FromImage throws if img has an indexed pixel format.
            gr.DrawImage(img,
                new System.Drawing.Rectangle(0, 0, img.Width, img.Height),
                0, 0, img.Width, img.Height,
                System.Drawing.GraphicsUnit.Pixel, image_attributes);

            gr.Dispose();
        }

        /// <summary>
        /// Overlays a tiled grayscale version of texture on img in place and returns img. Brighter
        /// texture areas become more opaque, scaled by textureTransparency between 0 and 1. texture
        /// itself is turned to grayscale as a side effect.
        /// </summary>
        public unsafe Bitmap ApplyTexture(Bitmap img, Bitmap texture, float textureTransparency)
        {
            // Both bitmaps are required; either one being null throws ArgumentNullException before
            // anything changes.
            if (img == null || texture == null)
                throw new ArgumentNullException();
            // Rejects factors outside 0 to 1, the range that keeps a byte times the factor within
            // a byte.
            if (textureTransparency < 0 || textureTransparency > 1)
                throw new ArgumentOutOfRangeException("Value must be between 0 and 1.");

            MakeImageGrayscale(texture);

            // Edits go into a copy; the lock asks for 32bpp ARGB, so GDI+ hands back pixels in
            // that layout and four bytes per pixel can be assumed.
            Bitmap textureCopy = new Bitmap(texture);
            BitmapData data = textureCopy.LockBits(new Rectangle(0, 0, textureCopy.Width, textureCopy.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            int stride = data.Stride;
            IntPtr sourcePtr = data.Scan0;

            byte* pixel = (byte*)(void*)sourcePtr;
            // Row padding for a fixed four bytes per pixel.
            int offset = stride - 4 * textureCopy.Width;

            for (int i = 0; i < textureCopy.Height; i++)
            {
                for (int j = 0; j < textureCopy.Width; j++)
                {
                    // After the grayscale conversion blue equals the gray level, so alpha becomes
                    // gray times the factor: gray 200 with 0.5 gives alpha 100, and black texture
                    // areas become fully transparent.
                    pixel[3] = (byte)(pixel[0] * textureTransparency);
                    pixel += 4;
                }

                pixel += offset;
            }

            textureCopy.UnlockBits(data);

            Graphics g = Graphics.FromImage(img);
            // TextureBrush repeats textureCopy from the origin, so a texture smaller than img is
            // tiled across all of it.
            TextureBrush brush = new TextureBrush(textureCopy);
            g.FillRectangle(brush, 0, 0, img.Width, img.Height);
            brush.Dispose();
            g.Dispose();


            textureCopy.Dispose();
            return img;
        }

        /// <summary>
        /// Draws smallBmp onto largeBmp at the top-left corner, in place, blending source-over so
        /// transparent parts of smallBmp let largeBmp show through. Parts of smallBmp past
        /// largeBmp's edges are clipped.
        /// </summary>
        public Bitmap DrawImageOnAnotherImage(Bitmap largeBmp, Bitmap smallBmp)
        {
            Graphics graph = Graphics.FromImage(largeBmp);
            graph.CompositingMode = CompositingMode.SourceOver; // sets mode for source over destination image
            // MakeTransparent changes smallBmp itself: its default transparent colour becomes
            // fully transparent before it is drawn.
            smallBmp.MakeTransparent();
            graph.DrawImage(smallBmp, new System.Drawing.Point(0, 0));
            graph.Dispose();
            return largeBmp;
        }

        /// <summary>
        /// Applies a filter to a WPF image: converts imageSource to a Bitmap, dispatches on the
        /// enum type and value of filterDefinition, and returns a new BitmapImage. param carries
        /// options in an AppFilterContainerObject for most filters, or a Rectangle for CROP; with a
        /// null param most branches use defaults. Returns null when filterDefinition is of none of
        /// the enum types handled below.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage FilterImage(object filterDefinition, System.Windows.Media.ImageSource imageSource, object param)
        {
            // A fresh Bitmap owned by this method; each branch either disposes it or leaves it to
            // be disposed at the end.
            Bitmap bmp = this.GetBitmapFromImageSource(imageSource);
            Bitmap bmpToReturn = null;
            System.Windows.Media.Imaging.BitmapImage imgToReturn = null;

            // The is test matches a boxed value of exactly that enum type, so the type alone
            // selects the family of filters.
            if (filterDefinition is AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS)
            {
                bmpToReturn = this.CallReplaceChannelsWithSpecifiedRGBChannels((AppFilterDefinitions.REPLACE_CHANNELS_WITH_SPECIFIED_CHANNELS)filterDefinition, bmp, null);
                // The filter worked on its own copy, so the source can be disposed at once; the
                // result is disposed once it has been encoded into the BitmapImage.
                bmp.Dispose();
                imgToReturn = this.GetBitmapImageFromBitmap(bmpToReturn);
                bmpToReturn.Dispose();
                return imgToReturn;
            }
            else if (filterDefinition is AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE)
            {
                bmpToReturn = this.CallSetChannelValueWithSpecifiedEnumValue((AppFilterDefinitions.SET_CHANNEL_VALUE_WITH_SPECIFIED_ENUM_VALUE)filterDefinition, bmp, null);
                bmp.Dispose();
                imgToReturn = this.GetBitmapImageFromBitmap(bmpToReturn);
                bmpToReturn.Dispose();
                return imgToReturn;
            }
            else if (filterDefinition is AppFilterDefinitions.SET_SPECIFIED_CHANNEL_WITH_SPECIFIED_VALUE)
            {
                byte value = 255;

                // Without options the chosen channels are set to 255.
                if (param != null)
                {
                    var container = (AppFilterContainerObject)param;
                    // Convert.ToByte accepts any convertible number or numeric string; a value
                    // above 255 or below 0 throws OverflowException.
                    value = Convert.ToByte(container.Property1);
                }

                bmpToReturn = this.CallSetSpecifiedChannelWithSpecifiedValue((AppFilterDefinitions.SET_SPECIFIED_CHANNEL_WITH_SPECIFIED_VALUE)filterDefinition, bmp, value);
                bmp.Dispose();
                imgToReturn = this.GetBitmapImageFromBitmap(bmpToReturn);
                bmpToReturn.Dispose();
                return imgToReturn;
            }
            else if (filterDefinition is AppFilterDefinitions.SWITCH_CHANNEL_WITH_SPECIFIED_CHANNEL)
            {
                bmpToReturn = this.CallSwitchChannelWithSpecifiedChannel((AppFilterDefinitions.SWITCH_CHANNEL_WITH_SPECIFIED_CHANNEL)filterDefinition, bmp, null);
                bmp.Dispose();
                imgToReturn = this.GetBitmapImageFromBitmap(bmpToReturn);
                bmpToReturn.Dispose();
                return imgToReturn;
            }
            else if (filterDefinition is AppFilterDefinitions.JITTER)
            {
                int radius = 1;

                // Equals on the boxed enum compares both type and value, so each preset maps to
                // its own radius.
                if (filterDefinition.Equals(AppFilterDefinitions.JITTER.JITTER_RADIUS_1))
                {
                    radius = 1;
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.JITTER.JITTER_RADIUS_2))
                {
                    radius = 2;
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.JITTER.JITTER_RADIUS_3))
                {
                    radius = 3;
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.JITTER.JITTER_RADIUS_4))
                {
                    radius = 4;
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.JITTER.JITTER_RADIUS_5))
                {
                    radius = 5;
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.JITTER.JITTER_RADIUS_6))
                {
                    radius = 6;
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.JITTER.JITTER_RADIUS_7))
                {
                    radius = 7;
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.JITTER.JITTER_RADIUS_8))
                {
                    radius = 8;
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.JITTER.JITTER_RADIUS_9))
                {
                    radius = 9;
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.JITTER.JITTER_RADIUS_10))
                {
                    radius = 10;
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.JITTER.JITTER_RADIUS_CUSTOM))
                {
                    // The custom radius comes from the container's Property1; a null param makes
                    // the property access throw NullReferenceException.
                    var container = (AppFilterContainerObject)param;
                    radius = (int)container.Property1;
                }

                bmpToReturn = this.CallJitterFilter(bmp, radius);
                bmp.Dispose();
                imgToReturn = this.GetBitmapImageFromBitmap(bmpToReturn);
                bmpToReturn.Dispose();
                return imgToReturn;
            }
            else if (filterDefinition is AppFilterDefinitions.WATER_WAVE)
            {
                int hWavesCount, vWavesCount, hWaveAmplitude, vWaveAmplitude;

                // Defaults: 2 waves each way with amplitudes 5 and 15. The presets change only the
                // horizontal count, so WATER_WAVE_8 runs with 8, 2, 5 and 15.
                hWavesCount = 2;
                vWavesCount = 2;
                hWaveAmplitude = 5;
                vWaveAmplitude = 15;

                if (filterDefinition.Equals(AppFilterDefinitions.WATER_WAVE.WATER_WAVE_2))
                {
                    hWavesCount = 2;
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.WATER_WAVE.WATER_WAVE_4))
                {
                    hWavesCount = 4;
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.WATER_WAVE.WATER_WAVE_6))
                {
                    hWavesCount = 6;
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.WATER_WAVE.WATER_WAVE_8))
                {
                    hWavesCount = 8;
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.WATER_WAVE.WATER_WAVE_10))
                {
                    hWavesCount = 10;
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.WATER_WAVE.WATER_WAVE_12))
                {
                    hWavesCount = 12;
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.WATER_WAVE.WATER_WAVE_14))
                {
                    hWavesCount = 14;
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.WATER_WAVE.WATER_WAVE_16))
                {
                    hWavesCount = 16;
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.WATER_WAVE.WATER_WAVE_18))
                {
                    hWavesCount = 18;
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.WATER_WAVE.WATER_WAVE_20))
                {
                    hWavesCount = 20;
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.WATER_WAVE.WATER_WAVE_CUSTOM))
                {
                    // Custom: all four settings come from the container, in the order horizontal
                    // count, vertical count, horizontal amplitude, vertical amplitude.
                    var container = (AppFilterContainerObject)param;
                    hWavesCount = (int)container.Property1;
                    vWavesCount = (int)container.Property2;
                    hWaveAmplitude = (int)container.Property3;
                    vWaveAmplitude = (int)container.Property4;
                }

                bmpToReturn = this.CallWaterWavesFilter(bmp, hWavesCount, vWavesCount, hWaveAmplitude, vWaveAmplitude);
                bmp.Dispose();
                imgToReturn = this.GetBitmapImageFromBitmap(bmpToReturn);
                bmpToReturn.Dispose();
                return imgToReturn;
            }
            else if (filterDefinition is AppFilterDefinitions.INDIVIDUAL_FILTERS)
            {
                // Branches below either call a filter directly or follow a shared pattern: save
                // the alpha array, filter, copy the result into a 32bpp ARGB bitmap and put the
                // saved alpha back. Each one sets bmpToReturn, which the code after the chain
                // encodes.
                if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.SEPIA))
                {
                    // Alpha is saved first, because the white-background redraw below flattens
                    // transparency.
                    int[,] alphaPresence = GetAlphaPresenceAsArray(bmp);
                    Bitmap bmpClone = (Bitmap)bmp.Clone();
                    bmp.Dispose();
                    // Redraws the clone as 32bpp ARGB over white, giving the sepia filter a plain
                    // colour image.
                    bmp = ConvertBitmapFromXBPPToYBPP(bmpClone, PixelFormat.Format32bppArgb);
                    bmpClone.Dispose();
                    bmpToReturn = this.CallSepiaFilter(bmp);
                    bmp.Dispose();
                    // The copy constructor gives a 32bpp ARGB bitmap independent of the filter
                    // output, which can then be disposed; PutAlphaPresenceBack needs the fourth
                    // byte this format has.
                    Bitmap bmpCopy = new Bitmap(bmpToReturn);
                    bmpToReturn.Dispose();
                    bmpToReturn = new Bitmap(bmpCopy);
                    bmpCopy.Dispose();
                    // Restores the original transparency over the sepia result; pixels that were
                    // opaque keep the filter's alpha.
                    bmpToReturn = PutAlphaPresenceBack(bmpToReturn, alphaPresence);
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.BLUR))
                {
                    // No alpha save and restore here: the blur leaves alpha out of its kernel.
                    bmpToReturn = CallBlurFilter(bmp);
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.INVERT))
                {
                    int[,] alphaPresence = GetAlphaPresenceAsArray(bmp);
                    // A 24bpp copy over white, so the invert touches colour only; the saved alpha
                    // is put back afterwards.
                    Bitmap bmpClone = ConvertBitmapFromXBPPToYBPP(bmp, PixelFormat.Format24bppRgb);
                    bmp.Dispose();
                    bmpToReturn = this.CallInvertFilter(bmpClone);
                    bmpClone.Dispose();
                    Bitmap bmpCopy = new Bitmap(bmpToReturn);
                    bmpToReturn.Dispose();
                    bmpToReturn = new Bitmap(bmpCopy);
                    bmpCopy.Dispose();
                    bmpToReturn = PutAlphaPresenceBack(bmpToReturn, alphaPresence);
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.OIL_PAINTING))
                {
                    // Brush size defaults to 1 when no options are given.
                    int brushSize = 1;
                    AppFilterContainerObject container;

                    if (param != null)
                    {
                        container = (AppFilterContainerObject)param;
                        brushSize = (int)container.Property1;
                    }

                    int[,] alphaPresence = GetAlphaPresenceAsArray(bmp);
                    Bitmap bmpClone = ConvertBitmapFromXBPPToYBPP(bmp, PixelFormat.Format24bppRgb);
                    bmp.Dispose();
                    bmpToReturn = this.CallOilPainting(bmpClone, brushSize);
                    bmpClone.Dispose();
                    Bitmap bmpCopy = new Bitmap(bmpToReturn);
                    bmpToReturn.Dispose();
                    bmpToReturn = new Bitmap(bmpCopy);
                    bmpCopy.Dispose();
                    bmpToReturn = PutAlphaPresenceBack(bmpToReturn, alphaPresence);
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.MIRROR_HORIZONTAL))
                {
                    // Mirroring uses the pixel-level helper, which keeps alpha, rather than the
                    // AForge wrappers above.
                    bmpToReturn = GetMirroredBitmap(bmp, 1);
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.MIRROR_VERTICAL))
                {
                    bmpToReturn = GetMirroredBitmap(bmp, 2);
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.MIRROR_HORIZONTAL_AND_VERTICAL))
                {
                    bmpToReturn = GetMirroredBitmap(bmp, 3);
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.SHARPEN))
                {
                    bmpToReturn = this.CallSharpenFilter(bmp);
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.GRAYSCALE_BT709))
                {
                    int[,] alphaPresence = GetAlphaPresenceAsArray(bmp);
                    // The grayscale wrappers return a new bitmap, so bmp can be disposed right
                    // after the call.
                    bmpToReturn = this.CallGrayscaleFilter(bmp);
                    bmp.Dispose();
                    Bitmap bmpCopy = new Bitmap(bmpToReturn);
                    bmpToReturn.Dispose();
                    bmpToReturn = new Bitmap(bmpCopy);
                    bmpCopy.Dispose();
                    bmpToReturn = PutAlphaPresenceBack(bmpToReturn, alphaPresence);
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.GRAYSCALE_RMY))
                {
                    int[,] alphaPresence = GetAlphaPresenceAsArray(bmp);
                    bmpToReturn = this.CallGrayscaleRMYFilter(bmp);
                    bmp.Dispose();
                    Bitmap bmpCopy = new Bitmap(bmpToReturn);
                    bmpToReturn.Dispose();
                    bmpToReturn = new Bitmap(bmpCopy);
                    bmpCopy.Dispose();
                    bmpToReturn = PutAlphaPresenceBack(bmpToReturn, alphaPresence);
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.GRAYSCALE_Y))
                {
                    int[,] alphaPresence = GetAlphaPresenceAsArray(bmp);
                    bmpToReturn = this.CallGrayscaleYFilter(bmp);
                    bmp.Dispose();
                    Bitmap bmpCopy = new Bitmap(bmpToReturn);
                    bmpToReturn.Dispose();
                    bmpToReturn = new Bitmap(bmpCopy);
                    bmpCopy.Dispose();
                    bmpToReturn = PutAlphaPresenceBack(bmpToReturn, alphaPresence);
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.GRAYSCALE))
                {
                    // Custom grayscale runs only when weights are given; without them bmpToReturn
                    // stays null and the original image is returned.
                    if (param != null)
                    {
                        double cr, cg, cb;
                        var container = (AppFilterContainerObject)param;
                        cr = (double)container.Property1;
                        cg = (double)container.Property2;
                        cb = (double)container.Property3;

                        int[,] alphaPresence = GetAlphaPresenceAsArray(bmp);
                        bmpToReturn = this.CallGrayscaleFilter(bmp, cr, cg, cb);
                        bmp.Dispose();
                        Bitmap bmpCopy = new Bitmap(bmpToReturn);
                        bmpToReturn.Dispose();
                        bmpToReturn = new Bitmap(bmpCopy);
                        bmpCopy.Dispose();
                        bmpToReturn = PutAlphaPresenceBack(bmpToReturn, alphaPresence);
                    }
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.CROP))
                {
                    // param has to be a boxed Rectangle here; a null param makes the unboxing
                    // throw NullReferenceException.
                    bmpToReturn = this.CallCrop(bmp, (System.Drawing.Rectangle)param);
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.SKEW))
                {
                    // Skew options are read without a null check, so SKEW needs a container
                    // holding right shift, up shift and background colour.
                    var container = (AppFilterContainerObject)param;
                    int rightSkew = (int)container.Property1;
                    int upSkew = (int)container.Property2;
                    var backColor = (Color)container.Property3;
                    bmpToReturn = this.CallSkew(bmp, rightSkew, upSkew, backColor);
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.GRAYSCALE_2))
                {
                    // Brighter defaults to false.
                    bool brighter = false;

                    if (param != null)
                    {
                        var container = (AppFilterContainerObject)param;
                        brighter = (bool)container.Property1;
                    }

                    bmpToReturn = this.CallBlackAndWhiteZR(bmp, brighter);
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.ROUNDED_CORNERS))
                {
                    // Defaults: radius 1 and a fully transparent background.
                    Color backgroundColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
                    float radius = 1.0f;

                    if (param != null)
                    {
                        var container = (AppFilterContainerObject)param;
                        radius = (float)container.Property1;
                        backgroundColor = (Color)container.Property2;
                    }

                    bmpToReturn = this.CallRoundedCorners(bmp, radius, backgroundColor);
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.FISH_EYE))
                {
                    float radius = 1.0f;
                    AppFilterContainerObject container;

                    if (param != null)
                    {
                        container = (AppFilterContainerObject)param;
                        radius = (float)container.Property1;
                    }

                    int[,] alphaPresence = GetAlphaPresenceAsArray(bmp);
                    bmpToReturn = this.CallFishEye(bmp, radius);
                    bmp.Dispose();
                    Bitmap bmpCopy = new Bitmap(bmpToReturn);
                    bmpToReturn.Dispose();
                    bmpToReturn = new Bitmap(bmpCopy);
                    bmpCopy.Dispose();
                    bmpToReturn = PutAlphaPresenceBack(bmpToReturn, alphaPresence);
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.PADRIGHT))
                {
                    // Each padding branch needs param for the pad size and colour; without it the
                    // image is returned unpadded.
                    if (param != null)
                    {
                        var container = (AppFilterContainerObject)param;
                        int toPad = (int)container.Property1;
                        var colorToPadd = (Color)container.Property2;

                        bmpToReturn = this.CallPadRight(bmp, toPad, colorToPadd);
                    }
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.PADLEFT))
                {
                    if (param != null)
                    {
                        var container = (AppFilterContainerObject)param;
                        int toPad = (int)container.Property1;
                        var colorToPadd = (Color)container.Property2;

                        bmpToReturn = this.CallPadLeft(bmp, toPad, colorToPadd);
                    }
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.PADBOTTOM))
                {
                    if (param != null)
                    {
                        var container = (AppFilterContainerObject)param;
                        int toPad = (int)container.Property1;
                        var colorToPadd = (Color)container.Property2;

                        bmpToReturn = this.CallPadBottom(bmp, toPad, colorToPadd);
                    }
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.PADTOP))
                {
                    if (param != null)
                    {
                        var container = (AppFilterContainerObject)param;
                        int toPad = (int)container.Property1;
                        var colorToPadd = (Color)container.Property2;

                        bmpToReturn = this.CallPadTop(bmp, toPad, colorToPadd);
                    }
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.PAD_ALL_SIDES))
                {
                    if (param != null)
                    {
                        var container = (AppFilterContainerObject)param;
                        int toPad = (int)container.Property1;
                        var colorToPadd = (Color)container.Property2;

                        bmpToReturn = this.CallPadAllSides(bmp, toPad, colorToPadd);
                    }
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.PADRIGHT_FILL_ALL_WITH_COLOR))
                {
                    if (param != null)
                    {
                        var container = (AppFilterContainerObject)param;
                        int toPad = (int)container.Property1;
                        var colorToPadd = (Color)container.Property2;

                        bmpToReturn = this.CallPadRighthAndFillWithColorBackgroundForOutputImage(bmp, toPad, colorToPadd);
                    }
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.PADBOTTOM_FILL_ALL_WITH_COLOR))
                {
                    if (param != null)
                    {
                        var container = (AppFilterContainerObject)param;
                        int toPad = (int)container.Property1;
                        var colorToPadd = (Color)container.Property2;

                        bmpToReturn = this.CallPadBottomAndFillWithColorBackgroundForOutputImage(bmp, toPad, colorToPadd);
                    }
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.PADTOP_FILL_ALL_WITH_COLOR))
                {
                    if (param != null)
                    {
                        var container = (AppFilterContainerObject)param;
                        int toPad = (int)container.Property1;
                        var colorToPadd = (Color)container.Property2;

                        bmpToReturn = this.CallPadTopAndFillWithColorBackgroundForOutputImage(bmp, toPad, colorToPadd);
                    }
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.SOBEL_EDGE_DETECTOR_FILTER))
                {
                    // Defaults are the BT.709 weights with intensity scaling on.
                    double cr = 0.2125, cg = 0.7154, cb = 0.0721;
                    bool scale = true;

                    // Casting a null param gives a null container without throwing; its properties
                    // are read only inside the null check.
                    AppFilterContainerObject container = (AppFilterContainerObject)param;

                    if (param != null)
                    {
                        cr = (double)container.Property1;
                        cg = (double)container.Property2;
                        cb = (double)container.Property3;
                        scale = (bool)container.Property4;
                    }

                    int[,] alphaPresence = GetAlphaPresenceAsArray(bmp);
                    bmpToReturn = this.CallSobelEdgeDetectorFilter(bmp, cr, cg, cb, scale);
                    bmp.Dispose();
                    Bitmap bmpCopy = new Bitmap(bmpToReturn);
                    bmpToReturn.Dispose();
                    bmpToReturn = new Bitmap(bmpCopy);
                    bmpCopy.Dispose();
                    bmpToReturn = PutAlphaPresenceBack(bmpToReturn, alphaPresence);
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.EMBOSS_FILTER))
                {
                    double cr = 0.2125, cg = 0.7154, cb = 0.0721;

                    AppFilterContainerObject container = (AppFilterContainerObject)param;

                    if (param != null)
                    {
                        cr = (double)container.Property1;
                        cg = (double)container.Property2;
                        cb = (double)container.Property3;
                    }

                    // Emboss kernel: the weights sum to 1, so a uniform area of gray v stays v,
                    // while brightness changes along the diagonal come out as light or dark
                    // relief.
                    int[,] kernel = { { -2, -1, 0 }, { -1, 1, 1 }, { 0, 1, 2 } };

                    int[,] alphaPresence = GetAlphaPresenceAsArray(bmp);
                    bmpToReturn = this.CallConvolutionFilter(bmp, cr, cg, cb, kernel);
                    bmp.Dispose();
                    Bitmap bmpCopy = new Bitmap(bmpToReturn);
                    bmpToReturn.Dispose();
                    bmpToReturn = new Bitmap(bmpCopy);
                    bmpCopy.Dispose();
                    bmpToReturn = PutAlphaPresenceBack(bmpToReturn, alphaPresence);
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.EDGES))
                {
                    double cr = 0.2125, cg = 0.7154, cb = 0.0721;

                    AppFilterContainerObject container = (AppFilterContainerObject)param;

                    if (param != null)
                    {
                        cr = (double)container.Property1;
                        cg = (double)container.Property2;
                        cb = (double)container.Property3;
                    }

                    // Edge kernel: the centre 8 balances the eight -1 neighbours, so uniform areas
                    // go to 0 and only changes in brightness remain.
                    int[,] kernel = { { -1, -1, -1 }, { -1, 8, -1 }, { -1, -1, -1 } };

                    int[,] alphaPresence = GetAlphaPresenceAsArray(bmp);
                    bmpToReturn = this.CallConvolutionFilter(bmp, cr, cg, cb, kernel);
                    bmp.Dispose();
                    Bitmap bmpCopy = new Bitmap(bmpToReturn);
                    bmpToReturn.Dispose();
                    bmpToReturn = new Bitmap(bmpCopy);
                    bmpCopy.Dispose();
                    bmpToReturn = PutAlphaPresenceBack(bmpToReturn, alphaPresence);
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.THRESHOLD))
                {
                    // Defaults: threshold 128 with the BT.709 weights.
                    byte threshold = 128;
                    double cr = 0.2125, cg = 0.7154, cb = 0.0721;

                    if (param != null)
                    {
                        AppFilterContainerObject container = (AppFilterContainerObject)param;

                        cr = (double)container.Property1;
                        cg = (double)container.Property2;
                        cb = (double)container.Property3;
                        threshold = (byte)container.Property4;
                    }

                    int[,] alphaPresence = GetAlphaPresenceAsArray(bmp);
                    bmpToReturn = this.CallThresholdFilter(bmp, cr, cg, cb, threshold);
                    bmp.Dispose();
                    Bitmap bmpCopy = new Bitmap(bmpToReturn);
                    bmpToReturn.Dispose();
                    bmpToReturn = new Bitmap(bmpCopy);
                    bmpCopy.Dispose();
                    bmpToReturn = PutAlphaPresenceBack(bmpToReturn, alphaPresence);
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.THRESHOLD_WITH_COLOR))
                {
                    // Defaults: below 128 a channel goes to 0 and at or above it to 255; the fill
                    // colours' alpha is not used, since that filter writes colour bytes only.
                    Color fillColorMin = System.Drawing.Color.FromArgb(0, 0, 0, 0), fillColorMax = System.Drawing.Color.FromArgb(255, 255, 255, 255);

                    byte thresholdR, thresholdG, thresholdB;

                    thresholdR = 128;
                    thresholdG = 128;
                    thresholdB = 128;

                    if (param != null)
                    {
                        var container = (AppFilterContainerObject)param;
                        thresholdR = (byte)container.Property1;
                        thresholdG = (byte)container.Property2;
                        thresholdB = (byte)container.Property3;
                        fillColorMin = (Color)container.Property4;
                        fillColorMax = (Color)container.Property5;
                    }

                    // Works on bmp in place, so bmpToReturn and bmp are the same object here.
                    bmpToReturn = this.CallThresholdFilterWithColor(bmp, thresholdR, thresholdG, thresholdB, fillColorMin, fillColorMax);
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.DUPLICATE_ON_ROWS_AND_COLUMNS))
                {
                    // Defaults to a 2 by 2 tiling.
                    int columns = 2, rows = 2;

                    if (param != null)
                    {
                        AppFilterContainerObject container = (AppFilterContainerObject)param;

                        columns = (int)container.Property1;
                        rows = (int)container.Property2;
                    }

                    bmpToReturn = this.DuplicateOnRowsAndColumns(bmp, columns, rows);
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.COLOR_FILTERING))
                {
                    // Defaults: red, green and blue ranges of 100 to 200 and the full alpha range.
                    AForge.IntRange redRange = new AForge.IntRange(100, 200);
                    AForge.IntRange greenRange = new AForge.IntRange(100, 200);
                    AForge.IntRange blueRange = new AForge.IntRange(100, 200);
                    AForge.IntRange alphaRange = new AForge.IntRange(0, 255);

                    // Default fill is white with alpha 0; with the inside and together defaults
                    // below, mid-tone pixels become transparent.
                    Color fillColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);

                    bool fillOutsideInside = false;
                    bool channelsTakenTogetherOrSeparately = true;

                    bool whenSeparatelyProcessRed = false;
                    bool whenSeparatelyProcessGreen = false;
                    bool whenSeparatelyProcessBlue = false;
                    bool whenSeparatelyProcessAlpha = false;

                    if (param != null)
                    {
                        AppFilterContainerObject container = (AppFilterContainerObject)param;

                        redRange = new AForge.IntRange((int)container.Property1, (int)container.Property2);
                        greenRange = new AForge.IntRange((int)container.Property3, (int)container.Property4);
                        blueRange = new AForge.IntRange((int)container.Property5, (int)container.Property6);
                        alphaRange = new AForge.IntRange((int)container.Property7, (int)container.Property8);

                        fillColor = (Color)container.Property9;

                        fillOutsideInside = (bool)container.Property10;
                        channelsTakenTogetherOrSeparately = (bool)container.Property11;

                        // Per-channel switches are read only in separate mode; together mode
                        // ignores them.
                        if (channelsTakenTogetherOrSeparately == false)
                        {
                            whenSeparatelyProcessRed = (bool)container.Property12;
                            whenSeparatelyProcessGreen = (bool)container.Property13;
                            whenSeparatelyProcessBlue = (bool)container.Property14;
                            whenSeparatelyProcessAlpha = (bool)container.Property15;
                        }
                    }

                    bmpToReturn = this.CallColorFiltering(bmp, redRange, greenRange, blueRange, alphaRange, fillColor, fillOutsideInside, channelsTakenTogetherOrSeparately,
                        whenSeparatelyProcessRed, whenSeparatelyProcessGreen, whenSeparatelyProcessBlue, whenSeparatelyProcessAlpha);

                }
                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.CHESSBOARD))
                {
                    // Defaults: 8 by 8 cells of 100 pixels, white and black, giving an 800 by 800
                    // board.
                    int rows = 8, columns = 8, rowHeight = 100, columnWidth = 100;
                    Color firstColor = System.Drawing.Color.FromArgb(255, 255, 255, 255);
                    Color secondColor = System.Drawing.Color.FromArgb(255, 0, 0, 0);

                    if (param != null)
                    {
                        AppFilterContainerObject container = (AppFilterContainerObject)param;

                        rows = (int)container.Property1;
                        columns = (int)container.Property2;
                        rowHeight = (int)container.Property3;
                        columnWidth = (int)container.Property4;
                        firstColor = (Color)container.Property5;
                        secondColor = (Color)container.Property6;
                    }

                    bmpToReturn = this.CallChessBoard(bmp, rows, columns, rowHeight, columnWidth, firstColor, secondColor);
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.REPLACE_COLOR_WITH_ALPHA_PRESENCE))
                {
                    // White is removed by default.
                    Color backgroundColor = System.Drawing.Color.White;

                    if (param != null)
                    {
                        var container = (AppFilterContainerObject)param;
                        backgroundColor = (Color)container.Property1;
                    }

                    // Works in place, like the other transparency helpers, so bmpToReturn is bmp.
                    bmpToReturn = ReplaceColorWithAlpha(bmp, backgroundColor);
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.SET_TRANSPARENT_REGION))
                {
                    // Needs a container with a PathGeometry and the inside-or-outside flag;
                    // without param the image is returned unchanged.
                    if (param != null)
                    {
                        var container = (AppFilterContainerObject)param;
                        PathGeometry pathGeometry = (PathGeometry)container.Property1;
                        bool selectedAreaOrInverted = (bool)container.Property2;
                        bmpToReturn = this.SetRegionToTransparentBasedOnGeometry(bmp, pathGeometry, selectedAreaOrInverted);
                    }
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.INVERT_TRANSPARENT_PIXELS))
                {
                    bmpToReturn = this.InvertTransparentPixels(bmp);
                }

                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.REMOVE_ALL_TRANSPARENT_SIDES))
                {
                    // Crops away fully transparent rows and columns around the content; if no
                    // pixel has nonzero alpha the rectangle is rejected and the image is returned
                    // as it was.
                    int[,] alphaPresence = GetAlphaPresenceAsArray(bmp);
                    System.Drawing.Rectangle rect = this.GetBitmapDimensionsBasedOnAlphaPresence(alphaPresence);

                    if (rect.X >= 0 && rect.Y >= 0 && rect.Width >= 0 && rect.Height >= 0)
                    {
                        bmpToReturn = CallCrop(bmp, rect);
                    }
                }

                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.TRIM_BORDER))
                {
                    // Property1 names what to trim and Property2 holds a colour; the name is
                    // compared in upper case, so its case does not matter.
                    if (param != null)
                    {
                        AppFilterContainerObject container = (AppFilterContainerObject)param;
                        string toRemove = (string)container.Property1;
                        Color colorToOperateOn = (Color)container.Property2;

                        System.Drawing.Rectangle rect;

                        if (toRemove.ToUpper().StartsWith("COLOR_AT_POSITION"))
                        {
                            int xPos = 0, yPos = 0;
                            // Corner names pick the pixel whose colour counts as border: 00 is
                            // top-left, 0MAX bottom-left, MAX0 top-right, MAXMAX bottom-right. An
                            // unrecognised suffix keeps (0, 0).
                            if (toRemove.ToUpper().Equals("COLOR_AT_POSITION_00"))
                            {
                                xPos = 0;
                                yPos = 0;
                            }
                            else if (toRemove.ToUpper().Equals("COLOR_AT_POSITION_0MAX"))
                            {
                                xPos = 0;
                                yPos = bmp.Height - 1;
                            }
                            else if (toRemove.ToUpper().Equals("COLOR_AT_POSITION_MAX0"))
                            {
                                xPos = bmp.Width - 1;
                                yPos = 0;
                            }
                            else if (toRemove.ToUpper().Equals("COLOR_AT_POSITION_MAXMAX"))
                            {
                                xPos = bmp.Width - 1;
                                yPos = bmp.Height - 1;
                            }

                            // Null comes back for formats other than 32bpp ARGB, and the image is
                            // then returned untrimmed.
                            AppFilterContainerObject colorContainer = GetColorFromPositionXY(bmp, xPos, yPos);

                            if (colorContainer != null)
                            {
                                Color cornerColor = (Color)colorContainer.Property1;

                                // Crops to the box of pixels that differ from the corner colour,
                                // removing a uniform border of that colour on every side.
                                rect = GetColoredEncompassingRectangle(bmp, cornerColor);

                                if (rect.X >= 0 && rect.Y >= 0 && rect.Width >= 0 && rect.Height >= 0)
                                {
                                    bmpToReturn = CallCrop(bmp, rect);
                                }
                                else
                                {
                                    // Nothing to crop: bmpToReturn is bmp itself, which the
                                    // encoding step after the chain then uses.
                                    bmpToReturn = bmp;
                                }
                            }
                            else
                            {
                                bmpToReturn = bmp;
                            }
                        }
                        else if (toRemove.ToUpper().Equals("TRANSPARENT_SIDES"))
                        {
                            // Same trimming as REMOVE_ALL_TRANSPARENT_SIDES.
                            int[,] alphaPresence = GetAlphaPresenceAsArray(bmp);
                            rect = this.GetBitmapDimensionsBasedOnAlphaPresence(alphaPresence);

                            if (rect.X >= 0 && rect.Y >= 0 && rect.Width >= 0 && rect.Height >= 0)
                            {
                                bmpToReturn = CallCrop(bmp, rect);
                            }
                            else
                            {
                                bmpToReturn = bmp;
                            }
                        }
                        else if (toRemove.ToUpper().Equals("SELECTED_COLOR"))
                        {
                            // Works like the corner case but trims the colour given in Property2.
                            if (container.Property2 != null)
                            {
                                Color selectedColor = (Color)container.Property2;
                                rect = GetColoredEncompassingRectangle(bmp, selectedColor);

                                if (rect.X >= 0 && rect.Y >= 0 && rect.Width >= 0 && rect.Height >= 0)
                                {
                                    bmpToReturn = CallCrop(bmp, rect);
                                }
                                else
                                {
                                    bmpToReturn = bmp;
                                }
                            }
                        }
                    }
                }
                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.CROP_SPECIFIED_GEOMETRY))
                {
                    // Keeps only the area inside a geometry and crops to it.
                    if (param != null)
                    {
                        System.Drawing.Rectangle rectangleGeometryToCrop;
                        Bitmap bmpTemp;

                        AppFilterContainerObject container = (AppFilterContainerObject)param;
                        PathGeometry geometryToCrop = (PathGeometry)container.Property1;
                        // Clears everything outside the geometry in place, so bmpTemp is bmp
                        // itself.
                        bmpTemp = this.CropRegionBasedOnGeometry(bmp, geometryToCrop, true);
                        bmpToReturn = bmpTemp;

                        // The remaining nonzero alpha marks the geometry's area; its bounding box
                        // becomes the crop rectangle.
                        int[,] alphaPresence = GetAlphaPresenceAsArray(bmpTemp);
                        rectangleGeometryToCrop = this.GetBitmapDimensionsBasedOnAlphaPresence(alphaPresence);

                        if (rectangleGeometryToCrop.X >= 0 && rectangleGeometryToCrop.Y >= 0 && rectangleGeometryToCrop.Width >= 0 && rectangleGeometryToCrop.Height >= 0)
                        {
                            // Crop returns a new bitmap, so the edited original, which bmp also
                            // refers to, is disposed here.
                            bmpToReturn = CallCrop(bmpTemp, rectangleGeometryToCrop);
                            bmpTemp.Dispose();
                        }

                    }
                }

                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.BRADLEY_LOCAL_THRESHOLDING))
                {
                    // Defaults: the BT.709 weights and a 0.15 brightness difference limit.
                    double cr = 0.2125, cg = 0.7154, cb = 0.0721;
                    float pixelBrightnessDifferenceLimit = 0.15f;
                    AppFilterContainerObject container = (AppFilterContainerObject)param;

                    if (param != null)
                    {
                        cr = (double)container.Property1;
                        cg = (double)container.Property2;
                        cb = (double)container.Property3;
                        pixelBrightnessDifferenceLimit = (float)container.Property4;
                    }

                    int[,] alphaPresence = GetAlphaPresenceAsArray(bmp);
                    bmpToReturn = this.CallBradleyLocalThresholding(bmp, cr, cg, cb, pixelBrightnessDifferenceLimit);
                    bmp.Dispose();
                    Bitmap bmpCopy = new Bitmap(bmpToReturn);
                    bmpToReturn.Dispose();
                    bmpToReturn = new Bitmap(bmpCopy);
                    bmpCopy.Dispose();
                    bmpToReturn = PutAlphaPresenceBack(bmpToReturn, alphaPresence);
                }

                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.CANNY_EDGE_DETECTOR))
                {
                    double cr = 0.2125, cg = 0.7154, cb = 0.0721;

                    // Defaults: hysteresis thresholds of 20 and 100.
                    byte lowThreshold = 20;
                    byte highThreshold = 100;

                    AppFilterContainerObject container = (AppFilterContainerObject)param;

                    if (param != null)
                    {
                        cr = (double)container.Property1;
                        cg = (double)container.Property2;
                        cb = (double)container.Property3;
                        lowThreshold = (byte)container.Property4;
                        highThreshold = (byte)container.Property5;
                    }

                    int[,] alphaPresence = GetAlphaPresenceAsArray(bmp);
                    bmpToReturn = this.CallCannyEdgeDetector(bmp, cr, cg, cb, lowThreshold, highThreshold);
                    bmp.Dispose();
                    Bitmap bmpCopy = new Bitmap(bmpToReturn);
                    bmpToReturn.Dispose();
                    bmpToReturn = new Bitmap(bmpCopy);
                    bmpCopy.Dispose();
                    bmpToReturn = PutAlphaPresenceBack(bmpToReturn, alphaPresence);
                }

                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.DIFFERENCE_EDGE_DETECTOR))
                {
                    double cr = 0.2125, cg = 0.7154, cb = 0.0721;

                    AppFilterContainerObject container = (AppFilterContainerObject)param;

                    if (param != null)
                    {
                        cr = (double)container.Property1;
                        cg = (double)container.Property2;
                        cb = (double)container.Property3;
                    }

                    int[,] alphaPresence = GetAlphaPresenceAsArray(bmp);
                    bmpToReturn = this.CallDifferenceEdgeDetector(bmp, cr, cg, cb);
                    bmp.Dispose();
                    Bitmap bmpCopy = new Bitmap(bmpToReturn);
                    bmpToReturn.Dispose();
                    bmpToReturn = new Bitmap(bmpCopy);
                    bmpCopy.Dispose();
                    bmpToReturn = PutAlphaPresenceBack(bmpToReturn, alphaPresence);
                }

                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.HOMOGENITY_EDGE_DETECTOR))
                {
                    double cr = 0.2125, cg = 0.7154, cb = 0.0721;

                    AppFilterContainerObject container = (AppFilterContainerObject)param;

                    if (param != null)
                    {
                        cr = (double)container.Property1;
                        cg = (double)container.Property2;
                        cb = (double)container.Property3;
                    }

                    int[,] alphaPresence = GetAlphaPresenceAsArray(bmp);
                    bmpToReturn = this.CallHomogenityEdgeDetector(bmp, cr, cg, cb);
                    bmp.Dispose();
                    Bitmap bmpCopy = new Bitmap(bmpToReturn);
                    bmpToReturn.Dispose();
                    bmpToReturn = new Bitmap(bmpCopy);
                    bmpCopy.Dispose();
                    bmpToReturn = PutAlphaPresenceBack(bmpToReturn, alphaPresence);
                }

                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.ADAPTIVE_SMOOTHING))
                {
                    double cr = 0.2125, cg = 0.7154, cb = 0.0721;

                    AppFilterContainerObject container = (AppFilterContainerObject)param;

                    if (param != null)
                    {
                        cr = (double)container.Property1;
                        cg = (double)container.Property2;
                        cb = (double)container.Property3;
                    }

                    int[,] alphaPresence = GetAlphaPresenceAsArray(bmp);
                    bmpToReturn = this.CallAdaptiveSmoothing(bmp, cr, cg, cb);
                    bmp.Dispose();
                    Bitmap bmpCopy = new Bitmap(bmpToReturn);
                    bmpToReturn.Dispose();
                    bmpToReturn = new Bitmap(bmpCopy);
                    bmpCopy.Dispose();
                    bmpToReturn = PutAlphaPresenceBack(bmpToReturn, alphaPresence);
                }

                else if (filterDefinition.Equals(AppFilterDefinitions.INDIVIDUAL_FILTERS.TEXTURE))
                {

                    // Loads rainTexture.png as a manifest resource found through this class's
                    // namespace; it throws if the resource is not embedded.
                    Bitmap texture = new Bitmap(typeof(AppScratchpadFilters), "rainTexture.png");
                    int[,] alphaPresence = GetAlphaPresenceAsArray(bmp);
                    // Draws the texture straight onto bmp, so bmpToReturn and bmp are the same
                    // object until the copy below.
                    bmpToReturn = this.DrawImageOnAnotherImage(bmp, texture);
                    texture.Dispose();
                    // The copy is taken before bmp is disposed, since bmp and bmpToReturn are one
                    // object.
                    Bitmap bmpCopy = new Bitmap(bmpToReturn);
                    bmp.Dispose();
                    bmpToReturn.Dispose();
                    bmpToReturn = new Bitmap(bmpCopy);
                    bmpCopy.Dispose();
                    // Puts back the saved transparency, so areas that were transparent stay
                    // transparent under the texture.
                    bmpToReturn = PutAlphaPresenceBack(bmpToReturn, alphaPresence);
                }

                // Falls back to the decoded image when the branch set nothing, for example a
                // padding filter without param or an enum value not listed above.
                imgToReturn = this.GetBitmapImageFromBitmap(bmpToReturn ?? bmp);

                // After encoding, both bitmaps are disposed; either may already be disposed or be
                // the same object, and any exception from these calls is discarded.
                try
                {
                    if (bmpToReturn != null)
                    {
                        bmpToReturn.Dispose();
                    }
                }
                catch
                {
                }

                try
                {
                    if (bmp != null)
                    {
                        bmp.Dispose();
                    }
                }
                catch
                {
                }

                return imgToReturn;
            }

            // Reached when filterDefinition is of none of the handled enum types.
            return null;
        }
    }
}
