using System.Diagnostics;
using System.Windows;

namespace DisplayWidgetCenter
{
    /// <summary>
    /// Tells the user that a job ended: a given message, or the result of the system-information download.
    /// It covers its owner (height, width) and closes with OK.
    /// </summary>
    public partial class CompleteWindow : Window
    {
        /// <summary>
        /// Height and width come from the caller, usually the main window's size. msg is used only
        /// when isSystemInfo is false. Otherwise isSuccess picks a fixed text, and path appears
        /// only in the failure text.
        /// </summary>
        public CompleteWindow(bool isSystemInfo, bool isSuccess, string path, double height, double width, string msg)
        {
            InitializeComponent();
            Height = height;
            Width = width;

            if (!isSystemInfo)
            {
                MessageText.Text = msg;
            }
            else if (isSuccess)
            {
                MessageText.Text = "System information has been saved to the current user's desktop.";
            }
            else
            {
                MessageText.Text = "SystemInfoTool was not found: " + path;
            }

            // Every message shown is also written to the trace output.
            Trace.WriteLine("[DisplayWidgetCenter::CompleteWindow] " + MessageText.Text);
        }

        #region Events
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        #endregion
    }
}
