/*
 * Canvas helpers for the image controls: sizes an image control to its picture (Ctrl+Enter,
 * pasting, Accept Image in the Images dialog), within 200 by 200 pixels while unregistered.
 */
namespace AppObjectsAndFunctions
{
    public class AppCanvasOperations
    {
        public AppCanvasOperations()
        {
        }

        /// <summary>
        /// Gives the control the pixel width and height of the picture it shows; unregistered, each
        /// stays within the limit that a Ctrl+drag keeps to.
        /// </summary>
        public void SetUcDraggableToImageWidthAndHeight(ucDraggableForApps uc)
        {
            System.Drawing.Size size = new AppBitmapOperations().GetSizeOfBitmapInsideUcDraggable(uc);
            uc.Width = size.Width;
            uc.Height = size.Height;
            if (ucDraggableForApps.IsUnregistered())
            {
                uc.Width = System.Math.Min(ucDraggableForApps.UNREGISTERED_MAXIMUM_SIZE, uc.Width);
                uc.Height = System.Math.Min(ucDraggableForApps.UNREGISTERED_MAXIMUM_SIZE, uc.Height);
            }
        }
    }//end public class AppCanvasOperations
}
