/*
 * Shows a fixed help window describing image features, keyboard shortcuts, the lake effect
 * settings and the limits of the registered and un-registered versions. The constructor builds the
 * window from its markup, sets the icon and fills a read-only text box with one long string. The
 * OK button and the Escape key both close the window. The class keeps no state of its own and
 * reads none of the current settings, so the text is identical every time the window opens.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Ink;
using AppObjectsAndFunctions;
using System.IO.Compression;




namespace LakeEffect
{
    /// <summary>
    /// Interaction logic for Help.xaml
    /// </summary>

    public partial class Help : Window
    {

        /// <summary>
        /// All setup happens during construction, so the text is already in place before the window
        /// is first shown and no loading step follows.
        /// </summary>
        public Help()
        {
            // InitializeComponent loads the markup and connects the named elements and the Click
            // and KeyUp handlers. textBox1 and btnOk are not usable until it has run, so it must
            // stay before every line that touches them.
            this.InitializeComponent();
            // The icon comes from the shared AppPrimaryDefs.ICON value, so this window shows the
            // same icon as anything else that reads that value.
            this.Icon = AppPrimaryDefs.ICON;

            // One concatenated string with "\r\n" between paragraphs, since the TextBox starts a
            // new line on these characters; entries holding only "\r\n" produce blank lines. The
            // wrapping and vertical scroll bar set in the markup let this long text fit the fixed
            // 600 by 400 box. Counts and limits here, such as 35 images, 94 filter variations, 200
            // pixels and 10 images, are only displayed words, so editing them changes the help but
            // not how the program behaves. Because the box is read-only, users can select and copy
            // text but cannot edit it.
            textBox1.Text = "Lake Effect - Help System" + "\r\n" +
                "\r\n" +
                "The Lake Effect application allows generating beautiful lake effects or wave effects over any image!" + "\r\n" +
                "\r\n" +
                "The application allows working with external images you can drag and drop on the canvas. This version allows modifying the lake effect settings to get even cooler lake effects." + "\r\n" +
                "\r\n" +
                "There are 35 public domain images which are available in the application, notice the Select Image button at the top right." + "\r\n" +
                "\r\n" +
                "Using the application you can do the following:" + "\r\n" +
                "- generate beautiful lake effects on your images (the trial version allows working with 35 predefined images which come bundled with the application)." + "\r\n" +
                "- drag and drop external images to apply the lake effect on them (paid version only)." + "\r\n" +
                "- paste external images from Clipboard (paid version only)." + "\r\n" +
                "- rotate, resize, duplicate, delete images from the canvas/working area. You can work with any number of images on the canvas by resizing, rotating, duplicating, deleting and changing the opacity of those images. This way you could create a final image from multiple individual images." + "\r\n" +
                "\r\n" +
                "For each image you can:" + "\r\n" +
                "- duplicate that image just by double clicking it." + "\r\n" +
                "- resizing that image by pressing one of the CTRL keys and then grabbing the image with the mouse and dragging the mouse, as you drag the mouse, the size of the image will be updated based on the direction of where the mouse is moving." + "\r\n" +
                "- rotating that image by pressing one of the SHIFT keys and then clicking the image. If you press the LEFT SHIFT key and click the image, the image will rotate to the left. Similarly, if you press the RIGHT SHIFT key and click the image, the image will rotate to the right." + "\r\n" +
                "- filtering the image using several image filters. Notice the Quick Filters and Image Filters With Preview menu options when you right click the image." + "\r\n" +
                "- change the opacity of the image by pressing LEFT CTRL key + A (lowers opacity of the selected image) or LEFT CTRL key + Q (increases opacity of the selected image)" + "\r\n" +
                "- moving the image using the: W, A, S, D key (before moving the image using these keys, you have to click on the image first, to select it)" + "\r\n" +
                "- deleting the image just by pressing the DEL button on your keyboard" + "\r\n" +
                "\r\n" +
                "The Settings section (notice the top Change button), allows changing values which affect how the lake effect is rendered." + "\r\n" +
                "\r\n" +
                "The following settings (from the Settings section) are only available in the paid version of the application and you can use them to obtain different lake effects:" + "\r\n" +
                "- animation speed (interval of timer, how often the view is updated)" + "\r\n" +
                "- animation speed (number of frames shown)" + "\r\n" +
                "- wave size" + "\r\n" +
                "- ripple granularity" + "\r\n" +
                "- damping (the ripples at the top of the bottom image)" + "\r\n" +
                "- specify how the bottom image (where the lake effect is rendered) is positioned: " + "\r\n" +
                "    - Flip None (bottom image has the same orientation as the top image)" + "\r\n" +
                "    - Flip X (bottom image is top image flipped on X axis)" + "\r\n" +
                "    - Flip Y (bottom image is top image flipped on Y axis)" + "\r\n" +
                "    - Flip XY (bottom image is top image flipped on X axis and then on Y axis)" + "\r\n" +
                "- specify whether there is a white line between the top and bottom images" + "\r\n" +
                " " + "\r\n" +
                "Right Clicking On The Main Canvas" + "\r\n" +
                "\r\n" +
                "This provides a context menu with the following options:" + "\r\n" +
                "1. New Image From Clipboard" + "\r\n" +
                "This creates a new movable image on the main canvas based on the image from the Clipboard." + "\r\n" +
                "\r\n" +
                "2. Create Image From Entire Canvas" + "\r\n" +
                "This creates a movable image from all images on the canvas." + "\r\n" +
                "\r\n" +
                "3. Help" + "\r\n" +
                "Shows this help window!" + "\r\n" +
                "\r\n" +
                "4. Delete All" + "\r\n" +
                "Deletes all images on the canvas." + "\r\n" +
                "\r\n" +
                "Image Filters With Preview Window" + "\r\n" +
                "You can right click any image and select the 'Image Filters With Preview' option to filter the selected image using 94 filter variations. You can then click on any of those filtered images (filter variations) and the filtered image will be transferred to the initial image, the one on the canvas on which you right clicked initially." + "\r\n" +
                "\r\n" +
                "Each filter in the Image Filters With Preview window has a description attached to it, so that you know how that image was filtered. The filter description appears as you hover over the filtered image." + "\r\n" +
                "\r\n" +
                "Shortcuts:" + "\r\n" +
                "- Double clicking the image will duplicate it. " + "\r\n" +
                "- LEFT CTRL + Grab image and drag it. This will resize the image in the direction of where the mouse is moving." + "\r\n" +
                "- RIGHT CTRL + Grab image and drag it. This will resize the image in the direction of where the mouse is moving." + "\r\n" +
                "- LEFT SHIFT + Click the image. This will rotate the image to the left." + "\r\n" +
                "- RIGHT SHIFT + Click the image. This will rotate the image to the right." + "\r\n" +
                "- DEL key. This will delete the last selected image." + "\r\n" +
                "- LEFT CTRL key + A (lowers opacity of the selected image)." + "\r\n" +
                "- LEFT CTRL key + Q (increases opacity of the selected image)." + "\r\n" +
                "- LEFT CTRL key + B key. This switches the visibility (shows or hides) the border of the selected image. If the image has its border shown and this key combination is called then the border will be hidden, similarly if the border is hidden and this key combination is called, then the border will be made visible." + "\r\n" +
                "- LEFT CTRL key + LEFT SHIFT KEY + B key. This shows or hides the border of all image on the canvas depending on the current visibility of the border of each image." + "\r\n" +
                "- LEFT CTRL key + ENTER key. This restores the initial/original width and height of the selected image. It is possible the selected image was resized and now you may want to see it at its original size." + "\r\n" +
                "- RIGHT CTRL key + ENTER key. Restores the initial/original width and height of the selected image." + "\r\n" +
                "- LEFT CTRL + V key. This pastes the image from the Clipboard into the canvas/working area by creating a new movable image based on the Clipboard image." + "\r\n" +
                "- LEFT CTRL + C key. This copies the image from the selected movable image control into the Clipboard. You could then paste this into another tab to build up on that image." + "\r\n" +
                "- LEFT CTRL key + W key. After clicking an image, this shortcut will allow you to generate the lake effect on the image. Clicking again will stop the lake effect for that image." + "\r\n" +
                "\r\n" +
                "Registered versus un-Registered (for the paid version)" + "\r\n" +
                "\r\n" +
                "In the registered version of the application you can do the following:" + "\r\n" +
                "- the movable images can have any width and height you want" + "\r\n" +
                "- you can rotate the images the full 360 degrees" + "\r\n" +
                "- you can add any number of images to the canvas" + "\r\n" +
                "- you can drop external images on the canvas" + "\r\n" +
                "- you can create images from the Clipboard" + "\r\n" +
                "\r\n" +
                "In the un-registered version of the application:" + "\r\n" +
                "- an image can have a width of up to 200 pixels" + "\r\n" +
                "- an image can have a height of up to 200 pixels" + "\r\n" +
                "- an image cannot be rotated over a certain level" + "\r\n" +
                "- you can add up to 10 final images on the canvas/working area" + "\r\n" +
                "- no external images can be dropped on the canvas" + "\r\n" +
                "- no image can be created from the Clipboard" + "\r\n" +
                "\r\n" +
                "Known issues and fixes:" + "\r\n" +
                "1. When you increase the width and height of an image on the canvas beyond that image's initial width and initial height and then you start the Lake Effect on that image it is possible that there will be one or two white lines shown between the top and bottom images in which case you can use the \"Fix for white line between top and bottom images\" setting from the Settings section. You can increase the value of this setting in steps of 1 until the line or lines appearing between the top and bottom images are no longer visible." + "\r\n" +
                "\r\n" +
                 "\r\n" +
                 "The product website is here:" + "\r\n" +
                 "https://www.vendor.example/products_lakeeffect.php" + "\r\n";

        }

        /// <summary>
        /// Handles the OK button declared in the markup. Closing is its only action and
        /// DialogResult is not set, so no result is passed back to whatever opened the window.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Once a WPF Window has been closed it cannot be shown again, so a new Help instance
            // is needed each time help is opened.
            this.Close();
        }

        /// <summary>
        /// Attached to the window itself in the markup. KeyUp bubbles up from the focused element,
        /// so this runs even while the text box or the OK button has keyboard focus.
        /// </summary>
        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            // Only Escape closes the window, and other released keys are ignored here. Keys used
            // to scroll or select in the text box therefore leave the window open.
            if (e.Key == Key.Escape)
            {
                // Acting on key release rather than key press means the window closes when Escape
                // is let go, not while it is held down.
                this.Close();
            }
        }


    }//end public partial class Help : Window
}
