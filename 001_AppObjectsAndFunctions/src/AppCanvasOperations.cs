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
        /// Gives the control the pixel width and height of the picture it shows.
        /// </summary>
        public void SetUcDraggableToImageWidthAndHeight(ucDraggableForApps uc)
        {
            System.Drawing.Size size = new AppBitmapOperations().GetSizeOfBitmapInsideUcDraggable(uc);
            uc.Width = size.Width;
            uc.Height = size.Height;
        }
    }//end public class AppCanvasOperations
}
