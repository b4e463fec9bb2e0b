using System.Windows;

namespace DisplayWidgetCenter
{
    /// <summary>
    /// EZOSDWindow.xaml: the EZ OSD hotkey introduction, laid over the main window.
    /// </summary>
    public partial class EZOSDWindow : Window
    {
        /// <summary>
        /// Height and width come from the caller so this overlay can match the window it covers.
        /// </summary>
        public EZOSDWindow(double height, double width)
        {
            InitializeComponent();
            this.Height = height;
            this.Width = width;
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
