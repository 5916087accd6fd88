/*
 * The Register dialog: a field for the license key with OK and Cancel. OK hands the key to
 * AppLicenseOperations.CheckLicenseLakeEffect; a refused key is shown through the check's AppError,
 * owned by this dialog, and the dialog stays open for another try. An accepted key becomes the
 * active license key and closes the dialog.
 */
using System;
using System.Windows;

namespace AppObjectsAndFunctions
{
    public partial class EnterLicense : Window
    {
        /// <summary>
        /// The window that opened the dialog.
        /// </summary>
        private Window parentWindow;

        public EnterLicense(Window parentWindowParam)
        {
            InitializeComponent();
            this.Icon = AppPrimaryDefs.ICON;
            this.Title = AppPrimaryDefs.APPLICATION_NAME + " - Register";
            this.parentWindow = parentWindowParam;
            txtLicenseKey.Focus();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            AppLicenseOperations licenseOps = new AppLicenseOperations();
            if (licenseOps.CheckLicenseLakeEffect(txtLicenseKey.Text))
            {
                AppCurrentContext.GetInstance().ActiveLicenseKey = txtLicenseKey.Text;
                this.Close();
            }
            else
            {
                AppError error = licenseOps.Error;
                error.ParentWindow = this;
                error.HandleError(true, false);
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        public Window ParentWindow
        {
            get { return parentWindow; }
            set { parentWindow = value; }
        }

    }//end public partial class EnterLicense : Window
}
