using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;

namespace DisplayWidgetCenter
{
    /// <summary>
    /// Shows a monitor's number in the top left corner of that monitor while the Multi-Frame popup is open.
    /// </summary>
    public partial class ShowNumberWindow : Window
    {
        private IntPtr selfHandle = IntPtr.Zero;

        private uint deviceNumber;

        public ShowNumberWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            selfHandle = new WindowInteropHelper(this).Handle;
            SetWindowHide();
        }

        public void SetDeviceNumber(uint number)
        {
            deviceNumber = number;
            NumberText.Text = number.ToString();
        }

        public void SetWindowShow()
        {
            Action action = () =>
            {
                Visibility = Visibility.Visible;
                System.Windows.Forms.Screen[] screens = System.Windows.Forms.Screen.AllScreens;
                if (selfHandle != IntPtr.Zero && deviceNumber >= 1 && deviceNumber <= screens.Length)
                {
                    System.Drawing.Rectangle area = screens[deviceNumber - 1].WorkingArea;
                    Matrix toDevice = PresentationSource.FromVisual(this).CompositionTarget.TransformToDevice;
                    WindowController.MoveWindow(selfHandle, area.Left + 20, area.Top + 20, (int)(ActualWidth * toDevice.M11), (int)(ActualHeight * toDevice.M22), true);
                }
            };
            Dispatcher.Invoke(action);
        }

        public void SetWindowHide()
        {
            Action action = () =>
            {
                Visibility = Visibility.Hidden;
            };
            Dispatcher.Invoke(action);
        }
    }
}
