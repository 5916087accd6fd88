/*
 * Small helpers of the main window: DoEvents keeps the window repainting for a given time while
 * a method waits (the fading action label), and GetBitmapImageFromDiskUsingFileStream reads a
 * picture file (dropped files).
 */
using System;
using System.IO;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace AppObjectsAndFunctions
{
    public class AppTools
    {
        public AppTools()
        {
        }

        /// <summary>
        /// Runs the dispatcher's queue (rendering, input) for the given milliseconds and then
        /// returns: a nested dispatcher frame that a one-shot timer ends.
        /// </summary>
        public void DoEvents(int milliseconds)
        {
            DispatcherFrame frame = new DispatcherFrame();
            DispatcherTimer timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromMilliseconds(milliseconds);
            timer.Tick += delegate
            {
                timer.Stop();
                frame.Continue = false;
            };
            timer.Start();
            Dispatcher.PushFrame(frame);
        }

        /// <summary>
        /// Reads the picture file through a FileStream.
        /// maximumWidth: a picture wider than this is decoded at this width (the height follows
        /// the proportions); a narrower one keeps its own size.
        /// cacheOnLoad: true reads the whole picture now and closes the file, so it is not kept
        /// locked; false leaves the file open for the image to read when it is shown (closed by
        /// AppBitmapOperations.DisposeBitmapImage).
        /// </summary>
        public BitmapImage GetBitmapImageFromDiskUsingFileStream(string path, int maximumWidth, bool cacheOnLoad)
        {
            FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
            int pixelWidth = BitmapFrame.Create(fileStream, BitmapCreateOptions.DelayCreation, BitmapCacheOption.None).PixelWidth;
            fileStream.Position = 0;

            BitmapImage bitmapImage = new BitmapImage();
            bitmapImage.BeginInit();
            if (cacheOnLoad)
            {
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
            }
            if (pixelWidth > maximumWidth)
            {
                bitmapImage.DecodePixelWidth = maximumWidth;
            }
            bitmapImage.StreamSource = fileStream;
            bitmapImage.EndInit();
            if (cacheOnLoad)
            {
                fileStream.Dispose();
            }
            return bitmapImage;
        }
    }//end public class AppTools
}
