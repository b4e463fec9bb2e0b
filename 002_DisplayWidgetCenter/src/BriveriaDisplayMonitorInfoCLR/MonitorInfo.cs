using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;
using ScreenRotate;

namespace BriveriaDisplayMonitorInfoCLR
{
    /// <summary>
    /// A BRIVERIA monitor (EDID vendor "AUS") with the model and serial number of its EDID.
    /// </summary>
    public class MonitorInfo
    {
        /// <summary>
        /// Both stay empty when the EDID has no name or serial descriptor.
        /// </summary>
        private string modelName = "";
        private string serialNumber = "";

        public string GetModelName()
        {
            return modelName;
        }

        public string GetSerialNumber()
        {
            return serialNumber;
        }

        #region EDID

        /// <summary>
        /// Every attached BRIVERIA monitor: adapter -> its monitor's device interface name -> the EDID in the registry.
        /// </summary>
        public static List<MonitorInfo> GetAllMonitor()
        {
            var monitors = new List<MonitorInfo>();
            var adapter = new DISPLAY_DEVICE();
            adapter.cb = Marshal.SizeOf(adapter);

            // Adapters are enumerated by index until EnumDisplayDevices fails, and only the first
            // monitor of each adapter is checked.
            for (uint id = 0; APIWrapper.EnumDisplayDevices(null, id, ref adapter, 0); id++)
            {
                var monitor = new DISPLAY_DEVICE();
                monitor.cb = Marshal.SizeOf(monitor);
                // Flag 1 makes DeviceID the interface path
                // "\\?\DISPLAY#<model>#<instance>#{<class>}", whose second and third parts name
                // the registry key.
                if (!APIWrapper.EnumDisplayDevices(adapter.DeviceName, 0, ref monitor, 0x00000001))
                {
                    continue;
                }

                try
                {
                    var splitedDeviceId = monitor.DeviceID.Split('#');
                    var deviceKey = string.Format(@"SYSTEM\CurrentControlSet\Enum\DISPLAY\{0}\{1}\Device Parameters", splitedDeviceId[1], splitedDeviceId[2]);

                    using (RegistryKey monitorKey = Registry.LocalMachine.OpenSubKey(deviceKey))
                    {
                        // A missing key gives null, and ParseEDID(null) returns null, so that
                        // monitor is skipped.
                        var info = ParseEDID(monitorKey?.GetValue("EDID") as byte[]);
                        if (info != null)
                        {
                            monitors.Add(info);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A malformed DeviceID or a registry failure skips only that adapter.
                    Trace.WriteLine("[DisplayWidgetCenter::GetAllMonitor] Error: " + ex.Message);
                }
            }

            return monitors;
        }

        private static MonitorInfo ParseEDID(byte[] edid)
        {
            // The base EDID block is 128 bytes; anything shorter is not parsed.
            if (edid == null || edid.Length < 128)
            {
                return null;
            }

            // Manufacturer from bytes 8 and 9: three 5-bit letters, "AUS" = 1, 21, 19
            var c1 = (edid[8] & 0x7C) >> 2;
            // For bytes 0x06 0xB3: c1 = 0x04>>2 = 1, c2 = 2<<3 | 0xA0>>5 = 16|5 = 21, c3 = 0x13 =
            // 19.
            var c2 = (edid[8] & 0x03) << 3 | (edid[9] & 0xE0) >> 5;
            var c3 = edid[9] & 0x1F;
            if (c1 != 1 || c2 != 21 || c3 != 19)
            {
                return null;
            }

            // Four 18-byte display descriptors from byte 54: 0xFC monitor name, 0xFF serial number
            var monitor = new MonitorInfo();
            // Offsets 54, 72, 90 and 108; the loop stops before byte 126, the extension count and
            // checksum.
            for (int i = 54; i < 126; i += 18)
            {
                // Three zero bytes mark a display descriptor rather than a detailed timing.
                if (edid[i] != 0 || edid[i + 1] != 0 || edid[i + 2] != 0)
                {
                    continue;
                }

                if (edid[i + 3] == 0xFC)
                {
                    // The text is 13 bytes from offset 5, and Trim drops the newline terminator
                    // and space padding.
                    monitor.modelName = Encoding.ASCII.GetString(edid, i + 5, 13).Trim();
                }
                else if (edid[i + 3] == 0xFF)
                {
                    monitor.serialNumber = Encoding.ASCII.GetString(edid, i + 5, 13).Trim();
                }
            }

            return monitor;
        }

        #endregion
    }
}
