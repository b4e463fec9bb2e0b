using System;
using System.Diagnostics;
using System.IO;
using Xunit;

// The monitor stand-in and the servers keep one state for the whole run.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DisplayWidgetCenter.Tests
{
    internal static class TestSetup
    {
        // The repository's root: the folder that holds run-tests.sh.
        public static string Root
        {
            get
            {
                var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                // If run-tests.sh is never found, Parent turns null at the filesystem root and
                // this throws.
                while (!File.Exists(Path.Combine(dir.FullName, "run-tests.sh")))
                {
                    dir = dir.Parent;
                }
                return dir.FullName;
            }
        }

        // Describes the attached monitors to the display stand-in (format: the top of stubs/display/display.c).
        public static void Monitors(params string[] lines)
        {
            File.WriteAllLines(Environment.GetEnvironmentVariable("DWC_MONITORS"), lines);
        }

        // The physical monitor under a desktop point, found the way DisplayManager.EnumDisplayDevice finds it.
        public static IntPtr PhysicalMonitorAt(int x, int y)
        {
            var point = new DDCStructures.tagPOINT { x = x, y = y };
            // Flag 2 takes the nearest monitor when the point lies on none.
            IntPtr hMonitor = DDCMethods.MonitorFromPoint(point, 2);
            uint count = 0;
            DDCMethods.GetNumberOfPhysicalMonitorsFromHMONITOR(hMonitor, ref count);
            var monitors = new DDCStructures.PHYSICAL_MONITOR[count];
            Assert.True(DDCMethods.GetPhysicalMonitorsFromHMONITOR(hMonitor, count, monitors));
            // Only the first physical monitor behind the HMONITOR is used.
            return monitors[0].hPhysicalMonitor;
        }

        // What the monitor holds now for one VCP code.
        public static uint Vcp(IntPtr monitor, uint code)
        {
            uint current = 0, max = 0;
            Assert.True(DDCMethods.GetVCPFeatureAndVCPFeatureReply(monitor, code, 0, ref current, ref max));
            return current;
        }

        // Starts stubs/fileserver.py on 127.0.0.1:port serving folder (options: "nolength"); dispose to stop it.
        public static Process FileServer(int port, string folder, string options = "")
        {
            // options are appended to the command line unquoted.
            var server = Process.Start(new ProcessStartInfo("python3", $"\"{Path.Combine(Root, "stubs", "fileserver.py")}\" {port} \"{folder}\" {options}")
            {
                UseShellExecute = false
            });
            // Polls up to 50 times at 100 ms, about 5 s, until the port accepts a connection.
            for (int i = 0; i < 50; i++)
            {
                try
                {
                    using (new System.Net.Sockets.TcpClient("127.0.0.1", port))
                    {
                        return server;
                    }
                }
                catch (System.Net.Sockets.SocketException)
                {
                    System.Threading.Thread.Sleep(100);
                }
            }
            // The process is returned even if the port never opened; the caller's first request
            // then fails.
            return server;
        }
    }
}
