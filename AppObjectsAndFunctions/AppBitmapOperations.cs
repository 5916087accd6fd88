/*
 * Bitmap helpers of the main window: the two rulers drawn along the board's top and left edges
 * (System.Drawing only, so they also run under Mono), the conversions between System.Drawing
 * bitmaps and WPF images (through AppScratchpadFilters, which already has them), the pixel size of
 * an image control's picture, a snapshot of a visual, and closing an image's stream.
 *
 * The class holds no field of a WPF type, so tests can load it where WPF does not run.
 *
 * Rulers: both start at the window's corner, while the board starts behind the other ruler, so
 * each pixel stands for the canvas coordinate offset + its position - the other ruler's thickness
 * (the X ruler's height, the Y ruler's width; the two are equal). A coordinate that is
 * a multiple of 100 gets a long tick across the whole ruler and its number just after the tick; a
 * multiple of 10 gets a short tick of SMALL_TICK_LENGTH pixels at the ruler's far edge (the bottom
 * of the X ruler, the right of the Y ruler). The X ruler writes the number to the right of the
 * tick, from the top; the Y ruler writes its digits one under the other, below the tick, from the
 * left, since a 20 pixel wide ruler has no room for a number written across.
 */
using System;
using System.Drawing;

namespace AppObjectsAndFunctions
{
    public class AppBitmapOperations
    {
        private const int SMALL_TICK_STEP = 10;
        private const int LONG_TICK_STEP = 100;
        private const int SMALL_TICK_LENGTH = 5;
        /// <summary>
        /// Gap in pixels between a long tick and its number.
        /// </summary>
        private const int NUMBER_GAP = 2;
        private const float NUMBER_FONT_SIZE = 8;

        private static readonly Color RULER_BACKGROUND = Color.FromArgb(255, 240, 240, 240);
        private static readonly Color RULER_FOREGROUND = Color.Black;

        public AppBitmapOperations()
        {
        }

        /// <summary>
        /// The ruler along the top: width by height pixels, pixel x standing for canvas coordinate
        /// offset + x - height.
        /// </summary>
        public Bitmap BuildMeasurementBitmapForX(int width, int height, int offset)
        {
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (SolidBrush brush = new SolidBrush(RULER_FOREGROUND))
            using (Font font = new Font(FontFamily.GenericSansSerif, NUMBER_FONT_SIZE, GraphicsUnit.Pixel))
            {
                graphics.Clear(RULER_BACKGROUND);
                for (int x = 0; x < width; x++)
                {
                    int coordinate = offset + x - height;
                    if (coordinate % LONG_TICK_STEP == 0)
                    {
                        graphics.FillRectangle(brush, x, 0, 1, height);
                        graphics.DrawString(coordinate.ToString(), font, brush, x + NUMBER_GAP, 0);
                    }
                    else if (coordinate % SMALL_TICK_STEP == 0)
                    {
                        graphics.FillRectangle(brush, x, height - SMALL_TICK_LENGTH, 1, SMALL_TICK_LENGTH);
                    }
                }
            }
            return bitmap;
        }

        /// <summary>
        /// The ruler along the left: width by height pixels, pixel y standing for canvas coordinate
        /// offset + y - width.
        /// </summary>
        public Bitmap BuildMeasurementBitmapForY(int width, int height, int offset)
        {
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (SolidBrush brush = new SolidBrush(RULER_FOREGROUND))
            using (Font font = new Font(FontFamily.GenericSansSerif, NUMBER_FONT_SIZE, GraphicsUnit.Pixel))
            {
                graphics.Clear(RULER_BACKGROUND);
                for (int y = 0; y < height; y++)
                {
                    int coordinate = offset + y - width;
                    if (coordinate % LONG_TICK_STEP == 0)
                    {
                        graphics.FillRectangle(brush, 0, y, width, 1);
                        string digitsOneUnderTheOther = String.Join("\n", Array.ConvertAll(coordinate.ToString().ToCharArray(), digit => digit.ToString()));
                        graphics.DrawString(digitsOneUnderTheOther, font, brush, 0, y + NUMBER_GAP);
                    }
                    else if (coordinate % SMALL_TICK_STEP == 0)
                    {
                        graphics.FillRectangle(brush, width - SMALL_TICK_LENGTH, y, SMALL_TICK_LENGTH, 1);
                    }
                }
            }
            return bitmap;
        }

        /// <summary>
        /// The bitmap as a WPF image; the bitmap may be disposed afterwards.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage GetBitmapImageFromBitmap(Bitmap bitmap)
        {
            return new ProjectFilters.AppScratchpadFilters().GetBitmapImageFromBitmap(bitmap);
        }

        /// <summary>
        /// The pixel width and height of the picture the control shows.
        /// </summary>
        public Size GetSizeOfBitmapInsideUcDraggable(ucDraggableForApps uc)
        {
            System.Windows.Media.Imaging.BitmapSource source = (System.Windows.Media.Imaging.BitmapSource)uc.Image1.Source;
            return new Size(source.PixelWidth, source.PixelHeight);
        }

        /// <summary>
        /// A BitmapImage holds no handle of its own; what it may hold open is the stream it was
        /// read from (a file left open by AppTools.GetBitmapImageFromDiskUsingFileStream, or a
        /// memory stream), so that stream is closed.
        /// </summary>
        public void DisposeBitmapImage(System.Windows.Media.Imaging.BitmapImage bitmapImage)
        {
            if (bitmapImage.StreamSource != null)
            {
                bitmapImage.StreamSource.Dispose();
            }
        }

        /// <summary>
        /// A picture of the element at its rendered size, 96 dpi. It is drawn through a brush of
        /// the element, so the element's own place in its parent (for example a scrolled canvas)
        /// does not shift the picture.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapSource GetBitmapSourceBitmapFromVisual(System.Windows.Media.Visual visual)
        {
            System.Windows.Size size = ((System.Windows.UIElement)visual).RenderSize;
            int width = (int)Math.Ceiling(size.Width);
            int height = (int)Math.Ceiling(size.Height);
            System.Windows.Rect area = new System.Windows.Rect(0, 0, width, height);

            System.Windows.Media.VisualBrush visualBrush = new System.Windows.Media.VisualBrush(visual);
            visualBrush.ViewboxUnits = System.Windows.Media.BrushMappingMode.Absolute;
            visualBrush.Viewbox = area;
            System.Windows.Media.DrawingVisual drawingVisual = new System.Windows.Media.DrawingVisual();
            using (System.Windows.Media.DrawingContext drawingContext = drawingVisual.RenderOpen())
            {
                drawingContext.DrawRectangle(visualBrush, null, area);
            }

            System.Windows.Media.Imaging.RenderTargetBitmap renderTargetBitmap = new System.Windows.Media.Imaging.RenderTargetBitmap(width, height, 96, 96, System.Windows.Media.PixelFormats.Pbgra32);
            renderTargetBitmap.Render(drawingVisual);
            return renderTargetBitmap;
        }

        /// <summary>
        /// The bitmap source as a BitmapImage, through a System.Drawing bitmap.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage GetBitmapImageFromBitmapSource(System.Windows.Media.Imaging.BitmapSource bitmapSource)
        {
            ProjectFilters.AppScratchpadFilters filters = new ProjectFilters.AppScratchpadFilters();
            Bitmap bitmap = filters.GetBitmapFromImageSource(bitmapSource);
            System.Windows.Media.Imaging.BitmapImage bitmapImage = filters.GetBitmapImageFromBitmap(bitmap);
            bitmap.Dispose();
            return bitmapImage;
        }
    }//end public class AppBitmapOperations
}
