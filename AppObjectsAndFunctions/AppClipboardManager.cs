/*
 * Reads the picture on the clipboard for pasting (Ctrl+V, Get Image From Clipboard).
 */
using System.Windows;
using System.Windows.Media.Imaging;

namespace AppObjectsAndFunctions
{
    public class AppClipboardManager
    {
        public AppClipboardManager()
        {
        }

        /// <summary>
        /// The clipboard's picture as a BitmapImage (the caller has checked that there is one).
        /// </summary>
        public BitmapImage GetImageFromClipboard()
        {
            BitmapSource clipboardImage = Clipboard.GetImage();
            return new AppBitmapOperations().GetBitmapImageFromBitmapSource(clipboardImage);
        }
    }//end public class AppClipboardManager
}
