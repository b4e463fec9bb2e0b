/*
 * Tests how LogEncryptHelper starts the log in a folder: a log over 5 MB is moved into oldLog, and
 * a smaller one is appended to. Each test gets its own folder under the temp path. Dispose closes
 * Serilog's global logger and then deletes the whole folder.
 */
using System;
using System.IO;
using Serilog;
using Xunit;

namespace DisplayWidgetCenter.Tests
{
    // The shell's start sets up the app's log in a Log folder beside the exe (App.OnStartup -> LogEncryptHelper),
    // rolling the log over when it has grown past 5 MB.
    public class ShellTests : IDisposable
    {
        /// <summary>
        /// The unique GUID parent keeps each test's files apart, and Dispose deletes that parent,
        /// not just Log.
        /// </summary>
        private readonly string logFolder = Path.Combine(Path.GetTempPath(), "dwc-shell-" + Guid.NewGuid().ToString("N"), "Log");

        public void Dispose()
        {
            // The logger still holds EncryptedLogs.log, so it is closed and flushed before the
            // directory is deleted.
            Log.CloseAndFlush();
            Directory.Delete(Path.GetDirectoryName(logFolder), true);
        }

        // The debug log also tells where the old log went.
        [Theory]
        [InlineData(false, 1)]
        [InlineData(true, 2)]
        public void LogOverFiveMegabytesMovesToOldLogReplacingOlderOnes(bool isDebug, int lineCount)
        {
            Directory.CreateDirectory(Path.Combine(logFolder, "oldLog"));
            File.WriteAllText(Path.Combine(logFolder, "oldLog", "EncryptedLogs_20240101_000000.log"), "older");
            // 5 * 1024 * 1024 + 1 = 5,242,881 bytes, one byte over 5 MB, which is the smallest
            // size that should trigger the move.
            File.WriteAllText(Path.Combine(logFolder, "EncryptedLogs.log"), new string('x', 5 * 1024 * 1024 + 1));

            if (isDebug)
            {
                LogEncryptHelper.SetupDebugLog(logFolder);
            }
            else
            {
                LogEncryptHelper.SetupInformationLog(logFolder);
            }

            string[] old = Directory.GetFiles(Path.Combine(logFolder, "oldLog"));
            // The older file placed in oldLog is gone and only the moved log remains, with its
            // full 5,242,881-byte length.
            Assert.Single(old);
            Assert.StartsWith("EncryptedLogs_", Path.GetFileName(old[0]));
            Assert.Equal(5 * 1024 * 1024 + 1, new FileInfo(old[0]).Length);
            // The new log starts with one line, and the debug setup adds a second line saying
            // where the old log went.
            Assert.Equal(lineCount, File.ReadAllLines(Path.Combine(logFolder, "EncryptedLogs.log")).Length);
        }

        [Fact]
        public void LogUnderFiveMegabytesIsKept()
        {
            Directory.CreateDirectory(logFolder);
            File.WriteAllText(Path.Combine(logFolder, "EncryptedLogs.log"), "kept" + Environment.NewLine);

            LogEncryptHelper.SetupInformationLog(logFolder);

            Assert.False(Directory.Exists(Path.Combine(logFolder, "oldLog")));
            string[] lines = File.ReadAllLines(Path.Combine(logFolder, "EncryptedLogs.log"));
            // Under the limit nothing moves: "kept" stays first and setup appends one more line.
            Assert.Equal(2, lines.Length);
            Assert.Equal("kept", lines[0]);
        }
    }
}
