/*
 * The "Image Filters With Preview" window: the picture filtered by each entry of the filter
 * library's list, as small images with the entry's name as tooltip. A click on one puts that
 * filtered picture in place of the one the window was opened for and closes the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace AppObjectsAndFunctions
{
    public partial class ImageFiltersWithPreview : Window
    {
        private Image imageToFilter;

        public ImageFiltersWithPreview(Image imageToFilterParam)
        {
            InitializeComponent();
            this.Icon = AppPrimaryDefs.ICON;
            this.imageToFilter = imageToFilterParam;

            ProjectFilters.AppScratchpadFilters filters = new ProjectFilters.AppScratchpadFilters();
            foreach (object filterEntry in WPFProjectFilters.AppFilterCurrentContext.GetInstance().FilterEnumerations)
            {
                Image filteredImage = new Image();
                filteredImage.Source = filters.FilterImage(filterEntry, imageToFilter.Source, null);
                filteredImage.Width = 150;
                filteredImage.Margin = new Thickness(5);
                filteredImage.ToolTip = filterEntry.GetType().Name + ": " + filterEntry.ToString();
                filteredImage.MouseLeftButtonUp += filteredImage_MouseLeftButtonUp;
                wrapPanelFilteredImages.Children.Add(filteredImage);
            }
        }

        private void filteredImage_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            imageToFilter.Source = ((Image)sender).Source;
            this.Close();
        }

    }//end public partial class ImageFiltersWithPreview : Window
}
