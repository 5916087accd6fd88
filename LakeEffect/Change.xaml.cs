/*
 * A WPF dialog for the main window's display and animation settings. The constructor copies values
 * from the owning MainWindow into checkboxes, flip radio buttons and sliders. Each slider's
 * ValueChanged handler echoes its current value into a matching label. Nothing goes back to
 * MainWindow until btnOk_Click runs, either directly or through button1_Click, and only after an
 * activation check passes. Closing by Escape or otherwise discards the edits.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AppObjectsAndFunctions;

namespace LakeEffect {
    /// <summary>
    /// Interaction logic for Change.xaml
    /// </summary> 
    public partial class Change : Window {
        /// <summary>
        /// Window whose public settings are both read into the controls and written back; it is
        /// assigned once in the constructor and used by btnOk_Click without a null check.
        /// </summary>
        MainWindow parentForm;
        /// <summary>
        /// Holds the most recent AppError so it can be reported; no handler reads it afterwards.
        /// </summary>
        AppError error;

        public Change(MainWindow parentFormParam) {
            InitializeComponent();
            parentForm = parentFormParam;

            // Set the icon for this window.
            Icon = AppObjectsAndFunctions.AppPrimaryDefs.ICON;

            // A failure while reading the parent's settings is reported through AppError instead
            // of escaping the constructor, so the dialog still opens, with any controls set before
            // the exception keeping their values.
            try {
                // Set the checkbox.
                if(parentForm.ShowTextsAtTheTop) {
                    chkShowLabelsAtTheTop.IsChecked = true;
                }
                if(parentForm.ShowInitialImagesAtTheTop) {
                    chkShowInitialImages.IsChecked = true;
                }
                if(parentForm.ShowWhiteLineInMiddle) {
                    chkShowWhiteLineInMiddle.IsChecked = true;
                }
                // Flip codes map 0 none, 1 X, 2 Y, 3 both; any other value checks no radio button
                // here, leaving whatever the XAML sets.
                if(parentForm.FlipXYNone == 0) {
                    rdoFlipNone.IsChecked = true;
                } else if(parentForm.FlipXYNone == 1) {
                    rdoFlipX.IsChecked = true;
                } else if(parentForm.FlipXYNone == 2) {
                    rdoFlipY.IsChecked = true;
                } else if(parentForm.FlipXYNone == 3) {
                    rdoFlipXY.IsChecked = true;
                }



                // A WPF Slider coerces Value into its Minimum..Maximum range, so an out-of-range
                // parent value is shown clamped and would be saved clamped if OK is pressed.
                sliderFixForWhiteLineAtBigSize.Value = parentForm.FixForWhiteLineAtHighSize;
                sliderRippleGranularity.Value = parentForm.RippleGranularity;
                sliderDamping.Value = parentForm.Damping;
                sliderFPS.Value = parentForm.Fps;
                sliderAnimationSpeed.Value = parentForm.AnimationSpeed;
                sliderWaveSize.Value = parentForm.WaveSize;

                // Fill-up the labels that tells what value the users selected.
                if(lblFixForWhiteLineAtBigSizeValue != null) {
                    lblFixForWhiteLineAtBigSizeValue.Content = sliderFixForWhiteLineAtBigSize.Value;
                }
                if(lblRippleGranularityValue != null) {
                    lblRippleGranularityValue.Content = sliderRippleGranularity.Value;
                }
                if(lblAnimationSpeedValue != null) {
                    lblAnimationSpeedValue.Content = sliderAnimationSpeed.Value;
                }
                if(lblFPSValue != null) {
                    lblFPSValue.Content = sliderFPS.Value;
                }
                if(lblDampingValue != null) {
                    lblDampingValue.Content = sliderDamping.Value;
                }
                if(lblWaveSizeValue != null) {
                    lblWaveSizeValue.Content = sliderWaveSize.Value;
                }

            } catch (Exception ex) {
                // Show the error.
                error = new AppError(AppDefs.ERROR_GUI_INITIALIZATION_ERROR, AppDefs.ERROR_GUI_INITIALIZATION_ERROR_DETAILS, ex.Message + AppDefs.NEWLINE + ex.StackTrace, AppDefs.ERROR_GUI_INITIALIZATION_ERROR_TEXT);
                // After reporting, construction continues normally.
                error.HandleError(true, false);
            }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e) {

            // If this software is not activated.
            if(AppPrimaryCurrentContext.GetInstance().PrimaryA.Equals(String.Empty) || AppCurrentContext.GetInstance().ActiveLicenseKey.Equals(string.Empty)) {
                error = new AppError(AppDefs.ERROR_GUI_THE_SETTINGS_IN_THIS_VIEW_ARE_ONLY_AVAILABLE_IN_THE_FULL_VERSION_OF_THE_APP, AppPrimaryDefs.ERROR_TYPE_INFO, AppDefs.ERROR_GUI_THE_SETTINGS_IN_THIS_VIEW_ARE_ONLY_AVAILABLE_IN_THE_FULL_VERSION_OF_THE_APP_DETAILS, AppDefs.ERROR_GUI_THE_SETTINGS_IN_THIS_VIEW_ARE_ONLY_AVAILABLE_IN_THE_FULL_VERSION_OF_THE_APP_DETAILS, AppDefs.ERROR_GUI_THE_SETTINGS_IN_THIS_VIEW_ARE_ONLY_AVAILABLE_IN_THE_FULL_VERSION_OF_THE_APP_TEXT);
                error.HandleError(true, false);

                // Return
                return;
            }

            // Get the changed parameters.
            if(chkShowLabelsAtTheTop.IsChecked != null && chkShowLabelsAtTheTop.IsChecked == true) {
                parentForm.ShowTextsAtTheTop = true;
            } else {
                parentForm.ShowTextsAtTheTop = false;
            }

            if(chkShowInitialImages.IsChecked != null && chkShowInitialImages.IsChecked == true) {
                parentForm.ShowInitialImagesAtTheTop = true;
            } else {
                parentForm.ShowInitialImagesAtTheTop = false;
            }

            if(chkShowWhiteLineInMiddle.IsChecked != null && chkShowWhiteLineInMiddle.IsChecked == true) {
                parentForm.ShowWhiteLineInMiddle = true;
            } else {
                parentForm.ShowWhiteLineInMiddle = false;
            }

            // Each checked button overwrites FlipXYNone; if none is checked the parent keeps its
            // previous flip value.
            if(rdoFlipNone.IsChecked != null && rdoFlipNone.IsChecked == true) {
                parentForm.FlipXYNone = 0;
            }
            if(rdoFlipX.IsChecked != null && rdoFlipX.IsChecked == true) {
                parentForm.FlipXYNone = 1;
            }
            if(rdoFlipY.IsChecked != null && rdoFlipY.IsChecked == true) {
                parentForm.FlipXYNone = 2;
            }
            if(rdoFlipXY.IsChecked != null && rdoFlipXY.IsChecked == true) {
                parentForm.FlipXYNone = 3;
            }

            // Casts from the slider's double truncate toward zero, e.g. 27.8 becomes 27; WaveSize
            // alone keeps the fractional part.
            parentForm.FixForWhiteLineAtHighSize = (byte)sliderFixForWhiteLineAtBigSize.Value;
            parentForm.RippleGranularity = (short)sliderRippleGranularity.Value;
            parentForm.Damping = (int)sliderDamping.Value;
            parentForm.Fps = (short)sliderFPS.Value;
            parentForm.WaveSize = sliderWaveSize.Value;
            parentForm.AnimationSpeed = (int)sliderAnimationSpeed.Value;

            // Close the window.
            this.Close();
        }

        /// <summary>
        /// Called if the user presses on a key on the keyboard. When ESC, close the window.
        /// </summary>
        private void Window_KeyUp(object sender, KeyEventArgs e) {
            // Closes without writing anything back, same as dismissing the window.
            if(e.Key == Key.Escape) {
                this.Close();
            }
        }

        /// <summary>
        /// The null guard matters because a slider value set in XAML can raise this event during
        /// InitializeComponent before the label element exists.
        /// </summary>
        private void sliderRippleGranularity_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e) {
            if(lblRippleGranularityValue != null) {
                lblRippleGranularityValue.Content = sliderRippleGranularity.Value;
            }
        }

        private void sliderDamping_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e) {
            if(lblDampingValue != null) {
                lblDampingValue.Content = sliderDamping.Value;
            }
        }

        private void sliderFPS_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e) {
            if(lblFPSValue != null) {
                lblFPSValue.Content = sliderFPS.Value;
            }
        }

        private void sliderAnimationSpeed_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e) {
            if(lblAnimationSpeedValue != null) {
                lblAnimationSpeedValue.Content = sliderAnimationSpeed.Value;
            }
        }

        /// <summary>
        /// Routes this button through btnOk_Click so both buttons share the same activation check
        /// and save.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e) {
            this.btnOk_Click(sender, e);
        }

        private void sliderBouncyWaves_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e) {
        }

        /// <summary>
        /// Resets only the controls, not MainWindow; the three checkboxes are untouched, flip
        /// becomes Y, and the values reach the parent only if OK is then pressed, e.g. FPS saved as
        /// 20.
        /// </summary>
        private void btnDefaultValues_Click(object sender, RoutedEventArgs e) {
            this.sliderFixForWhiteLineAtBigSize.Value = 0;
            this.rdoFlipY.IsChecked = true;
            this.sliderAnimationSpeed.Value = 27;
            this.sliderWaveSize.Value = 100;
            this.sliderRippleGranularity.Value = 30;
            this.sliderDamping.Value = 1;
            this.sliderFPS.Value = 20;
        }

        /// <summary>
        /// Same label sync as the other sliders; the displayed double matches what btnOk_Click
        /// stores, since WaveSize is not cast.
        /// </summary>
        private void sliderWaveSize_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e) {
            if(lblWaveSizeValue != null) {
                lblWaveSizeValue.Content = sliderWaveSize.Value;
            }
        }


        /// <summary>
        /// Shows the raw double, while btnOk_Click saves it cast to byte, so a label of 3.7 is
        /// stored as 3.
        /// </summary>
        private void sliderFixForWhiteLineAtBigSize_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e) {
            if(lblFixForWhiteLineAtBigSizeValue != null) {
                lblFixForWhiteLineAtBigSizeValue.Content = sliderFixForWhiteLineAtBigSize.Value;
            }
        }
    }
}
