/*
 * Canvas helpers for the image controls: sizes an image control to its picture (Ctrl+Enter,
 * pasting, Accept Image in the Images dialog).
 */
namespace AppObjectsAndFunctions
{
    public class AppCanvasOperations
    {
        public AppCanvasOperations()
        {
        }

        /// <summary>
        /// Gives the control the pixel width and height of the picture it shows. Ctrl+Enter passes
        /// the window's selection, which is null when nothing is selected: then nothing changes.
        /// </summary>
        public void SetUcDraggableToImageWidthAndHeight(ucDraggableForApps uc)
        {
            if (uc == null)
            {
                return;
            }
            System.Drawing.Size size = new AppBitmapOperations().GetSizeOfBitmapInsideUcDraggable(uc);
            uc.Width = size.Width;
            uc.Height = size.Height;
        }
    }//end public class AppCanvasOperations
}
