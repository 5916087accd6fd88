/*
 * Code-behind for the main WPF window, whose constructor builds the window from its XAML markup.
 */
namespace SourceApplication1 {
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    
    
    /// <summary>
    /// MainWindow
    /// </summary>
    public partial class MainWindow : System.Windows.Window {
        
        /// <summary>
        /// MainWindow
        /// </summary>
        public MainWindow() {
            // Must run before any control named in the XAML is used, because this call creates
            // those controls.
            this.InitializeComponent();
        }
        
        private void btnSettings_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
