/*
 * Runs SystemInfoTool.exe under mono as a child process and checks its exit codes and the report
 * it writes. Run returns only the exit code. The report test describes the monitors first, then
 * reads the report file back and deletes it.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace DisplayWidgetCenter.Tests
{
    public class SystemInfoToolTests
    {
        private static int Run(string arguments)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemInfoTool.exe");
            // Output is redirected and drained before WaitForExit, so the child cannot stall on a
            // full output pipe.
            using (var process = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" {arguments}") { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        [Fact]
        public void WritesBriveriaMonitorsBeforeDxdiagReport()
        {
            // Only the first and third entries appear in the expected report; the others differ by
            // pnp maker, missing pnp/model/serial fields, or edid=0.
            TestSetup.Monitors(
                @"device=\\.\DISPLAY1;pnp=AUS27AF;model=PG27AQDM;serial=S1LMQS000001;x=0;y=0;w=2560;h=1440",
                @"device=\\.\DISPLAY2;pnp=DEL4321;model=DELL U2720Q;serial=CN0ABC;x=2560;y=0;w=3840;h=2160",
                @"device=\\.\DISPLAY3;pnp=AUS32C1;model=PA32UCG;serial=R9LMTF012345;x=6400;y=0;w=3840;h=2160",
                @"device=\\.\DISPLAY4;x=10240;y=0;w=1920;h=1080",
                @"device=\\.\DISPLAY5;pnp=AUS24A1;model=VG249Q;serial=K1LMQS000002;edid=0;x=12160;y=0;w=1920;h=1080");
            string path = Path.Combine(Path.GetTempPath(), "systemInfo-" + Guid.NewGuid() + ".txt");

            Assert.Equal(0, Run($"-slient -path \"{path}\""));

            string report = File.ReadAllText(path);
            File.Delete(path);
            // The monitor section must open the report, using \n line ends and ending with two
            // blank lines before the system information.
            Assert.StartsWith("------------\nBRIVERIA Monitor\n------------\n"
                + "ModelName: PG27AQDM, SerialNumber: S1LMQS000001\n"
                + "ModelName: PA32UCG, SerialNumber: R9LMTF012345\n\n\n", report);
            Assert.Contains("System Information", report);
        }

        [Theory]
        [InlineData("-quiet")]
        [InlineData("-path")]
        public void WrongArgumentsExitWithUsage(string arguments)
        {
            // An unknown flag and a -path with no value both give exit code 255.
            Assert.Equal(255, Run(arguments));
        }

        [Fact]
        public void DxdiagFailureIsReturned()
        {
            // A report path inside a folder that does not exist gives exit code 1.
            Assert.Equal(1, Run("-slient -path /nonexistent/folder/systemInfo.txt"));
        }
    }
}
