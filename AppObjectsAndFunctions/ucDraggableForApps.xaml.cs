/*
 * The image control: every picture on a board canvas is one of these, an Image (Image1) inside a
 * border that can be shown or hidden. With the left mouse button it is selected (click), moved
 * within its parent canvas (drag), resized (Ctrl+drag), turned left (Left Shift+click) or right
 * (Right Shift+click) and duplicated (double-click); hovering calls the window's
 * MouseMovedInPictureBox. Its right-click menu deletes it, filters it (Quick Filters, one item per
 * filter of the filter library) or opens the Image Filters With Preview window. While the
 * application is not registered a resize stays within 200 by 200 pixels and the angle within
 * plus or minus 45 degrees.
 *
 * It also shows the lake effect: Call_MakeImageArrayForWaveControl builds the frames (the picture
 * on top, its rippling reflection below) from the picture it holds, and a timer shows them in turn
 * at CustomFPSForLakeEffect frames a second. A frame is taller than the picture, so the control's
 * height grows by the same ratio while the effect runs and goes back when it stops, when the
 * picture (CopyOfImageSource) is shown again.
 *
 * CopyControl is a hidden marker of the same class (IsCopyControl true) on the same canvas that
 * follows the picture's top-left corner; the windows move and remove it with the picture.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using ProjectFilters;
using WPFAnimatedWaterEffectResources;
using WPFProjectFilters;

namespace AppObjectsAndFunctions
{
    public partial class ucDraggableForApps : UserControl
    {
        /// <summary>
        /// Degrees turned by one Shift+click.
        /// </summary>
        private const double ROTATION_STEP = 5;
        /// <summary>
        /// Limits while the application is not registered.
        /// </summary>
        internal const double UNREGISTERED_MAXIMUM_SIZE = 200;
        private const double UNREGISTERED_MAXIMUM_ANGLE = 45;
        /// <summary>
        /// Smallest width and height a Ctrl+drag leaves.
        /// </summary>
        private const double MINIMUM_SIZE = 10;
        /// <summary>
        /// How far right and down of the original a duplicate is placed.
        /// </summary>
        private const double DUPLICATE_OFFSET = 20;

        private Canvas parentCanvas;
        private InterfaceMainWindow referenceToMainWindow;
        private object objectToStoreValue;
        private object objectToStoreSecondValue;
        private object objectToStoreThirdValue;
        private bool isCopyControl;
        private bool isPartOfMenu;
        private bool canBeDeletedFromKey;
        private bool canBeDuplicatedWhenDoubleClicked;
        private string imagePathResources;
        private string imageTooltipText;
        private ImageSource copyOfImageSource;
        private int savedOpacity;
        private bool isImageBorderVisible;
        private double angle;
        private ucDraggableForApps copyControl;
        private UIElement coordinatesImageControl;
        private AppError error;

        // Dragging: where the mouse went down (in the parent canvas) and the control's place and
        // size at that moment; isResizing when Ctrl was held.
        private bool isDragging;
        private bool isResizing;
        private Point dragStartPoint;
        private double dragStartLeft;
        private double dragStartTop;
        private double dragStartWidth;
        private double dragStartHeight;

        // Lake effect settings (MainWindow's defaults until it pushes its own).
        private bool enableLakeEffect;
        private bool customWhiteLineInMiddle;
        private byte customFlipXYNone;
        private byte customFixForWhiteLine;
        private short customRippleGranularity;
        private int customDampingForLakeEffect;
        private short customFPSForLakeEffect;
        private int animationSpeedForLakeEffect;
        private double customWaveSizeForLakeEffect;

        // Lake effect frames: the picture they were built from, whether a setting changed since,
        // and frame height / picture height. The ratio applied to Height while the timer runs is
        // kept apart, so stopping undoes exactly what starting did.
        private ImageSource[] lakeEffectFrames;
        private ImageSource lakeEffectFramesPicture;
        private bool lakeEffectFramesOutOfDate;
        private double lakeEffectFramesHeightRatio;
        private double appliedLakeEffectHeightRatio;
        private int currentLakeEffectFrame;
        private DispatcherTimer lakeEffectTimer;

        public event EventHandler<EventArgs> ControlMovedEvent;
        public event EventHandler<EventArgs> ControlDeletedEvent;
        public event EventHandler<EventArgs> ControlWasClickedEvent;
        public event EventHandler<EventArgs> ControlWasDuplicatedEvent;

        /// <summary>
        /// parent is the canvas the caller adds this control to; moves stay within it, and
        /// duplicates and the copy control go on it.
        /// </summary>
        public ucDraggableForApps(Canvas parent)
        {
            InitializeComponent();
            parentCanvas = parent;
            canBeDeletedFromKey = true;
            canBeDuplicatedWhenDoubleClicked = true;
            savedOpacity = 100;

            customWhiteLineInMiddle = true;
            customFlipXYNone = 2;
            customFixForWhiteLine = 0;
            customRippleGranularity = 30;
            customDampingForLakeEffect = 1;
            customFPSForLakeEffect = 20;
            animationSpeedForLakeEffect = 24;
            customWaveSizeForLakeEffect = 100;

            lakeEffectTimer = new DispatcherTimer();
            lakeEffectTimer.Tick += new EventHandler(LakeEffectTimer_Tick);

            this.MouseLeftButtonDown += new MouseButtonEventHandler(UcDraggable_MouseLeftButtonDown);
            this.MouseMove += new MouseEventHandler(UcDraggable_MouseMove);
            this.MouseLeftButtonUp += new MouseButtonEventHandler(UcDraggable_MouseLeftButtonUp);
            this.LostMouseCapture += new MouseEventHandler(UcDraggable_LostMouseCapture);
            // A picture taken off its canvas (Delete, Clear Everything) stops its effect's timer.
            this.Unloaded += new RoutedEventHandler(UcDraggable_Unloaded);

            this.ContextMenu = BuildContextMenu();
        }

        #region Mouse

        /// <summary>
        /// Double-click duplicates, unless a Shift key is down. A click selects, then Left or Right
        /// Shift turns the picture (whatever the click count, so quick clicks keep turning), and
        /// otherwise a drag starts (a resize when either Ctrl key is down).
        /// </summary>
        private void UcDraggable_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            if (e.ClickCount == 2 && !Keyboard.IsKeyDown(Key.LeftShift) && !Keyboard.IsKeyDown(Key.RightShift))
            {
                if (canBeDuplicatedWhenDoubleClicked)
                {
                    DuplicateThisControl();
                }
                return;
            }

            if (ControlWasClickedEvent != null)
            {
                ControlWasClickedEvent(this, new EventArgs());
            }
            if (referenceToMainWindow != null)
            {
                referenceToMainWindow.SetLastUcClickedFromUcDraggableForApps(this);
            }

            if (Keyboard.IsKeyDown(Key.LeftShift))
            {
                RotateBy(-ROTATION_STEP);
                return;
            }
            if (Keyboard.IsKeyDown(Key.RightShift))
            {
                RotateBy(ROTATION_STEP);
                return;
            }

            isDragging = true;
            isResizing = Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);
            dragStartPoint = e.GetPosition(parentCanvas);
            dragStartLeft = Canvas.GetLeft(this);
            dragStartTop = Canvas.GetTop(this);
            dragStartWidth = this.Width;
            dragStartHeight = this.Height;
            this.CaptureMouse();
        }

        /// <summary>
        /// Hovering selects. During a drag the control follows the mouse within the parent canvas
        /// (raising ControlMovedEvent), or with Ctrl its size follows it.
        /// </summary>
        private void UcDraggable_MouseMove(object sender, MouseEventArgs e)
        {
            if (referenceToMainWindow != null)
            {
                referenceToMainWindow.MouseMovedInPictureBox(this);
            }
            if (!isDragging)
            {
                return;
            }

            Point position = e.GetPosition(parentCanvas);
            double deltaX = position.X - dragStartPoint.X;
            double deltaY = position.Y - dragStartPoint.Y;
            if (isResizing)
            {
                double newWidth = Math.Max(MINIMUM_SIZE, dragStartWidth + deltaX);
                double newHeight = Math.Max(MINIMUM_SIZE, dragStartHeight + deltaY);
                if (IsUnregistered())
                {
                    newWidth = Math.Min(UNREGISTERED_MAXIMUM_SIZE, newWidth);
                    newHeight = Math.Min(UNREGISTERED_MAXIMUM_SIZE, newHeight);
                }
                this.Width = newWidth;
                this.Height = newHeight;
                if (copyControl != null)
                {
                    copyControl.Width = newWidth;
                    copyControl.Height = newHeight;
                }
            }
            else
            {
                double newLeft = Math.Max(0, Math.Min(dragStartLeft + deltaX, parentCanvas.ActualWidth - this.Width));
                double newTop = Math.Max(0, Math.Min(dragStartTop + deltaY, parentCanvas.ActualHeight - this.Height));
                Canvas.SetLeft(this, newLeft);
                Canvas.SetTop(this, newTop);
                if (copyControl != null)
                {
                    Canvas.SetLeft(copyControl, newLeft);
                    Canvas.SetTop(copyControl, newTop);
                }
                if (ControlMovedEvent != null)
                {
                    ControlMovedEvent(this, new EventArgs());
                }
            }
        }

        private void UcDraggable_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (isDragging)
            {
                isDragging = false;
                this.ReleaseMouseCapture();
            }
        }

        private void UcDraggable_LostMouseCapture(object sender, MouseEventArgs e)
        {
            isDragging = false;
        }

        private void UcDraggable_Unloaded(object sender, RoutedEventArgs e)
        {
            EnableLakeEffect = false;
        }

        /// <summary>
        /// Turns by the given degrees (negative is left); unregistered, the angle stays within
        /// plus or minus 45 degrees.
        /// </summary>
        private void RotateBy(double degrees)
        {
            double newAngle = (angle + degrees) % 360;
            if (IsUnregistered())
            {
                newAngle = Math.Max(-UNREGISTERED_MAXIMUM_ANGLE, Math.Min(UNREGISTERED_MAXIMUM_ANGLE, newAngle));
            }
            angle = newAngle;
            UpdateImageRotationBasedOnAngle();
        }

        /// <summary>
        /// The test the main window uses: unregistered when either licence value is empty.
        /// </summary>
        internal static bool IsUnregistered()
        {
            return AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(String.Empty) || AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(String.Empty);
        }

        /// <summary>
        /// Puts a copy on the same canvas, DUPLICATE_OFFSET right and down: the same picture (the
        /// still picture while the effect runs), size, angle, opacity, border, stored values and
        /// water settings. ControlWasDuplicatedEvent is raised with the copy as sender.
        /// </summary>
        private void DuplicateThisControl()
        {
            try
            {
                bool effectIsShowing = lakeEffectTimer.IsEnabled;
                ucDraggableForApps duplicate = new ucDraggableForApps(parentCanvas);
                duplicate.Image1.Source = effectIsShowing ? copyOfImageSource : Image1.Source;
                duplicate.copyOfImageSource = duplicate.Image1.Source;
                duplicate.imagePathResources = imagePathResources;
                duplicate.Width = this.Width;
                duplicate.Height = effectIsShowing ? this.Height / appliedLakeEffectHeightRatio : this.Height;
                duplicate.objectToStoreValue = objectToStoreValue;
                duplicate.objectToStoreSecondValue = objectToStoreSecondValue;
                duplicate.objectToStoreThirdValue = objectToStoreThirdValue;
                duplicate.isPartOfMenu = isPartOfMenu;
                duplicate.canBeDeletedFromKey = canBeDeletedFromKey;
                duplicate.canBeDuplicatedWhenDoubleClicked = canBeDuplicatedWhenDoubleClicked;
                duplicate.ImageTooltipText = imageTooltipText;
                duplicate.savedOpacity = savedOpacity;
                duplicate.Opacity = this.Opacity;
                duplicate.ShowHideBorderForImage(isImageBorderVisible);
                duplicate.angle = angle;
                duplicate.customWhiteLineInMiddle = customWhiteLineInMiddle;
                duplicate.customFlipXYNone = customFlipXYNone;
                duplicate.customFixForWhiteLine = customFixForWhiteLine;
                duplicate.customRippleGranularity = customRippleGranularity;
                duplicate.customDampingForLakeEffect = customDampingForLakeEffect;
                duplicate.customFPSForLakeEffect = customFPSForLakeEffect;
                duplicate.animationSpeedForLakeEffect = animationSpeedForLakeEffect;
                duplicate.customWaveSizeForLakeEffect = customWaveSizeForLakeEffect;
                if (this.ContextMenu == null)
                {
                    duplicate.DisableContextMenu();
                }

                parentCanvas.Children.Add(duplicate);
                Canvas.SetLeft(duplicate, Canvas.GetLeft(this) + DUPLICATE_OFFSET);
                Canvas.SetTop(duplicate, Canvas.GetTop(this) + DUPLICATE_OFFSET);
                duplicate.ReferenceToMainWindow = referenceToMainWindow;
                duplicate.CreateCopyControlAfterLoadingProject();
                duplicate.UpdateImageRotationBasedOnAngle();

                if (ControlWasDuplicatedEvent != null)
                {
                    ControlWasDuplicatedEvent(duplicate, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        #endregion Mouse

        #region Context menu

        /// <summary>
        /// Delete, Quick Filters (one item per filter, named after the filter's kind and value)
        /// and Image Filters With Preview.
        /// </summary>
        private ContextMenu BuildContextMenu()
        {
            ContextMenu menu = new ContextMenu();

            MenuItem deleteItem = new MenuItem();
            deleteItem.Header = "Delete";
            deleteItem.Click += new RoutedEventHandler(DeleteItem_Click);
            menu.Items.Add(deleteItem);

            MenuItem quickFiltersItem = new MenuItem();
            quickFiltersItem.Header = "Quick Filters";
            foreach (object filterEntry in AppFilterCurrentContext.GetInstance().FilterEnumerations)
            {
                MenuItem filterItem = new MenuItem();
                // An underscore in a header marks an access key, so the names show spaces instead.
                filterItem.Header = (filterEntry.GetType().Name + " - " + filterEntry.ToString()).Replace("_", " ");
                filterItem.Tag = filterEntry;
                filterItem.Click += new RoutedEventHandler(QuickFilterItem_Click);
                quickFiltersItem.Items.Add(filterItem);
            }
            menu.Items.Add(quickFiltersItem);

            MenuItem previewItem = new MenuItem();
            previewItem.Header = "Image Filters With Preview";
            previewItem.Click += new RoutedEventHandler(ImageFiltersWithPreviewItem_Click);
            menu.Items.Add(previewItem);

            return menu;
        }

        /// <summary>
        /// Stops the effect, takes the picture with its copy control and coordinates control off
        /// the canvas, clears the window's selection and raises ControlDeletedEvent. The menu item
        /// always deletes: CanBeDeletedFromKey only governs the Delete key, which MainWindow checks.
        /// </summary>
        private void DeleteItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                EnableLakeEffect = false;
                if (coordinatesImageControl != null)
                {
                    parentCanvas.Children.Remove(coordinatesImageControl);
                }
                if (copyControl != null)
                {
                    parentCanvas.Children.Remove(copyControl);
                }
                parentCanvas.Children.Remove(this);
                if (referenceToMainWindow != null)
                {
                    referenceToMainWindow.SetLastUcClickedFromUcDraggableForApps(null);
                }
                if (ControlDeletedEvent != null)
                {
                    ControlDeletedEvent(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        /// <summary>
        /// Puts the picture filtered by the item's filter in its place. A running effect is stopped
        /// first (so the picture, not a frame, is filtered) and started again on the new picture.
        /// </summary>
        private void QuickFilterItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                object filterEntry = ((MenuItem)sender).Tag;
                bool effectWasOn = enableLakeEffect;
                EnableLakeEffect = false;
                Image1.Source = new AppScratchpadFilters().FilterImage(filterEntry, Image1.Source, null);
                EnableLakeEffect = effectWasOn;
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        /// <summary>
        /// Opens the preview window on Image1, which puts the chosen filtered picture in it; a
        /// running effect is stopped meanwhile and started again on the result.
        /// </summary>
        private void ImageFiltersWithPreviewItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool effectWasOn = enableLakeEffect;
                EnableLakeEffect = false;
                ImageFiltersWithPreview imageFiltersWithPreview = new ImageFiltersWithPreview(Image1);
                imageFiltersWithPreview.Owner = Window.GetWindow(this);
                imageFiltersWithPreview.ShowDialog();
                EnableLakeEffect = effectWasOn;
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        private void ShowError(Exception ex)
        {
            error = new AppError(
                AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY,
                AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY_DETAILS,
                AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY_DETAILS + ex.Message + AppDefs.NEWLINE + ex.StackTrace,
                AppDefs.ERROR_GUI_COULD_NOT_COMPLETE_SELECTED_FUNCTIONALITY_TEXT);
            error.HandleError(true, false);
        }

        /// <summary>
        /// Removes the right-click menu (DefaultImages' preview has none).
        /// </summary>
        public void DisableContextMenu()
        {
            this.ContextMenu = null;
        }

        #endregion Context menu

        #region Methods

        /// <summary>
        /// Applies the angle as a rotation of the whole control about its centre.
        /// </summary>
        public void UpdateImageRotationBasedOnAngle()
        {
            this.RenderTransform = new RotateTransform(angle);
        }

        /// <summary>
        /// Shows (black, 1 pixel) or hides the border around the picture.
        /// </summary>
        public void ShowHideBorderForImage(bool showBorder)
        {
            if (showBorder)
            {
                Border1.BorderBrush = Brushes.Black;
            }
            else
            {
                Border1.BorderBrush = null;
            }
            isImageBorderVisible = showBorder;
        }

        /// <summary>
        /// Makes CopyControl: a hidden marker of this class, at this control's top-left corner and
        /// size on the same canvas, that follows it when dragged; it is neither clicked nor counted.
        /// </summary>
        public void CreateCopyControlAfterLoadingProject()
        {
            copyControl = new ucDraggableForApps(parentCanvas);
            copyControl.IsCopyControl = true;
            copyControl.DisableContextMenu();
            copyControl.Visibility = Visibility.Hidden;
            copyControl.IsHitTestVisible = false;
            copyControl.Width = this.Width;
            copyControl.Height = this.Height;
            parentCanvas.Children.Add(copyControl);
            Canvas.SetLeft(copyControl, Canvas.GetLeft(this));
            Canvas.SetTop(copyControl, Canvas.GetTop(this));
        }

        /// <summary>
        /// Writes the picture's position, size and angle as one line to the console.
        /// </summary>
        public void Call_WriteSomething()
        {
            Console.WriteLine("ucDraggableForApps Left " + Canvas.GetLeft(this) + " Top " + Canvas.GetTop(this) + " Width " + this.Width + " Height " + this.Height + " Angle " + angle);
        }

        /// <summary>
        /// "SAVE_IMAGE_TO_CLIPBOARD" (any case) puts what the given control shows on the clipboard.
        /// </summary>
        public void CallCommand(string command, object obj)
        {
            if (command.ToUpper().Equals("SAVE_IMAGE_TO_CLIPBOARD"))
            {
                ucDraggableForApps uc = (ucDraggableForApps)obj;
                Clipboard.SetImage((BitmapSource)uc.Image1.Source);
            }
        }

        #endregion Methods

        #region Lake effect

        /// <summary>
        /// Builds the effect's frames from the picture the control holds (CopyOfImageSource while
        /// frames are showing, else Image1.Source, which then becomes CopyOfImageSource) with the
        /// current settings, and converts them once to image sources.
        /// </summary>
        public void Call_MakeImageArrayForWaveControl()
        {
            ImageSource picture = lakeEffectTimer.IsEnabled ? copyOfImageSource : Image1.Source;
            copyOfImageSource = picture;

            AppScratchpadFilters filters = new AppScratchpadFilters();
            System.Drawing.Bitmap pictureBitmap = filters.GetBitmapFromImageSource(picture);
            System.Drawing.Bitmap[] frameBitmaps = AppWaterEffectFrames.MakeImageArray(pictureBitmap,
                customWhiteLineInMiddle, customFlipXYNone, customFixForWhiteLine, customRippleGranularity,
                customDampingForLakeEffect, animationSpeedForLakeEffect, customWaveSizeForLakeEffect);

            lakeEffectFramesHeightRatio = (double)frameBitmaps[0].Height / pictureBitmap.Height;
            lakeEffectFrames = new ImageSource[frameBitmaps.Length];
            for (int i = 0; i < frameBitmaps.Length; i++)
            {
                lakeEffectFrames[i] = filters.GetBitmapImageFromBitmap(frameBitmaps[i]);
                frameBitmaps[i].Dispose();
            }
            pictureBitmap.Dispose();
            lakeEffectFramesPicture = picture;
            lakeEffectFramesOutOfDate = false;
        }

        /// <summary>
        /// true: (re)builds the frames if there are none, a setting changed or the picture changed,
        /// grows the height by frame height / picture height, shows the first frame and starts the
        /// timer at CustomFPSForLakeEffect frames a second. false: stops the timer and shows the
        /// picture again at its former height. Starting a running effect or stopping a stopped one
        /// changes nothing.
        /// </summary>
        public void StartStopTimerOfLakeEffect(bool start)
        {
            if (start)
            {
                if (lakeEffectTimer.IsEnabled)
                {
                    return;
                }
                if (lakeEffectFrames == null || lakeEffectFramesOutOfDate || lakeEffectFramesPicture != Image1.Source)
                {
                    Call_MakeImageArrayForWaveControl();
                }
                appliedLakeEffectHeightRatio = lakeEffectFramesHeightRatio;
                this.Height = this.Height * appliedLakeEffectHeightRatio;
                Image1.Source = lakeEffectFrames[0];
                currentLakeEffectFrame = 1 % lakeEffectFrames.Length;
                lakeEffectTimer.Interval = TimeSpan.FromMilliseconds(1000.0 / customFPSForLakeEffect);
                lakeEffectTimer.Start();
            }
            else
            {
                if (!lakeEffectTimer.IsEnabled)
                {
                    return;
                }
                lakeEffectTimer.Stop();
                Image1.Source = copyOfImageSource;
                this.Height = this.Height / appliedLakeEffectHeightRatio;
            }
        }

        private void LakeEffectTimer_Tick(object sender, EventArgs e)
        {
            Image1.Source = lakeEffectFrames[currentLakeEffectFrame];
            currentLakeEffectFrame = (currentLakeEffectFrame + 1) % lakeEffectFrames.Length;
        }

        /// <summary>
        /// Ctrl+W only flips this flag: true starts the effect (building the frames when needed),
        /// false stops it and shows the picture as it was.
        /// </summary>
        public bool EnableLakeEffect
        {
            get { return enableLakeEffect; }
            set
            {
                enableLakeEffect = value;
                StartStopTimerOfLakeEffect(value);
            }
        }

        // The settings below change the frames, so a change marks them to be built again.
        public void SetCustomWhiteLineInMiddle(bool whiteLineInMiddle)
        {
            if (customWhiteLineInMiddle != whiteLineInMiddle)
            {
                customWhiteLineInMiddle = whiteLineInMiddle;
                lakeEffectFramesOutOfDate = true;
            }
        }

        public void SetCustomFlipXYNoneForLakeEffect(byte flipXYNone)
        {
            if (customFlipXYNone != flipXYNone)
            {
                customFlipXYNone = flipXYNone;
                lakeEffectFramesOutOfDate = true;
            }
        }

        public void SetCustomFixForWhiteLineForLakeEffect(byte fixForWhiteLine)
        {
            if (customFixForWhiteLine != fixForWhiteLine)
            {
                customFixForWhiteLine = fixForWhiteLine;
                lakeEffectFramesOutOfDate = true;
            }
        }

        public void SetCustomRippleGranularityForLakeEffect(short rippleGranularity)
        {
            if (customRippleGranularity != rippleGranularity)
            {
                customRippleGranularity = rippleGranularity;
                lakeEffectFramesOutOfDate = true;
            }
        }

        public int CustomDampingForLakeEffect
        {
            get { return customDampingForLakeEffect; }
            set
            {
                if (customDampingForLakeEffect != value)
                {
                    customDampingForLakeEffect = value;
                    lakeEffectFramesOutOfDate = true;
                }
            }
        }

        public int AnimationSpeedForLakeEffect
        {
            get { return animationSpeedForLakeEffect; }
            set
            {
                if (animationSpeedForLakeEffect != value)
                {
                    animationSpeedForLakeEffect = value;
                    lakeEffectFramesOutOfDate = true;
                }
            }
        }

        public double CustomWaveSizeForLakeEffect
        {
            get { return customWaveSizeForLakeEffect; }
            set
            {
                if (customWaveSizeForLakeEffect != value)
                {
                    customWaveSizeForLakeEffect = value;
                    lakeEffectFramesOutOfDate = true;
                }
            }
        }

        /// <summary>
        /// Frames a second of the effect's timer; it takes effect when the effect next starts.
        /// </summary>
        public short CustomFPSForLakeEffect
        {
            get { return customFPSForLakeEffect; }
            set { customFPSForLakeEffect = value; }
        }

        #endregion Lake effect

        #region Properties

        /// <summary>
        /// The window that holds this control; set by the window after it adds the control.
        /// </summary>
        public InterfaceMainWindow ReferenceToMainWindow
        {
            get { return referenceToMainWindow; }
            set { referenceToMainWindow = value; }
        }

        /// <summary>
        /// A picture bundled with the program ("images/x.jpg"): setting it loads that resource into
        /// Image1 and keeps it as CopyOfImageSource.
        /// </summary>
        public string ImagePathResources
        {
            get { return imagePathResources; }
            set
            {
                imagePathResources = value;
                Image1.Source = new BitmapImage(new Uri("pack://application:,,,/" + value));
                copyOfImageSource = Image1.Source;
            }
        }

        /// <summary>
        /// The picture itself (not a lake-effect frame).
        /// </summary>
        public ImageSource CopyOfImageSource
        {
            get { return copyOfImageSource; }
        }

        public string ImageTooltipText
        {
            get { return imageTooltipText; }
            set
            {
                imageTooltipText = value;
                Image1.ToolTip = value;
            }
        }

        /// <summary>
        /// Opacity in percent (starts at 100); the window applies it to Opacity.
        /// </summary>
        public int SavedOpacity
        {
            get { return savedOpacity; }
            set { savedOpacity = value; }
        }

        public bool IsImageBorderVisible
        {
            get { return isImageBorderVisible; }
        }

        public ucDraggableForApps CopyControl
        {
            get { return copyControl; }
        }

        /// <summary>
        /// An element that shows this picture's coordinates on the same canvas, if a caller sets
        /// one; it is taken off the canvas with the picture.
        /// </summary>
        public UIElement CoordinatesImageControl
        {
            get { return coordinatesImageControl; }
            set { coordinatesImageControl = value; }
        }

        public object ObjectToStoreValue
        {
            get { return objectToStoreValue; }
            set { objectToStoreValue = value; }
        }

        public object ObjectToStoreSecondValue
        {
            get { return objectToStoreSecondValue; }
            set { objectToStoreSecondValue = value; }
        }

        public object ObjectToStoreThirdValue
        {
            get { return objectToStoreThirdValue; }
            set { objectToStoreThirdValue = value; }
        }

        public bool IsCopyControl
        {
            get { return isCopyControl; }
            set { isCopyControl = value; }
        }

        public bool IsPartOfMenu
        {
            get { return isPartOfMenu; }
            set { isPartOfMenu = value; }
        }

        public bool CanBeDeletedFromKey
        {
            get { return canBeDeletedFromKey; }
            set { canBeDeletedFromKey = value; }
        }

        public bool CanBeDuplicatedWhenDoubleClicked
        {
            get { return canBeDuplicatedWhenDoubleClicked; }
            set { canBeDuplicatedWhenDoubleClicked = value; }
        }

        #endregion Properties
    }//end public partial class ucDraggableForApps
}
