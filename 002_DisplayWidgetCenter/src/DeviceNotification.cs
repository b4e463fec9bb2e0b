using System;
using System.Runtime.InteropServices;

namespace DisplayWidgetCenter
{
    /// <summary>
    /// Registers a window for WM_DEVICECHANGE of monitors and USB devices, and tells which kind a message's lParam names.
    /// </summary>
    public static class DeviceNotification
    {
        /// <summary>
        /// dbcc_devicetype value for interface-class broadcasts. Only these carry a class GUID.
        /// </summary>
        private const int DBT_DEVTYP_DEVICEINTERFACE = 5;
        private const int DEVICE_NOTIFY_WINDOW_HANDLE = 0;
        /// <summary>
        /// Interface class GUIDs that limit notifications to monitors or to USB devices.
        /// </summary>
        private static readonly Guid GuidDevinterfaceMonitor = new Guid("E6F07B5F-EE97-4A90-B076-33F57BF4EAA7");
        private static readonly Guid GuidDevinterfaceUsbDevice = new Guid("A5DCBF10-6530-11D2-901F-00C04FB951ED");

        [StructLayout(LayoutKind.Sequential)]
        private struct DEV_BROADCAST_DEVICEINTERFACE
        {
            public int dbcc_size;
            public int dbcc_devicetype;
            public int dbcc_reserved;
            public Guid dbcc_classguid;
            /// <summary>
            /// Holds only the first name character, so Marshal.SizeOf counts just the fixed part of
            /// the struct.
            /// </summary>
            public short dbcc_name;
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr RegisterDeviceNotification(IntPtr recipient, ref DEV_BROADCAST_DEVICEINTERFACE notificationFilter, int flags);

        #region Register
        /// <summary>
        /// Returns IntPtr.Zero on failure. SetLastError lets callers read the Win32 error.
        /// </summary>
        public static IntPtr RegisterMonitorDeviceNotification(IntPtr windowHandle)
        {
            return Register(windowHandle, GuidDevinterfaceMonitor);
        }

        public static IntPtr RegisterUsbDeviceNotification(IntPtr windowHandle)
        {
            return Register(windowHandle, GuidDevinterfaceUsbDevice);
        }

        private static IntPtr Register(IntPtr windowHandle, Guid classGuid)
        {
            DEV_BROADCAST_DEVICEINTERFACE filter = new DEV_BROADCAST_DEVICEINTERFACE
            {
                dbcc_devicetype = DBT_DEVTYP_DEVICEINTERFACE,
                dbcc_classguid = classGuid
            };
            // Set after the initializer because SizeOf needs the struct value. The system rejects
            // a filter without a valid size.
            filter.dbcc_size = Marshal.SizeOf(filter);

            return RegisterDeviceNotification(windowHandle, ref filter, DEVICE_NOTIFY_WINDOW_HANDLE);
        }
        #endregion

        #region lParam
        public static bool IsMonitor(IntPtr lParam)
        {
            return IsDeviceOfClass(lParam, GuidDevinterfaceMonitor);
        }

        public static bool IsUsb(IntPtr lParam)
        {
            return IsDeviceOfClass(lParam, GuidDevinterfaceUsbDevice);
        }

        private static bool IsDeviceOfClass(IntPtr lParam, Guid classGuid)
        {
            // Offset 4 is dbcc_devicetype, after the 4-byte dbcc_size. Other broadcast types are
            // shorter and have no GUID, so the whole struct is read only after this check.
            if (Marshal.ReadInt32(lParam, 4) != DBT_DEVTYP_DEVICEINTERFACE)
            {
                return false;
            }

            DEV_BROADCAST_DEVICEINTERFACE broadcast = Marshal.PtrToStructure<DEV_BROADCAST_DEVICEINTERFACE>(lParam);
            return broadcast.dbcc_classguid == classGuid;
        }
        #endregion
    }
}
