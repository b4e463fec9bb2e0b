/*
 * Gathers system information by having dxdiag write a text report to a file, then puts a section
 * in front of that report listing monitors whose EDID carries one manufacturer signature. Main
 * parses the switches, runs dxdiag and waits for it, and only then calls FindMonitors, so the
 * report exists before it is read back. FindMonitors walks display adapters through
 * EnumDisplayDevices, maps each adapter's first monitor to a registry key and passes the stored
 * EDID bytes to ParseEDID, which returns null for short or non-matching data. Exit codes are -1
 * for bad switches, dxdiag's own nonzero code, -2 for any later exception, and 0 on success.
 */
namespace SystemInfoTool
{
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;

    class Program
    {
        /// <summary>
        /// Sequential Unicode layout with fixed-size inline strings matches the record the user32
        /// call fills in, and the ByValTStr sizes fix the byte length that Size reports.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct DisplayDevice
        {
            [MarshalAs(UnmanagedType.U4)]
            internal uint Size;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public readonly string DeviceName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public readonly string DeviceString;
            [MarshalAs(UnmanagedType.U4)]
            public readonly uint StateFlags;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public readonly string DeviceId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public readonly string DeviceKey;

            /// <summary>
            /// The API needs Size set to the structure's byte size before the call, so every
            /// instance passed to EnumDisplayDevices is created here.
            /// </summary>
            public static DisplayDevice Initialize()
            {
                var dd = new DisplayDevice {Size = (uint) Marshal.SizeOf(typeof (DisplayDevice))};
                return dd;
            }
        }

        public class MonitorInfo
        {
            public string ModelName { get; set; }
            public string SerialNumber { get; set; }
        }

        /// <summary>
        /// The Unicode CharSet matches the struct's Unicode strings, and the call returns false
        /// once deviceNumber is past the last device.
        /// </summary>
        [DllImport("user32",
            CharSet = CharSet.Unicode)]
        internal static extern Boolean EnumDisplayDevices(string deviceName, uint deviceNumber,
            ref DisplayDevice displayDevice, uint flags);

