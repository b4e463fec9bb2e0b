using System;
using System.Runtime.InteropServices;

namespace DisplayWidgetCenter
{
    public class DDCStructures
    {
        #region dxva2

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct PHYSICAL_MONITOR
        {
            public IntPtr hPhysicalMonitor;

            /// <summary>
            /// 128 wide characters stored inline, as in the native struct, which is why CharSet
            /// stays Unicode.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string szPhysicalMonitorDescription;
        }

        #endregion

        #region user32

        [StructLayout(LayoutKind.Sequential)]
        public struct tagPOINT
        {
            /// <summary>
            /// Same layout as the native POINT, passed by value to MonitorFromPoint.
            /// </summary>
            public int x;
            public int y;
        }

        #endregion
    }
}
