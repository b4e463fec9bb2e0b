/*
 * Checks a remote version XML against this assembly's file version, downloads an MSI or setup.exe
 * into the current working directory, and starts setup.exe only after its Authenticode signature
 * verifies. CheckXmlVersion fills the public DUrl, ChinaDUrl, CurrentVersion and UpdateVersion
 * fields, which a caller can then pass to DownloadSetupForMsi or DownloadSetupForExe. Those
 * methods return once the response headers arrive. The body is written on a thread-pool thread,
 * and its completion callback advances UpdateStatus through the UpdateStep values. On the exe path
 * the callback also runs ExtractApp, so the outcome is visible only through UpdateStatus and trace
 * output.
 */
using System;
using System.Linq;
using System.Net;
using System.IO;
using System.Windows;
using System.Threading;
using System.Xml;
using System.Reflection;
using System.Diagnostics;
using System.Threading.Tasks;

using System.Security.Policy;
using System.Security.Cryptography.X509Certificates;
using System.Security.AccessControl;
using System.Net.Http;
using System.Runtime.InteropServices;

namespace DisplayWidgetCenter
{
    /// <summary>
    /// One instance keeps state across calls: currentDirectory, set by a download method, is read
    /// later by ExtractApp, so the exe download must run on the same instance before setup.exe can
    /// be started.
    /// </summary>
    public class AppUpdate
    {
        /// <summary>
        /// Default location of the version XML; the constructor replaces it with the UpdateXmlUrl
        /// app setting when that setting is present and non-empty.
        /// </summary>
        private string xmlUrl = @"https://updates.example/App/DisplayWidgetCenter/version.xml";
        /// <summary>
        /// Set by DownloadSetupForMsi or DownloadSetupForExe to the process working directory at
        /// download time; ExtractApp looks for setup.exe here.
        /// </summary>
        private string currentDirectory;
        private string msiFile;
        private string exeFile;
        /// <summary>
        /// versionCode through versionLevel are filled by CheckXmlVersion from the text of the
        /// matching XML elements; downloadUrl keeps whichever downloadLink element was read last.
        /// </summary>
        private string versionCode;
        private string versionSize;
        private string versionNote;
        private string downloadUrl;
        private string versionLevel;
        /// <summary>
        /// Result of the last versionCode comparison. Because it is a field, it carries over
        /// between CheckXmlVersion calls unless a versionCode element or an exception resets it.
        /// </summary>
        private bool haveNewVersion = false;

        /// <summary>
        /// Holds an UpdateStep value cast to uint; written by the caller's thread and by
        /// thread-pool threads in SetMsiProgress, SetExeProgress and ExtractApp.
        /// </summary>
        public uint UpdateStatus;
        /// <summary>
        /// Set from downloadLink or downloadLinkGlobal, whichever appears later in the XML;
        /// ChinaDUrl comes only from downloadLinkChina.
        /// </summary>
        public string DUrl;
        public string ChinaDUrl;
        public string CurrentVersion;
        public string UpdateVersion;
        /// <summary>
        /// The MSI path goes Initial, MsiDownloadReady, MsiDownloadDone; the exe path goes
        /// ExeDownloadReady, ExeDownloadDone, ExeExecuteReady, ExeExecuteDone. A failure leaves the
        /// status at the last step reached.
        /// </summary>
        public enum UpdateStep { Initial, MsiDownloadReady, MsiDownloadDone, ExeDownloadReady, ExeDownloadDone, ExeExecuteReady, ExeExecuteDone };

        public AppUpdate()
        {
            string url = System.Configuration.ConfigurationManager.AppSettings["UpdateXmlUrl"];
            if (!string.IsNullOrEmpty(url))
            {
                xmlUrl = url;
            }
        }

