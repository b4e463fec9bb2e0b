using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DisplayWidgetCenter
{
    public static class DDCMethods
    {
        #region user32

        /// <summary>
        /// The handle returned here is what the physical-monitor calls below take.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr MonitorFromPoint(DDCStructures.tagPOINT pt, uint dwFlags);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool GetCursorPos(out DDCStructures.tagPOINT lpPoint);

        #endregion

        #region dxva2 (true on success)

        /// <summary>
        /// Handles from GetPhysicalMonitorsFromHMONITOR must be released with
        /// DestroyPhysicalMonitors, passing the same array and count.
        /// </summary>
        [DllImport("dxva2.dll")]
        public static extern bool GetNumberOfPhysicalMonitorsFromHMONITOR(IntPtr hMonitor, ref uint pdwNumberOfPhysicalMonitors);

        [DllImport("dxva2.dll", SetLastError = true)]
        public static extern bool GetPhysicalMonitorsFromHMONITOR(IntPtr hMonitor, uint dwPhysicalMonitorArraySize, [Out] DDCStructures.PHYSICAL_MONITOR[] pPhysicalMonitorArray);

        [DllImport("dxva2.dll")]
        public static extern bool DestroyPhysicalMonitors(uint dwPhysicalMonitorArraySize, DDCStructures.PHYSICAL_MONITOR[] pPhysicalMonitorArray);

        [DllImport("dxva2.dll")]
        public static extern bool GetVCPFeatureAndVCPFeatureReply(IntPtr hMonitor, uint bVCPCode, uint pvct, ref uint pdwCurrentValue, ref uint pdwMaximumValue);

        /// <summary>
        /// bVCPCode is the code named on the setting enums, e.g. 0xE3 for Crosshair.
        /// </summary>
        [DllImport("dxva2.dll")]
        public static extern bool SetVCPFeature(IntPtr hMonitor, uint bVCPCode, uint dwNewValue);

        #endregion

        #region gdi32 (NTSTATUS: false on success)

        /// <summary>
        /// These return an NTSTATUS read as bool, so zero (success) shows up as false.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern bool DDCCIGetVCPFeature(IntPtr hMonitor, uint dwVCPCode, uint pvct, ref uint pdwCurrentValue, ref uint pdwMaximumValue);

        [DllImport("gdi32.dll")]
        public static extern bool DDCCIGetCapabilitiesStringLength(IntPtr hMonitor, ref int pdwCapabilitiesStringLengthInCharacters);

        /// <summary>
        /// The builder's capacity must hold the length reported by
        /// DDCCIGetCapabilitiesStringLength; the string is ASCII, hence ANSI marshalling.
        /// </summary>
        [DllImport("gdi32.dll", CharSet = CharSet.Ansi)]
        public static extern bool DDCCIGetCapabilitiesString(IntPtr hMonitor, StringBuilder pszASCIICapabilitiesString, int dwCapabilitiesStringLengthInCharacters);

        #endregion
    }
}
