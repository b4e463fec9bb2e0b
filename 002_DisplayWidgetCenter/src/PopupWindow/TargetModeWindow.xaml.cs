using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;

namespace DisplayWidgetCenter
{
    /// <summary>
    /// OLED Target mode: a click-through overlay on the monitor holding point (x, y) that dims all but the window in use
    /// </summary>
    public partial class TargetModeWindow : Window
    {
        #region Win32
        [DllImport("user32")]
        static extern IntPtr GetForegroundWindow();

        [DllImport("user32")]
        static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);

        [DllImport("user32")]
        static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32")]
        static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        const int GWL_EXSTYLE = -20;
        const int WS_EX_TRANSPARENT = 0x00000020;
        const int WS_EX_TOOLWINDOW = 0x00000080;
        const int WS_EX_NOACTIVATE = 0x08000000;

        private struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }
        #endregion

        private DispatcherTimer targetTimer = new DispatcherTimer();
        private System.Drawing.Rectangle screenBounds;
        private IntPtr selfHandle = IntPtr.Zero;

        public TargetModeWindow(int x, int y)
        {
            InitializeComponent();

            screenBounds = System.Windows.Forms.Screen.FromPoint(new System.Drawing.Point(x, y)).Bounds;
            ScreenRect.Rect = new Rect(0, 0, screenBounds.Width, screenBounds.Height);

            targetTimer.Interval = TimeSpan.FromMilliseconds(100);
            targetTimer.Tick += TargetTimer_Tick;
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            // Let the mouse and the focus pass through the overlay
            selfHandle = new WindowInteropHelper(this).Handle;
            SetWindowLong(selfHandle, GWL_EXSTYLE, GetWindowLong(selfHandle, GWL_EXSTYLE) | WS_EX_TRANSPARENT | WS_EX_TOOLWINDOW | WS_EX_NOACTIVATE);

            // Cover the monitor in pixels; the dimming rects are in pixels too, turned into WPF units by the window's DPI
            WindowController.MoveWindow(selfHandle, screenBounds.Left, screenBounds.Top, screenBounds.Width, screenBounds.Height, true);
            DimGeometry.Transform = new MatrixTransform(PresentationSource.FromVisual(this).CompositionTarget.TransformFromDevice);
        }

        protected override void OnClosed(EventArgs e)
        {
            targetTimer.Stop();
            base.OnClosed(e);
        }

        public void SetTargetModeTimer(bool isEnable)
        {
            Trace.WriteLine("[DisplayWidgetCenter::SetTargetModeTimer] Target mode timer: " + isEnable + ", Screen: " + screenBounds);
            if (isEnable)
            {
                TargetTimer_Tick(this, EventArgs.Empty);
                targetTimer.Start();
            }
            else
            {
                targetTimer.Stop();
            }
        }

        // Follow the window in use: it stays undimmed
        private void TargetTimer_Tick(object sender, EventArgs e)
        {
            IntPtr foreground = GetForegroundWindow();
            RECT rect;
            if (foreground != selfHandle && GetWindowRect(foreground, out rect))
            {
                TargetRect.Rect = new Rect(rect.left - screenBounds.Left, rect.top - screenBounds.Top, rect.right - rect.left, rect.bottom - rect.top);
            }
        }
    }
}