        /// <summary>
        /// Returns true only when the server's versionCode integer is greater than the local file
        /// version flattened into one integer; network, XML and number-format errors are caught and
        /// give false.
        /// </summary>
        public bool CheckXmlVersion()
        {
            Version serverVersion = null;
            XmlTextReader reader = null;
            try
            {
                FileVersionInfo fileInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                CurrentVersion = fileInfo.FileVersion;
                // app version
                string[] split = fileInfo.FileVersion.Split('.');
                string appVersion = null;
                if (split[0] != null)
                {
                    appVersion = split[0];
                }
                for (int i = 1; i < split.Length; i++)
                {
                    appVersion += split[i];
                }
                // Throws FormatException if any part is not a plain number, which ends in the
                // catch with false.
                int appVersionCode = Convert.ToInt32(appVersion);
                Trace.WriteLine("[DisplayWidgetCenter::CheckVersion] appVersion = " + appVersionCode);

                // xml version
                reader = new XmlTextReader(xmlUrl);
                reader.XmlResolver = null;
                // Skips the XML declaration, comments and whitespace so the root element becomes
                // the current node.
                reader.MoveToContent();
                string element = "";

                // Only a root element named DisplayWidgetCenter is parsed; otherwise nothing more
                // is read and haveNewVersion is returned as it stood.
                if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "DisplayWidgetCenter"))
                {
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            // Remembers the most recently opened element name; the next text node
                            // is routed by it in the switch below.
                            element = reader.Name;
                        }
                        else
                        {
                            if ((reader.NodeType == XmlNodeType.Text) && (reader.HasValue))
                            {
                                switch (element)
                                {
                                    case "versionName":
                                        // new Version throws on a malformed string, which skips
                                        // every remaining element and lands in the catch.
                                        serverVersion = new Version(reader.Value);
                                        UpdateVersion = serverVersion.ToString();
                                        Trace.WriteLine("[DisplayWidgetCenter::CheckVersion] versionName: " + serverVersion.ToString());
                                        break;
                                    case "versionCode":
                                        versionCode = reader.Value;
                                        Trace.WriteLine("[DisplayWidgetCenter::CheckVersion] versionCode: " + versionCode);
                                        // Example: a server versionCode of 1300 against a local
                                        // 1234 sets true, while an equal or lower code sets false.
                                        // If several versionCode elements occur, the last one
                                        // decides.
                                        if (Convert.ToInt32(versionCode) > appVersionCode)
                                        {
                                            haveNewVersion = true;
                                        }
                                        else
                                        {
                                            haveNewVersion = false;
                                        }
                                        break;
                                    case "versionNote":
                                        versionNote = reader.Value;
                                        Trace.WriteLine("[DisplayWidgetCenter::CheckVersion] versionNote: " + versionNote);
                                        break;
                                    case "sizeBytes":
                                        versionSize = reader.Value;
                                        Trace.WriteLine("[DisplayWidgetCenter::CheckVersion] sizeBytes: " + versionSize);
                                        break;
                                    case "downloadLink":
                                        downloadUrl = reader.Value;
                                        DUrl = downloadUrl;
                                        Trace.WriteLine("[DisplayWidgetCenter::CheckVersion] downloadUrl: " + downloadUrl);
                                        break;
                                    case "downloadLinkGlobal":
                                        downloadUrl = reader.Value;
                                        DUrl = downloadUrl;
                                        Trace.WriteLine("[DisplayWidgetCenter::CheckVersion] downloadLinkGlobal: " + downloadUrl);
                                        break;
                                    case "downloadLinkChina":
                                        downloadUrl = reader.Value;
                                        ChinaDUrl = downloadUrl;
                                        Trace.WriteLine("[DisplayWidgetCenter::CheckVersion] downloadLinkChina: " + downloadUrl);
                                        break;
                                    case "versionContent":
                                        // versionContent text is matched but not stored.
                                        break;
                                    case "updateLevel":
                                        versionLevel = reader.Value;
                                        Trace.WriteLine("[DisplayWidgetCenter::CheckVersion] versionContent: " + versionLevel);
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    Trace.WriteLine("[DisplayWidgetCenter::CheckVersion] NodeType & Name Not Match");
                }
            }
            catch
            {
                // Any failure, even after a versionCode element already set true, reports that
                // there is no update.
                haveNewVersion = false;
                Trace.WriteLine("[DisplayWidgetCenter::CheckVersion] Check Version Fail");
            }
            finally
            {
                // reader is still null when an exception happens before it is created, so the call
                // is null-conditional.
                reader?.Close();
            }

            return haveNewVersion;
        }