        static int Main(string[] args)
        {
            int state = 0;
            bool notify = true;
            bool isPathArgValid = false;
            List<MonitorInfo> monitors = new List<MonitorInfo>();

            // Default file path
            string path = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + @"\systemInfo.txt";

            try
            {
                // An unknown switch throws, and -path with no following value indexes past args,
                // so both reach the catch below, which prints usage and returns -1. For example,
                // args of just "-path" reads args[1] from a one-element array.
                for (int i = 0; i < args.Length; i++)
                {
                    string arg = args[i];

                    switch (arg)
                    {
                        case "-slient":
                            notify = false;
                            break;
                        case "-path":
                            path = args[i + 1];
                            // Skips the value so that it is not parsed as a switch.
                            ++i;
                            isPathArgValid = true;
                            break;
                        default:
                            throw new ArgumentException("Invalid arguments");
                    }
                }
            }
            catch (Exception)
            {
                Console.WriteLine("Invalid arguments!");
                Console.WriteLine("usage: SystemInfoTool [-slient] [-path outfile]");
                return -1;
            }

            try {
                Process dxdiagPs = new Process();
                dxdiagPs.StartInfo.FileName = "dxdiag";
                // Quotes are stripped before the path is wrapped in quotes, so the path cannot
                // close the quoted argument early, and /t makes dxdiag save its text report to
                // that path.
                dxdiagPs.StartInfo.Arguments = "/t \"" + path.Replace("\"", "") + "\"";
                dxdiagPs.StartInfo.CreateNoWindow = true;
                dxdiagPs.Start();
                // The report file is read back below, so it must be finished first.
                dxdiagPs.WaitForExit();
                state = dxdiagPs.ExitCode;

                if (state != 0)
                {
                    Console.WriteLine("Get dxdiag failed.");
                    // Return Error State
                    return state;
                }

                monitors = FindMonitors();

                StringBuilder sb = new StringBuilder();

                // Append monitor information
                sb.Append("------------\nBRIVERIA Monitor\n------------\n");
                foreach (MonitorInfo monitor in monitors)
                {
                    sb.Append("ModelName: " + monitor.ModelName + ", SerialNumber: "
                        + monitor.SerialNumber + "\n");
                }
                sb.Append("\n\n");



                // Write text to file
                File.WriteAllText(path,
                    sb.ToString() + File.ReadAllText(path, Encoding.Default), Encoding.UTF8);

                if (notify)
                {
                    // isPathArgValid only records that -path was given, and it picks which message
                    // names the location.
                    if (isPathArgValid)
                    {
                        MessageBox.Show("System information has been saved to " + path + ".",
                            "BRIVERIA Display Info");
                    }
                    else
                    {
                        MessageBox.Show("System information has been saved to the current "
                            + "user's desktop.", "BRIVERIA Display Info");
                    }
                }                

            } catch (Exception ex) {
                // These four exception types come from file path problems, so they get a path
                // hint. Anything else, such as dxdiag failing to start or an EDID value that is
                // not a byte array, prints its message. Both branches return -2.
                if (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
                {
                    Console.WriteLine("File path is not available, please check path.");
                }
                else
                {
                    Console.WriteLine("Get system information failed: " + ex.Message);
                }
                // Return Error State
                return -2;
            }
            return 0;
        }

        /// <summary>
        /// Only monitor index 0 of each adapter is queried, so a second monitor on the same adapter
        /// is never listed.
        /// </summary>
        private static List<MonitorInfo> FindMonitors()
        {
            var monitors = new List<MonitorInfo>();
            var dd = DisplayDevice.Initialize();
            uint id = 0;

            // Adapter indices run from 0 until the call returns false, and dd can be reused
            // because its Size field stays set.
            while (EnumDisplayDevices(null, id, ref dd, 0))
            {
                var ddMon = DisplayDevice.Initialize();
                // Flag 1 asks for the device interface name, so DeviceId has the form
                // \\?\DISPLAY#model#instance#{guid}, and splitting on '#' puts the model at index
                // 1 and the instance at index 2.
                if (EnumDisplayDevices(dd.DeviceName, 0, ref ddMon, 0x00000001))
                {

                    var splitedDeviceId = ddMon.DeviceId.Split('#');
                    if (splitedDeviceId.Length < 3)
                    {
                        // No device interface name (virtual or remote display): no EDID to read
                        id++;
                        continue;
                    }
                    var deviceKey
                        = string.Format(@"SYSTEM\CurrentControlSet\Enum\DISPLAY\{0}\{1}\Device Parameters", splitedDeviceId[1], splitedDeviceId[2]);

                    // OpenSubKey returns null for a missing key, and that monitor is then skipped.
                    using (RegistryKey monitorKey = Registry.LocalMachine.OpenSubKey(deviceKey))
                    {
                        if (monitorKey != null)
                        {
                            var val = monitorKey.GetValue("EDID");

                            // A missing EDID value gives null, which ParseEDID rejects. A value of
                            // another type makes the cast throw out to Main.
                            MonitorInfo monitor = ParseEDID((byte[])val);

                            if (monitor != null)
                            {
                                monitors.Add(monitor);
                            }
                        }
                    }
                }

                id++;
            }

            return monitors;
        }

        private static MonitorInfo ParseEDID(Byte[] edid)
        {
            MonitorInfo monitor = new MonitorInfo();

            // Verify that there are enough bytes before proceeding. 
            if (edid == null || edid.Length < 128)
            {
                return null;
            }

            // Determine manufacturer name from bytes 8 and 9
            // See: http://en.wikipedia.org/wiki/Extended_display_identification_data
            var c1 = (Byte)((edid[8] & 0x7C) >> 2);
            var c2 = (Byte)((edid[8] & 0x03) << 3 | (edid[9] & 0xE0) >> 5);
            var c3 = (Byte)(edid[9] & 0x1F);

            // Verify that manufacturer signature
            if (c1 != 1 || c2 != 21 || c3 != 19)
            {
                return null;
            }

            // Start from byte 54 to parse display descriptor (EDID's block 1)
            // Four display descriptors are contained in the edid format.
            int displayDescriptorSize = 18;
            // Descriptors start at offsets 54, 72, 90 and 108. The next step, 126, ends the loop
            // before the extension count and checksum bytes.
            for (int i = 54; i < 126; i = i + displayDescriptorSize)
            {
                // Display descriptor blocks do not represent timings if the first
                // two bytes contain zero. Check these first and jump out early.
                if (edid[i] != 0 || edid[i + 1] != 0)
                {
                    continue;
                }            

                // Monitor descriptor block with tag of monitor name (0xFC)
                if (edid[i + 2] == 0 && edid[i + 3] == 0xFC)
                {
                    var arr = new Byte[13];
                    // The text occupies descriptor bytes 5 through 17, and Trim strips the
                    // surrounding line-feed and space padding.
                    Array.Copy(edid, i + 5, arr, 0, 13);
                    monitor.ModelName = Encoding.ASCII.GetString(arr).Trim();
                    continue;
                }

                // Monitor descriptor block with tag of serial number (0xFF)
                if (edid[i + 2] == 0 && edid[i + 3] == 0xFF)
                {
                    var arr = new Byte[13];
                    Array.Copy(edid, i + 5, arr, 0, 13);
                    monitor.SerialNumber = Encoding.ASCII.GetString(arr).Trim();
                    continue;
                }
            }
            // If neither tag is found, the monitor is still returned with a null name and serial,
            // which Main prints as empty text.
            return monitor;
        }
    }
}
