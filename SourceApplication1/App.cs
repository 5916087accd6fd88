namespace SourceApplication1
{
    using System;
    using System.Diagnostics;
    using System.Windows;

    public class App : Application
    {
        private AppObjectsAndFunctions.AppError error;

        protected override void OnStartup(StartupEventArgs e)
        {
            string appType = "Lake Effect";
            if (appType.Equals("Relax With These Cool Effects"))
            {
                AppObjectsAndFunctions.AppPrimaryDefs.FOLDER_ADD_ONS = "\\EldeVik\\Relax With These Cool Effects";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME = "Relax With These Cool Effects";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_CAPTION_TITLE_TEXT = "Water Effect";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_VERSION = "1.0";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_POWERED_BY = "Powered by IxneLin.example";
                AppObjectsAndFunctions.AppDefs.APPLICATION_NAME = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME;
                AppObjectsAndFunctions.AppDefs.APPLICATION_VERSION = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_VERSION;
                AppObjectsAndFunctions.AppDefs.APPLICATION_POWERED_BY = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_POWERED_BY;
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_STARTUP_SHORTCUT_NAME = "rwtce.lnk";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_STARTUP_SHORTCUT_NAME_BAT = "rwtce.bat";
                AppObjectsAndFunctions.AppPrimaryDefs.LICENSE_FILE = "rwtce.msi";
                AppObjectsAndFunctions.AppPrimaryDefs.PURCHASE_PAGE = "http://www.eldevik.example/products_watereffect.php";
                AppObjectsAndFunctions.AppPrimaryDefs.MOVIES_PAGE = "http://www.eldevik.example/";
            }
            else if (appType.Equals("Relax With These Cool Effects Free"))
            {
                AppObjectsAndFunctions.AppPrimaryDefs.FOLDER_ADD_ONS = "\\EldeVik\\Relax With These Cool Effects Free";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME = "Relax With These Cool Effects Free";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_CAPTION_TITLE_TEXT = "Water Effect Free";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_VERSION = "1.0";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_POWERED_BY = "Powered by IxneLin.example";
                AppObjectsAndFunctions.AppDefs.APPLICATION_NAME = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME;
                AppObjectsAndFunctions.AppDefs.APPLICATION_VERSION = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_VERSION;
                AppObjectsAndFunctions.AppDefs.APPLICATION_POWERED_BY = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_POWERED_BY;
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_STARTUP_SHORTCUT_NAME = "rwtcef.lnk";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_STARTUP_SHORTCUT_NAME_BAT = "rwtcef.bat";
                AppObjectsAndFunctions.AppPrimaryDefs.LICENSE_FILE = "rwtcef.msi";
                AppObjectsAndFunctions.AppPrimaryDefs.PURCHASE_PAGE = "http://www.eldevik.example/products_watereffect.php";
                AppObjectsAndFunctions.AppPrimaryDefs.MOVIES_PAGE = "http://www.eldevik.example/";
            }

            if (appType.Equals("Lake Effect"))
            {
                AppObjectsAndFunctions.AppPrimaryDefs.FOLDER_ADD_ONS = "\\EldeVik\\Lake Effect";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME = "Lake Effect";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_CAPTION_TITLE_TEXT = "Lake Effect";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_VERSION = "1.0";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_POWERED_BY = "Powered by IxneLin.example";
                AppObjectsAndFunctions.AppDefs.APPLICATION_NAME = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME;
                AppObjectsAndFunctions.AppDefs.APPLICATION_VERSION = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_VERSION;
                AppObjectsAndFunctions.AppDefs.APPLICATION_POWERED_BY = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_POWERED_BY;
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_STARTUP_SHORTCUT_NAME = "lakeeffect.lnk";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_STARTUP_SHORTCUT_NAME_BAT = "lakeeffect.bat";
                AppObjectsAndFunctions.AppPrimaryDefs.LICENSE_FILE = "lkefct.msi";
                AppObjectsAndFunctions.AppPrimaryDefs.PURCHASE_PAGE = "http://www.eldevik.example/products_lakeeffect.php";
                AppObjectsAndFunctions.AppPrimaryDefs.MOVIES_PAGE = "http://www.eldevik.example/";
            }
            else if (appType.Equals("Draw Text On A Path"))
            {
                AppObjectsAndFunctions.AppPrimaryDefs.FOLDER_ADD_ONS = "\\EldeVik\\Draw Text On A Path";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME = "Draw Text On A Path";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_CAPTION_TITLE_TEXT = "Draw Text On A Path";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_VERSION = "1.0.2";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_POWERED_BY = "Powered by IxneLin.example";
                AppObjectsAndFunctions.AppDefs.APPLICATION_NAME = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME;
                AppObjectsAndFunctions.AppDefs.APPLICATION_VERSION = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_VERSION;
                AppObjectsAndFunctions.AppDefs.APPLICATION_POWERED_BY = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_POWERED_BY;
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_STARTUP_SHORTCUT_NAME = "dtoap.lnk";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_STARTUP_SHORTCUT_NAME_BAT = "dtoap.bat";
                AppObjectsAndFunctions.AppPrimaryDefs.LICENSE_FILE = "dtoap.msi";
                AppObjectsAndFunctions.AppPrimaryDefs.PURCHASE_PAGE = "http://www.eldevik.example/products_drawtextonapath.php";
                AppObjectsAndFunctions.AppPrimaryDefs.MOVIES_PAGE = "http://www.eldevik.example/";
            }
            else if (appType.Equals("Put Images On A Path"))
            {
                AppObjectsAndFunctions.AppPrimaryDefs.FOLDER_ADD_ONS = "\\EldeVik\\Put Images On A Path";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME = "Put Images On A Path";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_CAPTION_TITLE_TEXT = "Put Images On A Path";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_VERSION = "1.0.2";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_POWERED_BY = "Powered by IxneLin.example";
                AppObjectsAndFunctions.AppDefs.APPLICATION_NAME = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME;
                AppObjectsAndFunctions.AppDefs.APPLICATION_VERSION = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_VERSION;
                AppObjectsAndFunctions.AppDefs.APPLICATION_POWERED_BY = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_POWERED_BY;
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_STARTUP_SHORTCUT_NAME = "pimoap.lnk";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_STARTUP_SHORTCUT_NAME_BAT = "pimoap.bat";
                AppObjectsAndFunctions.AppPrimaryDefs.LICENSE_FILE = "pimoap.msi";
                AppObjectsAndFunctions.AppPrimaryDefs.PURCHASE_PAGE = "http://www.eldevik.example/products_putimagesonapath.php";
                AppObjectsAndFunctions.AppPrimaryDefs.MOVIES_PAGE = "http://www.eldevik.example/";
            }
            else if (appType.Equals("Text File Search And Word Generation"))
            {
                AppObjectsAndFunctions.AppPrimaryDefs.FOLDER_ADD_ONS = "\\EldeVik\\Text File Search And Word Generation";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME = "Text File Search And Word Generation";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_CAPTION_TITLE_TEXT = "Text File Search And Word Generation";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_VERSION = "1.0.1";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_POWERED_BY = "Powered by IxneLin.example";
                AppObjectsAndFunctions.AppDefs.APPLICATION_NAME = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME;
                AppObjectsAndFunctions.AppDefs.APPLICATION_VERSION = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_VERSION;
                AppObjectsAndFunctions.AppDefs.APPLICATION_POWERED_BY = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_POWERED_BY;
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_STARTUP_SHORTCUT_NAME = "txtflsrch.lnk";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_STARTUP_SHORTCUT_NAME_BAT = "txtflsrch.bat";
                AppObjectsAndFunctions.AppPrimaryDefs.LICENSE_FILE = "txtflsrch.msi";
                AppObjectsAndFunctions.AppPrimaryDefs.PURCHASE_PAGE = "http://www.eldevik.example/products_textfilesearchandwordgeneration.php";
                AppObjectsAndFunctions.AppPrimaryDefs.MOVIES_PAGE = "http://www.eldevik.example/";
            }
            else if (appType.Equals("Draw A Card From The Deck"))
            {
                AppObjectsAndFunctions.AppPrimaryDefs.FOLDER_ADD_ONS = "\\EldeVik\\Draw A Card From The Deck";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME = "Draw A Card From The Deck";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_CAPTION_TITLE_TEXT = "Draw A Card From The Deck";

                AppObjectsAndFunctions.AppPrimaryDefs.ICON = System.Windows.Media.Imaging.BitmapFrame.Create(
                    Application.GetResourceStream(new Uri("AppDrawCardDeck.ico", UriKind.RelativeOrAbsolute)).Stream);

                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_VERSION = "1.0";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_POWERED_BY = "Powered by IxneLin.example";
                AppObjectsAndFunctions.AppDefs.APPLICATION_NAME = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME;
                AppObjectsAndFunctions.AppDefs.APPLICATION_VERSION = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_VERSION;
                AppObjectsAndFunctions.AppDefs.APPLICATION_POWERED_BY = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_POWERED_BY;
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_STARTUP_SHORTCUT_NAME = "drwcrdfrmdck.lnk";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_STARTUP_SHORTCUT_NAME_BAT = "drwcrdfrmdck.bat";
                AppObjectsAndFunctions.AppPrimaryDefs.LICENSE_FILE = "drwcrdfrmdck.msi";
                AppObjectsAndFunctions.AppPrimaryDefs.PURCHASE_PAGE = "http://www.eldevik.example/products_drawacardfromthedeck.php";
                AppObjectsAndFunctions.AppPrimaryDefs.MOVIES_PAGE = "http://www.eldevik.example/";
            }
            else if (appType.Equals("Overlaying And ClickThrough Windows"))
            {
                AppObjectsAndFunctions.AppPrimaryDefs.FOLDER_ADD_ONS = "\\EldeVik\\Overlaying and Click-Through Windows";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME = "Overlaying And ClickThrough Windows";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_CAPTION_TITLE_TEXT = "Overlaying Shaped And ClickThrough Windows";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_VERSION = "1.0.1";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_POWERED_BY = "Powered by IxneLin.example";
                AppObjectsAndFunctions.AppDefs.APPLICATION_NAME = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME;
                AppObjectsAndFunctions.AppDefs.APPLICATION_VERSION = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_VERSION;
                AppObjectsAndFunctions.AppDefs.APPLICATION_POWERED_BY = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_POWERED_BY;
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_STARTUP_SHORTCUT_NAME = "overclickwin.lnk";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_STARTUP_SHORTCUT_NAME_BAT = "overclickwin.bat";
                AppObjectsAndFunctions.AppPrimaryDefs.LICENSE_FILE = "overclickwin.msi";
                AppObjectsAndFunctions.AppPrimaryDefs.PURCHASE_PAGE = "http://www.eldevik.example/products_overlayingclickthroughwindows.php";
                AppObjectsAndFunctions.AppPrimaryDefs.MOVIES_PAGE = "http://www.eldevik.example/";
            }
            else if (appType.Equals("Character Creator Scratchpad"))
            {
                AppObjectsAndFunctions.AppPrimaryDefs.FOLDER_ADD_ONS = "\\SelriTro\\Character Creator Scratchpad";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME = "Character Creator Scratchpad";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_CAPTION_TITLE_TEXT = "Character Creator Scratchpad";

                AppObjectsAndFunctions.AppPrimaryDefs.ICON = System.Windows.Media.Imaging.BitmapFrame.Create(
                    Application.GetResourceStream(new Uri("App.ico", UriKind.RelativeOrAbsolute)).Stream);

                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_VERSION = "1.0";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_POWERED_BY = "Powered by DraraFen.example";
                AppObjectsAndFunctions.AppDefs.APPLICATION_NAME = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME;
                AppObjectsAndFunctions.AppDefs.APPLICATION_VERSION = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_VERSION;
                AppObjectsAndFunctions.AppDefs.APPLICATION_POWERED_BY = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_POWERED_BY;
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_STARTUP_SHORTCUT_NAME = "cscreator.lnk";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_STARTUP_SHORTCUT_NAME_BAT = "cscreator.bat";
                AppObjectsAndFunctions.AppPrimaryDefs.LICENSE_FILE = "csc.msi";
                AppObjectsAndFunctions.AppPrimaryDefs.PURCHASE_PAGE = "http://www.drarafen.example/products_charactercreatorscratchpad.php";
                AppObjectsAndFunctions.AppPrimaryDefs.MOVIES_PAGE = "http://www.drarafen.example/";
            }
            else if (appType.Equals("2D World Creator Scratchpad"))
            {
                AppObjectsAndFunctions.AppPrimaryDefs.FOLDER_ADD_ONS = "\\SelriTro\\2D World Creator Scratchpad";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME = "2D World Creator Scratchpad";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_CAPTION_TITLE_TEXT = "2D World Creator Scratchpad";

                AppObjectsAndFunctions.AppPrimaryDefs.ICON = System.Windows.Media.Imaging.BitmapFrame.Create(
                    Application.GetResourceStream(new Uri("App2DWorld.ico", UriKind.RelativeOrAbsolute)).Stream);

                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_VERSION = "1.0";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_POWERED_BY = "Powered by DraraFen.example";
                AppObjectsAndFunctions.AppDefs.APPLICATION_NAME = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME;
                AppObjectsAndFunctions.AppDefs.APPLICATION_VERSION = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_VERSION;
                AppObjectsAndFunctions.AppDefs.APPLICATION_POWERED_BY =AppObjectsAndFunctions. AppPrimaryDefs.APPLICATION_POWERED_BY;
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_STARTUP_SHORTCUT_NAME = "2dwcreator.lnk";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_STARTUP_SHORTCUT_NAME_BAT = "2dwcreator.bat";
                AppObjectsAndFunctions.AppPrimaryDefs.LICENSE_FILE = "2dw.msi";
                AppObjectsAndFunctions.AppPrimaryDefs.PURCHASE_PAGE = "http://www.drarafen.example/products_2dworldcreatorscratchpad.php";
                AppObjectsAndFunctions.AppPrimaryDefs.MOVIES_PAGE = "http://www.drarafen.example/";
            }
            else if (appType.Equals("Image Creator Scratchpad"))
            {
                AppObjectsAndFunctions.AppPrimaryDefs.FOLDER_ADD_ONS = "\\SelriTro\\Image Creator Scratchpad";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME = "Image Creator Scratchpad";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_CAPTION_TITLE_TEXT = "Image Creator Scratchpad";

                AppObjectsAndFunctions.AppPrimaryDefs.ICON = System.Windows.Media.Imaging.BitmapFrame.Create(
                    Application.GetResourceStream(new Uri("AppICS.ico", UriKind.RelativeOrAbsolute)).Stream);

                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_VERSION = "1.0";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_POWERED_BY = "Powered by DraraFen.example";
                AppObjectsAndFunctions.AppDefs.APPLICATION_NAME = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME;
                AppObjectsAndFunctions.AppDefs.APPLICATION_VERSION = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_VERSION;
                AppObjectsAndFunctions.AppDefs.APPLICATION_POWERED_BY = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_POWERED_BY;
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_STARTUP_SHORTCUT_NAME = "imgcreator.lnk";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_STARTUP_SHORTCUT_NAME_BAT = "imgcreator.bat";
                AppObjectsAndFunctions.AppPrimaryDefs.LICENSE_FILE = "img.msi";
                AppObjectsAndFunctions.AppPrimaryDefs.PURCHASE_PAGE = "http://www.drarafen.example/products_imagecreatorscratchpad.php";
                AppObjectsAndFunctions.AppPrimaryDefs.MOVIES_PAGE = "http://www.drarafen.example/";
            }
            else if (appType.Equals("Silhouette Image Creator"))
            {
                AppObjectsAndFunctions.AppPrimaryDefs.FOLDER_ADD_ONS = "\\SelriTro\\Silhouette Image Creator";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME = "Silhouette Image Creator";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_CAPTION_TITLE_TEXT = "Silhouette, Outline and Line Art Image Creator";

                AppObjectsAndFunctions.AppPrimaryDefs.ICON = System.Windows.Media.Imaging.BitmapFrame.Create(
                    Application.GetResourceStream(new Uri("AppSImgCreator.ico", UriKind.RelativeOrAbsolute)).Stream);

                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_VERSION = "1.0";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_POWERED_BY = "Powered by DraraFen.example";
                AppObjectsAndFunctions.AppDefs.APPLICATION_NAME = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME;
                AppObjectsAndFunctions.AppDefs.APPLICATION_VERSION = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_VERSION;
                AppObjectsAndFunctions.AppDefs.APPLICATION_POWERED_BY =AppObjectsAndFunctions. AppPrimaryDefs.APPLICATION_POWERED_BY;
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_STARTUP_SHORTCUT_NAME = "silhimgcr.lnk";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_STARTUP_SHORTCUT_NAME_BAT = "silhimgcr.bat";
                AppObjectsAndFunctions.AppPrimaryDefs.LICENSE_FILE = "silhimgcr.msi";
                AppObjectsAndFunctions.AppPrimaryDefs.PURCHASE_PAGE = "http://www.drarafen.example/products_silhouette_outline_lineart.php";
                AppObjectsAndFunctions.AppPrimaryDefs.MOVIES_PAGE = "http://www.drarafen.example/";
            }
            else if (appType.Equals("Image Border Trimming Padding and Rounding"))
            {
                AppObjectsAndFunctions.AppPrimaryDefs.FOLDER_ADD_ONS = "\\SelriTro\\Image Border Processing";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME = "Image Border Trimming Padding and Rounding";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_CAPTION_TITLE_TEXT = "Image Border Trimming, Padding and Rounding";

                AppObjectsAndFunctions.AppPrimaryDefs.ICON = System.Windows.Media.Imaging.BitmapFrame.Create(
                    Application.GetResourceStream(new Uri("AppImgBrdProc.ico", UriKind.RelativeOrAbsolute)).Stream);

                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_VERSION = "1.0";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_POWERED_BY = "Powered by DraraFen.example";
                AppObjectsAndFunctions.AppDefs.APPLICATION_NAME = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME;
                AppObjectsAndFunctions.AppDefs.APPLICATION_VERSION = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_VERSION;
                AppObjectsAndFunctions.AppDefs.APPLICATION_POWERED_BY = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_POWERED_BY;
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_STARTUP_SHORTCUT_NAME = "imgbordtrimpadround.lnk";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_STARTUP_SHORTCUT_NAME_BAT = "imgbordtrimpadround.bat";
                AppObjectsAndFunctions.AppPrimaryDefs.LICENSE_FILE = "imgbordtrimpadround.msi";
                AppObjectsAndFunctions.AppPrimaryDefs.PURCHASE_PAGE = "http://www.drarafen.example/products_image_border_trimming_padding_rounding.php";
                AppObjectsAndFunctions.AppPrimaryDefs.MOVIES_PAGE = "http://www.drarafen.example/";
            }
            else if (appType.Equals("Template Program Creator"))
            {
                AppObjectsAndFunctions.AppPrimaryDefs.FOLDER_ADD_ONS = "\\SelriTro\\Template Program Creator";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME = "Template Program Creator";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_CAPTION_TITLE_TEXT = "Template Program Creator";

                AppObjectsAndFunctions.AppPrimaryDefs.ICON = System.Windows.Media.Imaging.BitmapFrame.Create(
                    Application.GetResourceStream(new Uri("App.ico", UriKind.RelativeOrAbsolute)).Stream);

                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_VERSION = "1.0";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_POWERED_BY = "Powered by DraraFen.example";
                AppObjectsAndFunctions.AppDefs.APPLICATION_NAME = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME;
                AppObjectsAndFunctions.AppDefs.APPLICATION_VERSION = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_VERSION;
                AppObjectsAndFunctions.AppDefs.APPLICATION_POWERED_BY = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_POWERED_BY;
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_STARTUP_SHORTCUT_NAME = "tmpprgcrt.lnk";
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_STARTUP_SHORTCUT_NAME_BAT = "tmpprgcrt.bat";
                AppObjectsAndFunctions.AppPrimaryDefs.LICENSE_FILE = "tmpprgcrt.msi";
                AppObjectsAndFunctions.AppPrimaryDefs.PURCHASE_PAGE = "http://www.drarafen.example/products_templateprogramcreator.php";
                AppObjectsAndFunctions.AppPrimaryDefs.MOVIES_PAGE = "http://www.drarafen.example/";
            }

            AppObjectsAndFunctions.AppPrimaryDefs.ERROR_TYPE_ERROR_TITLE = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME + " - Error!";
            AppObjectsAndFunctions.AppPrimaryDefs.ERROR_TYPE_WARNING_TITLE = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME + " - Warning!";
            AppObjectsAndFunctions.AppPrimaryDefs.ERROR_TYPE_INFO_TITLE = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME + " - Information!";
            AppObjectsAndFunctions.AppPrimaryDefs.ERROR_TYPE_QUESTION_TITLE = AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME + " - Question!";

            AppObjectsAndFunctions.AppPrimaryCurrentContext.GetInstance().CallToInitialize();
            AppObjectsAndFunctions.AppCurrentContext.GetInstance().CallToInitialize();

            Process currentProcess = Process.GetCurrentProcess();

            try
            {
                Console.WriteLine("GetExecutingAssembly " + System.Reflection.Assembly.GetExecutingAssembly().GetName());
                AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_VERSION = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major + "." + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Minor + "." + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Build;
            }
            catch
            {
            }
            
            string vInitializationApplicationFolder = AppObjectsAndFunctions.AppPrimaryCurrentContext.GetInstance().WorkingFolder;

            try
            {
                if (!System.IO.Directory.Exists(vInitializationApplicationFolder))
                {
                    try
                    {
                        System.IO.Directory.CreateDirectory(vInitializationApplicationFolder);
                    }
                    catch (Exception xception)
                    {
                        this.error = new AppObjectsAndFunctions.AppError(
                            AppObjectsAndFunctions.AppDefs.ERROR_GUI_INITIALIZATION_ERROR,
                            AppObjectsAndFunctions.AppDefs.ERROR_GUI_INITIALIZATION_ERROR_DETAILS,
                            xception.Message + AppObjectsAndFunctions.AppDefs.NEWLINE + xception.StackTrace,
                            AppObjectsAndFunctions.AppDefs.ERROR_GUI_INITIALIZATION_ERROR_TEXT);
                        this.error.HandleError(true, false);
                    }
                }
                string vInitializationApplicationSettingsFile = AppObjectsAndFunctions.AppDefs.FILES_APPLICATION_SETTINGS_FILE;
                string pathInitializationApplicationSettingsFile = System.IO.Path.Combine(vInitializationApplicationFolder, vInitializationApplicationSettingsFile);
                if (System.IO.File.Exists(pathInitializationApplicationSettingsFile))
                {
                    AppObjectsAndFunctions.AppStringOperations stringOps = new AppObjectsAndFunctions.AppStringOperations();
                    System.Collections.Hashtable ht = stringOps.ReadPropertiesFromFileInHashTable(pathInitializationApplicationSettingsFile,AppObjectsAndFunctions.AppDefs.FILES_APPLICATION_SETTINGS_FILE_SEPARATOR);
                }
            }
            catch (Exception ex)
            {
                this.error = new AppObjectsAndFunctions.AppError(AppObjectsAndFunctions.AppDefs.ERROR_GUI_INITIALIZATION_ERROR, AppObjectsAndFunctions.AppDefs.ERROR_GUI_INITIALIZATION_ERROR_DETAILS, ex.Message + AppObjectsAndFunctions.AppDefs.NEWLINE + ex.StackTrace, AppObjectsAndFunctions.AppDefs.ERROR_GUI_INITIALIZATION_ERROR_TEXT);
                this.error.HandleError(true, false);
            }

            try
            {
                string vInitializationLicenseFolder = AppObjectsAndFunctions.AppPrimaryCurrentContext.GetInstance().LicenseFileFolder;
                bool vInitializationStartOnStartup = AppObjectsAndFunctions.AppPrimaryCurrentContext.GetInstance().GetStatusOfRunningOnStartUp();

                if (!System.IO.Directory.Exists(vInitializationLicenseFolder))
                {
                    try
                    {
                        System.IO.Directory.CreateDirectory(vInitializationLicenseFolder);
                    }
                    catch (Exception xception)
                    {
                        AppObjectsAndFunctions.AppError error = new AppObjectsAndFunctions.AppError(
                            AppObjectsAndFunctions.AppPrimaryDefs.ERROR_MAIN_WHILE_CREATING_APPLICATION_FOLDER_FOR_LICENSE_FILE,
                            AppObjectsAndFunctions.AppPrimaryDefs.ERROR_TYPE_WARNING,
                            AppObjectsAndFunctions.AppPrimaryDefs.ERROR_MAIN_WHILE_CREATING_APPLICATION_FOLDER_FOR_LICENSE_FILE_DETAILS + AppObjectsAndFunctions.AppPrimaryDefs.NEWLINE + "Folder NOT created: " + vInitializationLicenseFolder,
                            xception.StackTrace + " " + xception.Message,
                            AppObjectsAndFunctions.AppPrimaryDefs.ERROR_MAIN_WHILE_CREATING_APPLICATION_FOLDER_FOR_LICENSE_FILE_TEXT);
                        error.HandleError(true, false);
                    }
                }

                string  vInitializationLicenseFile = AppObjectsAndFunctions.AppPrimaryDefs.LICENSE_FILE;
                string vInitializationLicenseFilePath = System.IO.Path.Combine(vInitializationLicenseFolder, vInitializationLicenseFile);
                if (System.IO.File.Exists(vInitializationLicenseFilePath))
                {
                    System.IO.StreamReader sr = new System.IO.StreamReader(vInitializationLicenseFilePath);
                    String sInitializationLicenseMessage = sr.ReadToEnd();
                    sr.Close();

                    if (!sInitializationLicenseMessage.Equals(string.Empty))
                    {
                        AppObjectsAndFunctions.AppLicenseOperations extendedLicenseAlgorithm1 = new AppObjectsAndFunctions.AppLicenseOperations();
                        sInitializationLicenseMessage = extendedLicenseAlgorithm1.CheckLicenseExtendedR(sInitializationLicenseMessage);
                    }

                    AppObjectsAndFunctions.AppLicenseOperations initializationLicenseOps = new AppObjectsAndFunctions.AppLicenseOperations();

                    bool vInitializationCheckOfLicense = false;

                    if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Character Creator Scratchpad"))
                    {
                        vInitializationCheckOfLicense = initializationLicenseOps.CheckLicense(sInitializationLicenseMessage);
                    }
                    else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("2D World Creator Scratchpad"))
                    {
                        vInitializationCheckOfLicense = initializationLicenseOps.CheckLicense2D(sInitializationLicenseMessage);
                    }
                    else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Image Creator Scratchpad"))
                    {
                        vInitializationCheckOfLicense = initializationLicenseOps.CheckLicenseImageCreatorScratchpad(sInitializationLicenseMessage);
                    }
                    else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Silhouette Image Creator"))
                    {
                        vInitializationCheckOfLicense = initializationLicenseOps.CheckLicenseSilhouetteImageCreator(sInitializationLicenseMessage);
                    }
                    else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Image Border Trimming Padding and Rounding"))
                    {
                        vInitializationCheckOfLicense = initializationLicenseOps.CheckLicenseImageBorderProcessing(sInitializationLicenseMessage);
                    }
                    else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Draw A Card From The Deck"))
                    {
                        vInitializationCheckOfLicense = initializationLicenseOps.CheckLicenseDrawACardFromTheDeck(sInitializationLicenseMessage);
                    }
                    else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Text File Search And Word Generation"))
                    {
                        vInitializationCheckOfLicense = initializationLicenseOps.CheckLicenseTextFileSearchAndWordGeneration(sInitializationLicenseMessage);
                    }
                    else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Draw Text On A Path"))
                    {
                        vInitializationCheckOfLicense = initializationLicenseOps.CheckLicenseDrawTextOnAPath(sInitializationLicenseMessage);
                    }
                    else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Put Images On A Path"))
                    {
                        vInitializationCheckOfLicense = initializationLicenseOps.CheckLicensePutImagesOnAPath(sInitializationLicenseMessage);
                    }
                    else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Overlaying And ClickThrough Windows"))
                    {
                        vInitializationCheckOfLicense = initializationLicenseOps.CheckLicenseOverlayingandClickThroughWindows(sInitializationLicenseMessage);
                    }
                    else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Relax With These Cool Effects"))
                    {
                        vInitializationCheckOfLicense = initializationLicenseOps.CheckLicenseRelaxWithTheseCoolEffects(sInitializationLicenseMessage);
                    }
                    else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Lake Effect"))
                    {
                        vInitializationCheckOfLicense = initializationLicenseOps.CheckLicenseLakeEffect(sInitializationLicenseMessage);
                    }
                    else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Template Program Creator"))
                    {
                        vInitializationCheckOfLicense = initializationLicenseOps.CheckLicenseTemplateProgramCreator(sInitializationLicenseMessage);
                    }
                    else
                    {
                        vInitializationCheckOfLicense = initializationLicenseOps.CheckLicenseImageCreatorScratchpad(sInitializationLicenseMessage);
                    }

                    if (!vInitializationCheckOfLicense)
                    {
                        int errorCode = initializationLicenseOps.Error.ErrorNumber;
                        AppObjectsAndFunctions.AppCurrentContext.GetInstance().ActiveLicenseKey = string.Empty; 
                    }
                    else
                    {
                        string licenseValueInRegistryLmh = string.Empty;
                        object value = null;
                        try
                        {
                            Microsoft.Win32.RegistryKey appKeyLmh;

                            if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Character Creator Scratchpad"))
                            {
                                appKeyLmh = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\ImageScratchpad\\CharacterCreatorScratchpad\\StartEntry");
                            }
                            else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("2D World Creator Scratchpad"))
                            {
                                appKeyLmh = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\ImageScratchpad\\2DWorldCreatorScratchpad\\StartEntry");
                            }
                            else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Image Creator Scratchpad"))
                            {
                                appKeyLmh = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\ImageScratchpad\\ImageCreatorScratchpad\\StartEntry");
                            }
                            else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Silhouette Image Creator"))
                            {
                                appKeyLmh = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\ImageScratchpad\\SilhouetteImageCreator\\StartEntry");
                            }
                            else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Image Border Trimming Padding and Rounding"))
                            {
                                appKeyLmh = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\ImageScratchpad\\ImageBorderProcessing\\StartEntry");
                            }
                            else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Draw A Card From The Deck"))
                            {
                                appKeyLmh = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\ImageScratchpad\\DrawACardFromTheDeck\\StartEntry");
                            }
                            else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Text File Search And Word Generation"))
                            {
                                appKeyLmh = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\ImageScratchpad\\TextFileSearchAndWordGeneration\\StartEntry");
                            }
                            else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Draw Text On A Path"))
                            {
                                appKeyLmh = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\ImageScratchpad\\DrawTextOnAPath\\StartEntry");
                            }
                            else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Put Images On A Path"))
                            {
                                appKeyLmh = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\ImageScratchpad\\PutImagesOnAPath\\StartEntry");
                            }
                            else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Overlaying And ClickThrough Windows"))
                            {
                                appKeyLmh = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\ImageScratchpad\\OverlayingAndClickThroughWindows\\StartEntry");
                            }
                            else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Relax With These Cool Effects"))
                            {
                                appKeyLmh = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\ImageScratchpad\\RelaxWithTheseCoolEffects\\StartEntry");
                            }
                            else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Lake Effect"))
                            {
                                appKeyLmh = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\ImageScratchpad\\LakeEffect\\StartEntry");
                            }
                            else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Template Program Creator"))
                            {
                                appKeyLmh = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\ImageScratchpad\\TemplateProgramCreator\\StartEntry");
                            }
                            else
                            {
                                appKeyLmh = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\ImageScratchpad\\ImageCreatorScratchpad\\StartEntry");
                            }

                            if (appKeyLmh != null)
                            {
                                try
                                {
                                    value = appKeyLmh.GetValue(string.Empty);
                                    if (value == null)
                                    {
                                        value = string.Empty;
                                    }
                                }
                                catch
                                {
                                }
                                finally
                                {
                                    appKeyLmh.Close();
                                }
                            }
                        }
                        catch
                        {
                        }

                        if (value != null)
                        {
                            licenseValueInRegistryLmh = value.ToString();

                            if (licenseValueInRegistryLmh.Length > 1)
                            {
                                licenseValueInRegistryLmh = licenseValueInRegistryLmh.Substring(1);
                            }
                        }

                        if (!licenseValueInRegistryLmh.Equals("NOTFOUND"))
                        {
                            AppObjectsAndFunctions.AppLicenseOperations licenseFromStartUpSentryLmh = new AppObjectsAndFunctions.AppLicenseOperations();
                            licenseValueInRegistryLmh = licenseFromStartUpSentryLmh.CheckLicenseExtendedR1(licenseValueInRegistryLmh);
                            string bNumberLmh = initializationLicenseOps.GetLicenseNumberForLicense(licenseValueInRegistryLmh);
                            AppObjectsAndFunctions.AppPrimaryCurrentContext.GetInstance().PrimaryBNumber = bNumberLmh;
                            bool checkResultLmh = false;

                            if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Character Creator Scratchpad"))
                            {
                                checkResultLmh = licenseFromStartUpSentryLmh.CheckLicense(licenseValueInRegistryLmh);
                            }
                            else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("2D World Creator Scratchpad"))
                            {
                                checkResultLmh = licenseFromStartUpSentryLmh.CheckLicense2D(licenseValueInRegistryLmh);
                            }
                            else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Image Creator Scratchpad"))
                            {
                                checkResultLmh = licenseFromStartUpSentryLmh.CheckLicenseImageCreatorScratchpad(licenseValueInRegistryLmh);
                            }
                            else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Silhouette Image Creator"))
                            {
                                checkResultLmh = licenseFromStartUpSentryLmh.CheckLicenseSilhouetteImageCreator(licenseValueInRegistryLmh);
                            }
                            else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Image Border Trimming Padding and Rounding"))
                            {
                                checkResultLmh = licenseFromStartUpSentryLmh.CheckLicenseImageBorderProcessing(licenseValueInRegistryLmh);
                            }
                            else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Draw A Card From The Deck"))
                            {
                                checkResultLmh = licenseFromStartUpSentryLmh.CheckLicenseDrawACardFromTheDeck(licenseValueInRegistryLmh);
                            }
                            else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Text File Search And Word Generation"))
                            {
                                checkResultLmh = licenseFromStartUpSentryLmh.CheckLicenseTextFileSearchAndWordGeneration(licenseValueInRegistryLmh);
                            }
                            else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Draw Text On A Path"))
                            {
                                checkResultLmh = licenseFromStartUpSentryLmh.CheckLicenseDrawTextOnAPath(licenseValueInRegistryLmh);
                            }
                            else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Put Images On A Path"))
                            {
                                checkResultLmh = licenseFromStartUpSentryLmh.CheckLicensePutImagesOnAPath(licenseValueInRegistryLmh);
                            }
                            else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Overlaying And ClickThrough Windows"))
                            {
                                checkResultLmh = licenseFromStartUpSentryLmh.CheckLicenseOverlayingandClickThroughWindows(licenseValueInRegistryLmh);
                            }
                            else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Relax With These Cool Effects"))
                            {
                                checkResultLmh = licenseFromStartUpSentryLmh.CheckLicenseRelaxWithTheseCoolEffects(licenseValueInRegistryLmh);
                            }
                            else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Lake Effect"))
                            {
                                checkResultLmh = licenseFromStartUpSentryLmh.CheckLicenseLakeEffect(licenseValueInRegistryLmh);
                            }
                            else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Template Program Creator"))
                            {
                                checkResultLmh = licenseFromStartUpSentryLmh.CheckLicenseTemplateProgramCreator(licenseValueInRegistryLmh);
                            }
                            else
                            {
                                checkResultLmh = licenseFromStartUpSentryLmh.CheckLicenseImageCreatorScratchpad(licenseValueInRegistryLmh);
                            }

                            if (!checkResultLmh)
                            {
                                int errorCode = licenseFromStartUpSentryLmh.Error.ErrorNumber;
                                AppObjectsAndFunctions.AppCurrentContext.GetInstance().ActiveLicenseKey = string.Empty; 
                            }

                            if (checkResultLmh)
                            {
                                AppObjectsAndFunctions.AppCurrentContext.GetInstance().ActiveLicenseKey = sInitializationLicenseMessage; 
                            }
                            else
                            {
                                AppObjectsAndFunctions.AppCurrentContext.GetInstance().ActiveLicenseKey = string.Empty;
                            }
                        }
                        else
                        {
                            AppObjectsAndFunctions.AppCurrentContext.GetInstance().ActiveLicenseKey = string.Empty;
                        }
                    }
                }
                else
                {
                    AppObjectsAndFunctions.AppCurrentContext.GetInstance().ActiveLicenseKey = string.Empty;
                    AppObjectsAndFunctions.AppCurrentContext.GetInstance().ActiveLicenseKey = string.Empty;
                }
            }
            catch (Exception ex)
            {
                AppObjectsAndFunctions.AppError errorLmh = new AppObjectsAndFunctions.AppError(AppObjectsAndFunctions.AppPrimaryDefs.ERROR_MAIN_WHILE_CHECKING_THE_LICENSE, AppObjectsAndFunctions.AppPrimaryDefs.ERROR_TYPE_WARNING, AppObjectsAndFunctions.AppPrimaryDefs.ERROR_MAIN_WHILE_CHECKING_THE_LICENSE_DETAILS, AppObjectsAndFunctions.AppPrimaryDefs.ERROR_MAIN_WHILE_CHECKING_THE_LICENSE_DETAILS + ex.Message + " " + ex.StackTrace, AppObjectsAndFunctions.AppPrimaryDefs.ERROR_MAIN_WHILE_CHECKING_THE_LICENSE_TEXT);
                errorLmh.HandleError(true, false);
                return;
            }

            string licenseValueInRegistry2Lmh = string.Empty;
            object value2 = null;

            try
            {
                Microsoft.Win32.RegistryKey appKey2Lmh;

                if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Character Creator Scratchpad"))
                {
                    appKey2Lmh = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\ImageScratchpad\\CharacterCreatorScratchpad\\InfoMadeBy");
                }
                else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("2D World Creator Scratchpad"))
                {
                    appKey2Lmh = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\ImageScratchpad\\2DWorldCreatorScratchpad\\InfoMadeBy");
                }
                else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Image Creator Scratchpad"))
                {
                    appKey2Lmh = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\ImageScratchpad\\ImageCreatorScratchpad\\InfoMadeBy");
                }
                else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Silhouette Image Creator"))
                {
                    appKey2Lmh = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\ImageScratchpad\\SilhouetteImageCreator\\InfoMadeBy");
                }
                else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Image Border Trimming Padding and Rounding"))
                {
                    appKey2Lmh = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\ImageScratchpad\\ImageBorderProcessing\\InfoMadeBy");
                }
                else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Draw A Card From The Deck"))
                {
                    appKey2Lmh = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\ImageScratchpad\\DrawACardFromTheDeck\\InfoMadeBy");
                }
                else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Text File Search And Word Generation"))
                {
                    appKey2Lmh = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\ImageScratchpad\\TextFileSearchAndWordGeneration\\InfoMadeBy");
                }
                else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Draw Text On A Path"))
                {
                    appKey2Lmh = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\ImageScratchpad\\DrawTextOnAPath\\InfoMadeBy");
                }
                else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Put Images On A Path"))
                {
                    appKey2Lmh = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\ImageScratchpad\\PutImagesOnAPath\\InfoMadeBy");
                }
                else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Overlaying And ClickThrough Windows"))
                {
                    appKey2Lmh = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\ImageScratchpad\\OverlayingAndClickThroughWindows\\InfoMadeBy");
                }
                else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Relax With These Cool Effects"))
                {
                    appKey2Lmh = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\ImageScratchpad\\RelaxWithTheseCoolEffects\\InfoMadeBy");
                }
                else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Lake Effect"))
                {
                    appKey2Lmh = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\ImageScratchpad\\LakeEffect\\InfoMadeBy");
                }
                else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Template Program Creator"))
                {
                    appKey2Lmh = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\ImageScratchpad\\TemplateProgramCreator\\InfoMadeBy");
                }
                else
                {
                    appKey2Lmh = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\ImageScratchpad\\ImageCreatorScratchpad\\InfoMadeBy");
                }

                if (appKey2Lmh != null)
                {
                    try
                    {
                        value2 = appKey2Lmh.GetValue(string.Empty);
                        if (value2 == null)
                        {
                            value2 = string.Empty;
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        appKey2Lmh.Close();
                    }
                }
            }
            catch
            {
            }

            if (value2 != null)
            {
                licenseValueInRegistry2Lmh = value2.ToString();

                if (licenseValueInRegistry2Lmh.Length > 2)
                {
                    try
                    {
                        licenseValueInRegistry2Lmh = licenseValueInRegistry2Lmh.Substring(1);
                        licenseValueInRegistry2Lmh = licenseValueInRegistry2Lmh.Substring(0, licenseValueInRegistry2Lmh.Length - 2);
                    }
                    catch
                    {
                    }
                }
            }

            if (!licenseValueInRegistry2Lmh.Equals("NOTFOUND"))
            {
                AppObjectsAndFunctions.AppLicenseOperations licenseFromStartUpSentry2Lmh = new AppObjectsAndFunctions.AppLicenseOperations(1, 1);
                bool checkResultLmh = false;

                if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Character Creator Scratchpad"))
                {
                    checkResultLmh = licenseFromStartUpSentry2Lmh.CheckLicenseSP(licenseValueInRegistry2Lmh);
                }
                else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("2D World Creator Scratchpad"))
                {
                    checkResultLmh = licenseFromStartUpSentry2Lmh.CheckLicenseSP2D(licenseValueInRegistry2Lmh);
                }
                else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Image Creator Scratchpad"))
                {
                    checkResultLmh = licenseFromStartUpSentry2Lmh.CheckLicenseSPImageCreatorScratchpad(licenseValueInRegistry2Lmh);
                }
                else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Silhouette Image Creator"))
                {
                    checkResultLmh = licenseFromStartUpSentry2Lmh.CheckLicenseSPSilhouetteImageCreator(licenseValueInRegistry2Lmh);
                }
                else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Image Border Trimming Padding and Rounding"))
                {
                    checkResultLmh = licenseFromStartUpSentry2Lmh.CheckLicenseSPImageBorderTrimmPadRound(licenseValueInRegistry2Lmh);
                }
                else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Draw A Card From The Deck"))
                {
                    checkResultLmh = licenseFromStartUpSentry2Lmh.CheckLicenseSPDrawACardFromTheDeck(licenseValueInRegistry2Lmh);
                }
                else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Text File Search And Word Generation"))
                {
                    checkResultLmh = licenseFromStartUpSentry2Lmh.CheckLicenseSPTextFileSearchAndWordGeneration(licenseValueInRegistry2Lmh);
                }
                else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Draw Text On A Path"))
                {
                    checkResultLmh = licenseFromStartUpSentry2Lmh.CheckLicenseSPDrawTextOnAPath(licenseValueInRegistry2Lmh);
                }
                else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Put Images On A Path"))
                {
                    checkResultLmh = licenseFromStartUpSentry2Lmh.CheckLicenseSPPutImagesOnAPath(licenseValueInRegistry2Lmh);
                }
                else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Overlaying And ClickThrough Windows"))
                {
                    checkResultLmh = licenseFromStartUpSentry2Lmh.CheckLicenseSPOverlayingAndClickThroughWindows(licenseValueInRegistry2Lmh);
                }
                else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Relax With These Cool Effects"))
                {
                    checkResultLmh = licenseFromStartUpSentry2Lmh.CheckLicenseSPRelaxWithTheseCoolEffects(licenseValueInRegistry2Lmh);
                }
                else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Lake Effect"))
                {
                    checkResultLmh = licenseFromStartUpSentry2Lmh.CheckLicenseSPLakeEffect(licenseValueInRegistry2Lmh);
                }
                else if (AppObjectsAndFunctions.AppPrimaryDefs.APPLICATION_NAME.Equals("Template Program Creator"))
                {
                    checkResultLmh = licenseFromStartUpSentry2Lmh.CheckLicenseSPTemplateProgramCreator(licenseValueInRegistry2Lmh);
                }
                else
                {
                    checkResultLmh = licenseFromStartUpSentry2Lmh.CheckLicenseSPImageCreatorScratchpad(licenseValueInRegistry2Lmh);
                }

                if (!checkResultLmh)
                {
                    int errorCode = licenseFromStartUpSentry2Lmh.Error.ErrorNumber;
                    AppObjectsAndFunctions.AppPrimaryCurrentContext.GetInstance().PrimaryA = string.Empty; 
                    AppObjectsAndFunctions.AppCurrentContext.GetInstance().ActiveLicenseKey = string.Empty; 
                }

                if (checkResultLmh)
                {
                    AppObjectsAndFunctions.AppPrimaryCurrentContext.GetInstance().PrimaryA = licenseValueInRegistry2Lmh; 
                }
                else
                {
                    AppObjectsAndFunctions.AppPrimaryCurrentContext.GetInstance().PrimaryA = string.Empty; 
                    AppObjectsAndFunctions.AppCurrentContext.GetInstance().ActiveLicenseKey = string.Empty; 
                }
            }
            else
            {
                AppObjectsAndFunctions.AppPrimaryCurrentContext.GetInstance().PrimaryA = string.Empty; 
                AppObjectsAndFunctions.AppCurrentContext.GetInstance().ActiveLicenseKey = string.Empty; 
            }

            if (appType.Equals("Text File Search And Word Generation"))
            {
                this.StartupUri = new Uri("/AppAllEnglishWords;component/MainWindow.xaml", UriKind.Relative);
            }

            if (appType.Equals("Draw Text On A Path"))
            {
                this.StartupUri = new Uri("/DrawTextOnAPath;component/MainWindow.xaml", UriKind.Relative);
            }
            else if (appType.Equals("Put Images On A Path"))
            {
                this.StartupUri = new Uri("/DrawTextOnAPath;component/MainWindow.xaml", UriKind.Relative);
            }
            else if (appType.Equals("Relax With These Cool Effects"))
            {
                this.StartupUri = new Uri("/RelaxWithCoolEffects;component/MainWindow.xaml", UriKind.Relative);
            }
            else if (appType.Equals("Lake Effect"))
            {
                this.StartupUri = new Uri("/LakeEffect;component/MainWindow.xaml", UriKind.Relative);
            }
            else if (appType.Equals("Relax With These Cool Effects Free"))
            {
                this.StartupUri = new Uri("/RelaxWithCoolEffects;component/MainWindow.xaml", UriKind.Relative);
                AppObjectsAndFunctions.AppPrimaryCurrentContext.GetInstance().PrimaryA = "a";
                AppObjectsAndFunctions.AppCurrentContext.GetInstance().ActiveLicenseKey = "A";
            }
            else if (appType.Equals("Overlaying And ClickThrough Windows"))
            {
                this.StartupUri = new Uri("/OverlayingAndClickThroughWindows;component/MainWindow.xaml", UriKind.Relative); 
            }

            base.OnStartup(e);
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            this.StartupUri = new System.Uri("MainWindow.xaml", System.UriKind.Relative);
        }

        /// <summary>
        /// Application Entry Point.
        /// </summary>
        [System.STAThreadAttribute()]
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public static void Main()
        {
            SourceApplication1.App app = new SourceApplication1.App();
            app.InitializeComponent();
            app.Run();
        }
    }
}
