/*
 * The program's own message dialog, which AppError.HandleError shows modally. It shows the title,
 * a system picture for the kind of message, the user text, the details when IsShowingDetails is
 * set, and OK or Yes and No. IsOKOrCancel is true after OK or Yes, and false after No or when the
 * window is closed otherwise.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace AppObjectsAndFunctions
{
    public partial class CustomMessageWindow : Window
    {
        private bool isOKOrCancel;

        public CustomMessageWindow(AppCustomMessageWindow message)
        {
            InitializeComponent();
            this.Icon = AppPrimaryDefs.ICON;
            this.Title = message.Title;
            isOKOrCancel = false;

            System.Drawing.Icon picture = System.Drawing.SystemIcons.Error;
            if (message.PictureType == AppPrimaryDefs.MESSAGE_WINDOW_PICTURE_TYPE_WARNING)
            {
                picture = System.Drawing.SystemIcons.Warning;
            }
            else if (message.PictureType == AppPrimaryDefs.MESSAGE_WINDOW_PICTURE_TYPE_INFO)
            {
                picture = System.Drawing.SystemIcons.Information;
            }
            else if (message.PictureType == AppPrimaryDefs.MESSAGE_WINDOW_PICTURE_TYPE_QUESTION)
            {
                picture = System.Drawing.SystemIcons.Question;
            }
            imgPicture.Source = Imaging.CreateBitmapSourceFromHIcon(picture.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

            txtUserText.Text = message.UserText;

            if (message.IsShowingDetails)
            {
                txtDetails.Text = message.ErrorDetails;
                txtDetails.Visibility = Visibility.Visible;
            }

            if (message.ButtonType == AppPrimaryDefs.MESSAGE_WINDOW_BUTTON_TYPE_YES_NO)
            {
                btnYes.Visibility = Visibility.Visible;
                btnYes.IsDefault = true;
                btnNo.Visibility = Visibility.Visible;
            }
            else
            {
                btnOk.Visibility = Visibility.Visible;
                btnOk.IsDefault = true;
            }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            isOKOrCancel = true;
            this.Close();
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            isOKOrCancel = true;
            this.Close();
        }

        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            isOKOrCancel = false;
            this.Close();
        }

        public bool IsOKOrCancel
        {
            get { return isOKOrCancel; }
        }

    }//end public partial class CustomMessageWindow : Window
}
