using System;
using System.Diagnostics;
using System.IO;
using System.Windows;

namespace DisplayWidgetCenter
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        #region Start
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // Every file path of the app is built from the working folder.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            // The log folder is resolved after the working folder is set, so it sits beside the
            // executable.
            LogEncryptHelper.SetupInformationLog(Path.Combine(Directory.GetCurrentDirectory(), "Log"));

            // The window is built before Windows.Count is read, because its constructor decides
            // whether this instance keeps a window.
            MainWindow mainWindow = new MainWindow();

            // A second instance closes its window in the constructor, which removes it from Windows.
            if (Windows.Count > 0)
            {
                mainWindow.Show();
            }
            else
            {
                Trace.WriteLine("[DisplayWidgetCenter::OnStartup] Another instance is running !");
            }
        }
        #endregion
    }
}
