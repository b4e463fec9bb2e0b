using System.Diagnostics;
using System.Windows;

namespace DisplayWidgetCenter
{
    /// <summary>
    /// A confirmation dialog over the main window: title, message, OK and Cancel
    /// </summary>
    public partial class OkCancelWindow : Window
    {
        /// <summary>
        /// Only tags the trace lines written on OK and Cancel.
        /// </summary>
        public enum WindowId
        {
            PowerSavingWindow,
            PowerSettingWindow,
            ApplyWarning
        }

        public enum ResultType
        {
            Cancel,
            Ok
        }

        private WindowId windowId;

        /// <summary>
        /// Stays Cancel unless OK is pressed, so closing the window any other way reads as Cancel.
        /// </summary>
        public ResultType Result { get; private set; } = ResultType.Cancel;

        public OkCancelWindow(double height, double width, WindowId id, string title, string text)
        {
            InitializeComponent();
            windowId = id;
            this.Height = height;
            this.Width = width;
            // Owned by the main window so it stays above it and is minimized and closed with it.
            this.Owner = Application.Current.MainWindow;
            TitleText.Text = title;
            MessageText.Text = text;
        }

        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            Result = ResultType.Ok;
            Trace.WriteLine("[DisplayWidgetCenter::ButtonOk_Click] " + windowId + ": Ok");
            this.Close();
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            Result = ResultType.Cancel;
            Trace.WriteLine("[DisplayWidgetCenter::ButtonCancel_Click] " + windowId + ": Cancel");
            this.Close();
        }
    }
}
