using System;
using System.Runtime.InteropServices;

namespace DisplayWidgetCenter
{
    public static class WindowController
    {
        #region user32

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool MoveWindow(IntPtr hWnd, int X, int Y, int nWidth, int nHeight, bool bRepaint);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool BringWindowToTop(IntPtr hWnd);

        /// <summary>
        /// Without SetLastError, Marshal.GetLastWin32Error tells nothing here. The bool is the
        /// window's earlier visibility, not success.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        #endregion
    }
}
