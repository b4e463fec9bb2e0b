/*
 * Exercises the app's settings, update and logging services from inside a fresh temporary folder
 * that each test makes its working directory, so config, downloaded setup and log files land there
 * and are deleted afterwards. Update tests start a local file server on the port of the
 * UpdateXmlUrl setting. That server serves a generated version.xml whose download links point back
 * at the same server, and it is stopped in finally blocks, so a failing assertion still ends it.
 * The log test reads the encrypted log back by decrypting each line with the encryptor's own key
 * and IV.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Serilog;
using Xunit;

namespace DisplayWidgetCenter.Tests
{
    // The app keeps its files in the current directory (the exe's folder): each test runs in a temp folder of its own.
    public class AppServicesTests : IDisposable
    {
        /// <summary>
        /// Captured at construction so Dispose can restore the working directory the constructor
        /// replaces; the GUID in the folder name keeps each test instance's files apart.
        /// </summary>
        private readonly string previousDirectory = Directory.GetCurrentDirectory();
        private readonly string folder = Path.Combine(Path.GetTempPath(), "dwc-app-" + Guid.NewGuid());

        public AppServicesTests()
        {
            Directory.CreateDirectory(folder);
            // Set only after the folder exists, since SetCurrentDirectory throws for a missing
            // path.
            Directory.SetCurrentDirectory(folder);
        }

        public void Dispose()
        {
            // Restored first: Windows won't delete a folder that is still the process's working
            // directory.
            Directory.SetCurrentDirectory(previousDirectory);
            Directory.Delete(folder, true);
        }

        private static int UpdateServerPort
        {
            // Only the port is taken from the UpdateXmlUrl setting, so changing that setting moves
            // the test server with it; the host is fixed to 127.0.0.1.
            get { return new Uri(ConfigurationManager.AppSettings["UpdateXmlUrl"]).Port; }
        }

        private static Process StartUpdateServer(string serverFolder, int versionCode, string options = "")
        {
            string baseUrl = "http://127.0.0.1:" + UpdateServerPort + "/";
            Directory.CreateDirectory(serverFolder);
            File.WriteAllText(Path.Combine(serverFolder, "version.xml"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<DisplayWidgetCenter>\n"
                + "  <versionName>1.0.4.0</versionName>\n  <versionCode>" + versionCode + "</versionCode>\n"
                + "  <versionNote>fixes</versionNote>\n  <sizeBytes>16</sizeBytes>\n"
                + "  <downloadLinkGlobal>" + baseUrl + "DisplayWidgetCenterSetup.msi</downloadLinkGlobal>\n"
                + "  <downloadLinkChina>" + baseUrl + "setup.exe</downloadLinkChina>\n"
                + "  <updateLevel>1</updateLevel>\n</DisplayWidgetCenter>\n");
            // The options string goes straight to the server;
            // DownloadSetupForMsiFetchesTheNamedFile passes "nolength" for a response without its
            // length.
            return TestSetup.FileServer(UpdateServerPort, serverFolder, options);
        }

        private static void Stop(Process server)
        {
            // WaitForExit after Kill makes sure the server has really exited before the test goes
            // on, which the second check in CheckXmlVersionFailsCleanlyWhenServerIsDown relies on.
            server.Kill();
            server.WaitForExit();
        }

        [Fact]
        public void UserSettingsAreSavedAndLoadedBack()
        {
            UserVariables.UIsAppFirstTimeStartUp = false;
            UserVariables.UThemeIndex = 3;
            UserVariables.UAuraMode = 2;
            UserVariables.UMFrameValue3 = 7;
            UserVariables.UCtrlFlag = true;
            // Saving writes UserConfig\UserConfig.json under the temp working folder, which the
            // first assertion checks.
            new UserConfigClass().SaveUserVariablesToUserConfig();

            // Every saved value is overwritten before loading, so each assertion can only pass if
            // LoadUserVariablesFromUserConfig put the saved value back.
            UserVariables.UIsAppFirstTimeStartUp = true;
            UserVariables.UThemeIndex = 0;
            UserVariables.UAuraMode = 0;
            UserVariables.UMFrameValue3 = 13;
            UserVariables.UCtrlFlag = false;
            new UserConfigClass().LoadUserVariablesFromUserConfig();

            Assert.True(File.Exists(Path.Combine(folder, "UserConfig", "UserConfig.json")));
            Assert.False(UserVariables.UIsAppFirstTimeStartUp);
            Assert.Equal(3, UserVariables.UThemeIndex);
            Assert.Equal(2, UserVariables.UAuraMode);
            Assert.Equal(7u, UserVariables.UMFrameValue3);
            Assert.True(UserVariables.UCtrlFlag);
        }

        [Fact]
        public void FirstStartWithoutUserConfigIsFirstTimeStartUp()
        {
            // Cleared first so the assertion proves the load set the flag; the temp folder has no
            // UserConfig.json.
            UserVariables.UIsAppFirstTimeStartUp = false;

            new UserConfigClass().LoadUserVariablesFromUserConfig();

            Assert.True(UserVariables.UIsAppFirstTimeStartUp);
        }

        [Theory]
        [InlineData(1031, true)]
        [InlineData(1030, false)]
        public void CheckXmlVersionFindsOnlyNewerVersionCode(int versionCode, bool expected)
        {
            Process server = StartUpdateServer(Path.Combine(folder, "server"), versionCode);
            try
            {
                AppUpdate appUpdate = new AppUpdate();

                Assert.Equal(expected, appUpdate.CheckXmlVersion());
                Assert.Equal("1.0.3.0", appUpdate.CurrentVersion);
                Assert.Equal("http://127.0.0.1:" + UpdateServerPort + "/DisplayWidgetCenterSetup.msi", appUpdate.DUrl);
                Assert.Equal("http://127.0.0.1:" + UpdateServerPort + "/setup.exe", appUpdate.ChinaDUrl);
            }
            finally
            {
                Stop(server);
            }
        }

        // The application settings page keeps one AppUpdate and checks again: a failed check must not keep the last answer.
        [Fact]
        public void CheckXmlVersionFailsCleanlyWhenServerIsDown()
        {
            // Created before the server starts; the final check runs only after Stop has waited
            // for the server to exit.
            AppUpdate appUpdate = new AppUpdate();
            Process server = StartUpdateServer(Path.Combine(folder, "server"), 1031);
            try
            {
                Assert.True(appUpdate.CheckXmlVersion());
            }
            finally
            {
                Stop(server);
            }

            Assert.False(appUpdate.CheckXmlVersion());
        }

        // A server may send the file without its length: the download is done when the stream ends.
        [Theory]
        [InlineData("")]
        [InlineData("nolength")]
        public void DownloadSetupForMsiFetchesTheNamedFile(string serverOptions)
        {
            string serverFolder = Path.Combine(folder, "server");
            Process server = StartUpdateServer(serverFolder, 1031, serverOptions);
            // ASCII bytes, so IsDownloaded can compare the saved file byte for byte.
            byte[] setup = Encoding.ASCII.GetBytes("MSI setup payload");
            File.WriteAllBytes(Path.Combine(serverFolder, "DisplayWidgetCenterSetup.msi"), setup);
            // The saved file is expected in the working folder under the same name the server
            // gives it.
            string target = Path.Combine(folder, "DisplayWidgetCenterSetup.msi");
            try
            {
                AppUpdate appUpdate = new AppUpdate();
                Assert.True(appUpdate.CheckXmlVersion());

                appUpdate.DownloadSetupForMsi(appUpdate.DUrl);

                // Polling stops early once the file matches, after at most 100 × 100 ms = 10 s, so
                // DownloadSetupForMsi may return before the file is complete.
                for (int i = 0; i < 100 && !IsDownloaded(target, setup); i++)
                {
                    Thread.Sleep(100);
                }
                // UpdateStatus is a uint, hence the cast of the enum value; it must read
                // MsiDownloadDone once the bytes are on disk.
                Assert.Equal((uint)AppUpdate.UpdateStep.MsiDownloadDone, appUpdate.UpdateStatus);
                Assert.True(IsDownloaded(target, setup));
            }
            finally
            {
                Stop(server);
            }
        }

        // A setup file that cannot be written (here a folder in its place) leaves the update undone, the app running.
        [Fact]
        public void DownloadSetupThatCannotBeSavedIsNotDone()
        {
            string serverFolder = Path.Combine(folder, "server");
            Process server = StartUpdateServer(serverFolder, 1031);
            File.WriteAllText(Path.Combine(serverFolder, "DisplayWidgetCenterSetup.msi"), "MSI setup payload");
            // A folder at the target path makes creating the setup file fail without touching file
            // permissions.
            Directory.CreateDirectory(Path.Combine(folder, "DisplayWidgetCenterSetup.msi"));
            try
            {
                AppUpdate appUpdate = new AppUpdate();
                Assert.True(appUpdate.CheckXmlVersion());

                appUpdate.DownloadSetupForMsi(appUpdate.DUrl);
                // There is no finished file to poll for here, so the test waits a fixed second and
                // then expects the status still at MsiDownloadReady.
                Thread.Sleep(1000);

                Assert.Equal((uint)AppUpdate.UpdateStep.MsiDownloadReady, appUpdate.UpdateStatus);
            }
            finally
            {
                Stop(server);
            }
        }

        /// <summary>
        /// FileShare.ReadWrite lets it open a file the downloader may still hold open for writing.
        /// An IOException, which includes a missing file, counts as not downloaded yet.
        /// </summary>
        private static bool IsDownloaded(string path, byte[] expected)
        {
            try
            {
                using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (MemoryStream copy = new MemoryStream())
                {
                    stream.CopyTo(copy);
                    return copy.ToArray().SequenceEqual(expected);
                }
            }
            catch (IOException)
            {
                return false;
            }
        }

        [Fact]
        public void CountEventReachesTheLog()
        {
            string logFolder = Path.Combine(folder, "Log");
            // Logging goes into the temp Log folder; the file read below is EncryptedLogs.log in
            // it.
            LogEncryptHelper.SetupInformationLog(logFolder);
            try
            {
                new AppEvent().SendCountEvent(DateType.Month, "click", "SaveButton", "GameVisual", "", "", 1);
            }
            finally
            {
                // CloseAndFlush writes out buffered events and releases the log file, so the file
                // is complete and readable before ReadAllLines. Running it in finally means a
                // throwing SendCountEvent doesn't leave the static logger open.
                Log.CloseAndFlush();
            }

            // Each line of the file is one Base64 ciphertext. The event must appear on an
            // information-level line carrying its first four arguments joined by spaces.
            string[] lines = File.ReadAllLines(Path.Combine(logFolder, "EncryptedLogs.log")).Select(Decrypt).ToArray();
            Assert.Contains(lines, line => line.Contains("[INF] - ") && line.Contains("Month click SaveButton GameVisual"));
        }

        // Reads a line of the encrypted log back with AESEncryptor's own key.
        private static string Decrypt(string line)
        {
            // Reads AESEncryptor's private static fields key and iv by reflection and uses their
            // UTF-8 bytes as AES key and IV, so the test holds no copy of them.
            Func<string, byte[]> secret = name => Encoding.UTF8.GetBytes((string)typeof(AESEncryptor).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
            // Aes.Create defaults to CBC with PKCS7 padding, which TransformFinalBlock strips;
            // these must match how the log lines were encrypted.
            using (Aes aes = Aes.Create())
            using (ICryptoTransform decryptor = aes.CreateDecryptor(secret("key"), secret("iv")))
            {
                byte[] cipher = Convert.FromBase64String(line);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }
    }
}