        /// <summary>
        /// Returns true if any response comes back. For HTTP, an error status such as 404 makes
        /// GetResponse throw WebException, which gives false. The response is closed in finally,
        /// also on the early return.
        /// </summary>
        public bool HttpFileExist(string http_file_url)   // check HttpFile is exist
        {
            WebResponse response = null;
            bool result = false;

            try
            {
                response = WebRequest.Create(http_file_url).GetResponse();
                return result = response != null ? true : false;
            }
            catch
            {
                result = false;
            }
            finally
            {
                if (response != null)
                {
                    response.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// Starts the MSI download to DisplayWidgetCenterSetup.msi in the working directory and
        /// returns before the body is saved; completion later shows as MsiDownloadDone in
        /// UpdateStatus.
        /// </summary>
        public void DownloadSetupForMsi(string http_file_url)   // download date in class
        {
            try
            {
                UpdateStatus = (uint)UpdateStep.MsiDownloadReady;
                currentDirectory = Directory.GetCurrentDirectory();
                msiFile = Path.Combine(currentDirectory, ("DisplayWidgetCenterSetup.msi"));

                // An existing file is removed first. If deletion throws, for example because the
                // file is in use, the catch logs it, no download starts and UpdateStatus stays at
                // MsiDownloadReady.
                if (File.Exists(msiFile))    // check dispaky have old file, delete before increase
                {
                    File.Delete(msiFile);
                }
                DownloadHttpFile(http_file_url, msiFile);   // download zipfile
            }
            catch
            {
                Trace.WriteLine("[DisplayWidgetCenter::DownloadSetup] DownloadSetup Fail");
            }
        }

        /// <summary>
        /// Works like the MSI variant but for setup.exe; its completion also triggers ExtractApp,
        /// which may run the installer.
        /// </summary>
        public void DownloadSetupForExe(string http_file_url)
        {
            try
            {
                UpdateStatus = (uint)UpdateStep.ExeDownloadReady;
                currentDirectory = Directory.GetCurrentDirectory();
                // The fixed name setup.exe is what DownloadHttpFile matches to pick
                // SetExeProgress, and it is the file ExtractApp checks and starts.
                exeFile = Path.Combine(currentDirectory, ("setup.exe"));

                if (File.Exists(exeFile))    // check dispaky have old file, delete before increase
                {
                    File.Delete(exeFile);
                }
                DownloadHttpFile(http_file_url, exeFile);   // download zipfile, ExeFile
            }
            catch
            {
                Trace.WriteLine("[DisplayWidgetCenter::DownloadSetup] DownloadSetup Fail");
            }
        }

        /// <summary>
        /// Fetches the headers synchronously on the calling thread, then hands the open response to
        /// a thread-pool work item that saves the body.
        /// </summary>
        public void DownloadHttpFile(string http_url, string save_url)    // download zip file
        {
            try
            {
                WebResponse response = null;
                // Sets the process-wide default policy for later requests; this request then
                // overrides it with NoCacheNoStore, so the setup file is fetched from the server
                // rather than from a cache.
                HttpWebRequest.DefaultCachePolicy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel.Default);
                WebRequest request = WebRequest.Create(http_url);
                System.Net.Cache.HttpRequestCachePolicy noCachePolicy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel.NoCacheNoStore); //Set the Cache     
                request.CachePolicy = noCachePolicy;
                response = request.GetResponse();

                if (response != null)
                {
                    // ContentLength is -1 when the server sends no length; SaveResponseToFile then
                    // uses the number of bytes it read instead.
                    double totalLength = response.ContentLength;

                    // The callback is chosen from the target path, checked in this order and
                    // case-sensitively. A path containing DisplayWidgetCenterSetup gets
                    // SetMsiProgress, otherwise one containing setup gets SetExeProgress, and any
                    // other path starts no save.
                    if (save_url.Contains("DisplayWidgetCenterSetup"))
                    {
                        // The lambda captures response, so the pool thread reads the body after
                        // this method has already returned.
                        ThreadPool.QueueUserWorkItem(obj => SaveResponseToFile(response, save_url, totalLength, SetMsiProgress), null);
                    }
                    else if (save_url.Contains("setup"))
                    {
                        ThreadPool.QueueUserWorkItem(obj => SaveResponseToFile(response, save_url, totalLength, SetExeProgress), null);
                    }
                }
            }
            catch
            {
                Trace.WriteLine("[DisplayWidgetCenter::DownloadHttpFile] DownloadHttpFile Fail");
            }
        }

        // Runs on a pool thread: writes the response to save_url, then reports the progress once the file is closed
        private void SaveResponseToFile(WebResponse response, string save_url, double totalLength, Action<double, double> setProgress)
        {
            try
            {
                // Counts the bytes actually written; setProgress compares this count with
                // totalLength to decide completion.
                long readLength = 0L;
                using (Stream stream = response.GetResponseStream())
                using (Stream saveFileStream = new FileStream(save_url, FileMode.Create))
                {
                    // Copies in 1 KB chunks until Read returns 0 at the end of the stream;
                    // FileMode.Create truncates any file already at save_url.
                    byte[] buffer = new byte[1024];
                    int length = stream.Read(buffer, 0, buffer.Length);
                    while (length > 0)
                    {
                        saveFileStream.Write(buffer, 0, length);
                        readLength += length;
                        length = stream.Read(buffer, 0, buffer.Length);
                    }
                }

                // without a content length (-1) the whole stream is the file
                setProgress(readLength, totalLength < 0 ? readLength : totalLength);
            }
            catch (Exception ex)
            {
                // A failed read or write leaves a partial file and skips setProgress, so
                // UpdateStatus stays at the Ready step.
                Trace.WriteLine("[DisplayWidgetCenter::DownloadHttpFile] DownloadHttpFile Fail " + ex.Message);
            }
        }

        /// <summary>
        /// Marks the MSI download done only when the integer percentage is exactly 100. For
        /// example, 5000 of 5000 bytes gives 100, while 4990 of 5000 gives 99.8, truncated to 99,
        /// and changes nothing.
        /// </summary>
        public void SetMsiProgress(double value, double maxValue)
        {
            try
            {
                int progress = (int)(value / maxValue * 100);

                if (progress == 100)
                {
                    UpdateStatus = (uint)UpdateStep.MsiDownloadDone;
                }
            }
            catch
            {
                Trace.WriteLine("[DisplayWidgetCenter::SetProgressBar] SetProgressBar Fail");
            }
        }

        /// <summary>
        /// Applies the same test to setup.exe. Reaching 100 also runs ExtractApp, which continues
        /// on this pool thread until its first await.
        /// </summary>
        public void SetExeProgress(double value, double maxValue)
        {
            try
            {
                int progress = (int)(value / maxValue * 100);

                if (progress == 100)
                {
                    UpdateStatus = (uint)UpdateStep.ExeDownloadDone;
                    ExtractApp();
                }
            }
            catch
            {
                Trace.WriteLine("[DisplayWidgetCenter::SetProgressBar] SetProgressBarExe Fail");
            }
        }
        /// <summary>
        /// Because this is async void, callers cannot await it, so its exceptions are handled
        /// inside. It sets ExeExecuteReady first and ExeExecuteDone only after a trusted setup.exe
        /// has been started.
        /// </summary>
        private async void ExtractApp()
        {
            try
            {
                string extractPath = null;
                UpdateStatus = (uint)UpdateStep.ExeExecuteReady;
                System.Diagnostics.Trace.WriteLine("[DisplayWidgetCenter::ExtractApp] Start to ExtractZip");

                // The background step only takes currentDirectory as the folder holding setup.exe
                // and reports success; it returns false only if an exception occurs.
                bool isExtracted = await Task.Run(() =>
                {
                    try
                    {
                        extractPath = currentDirectory;
                        Trace.WriteLine("[DisplayWidgetCenter::ExtractApp] Extract Done");
                        return true;
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine("[DisplayWidgetCenter::ExtractApp] Update Fail" + ex.ToString());
                        return false;
                    }
                });

                if (isExtracted == true)
                {
                    try
                    {
                        // setup.exe is started only when WinVerifyTrust accepts its signature;
                        // otherwise UpdateStatus stays at ExeExecuteReady.
                        if (IsSignatureTrusted(Path.Combine(extractPath, "setup.exe")))
                        {
                            // Process.Start throws if the file cannot be started; the catch below
                            // logs it and the status stays at ExeExecuteReady.
                            Process.Start(Path.Combine(extractPath, "setup.exe"));
                            Trace.WriteLine("[DisplayWidgetCenter::ExtractApp] Execute Setup File Done");

                            UpdateStatus = (uint)UpdateStep.ExeExecuteDone;
                        }
                        else
                        {
                            Trace.WriteLine("[DisplayWidgetCenter::ExtractApp] Setup File Signature Not Trusted");
                        }
                    }
                    catch
                    {
                        Trace.WriteLine("[DisplayWidgetCenter::ExtractApp] Execute & Setup File Fail");
                    }
                }
                else
                {
                    System.Diagnostics.Trace.WriteLine("[DisplayWidgetCenter::ExtractApp] Extract Fail!");
                }
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("[DisplayWidgetCenter::ExtractApp] Crash!");
            }
        }

        #region Authenticode
        /// <summary>
        /// Managed mirror of native WINTRUST_FILE_INFO. Field order and sequential layout must
        /// match the native struct, and the Unicode CharSet marshals pcwszFilePath as a wide
        /// string.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct WINTRUST_FILE_INFO
        {
            public uint cbStruct;
            public string pcwszFilePath;
            public IntPtr hFile;
            public IntPtr pgKnownSubject;
        }

        /// <summary>
        /// Managed mirror of native WINTRUST_DATA; cbStruct must carry its marshaled size, and the
        /// fields must stay in native order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct WINTRUST_DATA
        {
            public uint cbStruct;
            public IntPtr pPolicyCallbackData;
            public IntPtr pSIPClientData;
            public uint dwUIChoice;
            public uint fdwRevocationChecks;
            public uint dwUnionChoice;
            public IntPtr pFile;
            public uint dwStateAction;
            public IntPtr hWVTStateData;
            public IntPtr pwszURLReference;
            public uint dwProvFlags;
            public uint dwUIContext;
            public IntPtr pSignatureSettings;
        }

        /// <summary>
        /// Action identifier of the generic Authenticode verification policy that is passed to
        /// WinVerifyTrust.
        /// </summary>
        private static readonly Guid WINTRUST_ACTION_GENERIC_VERIFY_V2 = new Guid("00AAC56B-CD44-11d0-8CC2-00C04FC295EE");

        /// <summary>
        /// Returns 0 when the file's signature verifies under the given policy; any other value is
        /// a failure or error code.
        /// </summary>
        [DllImport("wintrust.dll", CharSet = CharSet.Unicode)]
        private static extern int WinVerifyTrust(IntPtr hwnd, [MarshalAs(UnmanagedType.LPStruct)] Guid pgActionID, ref WINTRUST_DATA pWVTData);

        // the downloaded setup runs only with a valid signature of a trusted publisher (no UI, a file)
        private static bool IsSignatureTrusted(string file)
        {
            // The path string is copied into native memory by StructureToPtr below, and
            // WINTRUST_DATA points to that copy through pFile.
            WINTRUST_FILE_INFO fileInfo = new WINTRUST_FILE_INFO { cbStruct = (uint)Marshal.SizeOf(typeof(WINTRUST_FILE_INFO)), pcwszFilePath = file };
            IntPtr pFile = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WINTRUST_FILE_INFO)));
            try
            {
                // fDeleteOld is false because the block is freshly allocated and holds no earlier
                // structure to free.
                Marshal.StructureToPtr(fileInfo, pFile, false);
                WINTRUST_DATA data = new WINTRUST_DATA { cbStruct = (uint)Marshal.SizeOf(typeof(WINTRUST_DATA)), dwUIChoice = 2, dwUnionChoice = 1, pFile = pFile };
                // A zero window handle means no parent window; only a zero result counts as
                // trusted.
                return WinVerifyTrust(IntPtr.Zero, WINTRUST_ACTION_GENERIC_VERIFY_V2, ref data) == 0;
            }
            finally
            {
                // DestroyStructure frees the native path string that StructureToPtr allocated,
                // before the block itself is freed.
                Marshal.DestroyStructure(pFile, typeof(WINTRUST_FILE_INFO));
                Marshal.FreeHGlobal(pFile);
            }
        }
        #endregion

        /// <summary>
        /// Removes both setup files from the current working directory. The locals shadow the
        /// fields, so msiFile and exeFile keep their values, and files saved under another working
        /// directory are not touched.
        /// </summary>
        public void DeleteSetupFile()   // delete update file
        {
            string currentDirectory = Directory.GetCurrentDirectory();

            string exeFile = Path.Combine(currentDirectory, ("setup.exe"));
            if (File.Exists(exeFile))   // check dispaky have old file, delete before increase
            {
                File.Delete(exeFile);
            }

            exeFile = Path.Combine(currentDirectory, ("DisplayWidgetCenterSetup.msi"));
            if (File.Exists(exeFile))   // check dispaky have old file, delete before increase
            {
                File.Delete(exeFile);
            }
        }
    }
}
