/*
 * Runs the main window of a picture board: a fixed 6050 by 4070 canvas inside a scroll viewer,
 * where each picture lives in a draggable image control. The constructor loads the saved
 * water-effect settings from a key-value file, sets up the layout for the edition and licence, and
 * adds four starter images through AddNewPointWithThisSpecification, the one factory that wires
 * each control's events back to this window. Clicks, hover and duplication set lastUcClicked, the
 * shared selection that the key handler, clipboard copy and delete act on. Scrolling redraws the
 * rulers and position markers and repins the button bar, and closing hands the settings to a
 * shared context object to be saved.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using AppObjectsAndFunctions;
using WPFAnimatedWaterEffectResources;
using System.Drawing;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace LakeEffect
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, InterfaceMainWindow
    {
        #region Fields    

        /// <summary>
        /// Shared helper for ruler bitmaps, conversions between GDI bitmaps and WPF images, canvas
        /// snapshots and disposing image sources; it is created once in the constructor and reused
        /// by every method below.
        /// </summary>
        private AppBitmapOperations bitmapOps;
        
        /// <summary>
        /// Helper used to load dropped files and for DoEvents, which pumps the dispatcher for a
        /// given wait so the fading action label can repaint between opacity steps.
        /// </summary>
        AppTools tools;
        /// <summary>
        /// Board size, cached after the constructor fixes canvasTop at 6050 by 4070;
        /// UpdateTopAndLeftIndicators divides by the part of it that lies outside the viewport.
        /// </summary>
        private double canvasWidth;
        private double canvasHeight;
        
        /// <summary>
        /// Most recent identifier made for a dropped, pasted or snapshot image; each new image
        /// overwrites it, so it holds only the last one.
        /// </summary>
        string guid;
        /// <summary>
        /// Last error object built; every handler replaces it and then calls HandleError(true,
        /// false) on it.
        /// </summary>
        AppError error;

        /// <summary>
        /// Current selection, shared by the keyboard, clipboard, settings and delete code. It is
        /// set on click, hover, duplication or through the interface method, and cleared when that
        /// control is deleted, so most paths check it for null first.
        /// </summary>
        private ucDraggableForApps lastUcClicked;
        /// <summary>
        /// Running counter stored in each new control's ObjectToStoreValue; the first control gets
        /// 1, and Clear Everything resets it to 0.
        /// </summary>
        private int orderOfPoint;

        /// <summary>
        /// Startup layout flags. They are read from the settings file, take effect only in the
        /// constructor and are written back on close.
        /// </summary>
        private bool showTextsAtTheTop;
        private bool showInitialImagesAtTheTop;
        /// <summary>
        /// Water-effect settings. They start with the defaults set in the constructor, may be
        /// overwritten from the settings file, are copied into each image before its effect starts
        /// and are saved on close.
        /// </summary>
        private bool showWhiteLineInMiddle;
        private byte flipXYNone;
        private byte fixForWhiteLineAtHighSize;
        private short rippleGranularity;
        private int damping;
        private short fps;
        private string waterSound;
        private int animationSpeed;
        private double waveSize;
        private int additionalWaterEffect;
        private ucDraggableForApps forOnControlMoved;


        #endregion Fields
        #region Constructors

        public MainWindow()
        {
            InitializeComponent();
            
            tools = new AppTools();

            bitmapOps = new AppBitmapOperations();
            
            
            // Starts in Normal state at the top-left corner; the window is maximised only later,
            // after the settings and the board size are set.
            this.WindowState = WindowState.Normal;
            
            
            this.Top = 0;
            this.Left = 0;
            // Vertical shift subtracted from the starter images' tops of 220 and 620. The free
            // edition uses 45 because label1 and the Register button are hidden and the images
            // move up; the full edition uses -15, which moves them down; hidden texts override
            // both with 170. Example: the full edition with texts shown puts the first row at 220
            // - (-15) = 235.
            int tmpOffSet = 0;
            try
            {

                // The edition is chosen by comparing the application name with two fixed strings;
                // any other name leaves the title, the labels and an offset of 0 unchanged.
                if (AppPrimaryDefs.APPLICATION_NAME.Equals("Lake Effect Free"))
                {
                    this.Title = "Lake Effect Free Version";

                    // Moves the link 115 pixels right, from its layout position of 245 to 360,
                    // while the Register button is collapsed.
                    Canvas.SetLeft(lblVisitUs, Canvas.GetLeft(lblVisitUs) + 115);
                    label1.Visibility = Visibility.Collapsed;
                    btnRegister.Visibility = Visibility.Collapsed;

                    tmpOffSet = 45;
                }

                else if (AppPrimaryDefs.APPLICATION_NAME.Equals("Lake Effect"))
                {
                    this.Title = AppPrimaryDefs.APPLICATION_CAPTION_TITLE_TEXT + " " + AppPrimaryDefs.APPLICATION_VERSION;
                    // The title names a licence type only when both PrimaryA and ActiveLicenseKey
                    // are non-empty; if either is empty it asks for a key. The same two-value test
                    // decides licensed behaviour everywhere in this window.
                    if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(String.Empty) || AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(String.Empty))
                    {
                        this.Title = this.Title + " - " + "Please provide a valid license key to use all the features of the application!"; 
                    }
                    else if (!AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(String.Empty) && !AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(String.Empty))
                    {
                        this.Title = this.Title + " - " + AppPrimaryCurrentContext.GetInstance().PrimaryBType + " License";
                    }
                    tmpOffSet = -15;
                }

                // Loads the icon from the application's resources and stores it in the shared
                // AppPrimaryDefs.ICON as well as on this window; a missing resource throws into
                // the catch below.
                AppPrimaryDefs.ICON = System.Windows.Media.Imaging.BitmapFrame.Create(Application.GetResourceStream(new Uri("LakeIcon.ico", UriKind.RelativeOrAbsolute)).Stream);
                this.Icon = AppPrimaryDefs.ICON;
                string tmpString;
                string workingFolder = AppPrimaryCurrentContext.GetInstance().WorkingFolder;
                // Defaults, kept whenever the settings file is missing, lacks a key or holds a
                // value that fails to parse.
                this.showTextsAtTheTop = true;
                this.showInitialImagesAtTheTop = true;
                this.showWhiteLineInMiddle = true;
                this.flipXYNone = 2;
                this.fixForWhiteLineAtHighSize = 0;
                this.rippleGranularity = 30;
                this.damping = 1;
                this.fps = 20;
                this.waterSound = "WATER SOUND 1";
                this.animationSpeed = 24;
                this.waveSize = 100;
                this.additionalWaterEffect = 0;
                // The settings file lives in the working folder; if it does not exist, every
                // default above stands.
                string file = AppDefs.FILES_APPLICATION_SETTINGS_FILE;
                file = System.IO.Path.Combine(workingFolder,file);
                if (File.Exists(file))
                {
                    AppStringOperations tmpStringOps = new AppStringOperations();
                    // Reads the file into a Hashtable of key to value, split by the configured
                    // separator; a null result skips every override, and each key below is
                    // optional.
                    Hashtable settingsHashtable = tmpStringOps.ReadPropertiesFromFileInHashTable(file, AppDefs.FILES_APPLICATION_SETTINGS_FILE_SEPARATOR);
                    if (settingsHashtable != null)
                    {
                        // Boolean settings count as true only when the value equals TRUE ignoring
                        // case, so "true" or "True" give true and "yes" or "1" give false. If
                        // reading the value throws, for example when its entry is null, this flag
                        // falls back to false.
                        if (settingsHashtable.Contains(AppLocalDefs.APPLICATION_SETTINGS_SHOW_TEXTS_AT_THE_TOP))
                        {
                            try
                            {
                                tmpString = settingsHashtable[AppLocalDefs.APPLICATION_SETTINGS_SHOW_TEXTS_AT_THE_TOP].ToString();
                                if (tmpString.ToUpper().Equals("TRUE"))
                                {
                                    this.showTextsAtTheTop = true;
                                }
                                else
                                {
                                    this.showTextsAtTheTop = false;
                                }
                            }
                            catch
                            {
                                this.showTextsAtTheTop = false;
                            }
                        }

                        // Same rule as above; a failing read also gives false here.
                        if (settingsHashtable.Contains(AppLocalDefs.APPLICATION_SETTINGS_SHOW_IMAGES_AT_THE_TOP))
                        {
                            try
                            {
                                tmpString = settingsHashtable[AppLocalDefs.APPLICATION_SETTINGS_SHOW_IMAGES_AT_THE_TOP].ToString();
                                if (tmpString.ToUpper().Equals("TRUE"))
                                {
                                    this.showInitialImagesAtTheTop = true;
                                }
                                else
                                {
                                    this.showInitialImagesAtTheTop = false;
                                }
                            }
                            catch
                            {
                                this.showInitialImagesAtTheTop = false;
                            }

                        }

                        // Same rule, except that a failing read leaves the white line switched on.
                        if (settingsHashtable.Contains(AppLocalDefs.APPLICATION_SETTINGS_WHITE_LINE_IN_MIDDLE))
                        {
                            try
                            {
                                tmpString = settingsHashtable[AppLocalDefs.APPLICATION_SETTINGS_WHITE_LINE_IN_MIDDLE].ToString();
                                if (tmpString.ToUpper().Equals("TRUE"))
                                {
                                    this.showWhiteLineInMiddle = true;
                                }
                                else
                                {
                                    this.showWhiteLineInMiddle = false;
                                }
                            }
                            catch
                            {
                                this.showWhiteLineInMiddle = true;
                            }

                        }

                        

                        // Int16.Parse rejects text that is not a number and values outside -32768
                        // to 32767; either failure restores 30.
                        if (settingsHashtable.Contains(AppLocalDefs.APPLICATION_SETTINGS_RIPPLE_GRANULARITY))
                        {
                            try
                            {
                                tmpString = settingsHashtable[AppLocalDefs.APPLICATION_SETTINGS_RIPPLE_GRANULARITY].ToString();
                                this.rippleGranularity = Int16.Parse(tmpString);
                            }
                            catch
                            {
                                this.rippleGranularity = 30;
                            }
                        }

                        // byte.Parse accepts only 0 to 255, so "300" or "-1" throw and reset this
                        // value to 0.
                        if (settingsHashtable.Contains(AppLocalDefs.APPLICATION_SETTINGS_FIX_FOR_WHITE_LINE))
                        {
                            try
                            {
                                tmpString = settingsHashtable[AppLocalDefs.APPLICATION_SETTINGS_FIX_FOR_WHITE_LINE].ToString();
                                this.fixForWhiteLineAtHighSize = byte.Parse(tmpString);
                            }
                            catch
                            {
                                this.fixForWhiteLineAtHighSize = 0;
                            }
                        }

                        // Same byte range rule; any failure restores 2.
                        if (settingsHashtable.Contains(AppLocalDefs.APPLICATION_SETTINGS_FLIPXYNONE))
                        {
                            try
                            {
                                tmpString = settingsHashtable[AppLocalDefs.APPLICATION_SETTINGS_FLIPXYNONE].ToString();
                                this.flipXYNone = byte.Parse(tmpString);
                            }
                            catch
                            {
                                this.flipXYNone = 2;
                            }
                        }

                        // Damping is an int field but is parsed with Int16.Parse, so values
                        // outside the short range fail and restore 1.
                        if (settingsHashtable.Contains(AppLocalDefs.APPLICATION_SETTINGS_DAMPING))
                        {
                            try
                            {
                                tmpString = settingsHashtable[AppLocalDefs.APPLICATION_SETTINGS_DAMPING].ToString();
                                this.damping = Int16.Parse(tmpString);
                            }
                            catch
                            {
                                this.damping = 1;
                            }
                        }

                        // fps is parsed as a byte, so the file may hold 0 to 255; anything else,
                        // such as "300", throws and sets 15.
                        if (settingsHashtable.Contains(AppLocalDefs.APPLICATION_SETTINGS_FPS))
                        {
                            try
                            {
                                tmpString = settingsHashtable[AppLocalDefs.APPLICATION_SETTINGS_FPS].ToString();
                                this.fps = byte.Parse(tmpString);
                            }
                            catch
                            {
                                this.fps = 15;
                            }
                        }

                        // Animation speed is clamped to 10..64 after parsing: "5" becomes 10,
                        // "100" becomes 64 and "30" stays 30. Text that does not parse sets 27.
                        if (settingsHashtable.Contains(AppLocalDefs.APPLICATION_SETTINGS_ANIMATION_SPEED))
                        {
                            try
                            {

                                tmpString = settingsHashtable[AppLocalDefs.APPLICATION_SETTINGS_ANIMATION_SPEED].ToString();
                                this.animationSpeed = int.Parse(tmpString);
                                if (animationSpeed < 10)
                                {
                                    animationSpeed = 10;
                                }
                                if (animationSpeed > 64)
                                {
                                    animationSpeed = 64;
                                }
                            }
                            catch
                            {
                                this.animationSpeed = 27;
                            }
                        }

                        // double.Parse uses the current culture's number format; a failure
                        // restores 100.
                        if (settingsHashtable.Contains(AppLocalDefs.APPLICATION_SETTINGS_WAVE_SIZE))
                        {
                            try
                            {
                                tmpString = settingsHashtable[AppLocalDefs.APPLICATION_SETTINGS_WAVE_SIZE].ToString();
                                this.waveSize = double.Parse(tmpString);
                            }
                            catch
                            {
                                this.waveSize = 100;
                            }
                        }

                        

                    }
                }

                // Fixed board size; canvasWidth and canvasHeight cache it for the scroll position
                // markers.
                canvasTop.Width = 6050;
                canvasTop.Height = 4070;
                canvasWidth = canvasTop.Width;
                canvasHeight = canvasTop.Height;
                
                this.WindowState = WindowState.Maximized;
                
                Class1 tmpClass1 = new Class1();

                // Hiding the three help labels frees their rows, so the offset becomes 170 and the
                // starter images move near the top: 220 - 170 = 50.
                if (!this.showTextsAtTheTop)
                {
                    tmpOffSet = 170;
                    label1.Visibility = Visibility.Collapsed;
                    label2.Visibility = Visibility.Collapsed;
                    label3.Visibility = Visibility.Collapsed;
                }

                if (this.showInitialImagesAtTheTop)
                {
                    // Four starter images in a two-by-two grid, at left 10 and 620 and at tops 220
                    // and 620 minus the offset. Each comes from a resource path and is first sized
                    // 100 by 100 by the factory; the sizes set here replace that, with
                    // 200-pixel-wide thumbnails without a licence and larger sizes with one.
                    ucDraggableForApps newPointUc = AddNewPointWithThisSpecification(string.Empty, string.Empty, 10, 220 - tmpOffSet, "images/rose-165819_640.jpg");
                    if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(String.Empty) || AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(String.Empty))
                    {
                        newPointUc.Width = 200;
                        newPointUc.Height = 133;
                    }
                    else
                    {
                        newPointUc.Width = 600;
                        newPointUc.Height = 398;
                    }


                    newPointUc = AddNewPointWithThisSpecification(string.Empty, string.Empty, 620, 220 - tmpOffSet, "images/rose-1642970_640.jpg");
                    if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(String.Empty) || AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(String.Empty))
                    {
                        newPointUc.Width = 200;
                        newPointUc.Height = 125;
                    }
                    else
                    {
                        newPointUc.Width = 640;
                        newPointUc.Height = 398;
                    }

                    newPointUc = AddNewPointWithThisSpecification(string.Empty, string.Empty, 10, 620 - tmpOffSet, "images/water-lily-3504363_640.jpg");
                    if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(String.Empty) || AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(String.Empty))
                    {
                        newPointUc.Width = 200;
                        newPointUc.Height = 125;
                    }
                    else
                    {
                        newPointUc.Width = 600;
                        newPointUc.Height = 360;
                    }



                    newPointUc = AddNewPointWithThisSpecification(string.Empty, string.Empty, 620, 620 - tmpOffSet, "images/tulip-634023_640.jpg");
                    if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(String.Empty) || AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(String.Empty))
                    {
                        newPointUc.Width = 200;
                        newPointUc.Height = 112;
                    }
                    else
                    {
                        newPointUc.Width = 640;
                        newPointUc.Height = 360;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure during setup, including a missing icon resource, is reported here
                // with the exception text and stack trace; the constructor still completes and
                // keeps whatever was set before the throw.
                error = new AppError(AppDefs.ERROR_GUI_INITIALIZATION_ERROR,
                                        AppDefs.ERROR_GUI_INITIALIZATION_ERROR_DETAILS,
                                        ex.Message + AppDefs.NEWLINE + ex.StackTrace,
                                        AppDefs.ERROR_GUI_INITIALIZATION_ERROR_TEXT);

                error.HandleError(true, false);
            }
        }
        #endregion Constructors
        #region Methods




        

        /// <summary>
        /// Opens DefaultImages modelessly, owned by this window, and passes this window to its
        /// constructor.
        /// </summary>
        private void btnDraw_Click(object sender, RoutedEventArgs e)
        {
            DefaultImages defaultImages = new DefaultImages(this);
                
            defaultImages.Owner = this;
            defaultImages.Show();
        }
        /// <summary>
        /// Only the full edition offers registration; the licence dialog is modal and its result is
        /// not used here.
        /// </summary>
        private void btnRegister_Click(object sender, RoutedEventArgs e)
        {
            if (AppPrimaryDefs.APPLICATION_NAME.Equals("Lake Effect"))
            {
                AppObjectsAndFunctions.EnterLicense enterLicense = new AppObjectsAndFunctions.EnterLicense(this);
                enterLicense.ParentWindow = this;
                enterLicense.Owner = this;
                enterLicense.ShowDialog();
            }
        }
        
        /// <summary>
        /// Only the full edition reacts. Without a licence an information message is shown first;
        /// the Change dialog then opens modally on this window, and once it closes the new values
        /// are pushed into the images.
        /// </summary>
        private void btnSettings_Click(object sender, RoutedEventArgs e)
        {
            if (AppPrimaryDefs.APPLICATION_NAME.Equals("Lake Effect"))
            {
                if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(String.Empty) || AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(String.Empty))
                {
                    error = new AppError(AppDefs.ERROR_GUI_THE_SETTINGS_IN_THIS_VIEW_ARE_ONLY_AVAILABLE_IN_THE_FULL_VERSION_OF_THE_APP,
                            AppPrimaryDefs.ERROR_TYPE_INFO,
                            AppDefs.ERROR_GUI_THE_SETTINGS_IN_THIS_VIEW_ARE_ONLY_AVAILABLE_IN_THE_FULL_VERSION_OF_THE_APP_DETAILS,
                            AppDefs.ERROR_GUI_THE_SETTINGS_IN_THIS_VIEW_ARE_ONLY_AVAILABLE_IN_THE_FULL_VERSION_OF_THE_APP_DETAILS,
                            AppDefs.ERROR_GUI_THE_SETTINGS_IN_THIS_VIEW_ARE_ONLY_AVAILABLE_IN_THE_FULL_VERSION_OF_THE_APP_TEXT);
                    error.HandleError(true, false);
                }
            
                Change change = new Change(this);
                change.ShowDialog();

                //All images that were Lake Effect Started need to restart the effect after the settings have changed
                if (this.lastUcClicked != null)
                {
                    // Runs only when some image has been selected. Each image with a running
                    // effect is stopped, given the new values, has its image array rebuilt and is
                    // restarted; images without an effect just receive the values. The flag is
                    // saved first because it is cleared before the values are pushed.
                    List<ucDraggableForApps> allDraggablesFromCanvas = GetListOfUcDraggablesInThisCanvas(canvasTop);
                    bool tmpBooleanToSetBack;
                    foreach (ucDraggableForApps ucDraggable in allDraggablesFromCanvas)
                    {
                        tmpBooleanToSetBack = ucDraggable.EnableLakeEffect;
                        if (ucDraggable.EnableLakeEffect)
                        {
                            ucDraggable.EnableLakeEffect = false;
                            ucDraggable.StartStopTimerOfLakeEffect(false);
                        }
                        PutAllCustomValuesForWaterEffectFromThisFormIntoThisUcDraggableForApps(ucDraggable);
                        if (tmpBooleanToSetBack)
                        {
                            ucDraggable.Call_MakeImageArrayForWaveControl();
                            ucDraggable.EnableLakeEffect = true;
                            ucDraggable.StartStopTimerOfLakeEffect(true);
                        }

                    }
                }
            }
        }


        private void canvasTop_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            
        }

        /// <summary>
        /// Opens the link's address with Process.Start, which in .NET Framework passes it to the
        /// shell and so to the default browser, then marks the request as handled; any failure
        /// shows an error instead.
        /// </summary>
        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            try
            {
                //Code to open URL 
                Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
                e.Handled = true;
            }
            catch
            {
                error = new AppError(AppDefs.ERROR_GUI_COULD_NOT_OPEN_WEB_LOCATION,
                        AppDefs.ERROR_GUI_COULD_NOT_OPEN_WEB_LOCATION_DETAILS,
                        AppDefs.ERROR_GUI_COULD_NOT_OPEN_WEB_LOCATION_DETAILS,
                        AppDefs.ERROR_GUI_COULD_NOT_OPEN_WEB_LOCATION_TEXT);
                error.HandleError(true, false);
            }
        }
        
        /// <summary>
        /// Drops on the viewer do nothing here; because the event is not marked handled, file drops
        /// bubble on to Grid_Drop on the outer grid.
        /// </summary>
        void scrollViewer1_Drop(object sender, DragEventArgs e)
        {
            
            
        }

        /// <summary>
        /// Runs on every scroll or viewport change. It redraws the position markers and rulers,
        /// then pins the button bar to the visible top right: left = horizontal offset + canvas1
        /// width - bar width - 50. Example: offset 300, canvas1 width 1920 and bar width 420 give
        /// 300 + 1920 - 420 - 50 = 1750, and the bar's top equals the vertical offset.
        /// </summary>
        void scrollViewer1_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            UpdateTopAndLeftIndicators();
            UpdateMeasurementImageIndicators();
            Canvas.SetLeft(canvas2, scrollViewer1.HorizontalOffset + this.canvas1.ActualWidth - this.canvas2.ActualWidth - 50);
            Canvas.SetTop(canvas2, scrollViewer1.VerticalOffset);
        }

        /// <summary>
        /// Rebuilds both 20-pixel rulers for the current offsets, with the X ruler as wide as
        /// canvas1 and the Y ruler as tall. Each GDI bitmap is converted to a WPF image before it
        /// is disposed, so the conversion must stay ahead of Dispose.
        /// </summary>
        public void UpdateMeasurementImageIndicators()
        {
            Bitmap bitmap;
            bitmap = bitmapOps.BuildMeasurementBitmapForX((int)this.canvas1.ActualWidth, 20, (int)scrollViewer1.HorizontalOffset);
            this.imgMeasurementIndicatorX.Width = this.canvas1.ActualWidth;
            this.imgMeasurementIndicatorX.Source = bitmapOps.GetBitmapImageFromBitmap(bitmap);
            bitmap.Dispose();
            bitmap = bitmapOps.BuildMeasurementBitmapForY(20, (int)this.canvas1.ActualHeight, (int)scrollViewer1.VerticalOffset);
            this.imgMeasurementIndicatorY.Height = this.canvas1.ActualHeight;
            this.imgMeasurementIndicatorY.Source = bitmapOps.GetBitmapImageFromBitmap(bitmap);
            bitmap.Dispose();
        }
        
        /// <summary>
        /// Moves the two small markers along the window edges in proportion to how far the board is
        /// scrolled: percentage = offset * 100 / (board size - viewport size), then mapped onto the
        /// window length minus fixed margins. Example: board width 6050, viewer width 1885 and
        /// offset 2082.5 give 50%; with ActualWidth 1920 the marker lands at 50 * 1843 / 100 + 17 =
        /// 938.5.
        /// </summary>
        public void UpdateTopAndLeftIndicators()
        {
            //indicate x
             double xOffSet = scrollViewer1.HorizontalOffset;
            double xPercentage = xOffSet * 100 / (canvasWidth - scrollViewer1.Width);
            double xActualImagePosition = xPercentage * (this.ActualWidth - 77);
            Canvas.SetLeft(imgIndicatorX, xActualImagePosition / 100 + 17);

            //indicate y
            double yOffSet = scrollViewer1.VerticalOffset;
            // Vertical example: board height 4070, viewer height 1025 and offset 1522.5 give 50%;
            // with ActualHeight 1080 the marker goes to 50 * (1080 - 95) / 100 + 18 = 510.5.
            double yPercentage = yOffSet * 100 / (canvasHeight - scrollViewer1.Height);
            double yActualImagePosition = yPercentage * (this.ActualHeight - 55 - 22 - 18);
            Canvas.SetTop(imgIndicatorY, yActualImagePosition / 100 + 18);
        }

        /// <summary>
        /// Sizes the viewer from the window size, preferring ActualWidth and ActualHeight and
        /// falling back to Width and Height while those are still 0. Example: a window of 1920 by
        /// 1080 gives a viewer of 1885 by 1025, and canvas1 takes the full window size. Exceptions
        /// are swallowed, so a resize never shows an error.
        /// </summary>
        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                double actualWidth = 1000;
                if (this.ActualWidth != 0)
                {
                    actualWidth = this.ActualWidth;
                }
                else
                {
                    actualWidth = this.Width;
                }
                double actualHeight = 750;
                if (this.ActualHeight != 0)
                {
                    actualHeight = this.ActualHeight;
                }
                else
                {
                    actualHeight = this.Height;
                }
               

                scrollViewer1.Width = actualWidth - 35;
                scrollViewer1.Height = actualHeight - 55;
                Canvas.SetTop(canvasTop, 0);
                Canvas.SetLeft(canvas2, canvas1.ActualWidth - canvas2.ActualWidth - 35);
                Canvas.SetTop(canvas2, scrollViewer1.VerticalOffset);
                canvas1.Width = actualWidth;
                canvas1.Height = actualHeight;

            }
            catch
            {
                
            }
        }

        /// <summary>
        /// Edge scrolling: each mouse move within 55 pixels of the bottom scrolls down by 1, within
        /// 15 of the top up by 1, within 15 of the left left by 1 and within 28 of the right right
        /// by 1. The vertical and horizontal checks are independent, so a corner scrolls both ways,
        /// and scrolling happens only while the mouse keeps moving.
        /// </summary>
        private void Window_MouseMove(object sender, MouseEventArgs e)
        {
                System.Windows.Point tmpPoint1 = e.GetPosition(this);
                if (tmpPoint1.Y > this.ActualHeight - 55)
                {
                    
                    System.Windows.Point tmpPoint2 = e.GetPosition(this);
                    if (tmpPoint2.X < this.ActualWidth )
                    {
                        scrollViewer1.ScrollToVerticalOffset(scrollViewer1.VerticalOffset + 1);
                    }
                }
                else
                {
                    
                    System.Windows.Point tmpPoint2 = e.GetPosition(this);
                    if (tmpPoint2.Y < 15)
                    {
                        scrollViewer1.ScrollToVerticalOffset(scrollViewer1.VerticalOffset - 1);
                    }
                }

                System.Windows.Point tmpPoint3 = e.GetPosition(this);
                if (tmpPoint3.X < 15)
                {
                    scrollViewer1.ScrollToHorizontalOffset(scrollViewer1.HorizontalOffset - 1);
                }
                else
                {
                    if (e.GetPosition(this).X > this.ActualWidth - 28)
                    {
                        scrollViewer1.ScrollToHorizontalOffset(scrollViewer1.HorizontalOffset + 1);
                    }
                }
        }

        /// <summary>
        /// Counts the direct children of the board that are draggable images and not copy controls;
        /// the clipboard paste uses this count for its ten-image cap.
        /// </summary>
        public int GetDraggableControlsOnMainCanvas()
        {
            int number = 0;
            foreach (object obj in canvasTop.Children)
            {
                if (obj is ucDraggableForApps)
                {
                    ucDraggableForApps ucDraggable = (ucDraggableForApps)obj;
                    if (!ucDraggable.IsCopyControl)
                    {
                        number = number + 1;
                    }
                }
            }
            return number;
        }

        bool tmpBoolShowCoordinates = true;
        /// <summary>
        /// Keys act on release. Modifier state is read with Keyboard.IsKeyDown at that moment, so
        /// Ctrl must still be held when the letter is released. The branches are tested in order
        /// and only the first match runs.
        /// </summary>
        private void Window_KeyUp(object sender, KeyEventArgs e)
        {

            try
            {

                // Ctrl+W toggles the water effect on the selection, after first copying the
                // window's current settings into it so the effect runs with them; only the left
                // Ctrl key is checked.
                if (Keyboard.IsKeyDown(Key.LeftCtrl) && e.Key == Key.W)
                {
                    if (this.lastUcClicked != null)
                    {
                        PutAllCustomValuesForWaterEffectFromThisFormIntoThisUcDraggableForApps(this.lastUcClicked);
                        this.lastUcClicked.EnableLakeEffect = !this.lastUcClicked.EnableLakeEffect;
                        if (this.lastUcClicked.EnableLakeEffect)
                        {
                            ShowActionLabel(lastUcClicked, "Lake Effect Started On The Selected Image!", 30, 30);
                        }
                        else
                        {
                            ShowActionLabel(lastUcClicked, "Lake Effect Stopped On The Selected Image!", 30, 30);
                        }
                    }
                }

                else if (e.Key.Equals(Key.B) && Keyboard.IsKeyDown(Key.LeftCtrl) && Keyboard.IsKeyDown(Key.LeftShift))
                {
                    // Ctrl+Shift+B has to be tested before Ctrl+B, because the Ctrl+B branch
                    // ignores Shift and would otherwise catch both. This one flips the border of
                    // every non-copy image, each relative to its own current state.
                    try
                    {
                        List<ucDraggableForApps> tmpList = GetListOfUcDraggablesInThisCanvas(canvasTop);
                        foreach (ucDraggableForApps tmpUcDraggable in tmpList)
                        {
                            tmpUcDraggable.ShowHideBorderForImage(!tmpUcDraggable.IsImageBorderVisible);
                        }
                    }
                    catch
                    {
                        
                    }
                }
                else if (e.Key.Equals(Key.B) && Keyboard.IsKeyDown(Key.LeftCtrl))
                {
                    // Ctrl+B flips the border of the selection only; errors in either border
                    // branch are swallowed.
                    try
                    {
                        if (this.lastUcClicked != null)
                        {
                            this.lastUcClicked.ShowHideBorderForImage(!this.lastUcClicked.IsImageBorderVisible);
                        }
                    }
                    catch
                    {
                        
                    }
                }

                

                else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && e.Key == Key.Return)
                {
                    // Ctrl+Enter, with either Ctrl key, resizes the selection to its image's width
                    // and height.
                    AppCanvasOperations tmpCanvasOps = new AppCanvasOperations();
                    tmpCanvasOps.SetUcDraggableToImageWidthAndHeight(this.lastUcClicked);
                }
                else if (e.Key == Key.Delete)
                {
                    // Delete removes the selection through CallCommand unless nothing is selected
                    // or the control forbids deletion by key, then clears the selection so later
                    // keys do not act on the removed control.
                    if (this.lastUcClicked == null || this.lastUcClicked.CanBeDeletedFromKey == false)
                    {
                        return;
                    }
                    string rowNumber = string.Empty;
                    if (this.lastUcClicked.ObjectToStoreSecondValue != null)
                    {
                        rowNumber = this.lastUcClicked.ObjectToStoreThirdValue.ToString();
                    }

                    this.CallCommand("DELETE", this.lastUcClicked);

                    this.lastUcClicked = null;
                }
                else if (e.Key.Equals(Key.Q) && Keyboard.IsKeyDown(Key.LeftCtrl))
                {
                    //opacity increase
                    if (lastUcClicked != null)
                    {
                        // Ctrl+Q raises the stored opacity percentage by 5 while it is below 100,
                        // then applies it as a fraction; 100d keeps the division in floating
                        // point. Example: 85 becomes 90 and Opacity 0.9, while at 100 it stays 100
                        // and the label still shows.
                        if (lastUcClicked.SavedOpacity < 100)
                        {
                            lastUcClicked.SavedOpacity = lastUcClicked.SavedOpacity + 5;
                        }
                        lastUcClicked.Opacity = lastUcClicked.SavedOpacity / 100d;
                        ShowActionLabel(lastUcClicked, "OPACITY INCREASED TO " + lastUcClicked.SavedOpacity.ToString(), 5, 10);
                    }
                }
                else if (e.Key.Equals(Key.A) && Keyboard.IsKeyDown(Key.LeftCtrl))
                {
                    //opacity decrease
                    if (lastUcClicked != null)
                    {
                        // Ctrl+A lowers the percentage by 5 while it is above 5, so from a
                        // multiple of 5 it stops at 5, an Opacity of 0.05. Example: 10 becomes 5,
                        // and 5 stays 5.
                        if (lastUcClicked.SavedOpacity > 5)
                        {
                            lastUcClicked.SavedOpacity = lastUcClicked.SavedOpacity - 5;
                        }
                        lastUcClicked.Opacity = lastUcClicked.SavedOpacity / 100d;
                        ShowActionLabel(lastUcClicked, "OPACITY DECREASED TO " + lastUcClicked.SavedOpacity.ToString(), 5, 10);
                    }
                }

                

                
                else if ((!Keyboard.IsKeyDown(Key.LeftCtrl)) && (e.Key == Key.W || e.Key == Key.S || e.Key == Key.A || e.Key == Key.D))
                {
                    // Without the left Ctrl key, W, S, A and D nudge the selection by one pixel
                    // up, down, left or right; Ctrl+W and Ctrl+A with the left Ctrl key are taken
                    // by the earlier branches.
                    if (lastUcClicked != null)
                    {
                        //use with no ctrl key
                        if (e.Key == Key.W)
                        {
                            //move up
                            Canvas.SetTop(lastUcClicked, Canvas.GetTop(lastUcClicked) - 1);
                        }
                        else if (e.Key == Key.S)
                        {
                            //move down
                            Canvas.SetTop(lastUcClicked, Canvas.GetTop(lastUcClicked) + 1);
                        }
                        else if (e.Key == Key.A)
                        {
                            //move left
                            Canvas.SetLeft(lastUcClicked, Canvas.GetLeft(lastUcClicked) - 1);
                        }
                        else if (e.Key == Key.D)
                        {
                            //move right
                            Canvas.SetLeft(lastUcClicked, Canvas.GetLeft(lastUcClicked) + 1);
                        }
                        
                        Call_OnControlMoved(lastUcClicked, new EventArgs());

                    }
                }
                else if (e.Key.Equals(Key.V) && Keyboard.IsKeyDown(Key.LeftCtrl))
                {
                    // Ctrl+V pastes and Ctrl+C copies through the same methods the menu and other
                    // code use.
                    this.Call_getImageFromClipboard_Click();
                }
                else if (e.Key.Equals(Key.C) && Keyboard.IsKeyDown(Key.LeftCtrl))
                {
                    this.Call_putImageInClipboard();
                }
                else if(e.Key.Equals(Key.F1))
                {
                    // F1 opens the help window modally, as the Help menu item does.
                    Help help = new Help();
                    help.ShowDialog();
                }
                else if (e.Key.Equals(Key.T))
                {
                    // T, with or without modifiers, asks the selected image to run
                    // Call_WriteSomething.
                    if (lastUcClicked != null)
                    {
                        lastUcClicked.Call_WriteSomething();
                    }
                }

                // After any key except Up and Down, focus returns to the window, so the next key
                // press again reaches this handler and not a child control.
                if (e.Key != Key.Up && e.Key != Key.Down)
                {
                    if (!this.IsFocused)
                    {
                        this.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any unhandled failure in the branches above is reported with the exception text
                // and stack trace.
                error = new AppError(
                    AppDefs.ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_HANDLE_THE_PRESSED_KEYS,
                    AppDefs.ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_HANDLE_THE_PRESSED_KEYS_DETAILS,
                    AppDefs.ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_HANDLE_THE_PRESSED_KEYS_DETAILS + ex.Message + AppDefs.NEWLINE + ex.StackTrace,
                    AppDefs.ERROR_GUI_THERE_WAS_AN_ISSUE_TRYING_TO_HANDLE_THE_PRESSED_KEYS_TEXT);
                error.HandleError(true, false);
            }

        }

        /// <summary>
        /// Copies the window's water-effect settings into one image: white line, flip mode,
        /// white-line fix, ripple granularity, damping, frames per second, animation speed and wave
        /// size. Callers run it before starting or restarting an effect so the effect uses the
        /// current values; it starts or stops nothing itself.
        /// </summary>
        public void PutAllCustomValuesForWaterEffectFromThisFormIntoThisUcDraggableForApps(ucDraggableForApps inThisUcDraggable)
        {
            inThisUcDraggable.SetCustomWhiteLineInMiddle(this.showWhiteLineInMiddle);
            inThisUcDraggable.SetCustomFlipXYNoneForLakeEffect(this.flipXYNone);
            inThisUcDraggable.SetCustomFixForWhiteLineForLakeEffect(this.fixForWhiteLineAtHighSize);
            inThisUcDraggable.SetCustomRippleGranularityForLakeEffect(this.rippleGranularity);
            inThisUcDraggable.CustomDampingForLakeEffect = this.damping;
            inThisUcDraggable.CustomFPSForLakeEffect = this.fps;
            inThisUcDraggable.AnimationSpeedForLakeEffect = this.animationSpeed;
            inThisUcDraggable.CustomWaveSizeForLakeEffect = this.waveSize;
        }

        


        #region Get Image From Clipboard
        /// <summary>
        /// Lets other code trigger the clipboard paste; the handler never reads its sender or event
        /// arguments, so passing nulls is fine.
        /// </summary>
        public void Call_getImageFromClipboard_Click()
        {
            this.getImageFromClipboard_Click(null, null);
        }

        /// <summary>
        /// Adds dropped files as images. In the full edition an unlicensed user gets an information
        /// message and nothing is added, and the free edition refuses file drops as well, so only
        /// the licensed full edition reaches the loading loop.
        /// </summary>
        private void Grid_Drop(object sender, DragEventArgs e)
        {
            try
            {
                if (AppPrimaryDefs.APPLICATION_NAME.Equals("Lake Effect"))
                {
                    if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(String.Empty) || AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(String.Empty))
                    {
                        error = new AppError(AppDefs.ERROR_GUI_PLEASE_CONSIDER_PURCHASING_THE_PRO_VERSION_TO_WORK_WITH_ANY_IMAGE_FILE,
                            AppPrimaryDefs.ERROR_TYPE_INFO,
                            AppDefs.ERROR_GUI_PLEASE_CONSIDER_PURCHASING_THE_PRO_VERSION_TO_WORK_WITH_ANY_IMAGE_FILE_DETAILS,
                            AppDefs.ERROR_GUI_PLEASE_CONSIDER_PURCHASING_THE_PRO_VERSION_TO_WORK_WITH_ANY_IMAGE_FILE_DETAILS,
                            AppDefs.ERROR_GUI_PLEASE_CONSIDER_PURCHASING_THE_PRO_VERSION_TO_WORK_WITH_ANY_IMAGE_FILE_TEXT);
                        error.HandleError(true, false);
                        return;
                    }
                }
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    if (AppPrimaryDefs.APPLICATION_NAME.Equals("Lake Effect Free"))
                    {
                        error = new AppError(AppDefs.ERROR_GUI_PLEASE_CONSIDER_PURCHASING_THE_PRO_VERSION_TO_WORK_WITH_ANY_IMAGE_FILE,
                       AppPrimaryDefs.ERROR_TYPE_INFO,
                        AppDefs.ERROR_GUI_PLEASE_CONSIDER_PURCHASING_THE_PRO_VERSION_TO_WORK_WITH_ANY_IMAGE_FILE_DETAILS,
                        AppDefs.ERROR_GUI_PLEASE_CONSIDER_PURCHASING_THE_PRO_VERSION_TO_WORK_WITH_ANY_IMAGE_FILE_DETAILS,
                        AppDefs.ERROR_GUI_PLEASE_CONSIDER_PURCHASING_THE_PRO_VERSION_TO_WORK_WITH_ANY_IMAGE_FILE_TEXT);
                        error.HandleError(true, false);
                        return;
                    }

                    string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                    if (files.Length > 0)
                    {
                        BitmapImage tmpBitmapImage;
                        ucDraggableForApps newPointUc;
                        System.Drawing.Size currentSize;
                        foreach (string tmpFilePath in files)
                        {                            
                            // Each file becomes its own image with a fresh identifier, loaded
                            // through GetBitmapImageFromDiskUsingFileStream with the arguments 400
                            // and true and placed at half the window size through the factory's
                            // null positions, without the scroll offset.
                            this.guid = System.Guid.NewGuid().ToString();
                            tmpBitmapImage = tools.GetBitmapImageFromDiskUsingFileStream(tmpFilePath, 400, true);

                            newPointUc = AddNewPointWithThisSpecification(string.Empty, this.guid, null, null, string.Empty);
                            newPointUc.Image1.Source = tmpBitmapImage;
                            // The control is then sized to its bitmap but at least 30 by 30: a 20
                            // by 500 image gives 30 by 500. One unreadable file throws out of the
                            // loop, so files after it are not added.
                            currentSize = this.bitmapOps.GetSizeOfBitmapInsideUcDraggable(newPointUc);
                            if (currentSize.Width < 30)
                            {
                                currentSize.Width = 30;
                            }
                            if (currentSize.Height < 30)
                            {
                                currentSize.Height = 30;
                            }
                            newPointUc.Width = currentSize.Width;
                            newPointUc.Height = currentSize.Height;
                        }
                        
                    }
                }

            }
            catch (Exception ex)
            {
                error = new AppError(
                    AppDefs.ERROR_GUI_COULD_NOT_CREATE_NEW_UC_DRAGGABLE_IMAGE_FROM_LOCAL_FILE,
                    AppDefs.ERROR_GUI_COULD_NOT_CREATE_NEW_UC_DRAGGABLE_IMAGE_FROM_LOCAL_FILE_DETAILS,
                    ex.Message + AppDefs.NEWLINE + ex.StackTrace,
                    AppDefs.ERROR_GUI_COULD_NOT_CREATE_NEW_UC_DRAGGABLE_IMAGE_FROM_LOCAL_FILE_TEXT);
                error.HandleError(true, false);
            }
        }
       
        #endregion Get Image From Clipboard
        #region Event Delegation
        /// <summary>
        /// The single factory for board images. It creates the control for canvasTop, subscribes
        /// the window to its moved, deleted, clicked and duplicated events, numbers it, stores
        /// segmentType and pointGUID, and adds it to canvasTop before positioning it. Null
        /// positions place it at half the window's ActualWidth and ActualHeight.
        /// </summary>
        public ucDraggableForApps AddNewPointWithThisSpecification(string segmentType, string pointGUID, int? positionX, int? positionY, string pathToImage)
        {
            ucDraggableForApps newPointUc = new ucDraggableForApps(canvasTop);
            try
            {
                newPointUc.ControlMovedEvent += new EventHandler<EventArgs>(OnControlMoved);
                newPointUc.ControlDeletedEvent += new EventHandler<EventArgs>(OnControlDeleted);
                newPointUc.ControlWasClickedEvent += new EventHandler<EventArgs>(OnControlWasClicked);
                newPointUc.ControlWasDuplicatedEvent += new EventHandler<EventArgs>(OnControlWasDuplicatedEvent);

                // orderOfPoint goes up once per created control, so the stored numbers stay unique
                // until Clear Everything resets the counter.
                orderOfPoint = orderOfPoint + 1;
                newPointUc.ObjectToStoreValue = orderOfPoint;
                newPointUc.ObjectToStoreSecondValue = segmentType;

                newPointUc.ObjectToStoreThirdValue = pointGUID; //stores the pathGUID
                canvasTop.Children.Add(newPointUc);

                // The control gets its reference back to this window only after it is on the
                // canvas.
                newPointUc.ReferenceToMainWindow = this;

                if (!positionX.HasValue)
                {
                    Canvas.SetLeft(newPointUc, (this.ActualWidth / 2));
                }
                else
                {
                    Canvas.SetLeft(newPointUc, positionX.Value);
                }

                if (!positionY.HasValue)
                {
                    Canvas.SetTop(newPointUc, (this.ActualHeight / 2));
                }
                else
                {
                    Canvas.SetTop(newPointUc, positionY.Value);
                }
                // Every control starts at 100 by 100; callers that know the image size overwrite
                // this afterwards.
                newPointUc.Width = 100;
                newPointUc.Height = 100;

                // A non-empty segment type turns off duplication on double click; every caller in
                // this window passes an empty one.
                if (!segmentType.Equals(string.Empty))
                {
                    newPointUc.CanBeDuplicatedWhenDoubleClicked = false;
                }

                // A resource path is applied only when it is non-empty; otherwise the callers here
                // set Image1.Source themselves.
                if (pathToImage != null && !pathToImage.Equals(string.Empty))
                {
                    newPointUc.ImagePathResources = pathToImage;
                }
                // These two calls run after the image path, size and position are set.
                newPointUc.CreateCopyControlAfterLoadingProject();
                newPointUc.UpdateImageRotationBasedOnAngle();

            }
            catch (Exception ex)
            {
                // On failure an error is shown, but the partly set up control is still returned,
                // and it may already be on the canvas.
                error = new AppError(
                    AppDefs.ERROR_GUI_COULD_NOT_NEW_POINT,
                    AppDefs.ERROR_GUI_COULD_NOT_NEW_POINT_DETAILS,
                    AppDefs.ERROR_GUI_COULD_NOT_NEW_POINT_DETAILS + ex.Message + AppDefs.NEWLINE + ex.StackTrace,
                    AppDefs.ERROR_GUI_COULD_NOT_NEW_POINT_TEXT);
                error.HandleError(true, false);            
            }
            return newPointUc;
        }

        public void Call_OnControlMoved(object source, EventArgs args)
        {
        }

        private void OnControlMoved(object source, EventArgs args)
        {
        }

        /// <summary>
        /// Handles a control reporting its own deletion. It detaches the deleted control and
        /// collects every draggable image on the board whose third stored value equals the deleted
        /// one's identifier, removing them together; identifiers compare as text, and an empty
        /// identifier, which the starter pictures, the Images window's and snapshots share, groups
        /// nothing.
        /// </summary>
        private void OnControlDeleted(object source, EventArgs args)
        {
            //the picturebox was deleted and we need to consider that
            ucDraggableForApps uc = (ucDraggableForApps)source;
            List<ucDraggableForApps> list = GetListOfUcDraggablesInThisCanvas(canvasTop);
            string guid = uc.ObjectToStoreThirdValue.ToString();
            List<ucDraggableForApps> toDelete = new List<ucDraggableForApps>() { uc };
            foreach (ucDraggableForApps ucTmp in list)
            {
                if (guid.Length > 0 && ucTmp.ObjectToStoreThirdValue.Equals(guid))
                {
                    toDelete.Add(ucTmp);
                }
            }
            DeleteTheseUCDraggables(toDelete);
        }

        /// <summary>
        /// Detaches the window's four handlers from each control and removes it from canvasTop;
        /// removing a newly built delegate works because delegates compare by target and method. If
        /// the selection is among them it is cleared, so the key handlers stop acting on it.
        /// </summary>
        public void DeleteTheseUCDraggables(List<ucDraggableForApps> listToDelete)
        {
            foreach (ucDraggableForApps ucTmp in listToDelete)
            {
                ucTmp.ControlMovedEvent -= new EventHandler<EventArgs>(OnControlMoved);
                ucTmp.ControlDeletedEvent -= new EventHandler<EventArgs>(OnControlDeleted);
                ucTmp.ControlWasClickedEvent -= new EventHandler<EventArgs>(OnControlWasClicked);
                ucTmp.ControlWasDuplicatedEvent -= new EventHandler<EventArgs>(OnControlWasDuplicatedEvent);



                this.canvasTop.Children.Remove(ucTmp);
                if (ucTmp.Equals(this.lastUcClicked))
                {
                    lastUcClicked = null;
                }
            }
        }

        /// <summary>
        /// Focusing the window first makes later key presses reach Window_KeyUp; the clicked
        /// control then becomes the selection.
        /// </summary>
        private void OnControlWasClicked(object source, EventArgs args)
        {
            if (!this.IsFocused)
            {
                this.Focus();
            }
            this.lastUcClicked = (ucDraggableForApps)source;
        }

        /// <summary>
        /// A duplicate becomes the selection and is subscribed to the click and duplicate events,
        /// so it can in turn be selected and duplicated.
        /// </summary>
        private void OnControlWasDuplicatedEvent(object source, EventArgs args)
        {
            this.lastUcClicked = (ucDraggableForApps) source;
            this.lastUcClicked.ControlWasClickedEvent += new EventHandler<EventArgs>(OnControlWasClicked);
            this.lastUcClicked.ControlWasDuplicatedEvent += new EventHandler<EventArgs>(OnControlWasDuplicatedEvent);
        }

        /// <summary>
        /// Explicit interface member, reachable only through an InterfaceMainWindow reference; it
        /// overwrites the selection, and the cast throws if the object is not a draggable image.
        /// </summary>
        void InterfaceMainWindow.SetLastUcClickedFromUcDraggableForApps(object ucToSetAsLastUcClicked)
        {
            this.lastUcClicked = (ucDraggableForApps)ucToSetAsLastUcClicked;
        }

        /// <summary>
        /// Returns the draggable images that are direct children of the given canvas, leaving out
        /// copy controls; elements nested deeper are not searched. The result is a new list, so
        /// callers may remove controls from the canvas while iterating it.
        /// </summary>
        public List<ucDraggableForApps> GetListOfUcDraggablesInThisCanvas(Canvas canvasToLookInto)
        {
            List<ucDraggableForApps> list = new List<ucDraggableForApps>();
            foreach (UIElement ui in canvasToLookInto.Children)
            {
                ucDraggableForApps uc1 = ui as ucDraggableForApps;
                if (uc1 != null && uc1.IsCopyControl == false)
                {
                    list.Add(uc1);
                }
            }
            return list;
        }

        /// <summary>
        /// Hovering over an image makes it the selection, so keys act on whatever the mouse is
        /// over; a failed cast is swallowed and leaves the selection unchanged.
        /// </summary>
        public void MouseMovedInPictureBox(object mouseMovedInThisUcDraggableForApps)
        {
            try
            {
                this.lastUcClicked = (ucDraggableForApps)mouseMovedInThisUcDraggableForApps;
            }
            catch
            { }
        }

        /// <summary>
        /// for showing a kind of warning that the user is about to do something to a UC
        /// </summary>
        /// <param name="uc">show the warning text under this UC</param>
        /// <param name="message">message to show</param>
        /// <param name="moveTop">how many pixels to move the message control up</param>
        /// <param name="waitPeriod">time in milliseconds to wait before going further- the lower the faster</param>
        public void ShowActionLabel(ucDraggableForApps uc, string message, int moveTop, int waitPeriod)
        {
            // A nested call returns here, outside the try, so its finally block cannot restore 1
            // while the outer call's label is still fading.
            if (enterShowActionLabel == 0)
            {
                return;
            }
            try
            {
                // enterShowActionLabel works as a re-entry guard. DoEvents pumps the dispatcher,
                // so another key press can call this method while a label is still fading; a
                // nested call sees 0 and returns at once. The finally block restores 1 on every
                // exit.
                if (enterShowActionLabel == 1)
                {
                    enterShowActionLabel = 0;
                    // The label appears only while the global ShowActionLabel flag is on; with it
                    // off the call returns without waiting.
                    if (AppCurrentContext.GetInstance().ShowActionLabel)
                    {
                        Label lblTmp = new Label();
                        lblTmp.FontWeight = FontWeights.Bold;
                        lblTmp.FontFamily = new System.Windows.Media.FontFamily("Verdana");
                        lblTmp.FontSize = 18;

                        // The label sits moveTop pixels above the image's top-left corner, with a
                        // ZIndex one above every image and shape on the board.
                        canvasTop.Children.Add(lblTmp);
                        Canvas.SetTop(lblTmp, Canvas.GetTop(uc) - moveTop);
                        Canvas.SetLeft(lblTmp, Canvas.GetLeft(uc));
                        lblTmp.Content = message;
                        //below is important so the message can be shown
                        Canvas.SetZIndex(lblTmp, this.GetHighestZIndex(canvasTop) + 1);
                        // Ten waits of waitPeriod each lower the opacity from 0.9 to 0.45 in steps
                        // of 0.05, then the label is removed. Example: a wait of 30 holds the
                        // method for about 300 milliseconds, and a wait of 50 for about 500.
                        tools.DoEvents(waitPeriod);
                        lblTmp.Opacity = 0.9;
                        tools.DoEvents(waitPeriod);
                        lblTmp.Opacity = 0.85;
                        tools.DoEvents(waitPeriod);
                        lblTmp.Opacity = 0.8;
                        tools.DoEvents(waitPeriod);
                        lblTmp.Opacity = 0.75;
                        tools.DoEvents(waitPeriod);
                        lblTmp.Opacity = 0.7;
                        tools.DoEvents(waitPeriod);
                        lblTmp.Opacity = 0.65;
                        tools.DoEvents(waitPeriod);
                        lblTmp.Opacity = 0.6;
                        tools.DoEvents(waitPeriod);
                        lblTmp.Opacity = 0.55;
                        tools.DoEvents(waitPeriod);
                        lblTmp.Opacity = 0.5;
                        tools.DoEvents(waitPeriod);
                        lblTmp.Opacity = 0.45;
                        canvasTop.Children.Remove(lblTmp);
                    }
                    enterShowActionLabel = 1;
                }
            }
            catch
            {
                enterShowActionLabel = 1;
            }
            finally
            {
                enterShowActionLabel = 1;
            }
        }

        /// <summary>
        /// 1 means no label is fading; it is 0 while one is being shown.
        /// </summary>
        int enterShowActionLabel = 1;


        /// <summary>
        /// Finds the highest ZIndex among the draggable images and shapes on the canvas and ignores
        /// every other element. With none of them, or a null canvas, it returns -100000, so a new
        /// label placed one above gets -99999.
        /// </summary>
        public int GetHighestZIndex(Canvas parentCanvas)
        {
            int highestIndex = int.MinValue;
            int currentIndex = int.MinValue;
            if (parentCanvas != null)
            {
                foreach (UIElement element in parentCanvas.Children)
                {
                    if (element is ucDraggableForApps || element is Shape)
                    {
                        currentIndex = Canvas.GetZIndex(element);
                        if (highestIndex < currentIndex)
                            highestIndex = currentIndex;
                    }
                }
            }

            if (highestIndex == int.MinValue)
                highestIndex = -100000;
            return highestIndex;

        }

        

        /// <summary>
        /// Runs a named command on a board object. Only DELETE, compared without case, is handled,
        /// and other names do nothing. For a draggable image it first detaches the window's
        /// handlers and switches off the water effect.
        /// </summary>
        public void CallCommand(string command, object obj)
        {
            try
            {
                if (command.ToUpper().Equals("DELETE"))
                {
                    if (obj is ucDraggableForApps)
                    {
                        ucDraggableForApps uc = (ucDraggableForApps)obj;
                        uc.ControlMovedEvent -= new EventHandler<EventArgs>(OnControlMoved);
                        uc.ControlDeletedEvent -= new EventHandler<EventArgs>(OnControlDeleted);
                        uc.ControlWasClickedEvent -= new EventHandler<EventArgs>(OnControlWasClicked);
                        uc.ControlWasDuplicatedEvent -= new EventHandler<EventArgs>(OnControlWasDuplicatedEvent);
                        if (uc.EnableLakeEffect)
                        {
                            uc.EnableLakeEffect = false; //Stop the water effect!

                        }
                        // Images that are not part of a menu are also removed from the board with
                        // their coordinate image and copy control, taken out of both the
                        // background and normal image queues, and have their image sources
                        // disposed through bitmapOps. Menu images stay on the canvas but lose
                        // their handlers.
                        if (!uc.IsPartOfMenu)
                        {
                            if (uc.CoordinatesImageControl != null)
                            {
                                this.canvasTop.Children.Remove(uc.CoordinatesImageControl);
                            }
                            if (uc.CopyControl != null)
                            {
                                this.canvasTop.Children.Remove(uc.CopyControl);
                            }
                            this.canvasTop.Children.Remove(uc);
                            if (AppCurrentContext.GetInstance().BackgroundQueue.Contains(uc))
                            {
                                AppCurrentContext.GetInstance().BackgroundQueue.Remove(uc);
                            }
                            if (AppCurrentContext.GetInstance().NormalImageQueue.Contains(uc))
                            {
                                AppCurrentContext.GetInstance().NormalImageQueue.Remove(uc);
                            }
                            // Only sources that are BitmapImage instances are passed to
                            // DisposeBitmapImage; other source types are left as they are.
                            if (uc.Image1.Source != null && uc.Image1.Source is BitmapImage)
                            {
                                BitmapImage tmpBmpImage = (BitmapImage)uc.Image1.Source;
                                this.bitmapOps.DisposeBitmapImage(tmpBmpImage);
                            }
                            if (uc.CopyOfImageSource != null && uc.CopyOfImageSource is BitmapImage)
                            {
                                BitmapImage tmpBmpImage = (BitmapImage)uc.CopyOfImageSource;
                                this.bitmapOps.DisposeBitmapImage(tmpBmpImage);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                error = new AppError(
                    AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY,
                    AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY_DETAILS,
                    AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY_DETAILS,
                    AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY_TEXT);
                error.HandleError(true, false);
            }
        }

        /// <summary>
        /// Pastes a clipboard image as a new board image. The full edition requires a licence and
        /// the free edition refuses pastes, each with an information message.
        /// </summary>
        private void getImageFromClipboard_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (AppPrimaryDefs.APPLICATION_NAME.Equals("Lake Effect"))
                {
                    if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(String.Empty) || AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(String.Empty))
                    {
                        error = new AppError(AppDefs.ERROR_GUI_PLEASE_CONSIDER_PURCHASING_THE_PRO_VERSION_TO_WORK_WITH_ANY_IMAGE_FILE,
                            AppPrimaryDefs.ERROR_TYPE_INFO,
                            AppDefs.ERROR_GUI_PLEASE_CONSIDER_PURCHASING_THE_PRO_VERSION_TO_WORK_WITH_ANY_IMAGE_FILE_DETAILS,
                            AppDefs.ERROR_GUI_PLEASE_CONSIDER_PURCHASING_THE_PRO_VERSION_TO_WORK_WITH_ANY_IMAGE_FILE_DETAILS,
                            AppDefs.ERROR_GUI_PLEASE_CONSIDER_PURCHASING_THE_PRO_VERSION_TO_WORK_WITH_ANY_IMAGE_FILE_TEXT);
                        error.HandleError(true, false);
                        return;
                    }
                }
                if (AppPrimaryDefs.APPLICATION_NAME.Equals("Lake Effect Free"))
                {
                    error = new AppError(AppDefs.ERROR_GUI_PLEASE_CONSIDER_PURCHASING_THE_PRO_VERSION_TO_WORK_WITH_ANY_IMAGE_FILE,
                        AppPrimaryDefs.ERROR_TYPE_INFO,
                        AppDefs.ERROR_GUI_PLEASE_CONSIDER_PURCHASING_THE_PRO_VERSION_TO_WORK_WITH_ANY_IMAGE_FILE_DETAILS,
                        AppDefs.ERROR_GUI_PLEASE_CONSIDER_PURCHASING_THE_PRO_VERSION_TO_WORK_WITH_ANY_IMAGE_FILE_DETAILS,
                        AppDefs.ERROR_GUI_PLEASE_CONSIDER_PURCHASING_THE_PRO_VERSION_TO_WORK_WITH_ANY_IMAGE_FILE_TEXT);
                    error.HandleError(true, false);
                    return;
                }
                // Without a licence, pasting stops once ten non-copy images are on the board: with
                // 10 present, the eleventh paste shows a warning instead.
                if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(String.Empty) || AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(String.Empty))
                {
                    if (GetDraggableControlsOnMainCanvas() >= 10)
                    {
                        error = new AppError(AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS,
                            AppPrimaryDefs.ERROR_TYPE_WARNING,
                            AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_DETAILS,
                            AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_DETAILS,
                            AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_TEXT);
                        error.HandleError(true, false);
                        return;
                    }
                }
                // A clipboard without an image and a null image both give the same warning.
                if (Clipboard.ContainsImage())
                {

                    System.Windows.Media.Imaging.BitmapSource clipBoardBmpSrc = Clipboard.GetImage();

                    if (clipBoardBmpSrc != null)
                    {
                        // The pasted bitmap is fetched through AppClipboardManager; the
                        // BitmapSource read above serves only as the null check.
                        AppClipboardManager clip = new AppClipboardManager();
                        BitmapImage tmpBitmapImage = clip.GetImageFromClipboard();
                        guid = System.Guid.NewGuid().ToString();
                        // Placed first at the centre of the visible area, then sized to the image
                        // and moved back by half its size so it sits centred. Example: horizontal
                        // offset 1000, ActualWidth 1920 and a 400-wide image give a left of 1000 +
                        // 960 - 200 = 1760.
                        ucDraggableForApps newPointUc = AddNewPointWithThisSpecification(string.Empty, guid, (int)(scrollViewer1.HorizontalOffset + this.ActualWidth / 2), (int)(scrollViewer1.VerticalOffset + this.ActualHeight / 2), string.Empty);
                        // Sets the border to the opposite of its current state.
                        newPointUc.ShowHideBorderForImage(!newPointUc.IsImageBorderVisible);
                        newPointUc.Image1.Source = tmpBitmapImage;

                        AppCanvasOperations canvasOps = new AppCanvasOperations();
                        canvasOps.SetUcDraggableToImageWidthAndHeight(newPointUc);
                        
                        Canvas.SetLeft(newPointUc, (int)(scrollViewer1.HorizontalOffset + this.ActualWidth / 2 - newPointUc.Width / 2));
                        Canvas.SetTop(newPointUc, (int)(scrollViewer1.VerticalOffset + this.ActualHeight / 2 - newPointUc.Height / 2));
                        // The copy control is moved to the same corner so the two stay aligned.
                        Canvas.SetLeft(newPointUc.CopyControl, Canvas.GetLeft(newPointUc));
                        Canvas.SetTop(newPointUc.CopyControl, Canvas.GetTop(newPointUc));
                        ShowActionLabel(newPointUc, "Pasted From Clipboard!", 30, 50);
                    }
                    else
                    {
                        
                        error = new AppError(AppDefs.ERROR_GUI_THERE_IS_NO_IMAGE_IN_THE_CLIPBOARD,
                            AppPrimaryDefs.ERROR_TYPE_WARNING,
                            AppDefs.ERROR_GUI_THERE_IS_NO_IMAGE_IN_THE_CLIPBOARD_DETAILS,
                            AppDefs.ERROR_GUI_THERE_IS_NO_IMAGE_IN_THE_CLIPBOARD_DETAILS,
                            AppDefs.ERROR_GUI_THERE_IS_NO_IMAGE_IN_THE_CLIPBOARD_TEXT);
                        error.HandleError(true, false);
                    }
                }
                else
                {
                    error = new AppError(AppDefs.ERROR_GUI_THERE_IS_NO_IMAGE_IN_THE_CLIPBOARD,
                            AppPrimaryDefs.ERROR_TYPE_WARNING,
                            AppDefs.ERROR_GUI_THERE_IS_NO_IMAGE_IN_THE_CLIPBOARD_DETAILS,
                            AppDefs.ERROR_GUI_THERE_IS_NO_IMAGE_IN_THE_CLIPBOARD_DETAILS,
                            AppDefs.ERROR_GUI_THERE_IS_NO_IMAGE_IN_THE_CLIPBOARD_TEXT);
                    error.HandleError(true, false);
                }
            }
            catch (Exception ex)
            {
                error = new AppError(
                    AppDefs.ERROR_GUI_COULD_NOT_CREATE_NEW_UC_DRAGGABLE_IMAGE_FROM_CLIPBOARD_IMAGE,
                    AppDefs.ERROR_GUI_COULD_NOT_CREATE_NEW_UC_DRAGGABLE_IMAGE_FROM_CLIPBOARD_IMAGE_DETAILS,
                    ex.Message + AppDefs.NEWLINE + ex.StackTrace,
                    AppDefs.ERROR_GUI_COULD_NOT_CREATE_NEW_UC_DRAGGABLE_IMAGE_FROM_CLIPBOARD_IMAGE_TEXT);
                error.HandleError(true, false);
            }
        }

        /// <summary>
        /// Copies the selection through the image's own SAVE_IMAGE_TO_CLIPBOARD command and
        /// confirms with a label; with no selection it does nothing.
        /// </summary>
        public void Call_putImageInClipboard()
        {
            if (this.lastUcClicked != null)
            {
                lastUcClicked.CallCommand("SAVE_IMAGE_TO_CLIPBOARD", lastUcClicked);

                ShowActionLabel(lastUcClicked, "Copied To Clipboard!", 30, 50);
            }
        }

        #endregion Event Delegation

        /// <summary>
        /// Exposes the shared selection; setting it changes which image the key handlers, clipboard
        /// copy and delete act on.
        /// </summary>
        public ucDraggableForApps LastUcClicked
        {
            get { return lastUcClicked; }
            set { lastUcClicked = value; }
        }

        /// <summary>
        /// Attaches the same four handlers that AddNewPointWithThisSpecification adds. Calling it
        /// twice for one image attaches them twice, so each event would then be handled twice.
        /// </summary>
        public void AskMainWindowToRegisterToTheEventsOfThisUcDraggableForApps(ucDraggableForApps registerToEventsOfThisUC)
        {
            registerToEventsOfThisUC.ControlMovedEvent += new EventHandler<EventArgs>(OnControlMoved);
            registerToEventsOfThisUC.ControlDeletedEvent += new EventHandler<EventArgs>(OnControlDeleted);
            registerToEventsOfThisUC.ControlWasClickedEvent += new EventHandler<EventArgs>(OnControlWasClicked);
            registerToEventsOfThisUC.ControlWasDuplicatedEvent += new EventHandler<EventArgs>(OnControlWasDuplicatedEvent);
        }

        /// <summary>
        /// These layout flags are only read in the constructor, so changing them later only changes
        /// what is saved on close.
        /// </summary>
        public bool ShowTextsAtTheTop
        {
            get { return this.showTextsAtTheTop; }
            set { this.showTextsAtTheTop = value; }
        }
        public bool ShowInitialImagesAtTheTop
        {
            get { return this.showInitialImagesAtTheTop; }
            set { this.showInitialImagesAtTheTop = value; }
        }
        public bool ShowWhiteLineInMiddle
        {
            get { return this.showWhiteLineInMiddle; }
            set { this.showWhiteLineInMiddle = value; }
        }
        
        /// <summary>
        /// Copies every setting into the shared AppLocalCurrentContext and asks
        /// AppSettingsOperations to save them. Failures are swallowed and the close is never
        /// cancelled, so the window closes even if saving fails.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                AppLocalCurrentContext.GetInstance().ShowTextsAtTheTop = this.showTextsAtTheTop;
                AppLocalCurrentContext.GetInstance().ShowInitialImagesAtTheTop = this.showInitialImagesAtTheTop;
                AppLocalCurrentContext.GetInstance().ShowWhiteLineInMiddle = this.showWhiteLineInMiddle;
                AppLocalCurrentContext.GetInstance().FlipXYNone = this.flipXYNone;
                AppLocalCurrentContext.GetInstance().FixForWhiteLineAtHighSize = this.fixForWhiteLineAtHighSize;
                AppLocalCurrentContext.GetInstance().RippleGranularity = this.rippleGranularity;
                AppLocalCurrentContext.GetInstance().Damping = this.damping;
                AppLocalCurrentContext.GetInstance().Fps = this.fps;
                AppLocalCurrentContext.GetInstance().WaterSound = this.waterSound;
                AppLocalCurrentContext.GetInstance().AnimationSpeed = this.animationSpeed;
                AppLocalCurrentContext.GetInstance().WaveSize = this.waveSize;
                AppLocalCurrentContext.GetInstance().AdditionalWaterEffect = this.additionalWaterEffect;

                //Call the setting saving 
                AppSettingsOperations tmpAppSettingsManager = new AppSettingsOperations();
                tmpAppSettingsManager.SaveApplicationSettings();
            }
            catch
            {
            }

        }

        /// <summary>
        /// Prepares the board for a snapshot. It takes the button bar and help labels off
        /// canvasTop, then records every remaining element that is neither a draggable image nor a
        /// shape, with its visibility, and collapses it. Elements are gathered in a first loop
        /// because changing Children while enumerating it throws, and the returned list is what
        /// AddControlsFromCanvasAfterSaving needs to restore them.
        /// </summary>
        public ArrayList RemoveControlsFromCanvasBeforeSaving()
        {
            this.canvasTop.Children.Remove(this.canvas2);
            this.canvasTop.Children.Remove(this.label1);
            this.canvasTop.Children.Remove(this.label2);
            this.canvasTop.Children.Remove(this.label3);


            ArrayList savedList = new ArrayList();
            AppGenericObject tmpGen;
            // Look through each item in the sourceCanvas
            foreach (object obj in this.canvasTop.Children)
            {
                if (obj is UIElement && !(obj is ucDraggableForApps) && !(obj is Shape))
                {
                    tmpGen = new AppGenericObject();
                    tmpGen.GenericObject1 = obj;
                    tmpGen.GenericObject2 = ((UIElement)obj).Visibility;
                    savedList.Add(tmpGen);
                }

            }
            foreach (AppGenericObject tmpItem in savedList)
            {
                if (tmpItem.GenericObject1 is UIElement)
                {
                    ((UIElement)tmpItem.GenericObject1).Visibility = Visibility.Collapsed;
                }
                this.canvas1.Children.Remove((UIElement)tmpItem.GenericObject1);
            }
            return savedList;
        }

        /// <summary>
        /// Puts back what RemoveControlsFromCanvasBeforeSaving took away. The labels and button bar
        /// are added again, now at the end of the child order, and each recorded element is
        /// re-added if missing and gets its saved visibility.
        /// </summary>
        public void AddControlsFromCanvasAfterSaving(ArrayList savedList)
        {
            this.canvasTop.Children.Add(this.label1);
            this.canvasTop.Children.Add(this.label2);
            this.canvasTop.Children.Add(this.label3);
            this.canvasTop.Children.Add(this.canvas2);



            // Restore the normal items which were removed to allow saving the original image
            foreach (AppGenericObject tmpItem in savedList)
            {
                if (!this.canvasTop.Children.Contains((UIElement)tmpItem.GenericObject1))
                {
                    this.canvasTop.Children.Add((UIElement)tmpItem.GenericObject1);
                }
                if (tmpItem.GenericObject1 is UIElement && tmpItem.GenericObject2 is Visibility)
                {
                    ((UIElement)tmpItem.GenericObject1).Visibility = (Visibility)tmpItem.GenericObject2;
                }
            }

        }

        /// <summary>
        /// Creates a new board image from a snapshot of canvasTop. The helpers are removed and the
        /// backgrounds cleared so only images and shapes are rendered, and the helpers and
        /// backgrounds are put back before the new image is added.
        /// </summary>
        public void GetImageOfCanvasOnlyFinalImagesIntoUC()
        {

            try
            {
                //remove the various indicators
                ArrayList unwantedItemList = RemoveControlsFromCanvasBeforeSaving();

                //get the image out of the canvasTop
                System.Windows.Media.Brush canvas1Background = this.canvas1.Background, canvasTopBackground = this.canvasTop.Background;
                this.canvas1.Background = null;
                this.canvasTop.Background = null;

                BitmapSource canvasSnapshot = bitmapOps.GetBitmapSourceBitmapFromVisual(this.canvasTop);
                //put back the stuff removed above
                AddControlsFromCanvasAfterSaving(unwantedItemList);
                this.canvas1.Background = canvas1Background;
                this.canvasTop.Background = canvasTopBackground;

                if (canvasSnapshot != null)
                {
                    guid = System.Guid.NewGuid().ToString();
                    // The new image starts at half the window size with a toggled border and takes
                    // its size from the snapshot's width and height.
                    ucDraggableForApps newPointUc = AddNewPointWithThisSpecification(string.Empty, string.Empty, null, null, string.Empty);
                    newPointUc.ShowHideBorderForImage(!newPointUc.IsImageBorderVisible);
                    newPointUc.ControlWasClickedEvent += new EventHandler<EventArgs>(OnControlWasClicked);

                    BitmapImage tmpBitmapImage = bitmapOps.GetBitmapImageFromBitmapSource(canvasSnapshot);
                    newPointUc.Image1.Source = tmpBitmapImage;
                    newPointUc.Width = tmpBitmapImage.Width;
                    newPointUc.Height = tmpBitmapImage.Height;
                    // Briefly pumps the dispatcher after the new image is set up.
                    tools.DoEvents(5);
                }
            }
            catch (Exception ex)
            {
                error = new AppError(
                    AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY,
                    AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY_DETAILS,
                    AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY_DETAILS + ex.Message + AppDefs.NEWLINE + ex.StackTrace,
                    AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY_TEXT);
                error.HandleError(true, false);
            }
        }

        
        /// <summary>
        /// Removes every draggable image on the board, copies included, and restarts numbering so
        /// the next image gets 1. Controls are gathered first and deleted afterwards because the
        /// child collection cannot change while it is being enumerated; GC.Collect then asks the
        /// runtime to reclaim the freed memory at once.
        /// </summary>
        private void clearEverything_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.orderOfPoint = 0;
                List<ucDraggableForApps> toDeleteAll = new List<ucDraggableForApps>();
                ucDraggableForApps tmpUcDraggable;
                foreach (UIElement uie in canvasTop.Children)
                {
                    if (uie is ucDraggableForApps)
                    {
                        tmpUcDraggable = (ucDraggableForApps)uie;
                        toDeleteAll.Add(tmpUcDraggable);
                    }
                }
                DeleteTheseUCDraggables(toDeleteAll);
                try
                {
                    GC.Collect();
                }
                catch
                {
                }
            }
            catch (Exception ex)
            {
                error = new AppError(
                    AppDefs.ERROR_GUI_COULD_NOT_DELETE_POINTS,
                    AppDefs.ERROR_GUI_COULD_NOT_DELETE_POINTS_DETAILS,
                    AppDefs.ERROR_GUI_COULD_NOT_DELETE_POINTS_DETAILS + ex.Message + AppDefs.NEWLINE + ex.StackTrace,
                    AppDefs.ERROR_GUI_COULD_NOT_DELETE_POINTS_TEXT);
                error.HandleError(true, false);
            }
        }

        private void createImageFromCanvasFinalImages_Click(object sender, RoutedEventArgs e)
        {
            this.GetImageOfCanvasOnlyFinalImagesIntoUC();
        }


        private void helpMenu_Click(object sender, RoutedEventArgs e)
        {
            Help help = new Help();
            help.ShowDialog();
        }

        /// <summary>
        /// These setters store values as given, so the 10 to 64 clamp applied to animation speed at
        /// load does not apply here, and nothing reaches an image until the values are pushed into
        /// it.
        /// </summary>
        public short RippleGranularity
        {
            set { this.rippleGranularity = value; }
            get { return this.rippleGranularity; }
        }

        public int Damping
        {
            set { this.damping = value; }
            get { return this.damping; }
        }

        public short Fps
        {
            set { this.fps = value; }
            get { return this.fps; }
        }

        public string WaterSound
        {
            set { this.waterSound = value; }
            get { return this.waterSound; }
        }

        public int AnimationSpeed
        {
            set { this.animationSpeed = value; }
            get { return this.animationSpeed; }
        }

        public double WaveSize
        {
            set { this.waveSize = value; }
            get { return this.waveSize; }
        }

        public byte FlipXYNone
        {
            set { this.flipXYNone = value; }
            get { return this.flipXYNone; }
        }
        public byte FixForWhiteLineAtHighSize
        {
            set { this.fixForWhiteLineAtHighSize = value; }
            get { return this.fixForWhiteLineAtHighSize; }
        }

        public int AdditionalWaterEffect
        {
            set { this.additionalWaterEffect = value; }
            get { return this.additionalWaterEffect; }
        }
        #endregion Methods

        /// <summary>
        /// Turns sound off, resets granularity, damping, fps, water sound, speed, wave size and the
        /// extra effect to the constructor defaults, and pushes the values into every non-copy
        /// image. White line, flip mode and the white-line fix keep their values, and effects
        /// already running are not restarted here.
        /// </summary>
        private void defaultWaterEffectSettings_Click(object sender, RoutedEventArgs e)
        {
            AppCurrentContext.GetInstance().SoundActivated = false;
           this.rippleGranularity = 30;
            this.damping = 1;
            this.fps = 20;
            this.waterSound = "WATER SOUND 1";
            this.animationSpeed = 24;
            this.waveSize = 100;
            this.additionalWaterEffect = 0;
            List<ucDraggableForApps> allDraggablesFromCanvas = GetListOfUcDraggablesInThisCanvas(canvasTop);
            foreach (ucDraggableForApps ucDraggable in allDraggablesFromCanvas)
            {
                PutAllCustomValuesForWaterEffectFromThisFormIntoThisUcDraggableForApps(ucDraggable);
            }
        }

   }
}
