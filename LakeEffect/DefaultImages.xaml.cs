/*
 * Shows a window that lists bundled image file names, previews the selected one in a draggable
 * control on canvas2, and adds it to the parent MainWindow's canvas. Picking an item sets the
 * preview's image path under "images/". Accepting (by button or double-click) may first be refused
 * by a count limit. Otherwise the window asks the parent to create a control, sizes it, and
 * centres it in the parent's visible area. The parent window must be set before the add handler
 * runs, since that handler uses it throughout.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AppObjectsAndFunctions;

namespace LakeEffect
{
	/// <summary>
	/// Interaction logic for DefaultImages.xaml
	/// </summary>
	public partial class DefaultImages : Window
	{
		/// <summary>
		/// Preview control hosted on canvas2; its image path follows the list selection.
		/// </summary>
		ucDraggableForApps imagePreview;
		private MainWindow parentWindow;
		private AppError error;

		public DefaultImages(MainWindow parentWindowParam)
		{
			InitializeComponent();
			this.Icon = AppPrimaryDefs.ICON;
			this.parentWindow = parentWindowParam;
			listBox1.Items.Add("rose-1642970_640.jpg");
			listBox1.Items.Add("rose-165819_640.jpg");
			listBox1.Items.Add("tulip-634023_640.jpg");
			listBox1.Items.Add("water-lily-3504363_640.jpg");
			listBox1.Items.Add("rose-729509_960_720.jpg");
			listBox1.Items.Add("blue-flower-2197679_960_720.jpg");
			listBox1.Items.Add("rose-petals-3194062_960_720.jpg");
			listBox1.Items.Add("alberta-g2301a9098_640.jpg");
			listBox1.Items.Add("beach-1852945_960_720.jpg");
			listBox1.Items.Add("bird-1867066_960_720.jpg");
			listBox1.Items.Add("bird-5981360_960_720.jpg");
			listBox1.Items.Add("bird-bath-5290285_960_720.jpg");
			listBox1.Items.Add("bird-g82b6cabe7_640.jpg");
			listBox1.Items.Add("bird-gb94983b2f_640.jpg");
			listBox1.Items.Add("desert-2042738_960_720.jpg");
			listBox1.Items.Add("feather-2978976_960_720.jpg");
			listBox1.Items.Add("forest-1869713_960_720.jpg");
			listBox1.Items.Add("gull-g23cb66d15_640.jpg");
			listBox1.Items.Add("gulls-370012_960_720.jpg");
			listBox1.Items.Add("kingfisher-g258c2b1f4_640.jpg");
			listBox1.Items.Add("lake-g4b702f046_640.jpg");
			listBox1.Items.Add("lake-g74c2293b6_640.jpg");
			listBox1.Items.Add("lake-g41222c668_640.jpg");
			listBox1.Items.Add("mountains-g8e3a304ac_640.jpg");
			listBox1.Items.Add("ostrich-feather-1457994_960_720.jpg");
			listBox1.Items.Add("scheepmakers-crowned-pigeon-3373811_960_720.jpg");
			listBox1.Items.Add("sunset-3816247_960_720.jpg");
			listBox1.Items.Add("sunset-g4eccde6f7_640.jpg");
			listBox1.Items.Add("swan-g8d37d4c75_640.jpg");
			listBox1.Items.Add("victoria-crowned-pigeon-gcbbe8fbcd_1280.jpg");
			listBox1.Items.Add("water-3710420_960_720.jpg");
			listBox1.Items.Add("waters-g20f9f0a39_640.jpg");
			listBox1.Items.Add("white-tailed-eagle-ga2af200f7_640.jpg");


			listBox1.Items.Add("island-gc01afb8d9_640.png");

			// The preview is created against canvas2 and placed at its top-left corner.
			imagePreview = new ucDraggableForApps(canvas2);
			imagePreview.CanBeDuplicatedWhenDoubleClicked = false;
			canvas2.Children.Add(imagePreview);
			Canvas.SetLeft(imagePreview, 0);
			Canvas.SetTop(imagePreview, 0);

			// When either context key is empty and the application name matches the first name
			// tested, the preview gets a fixed 200 by 153 size; in every other case it fills
			// canvas2.
			if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(String.Empty) || AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(String.Empty))
			{
				if (AppPrimaryDefs.APPLICATION_NAME.Equals("Lake Effect"))
				{
					imagePreview.Width = 200;
					imagePreview.Height = 153;
				}
				else
				{
					imagePreview.Width = canvas2.Width;
					imagePreview.Height = canvas2.Height;
				}
			}
			else
			{
				imagePreview.Width = canvas2.Width;
				imagePreview.Height = canvas2.Height;
			}

			imagePreview.DisableContextMenu();
			imagePreview.CreateCopyControlAfterLoadingProject();
			imagePreview.UpdateImageRotationBasedOnAngle();
			imagePreview.ImageTooltipText = "When you press the Accept Image button, this image will be added to the canvas!";
			// Index 8 is the ninth entry, the beach image; setting it raises SelectionChanged, so
			// the preview has an image when the window opens.
			listBox1.SelectedIndex = 8;
		}

		private void listBox1_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (listBox1.SelectedItem != null)
			{
				// Only the file name is stored in the list, so the resource folder prefix is added
				// here and again when adding to the canvas.
				imagePreview.ImagePathResources = "images/" + listBox1.SelectedItem.ToString();
			}
		}

		public MainWindow ParentWindow
		{
			get{ return parentWindow; }
			set{ parentWindow = value; }
		}

		private void btnAddImage_Click(object sender, RoutedEventArgs e)
		{
			// With nothing selected the click does nothing.
			if (listBox1.SelectedItem != null)
			{
				if (AppPrimaryDefs.APPLICATION_NAME.Equals("Lake Effect Free"))
				{
					// The count is checked before adding, so with 10 controls already present the
					// eleventh is refused and at most 10 are reached through this path.
					if (parentWindow.GetDraggableControlsOnMainCanvas() >= 10)
					{
						error = new AppError(AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS, AppPrimaryDefs.ERROR_TYPE_WARNING, AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_DETAILS, AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_DETAILS, AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_TEXT);
						error.HandleError(true, false);
						return;
					}
				}

				// Same limit for the other application name, applied only when either context key
				// is empty.
				if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(String.Empty) || AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(String.Empty))
				{
					if (AppPrimaryDefs.APPLICATION_NAME.Equals("Lake Effect"))
					{
						if (parentWindow.GetDraggableControlsOnMainCanvas() >= 10)
						{
							error = new AppError(AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS, AppPrimaryDefs.ERROR_TYPE_WARNING, AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_DETAILS, AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_DETAILS, AppDefs.ERROR_GUI_TRIAL_MODE_CANNOT_ADD_MORE_THAN_10_IMAGES_TO_THE_CANVAS_TEXT);
							error.HandleError(true, false);
							return;
						}
					}
				}

				ucDraggableForApps newControl = parentWindow.AddNewPointWithThisSpecification(string.Empty, string.Empty, null, null, "images/" + listBox1.SelectedItem.ToString());
				AppCanvasOperations canvasOps = new AppCanvasOperations();
				// Sizing follows the same rule as the preview: a fixed 200 by 153 in the limited
				// case for that name, otherwise the size the canvas helper derives from the image.
				if (AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(String.Empty) || AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(String.Empty))
				{
					if (AppPrimaryDefs.APPLICATION_NAME.Equals("Lake Effect"))
					{
						newControl.Width = 200;
						newControl.Height = 153;
					}
					else
					{
						canvasOps.SetUcDraggableToImageWidthAndHeight(newControl);
					}
				}
				else
				{
					canvasOps.SetUcDraggableToImageWidthAndHeight(newControl);
				}

				// Centres the control in the part of the canvas currently scrolled into view: with
				// parent width 1000, control width 200 and horizontal offset 50, left is 500 - 100
				// + 50 = 450.
				Canvas.SetLeft(newControl, 
							(((parentWindow.ActualWidth / 2.0) - (newControl.Width / 2.0)) + (parentWindow.scrollViewer1.HorizontalOffset)));
				Canvas.SetTop(newControl,
							(((parentWindow.ActualHeight / 2.0) - (newControl.Height / 2.0)) + (parentWindow.scrollViewer1.VerticalOffset)));

				// The copy control is moved to the same position so both stay aligned after
				// centring.
				Canvas.SetLeft(newControl.CopyControl, Canvas.GetLeft(newControl));
				Canvas.SetTop(newControl.CopyControl, Canvas.GetTop(newControl));
			}
		}

		private void Window_KeyUp(object sender, KeyEventArgs e)
		{
			if(e.Key == Key.Escape)
			{
				this.Close();
			}
		}

		private void listBox1_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			// Passes null sender and arguments; the add handler reads neither, so a double-click
			// behaves exactly like pressing the accept button.
			btnAddImage_Click(null, null);
		}

		private void btnClose_Click(object sender, RoutedEventArgs e)
		{
			this.Close();
		}
	}
}
