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
                while (!File.Exists(Path.Combine(dir.FullName, "run-tests.sh")))
                {
                    dir = dir.Parent;
                }
                return dir.FullName;
            }
        }

        // Describes the attached monitors to the display stand-in (format: stubs/display/README or run-tests.sh).
        public static void Monitors(params string[] lines)
        {
            File.WriteAllLines(Environment.GetEnvironmentVariable("DWC_MONITORS"), lines);
        }

        // Starts stubs/fileserver.py on 127.0.0.1:port serving folder; dispose to stop it.
        public static Process FileServer(int port, string folder)
        {
            var server = Process.Start(new ProcessStartInfo("python3", $"\"{Path.Combine(Root, "stubs", "fileserver.py")}\" {port} \"{folder}\"")
            {
                UseShellExecute = false
            });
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
            return server;
        }
    }
}
