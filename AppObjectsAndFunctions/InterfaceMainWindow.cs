/*
 * What an image control calls on the window that holds it, through its ReferenceToMainWindow.
 * MainWindow implements it, so the control needs no reference to the window's own assembly.
 */
namespace AppObjectsAndFunctions
{
    public interface InterfaceMainWindow
    {
        /// <summary>
        /// Makes the given image control the window's selection.
        /// </summary>
        void SetLastUcClickedFromUcDraggableForApps(object ucToSetAsLastUcClicked);

        /// <summary>
        /// Called while the mouse moves over an image control; hovering selects it.
        /// </summary>
        void MouseMovedInPictureBox(object mouseMovedInThisUcDraggableForApps);
    }
}
