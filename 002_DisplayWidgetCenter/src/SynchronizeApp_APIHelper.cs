/*
 * Switches a monitor's picture mode, or a light bar's mode, to match the application in the
 * foreground, and builds the list of installed applications that a user can bind to a mode.
 * AppSyncChecker is set up with the bindings, monitor handle and device type, and then polls every
 * three seconds on a worker thread. Each poll finds the foreground window's executable, matches it
 * against the bindings and applies the bound mode. AppSyncHelper is both the serialized binding
 * record, kept as JSON under a UserConfig folder, and the scanner that turns Start Menu shortcuts
 * and packaged apps into AppItem entries.
 */
using Serilog;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Threading;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Xml;
using Windows.ApplicationModel;
using Windows.Management.Deployment;
using static DisplayWidgetCenter.WindowController;
using WshRuntimeLibrary = IWshRuntimeLibrary;
namespace DisplayWidgetCenter
{
    /// <summary>
    /// Holds the polling state; SyncCheckerSettingsFromAppSyncPage and AppSyncProcedureInitial must
    /// both run before AppSyncTimerStart, or a poll works with a null window, a zero monitor handle
    /// and an empty binding list.
    /// </summary>
    public class AppSyncChecker
    {
        VCPAPI vcpAPI = new VCPAPI();
        /// <summary>
        /// Only used on the light bar path, to forward mode changes through CallFromPage.
        /// </summary>
        private MainWindow mainWindow;
        /// <summary>
        /// Monitor handle passed to every VCPAPI read and write; it stays IntPtr.Zero until the
        /// settings call supplies one.
        /// </summary>
        private IntPtr hMonitor = IntPtr.Zero;
        private List<AppSyncHelper> appSyncList = new List<AppSyncHelper>();
        public System.Windows.Threading.DispatcherTimer DisplayCheckTimer = new System.Windows.Threading.DispatcherTimer();
        /// <summary>
        /// Records the last mode applied; nothing in this class reads it back.
        /// </summary>
        private SplendidGroup preMode = SplendidGroup.None;
        ProductLine DeviceType = ProductLine.NONE;
        /// <summary>
        /// Full image path of the last foreground process, written by GetForegroundWindowExeName
        /// and read by CompareForegroundWindowNameByProcess, so the two must run in that order on
        /// the same poll.
        /// </summary>
        private string processPath = "";
        /// <summary>
        /// Worker of the latest poll, kept so that a new tick can see whether it is still running.
        /// </summary>
        private Thread checkThread;

        /// <summary>
        /// Takes the caller's list by reference, so later edits to that list are seen by the next
        /// poll without calling this again.
        /// </summary>
        public void SyncCheckerSettingsFromAppSyncPage(List<AppSyncHelper> appsyncList, MainWindow mainWin, IntPtr ptr, ProductLine device)
        {
            this.mainWindow = mainWin;
            hMonitor = ptr;
            appSyncList = appsyncList;
            DeviceType = device;
        }

        /// <summary>
        /// Each call attaches another Tick handler, so calling it twice makes each tick run
        /// CheckProcess twice.
        /// </summary>
        public void AppSyncProcedureInitial()
        {
            DisplayCheckTimer.Interval = TimeSpan.FromSeconds(3);
            DisplayCheckTimer.Tick += new EventHandler(CheckProcess);
        }

        /// <summary>
        /// Runs on the dispatcher thread on each tick and moves the slow work (process queries,
        /// monitor I/O) to a new thread; if the previous worker is still alive the tick is dropped,
        /// so two polls never overlap.
        /// </summary>
        private void CheckProcess(object sender, EventArgs e)
        {
            try
            {
                if (checkThread != null && checkThread.IsAlive) return;
                checkThread = new Thread(CheckAppSyncStatus);
                checkThread.Start();
            }
            catch
            {
            }
        }

        public void AppSyncTimerStart()
        {
            DisplayCheckTimer.Start();
        }

        public void AppSyncTimerStop()
        {
            DisplayCheckTimer.Stop();
        }

        /// <summary>
        /// A poll ends early when the foreground window is on another display, when its process
        /// can't be read, or when no binding matches.
        /// </summary>
        public void CheckAppSyncStatus()
        {
            string processName = GetForegroundWindowExeName();
            if (processName == null || processName == "")
            {
                return;
            }
            AppSyncHelper appSet = CompareForegroundWindowNameByProcess(processName);
            if (appSet == null)
            {
                return;
            }
            SetGameVisualMode(appSet);

        }

        /// <summary>
        /// Returns the executable's file name without extension, taken from the full image path
        /// rather than from Process.ProcessName, and stores that path in processPath; any failure
        /// gives "" so the poll stops.
        /// </summary>
        private string GetForegroundWindowExeName()
        {
            try
            {
                string processName = "";
                string exeName = "";
                IntPtr currentForegroundWindow = IntPtr.Zero;
                //get foreground window
                processPath = "";
                currentForegroundWindow = GetForegroundWindow();

                if (!IsForegroundWindowInTargetDisplay(currentForegroundWindow))
                {

                    return "";
                }
                // A pid of 0 means the window handle gave no owning process, for example when no
                // window has focus.
                GetWindowThreadProcessId(currentForegroundWindow, out int foregroundpid);
                if (foregroundpid != 0)
                {

                    //get process name
                    using Process foregroundProcess = Process.GetProcessById(foregroundpid);
                    processName = foregroundProcess.ProcessName;
                    // A 32-bit process reading MainModule of a 64-bit process throws, so on a
                    // 64-bit OS a 32-bit build asks the OS for the image path by handle instead.
                    if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
                    {
                        processPath = GetProcessPath(foregroundProcess.Id);

                    }
                    else
                    {
                        processPath = foregroundProcess.MainModule.FileName;
                    }
                    // Example: a path ending in Tools\game.exe gives "game".
                    exeName = Path.GetFileNameWithoutExtension(processPath);
                    Log.Debug("[DisplayWidgetCenter::GetForegroundWindowName] ----------------------------------------- ");
                    Log.Debug("[DisplayWidgetCenter::GetForegroundWindowName] processName: " + processName);
                    Log.Debug("[DisplayWidgetCenter::GetForegroundWindowName] processPath: " + processPath);
                    Log.Debug("[DisplayWidgetCenter::GetForegroundWindowName] targetExeName: " + exeName);
                    return exeName;

                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                Log.Error("[DisplayWidgetCenter::GetForegroundWindowExeName] Error: " + ex.ToString());
                return "";
            }

        }

        /// <summary>
        /// Opens the process with limited query rights, which is enough to read its image path; the
        /// handle is closed in the outer finally on every path.
        /// </summary>
        private string GetProcessPath(int processId)
        {
            // Open a handle to the process with the PROCESS_QUERY_LIMITED_INFORMATION access right
            IntPtr hProcess = IntPtr.Zero;
            try
            {

                hProcess = OpenProcess(PROCESS_QUERY_LIMITED_INFORMATION, false, processId);
                if (hProcess != IntPtr.Zero)
                {
                    // Allocate a buffer to store the process path
                    int bufferSize = 1024;
                    // Room for 1024 UTF-16 characters, that is 2048 bytes; bufferSize is passed by
                    // ref and holds the written length after a successful call.
                    IntPtr buffer = Marshal.AllocHGlobal(bufferSize * sizeof(char));

                    try
                    {
                        // Call QueryFullProcessImageName to retrieve the process path
                        if (QueryFullProcessImageName(hProcess, 0, buffer, ref bufferSize))
                        {
                            // Marshal the buffer to a string
                            return Marshal.PtrToStringUni(buffer);
                        }

                    }
                    finally
                    {
                        Marshal.FreeHGlobal(buffer);
                    }

                }
            }
            finally
            {
                if (hProcess != IntPtr.Zero)
                {
                    CloseHandle(hProcess);
                }
            }


            // Reached when the process can't be opened or the query fails; the caller's catch logs
            // it and turns it into "".
            throw new Exception("Failed to retrieve process path.");
        }

        /// <summary>
        /// Screen.FromHandle picks the display holding the largest part of the window, and its
        /// device name is compared with the one in DisplayVariables.ScreenInfo; errors count as
        /// "not on the target".
        /// </summary>
        private bool IsForegroundWindowInTargetDisplay(IntPtr ptr)
        {
            try
            {
                // A light bar isn't tied to one display, so any foreground window qualifies.
                if (DeviceType == ProductLine.LightBar)
                {
                    return true;
                }
                bool isInTarget = false;
                string cfName = System.Windows.Forms.Screen.FromHandle(ptr).DeviceName;
                string targetName = DisplayVariables.ScreenInfo.DeviceName;

                if (cfName == targetName) isInTarget = true;
                else isInTarget = false;
                Log.Debug("[DisplayWidgetCenter::IsForegroundWindowInTargetDisplay] ------- Is Foreground App in TatgetDisplay: " + isInTarget.ToString());
                return isInTarget;
            }
            catch (Exception ex)
            {
                Log.Error("[DisplayWidgetCenter::IsForegroundWindowInTargetDisplay] Error: " + ex.ToString());
                return false;
            }

        }

        /// <summary>
        /// Walks the bindings in list order and returns the first match, so if two entries match
        /// the same program the earlier one wins.
        /// </summary>
        private AppSyncHelper CompareForegroundWindowNameByProcess(string exeName)
        {
            try
            {
                Log.Debug("[DisplayWidgetCenter::CompareForegroundWindowNameByProcess] ----------------------------------------- ");
                foreach (AppSyncHelper appSet in appSyncList)
                {
                    Log.Debug("[DisplayWidgetCenter::CompareForegroundWindowNameByProcess] ExeName: " + exeName + "  ,ProcessPath: " + processPath);
                    Log.Debug("[DisplayWidgetCenter::CompareForegroundWindowNameByProcess] SyncAppName: " + appSet.AppExeName + "  ,AppExePath: " + appSet.AppExePath);
                    // Compared case-insensitively in three ways: same exe name, same full path, or
                    // the exe name equal to one hyphen-separated piece of AppExeName. Example:
                    // AppExeName "ms-teams" splits into "ms" and "teams", so a foreground
                    // "Teams.exe" matches. Empty slots never match, because exeName and
                    // processPath are non-empty here. A binding whose AppExeName or AppExePath is
                    // null throws, and the catch then ends the whole scan with null.
                    if (appSet.AppExeName.ToLower() == exeName.ToLower() || appSet.AppExePath.ToLower() == processPath.ToLower() || appSet.AppExeName.ToLower().Split('-').Contains(exeName.ToLower()))
                    {
                        Log.Debug("[DisplayWidgetCenter::IsForegroundWindowInTargetDisplay] Match found: " + appSet.AppName);
                        return appSet;
                    }


                }
                return null;
            }
            catch
            {
                Log.Error("[DisplayWidgetCenter::CompareForegroundWindowNameByProcess] Error !!");
                return null;
            }
        }


        /// <summary>
        /// For a monitor, the current group is read first and nothing is written when it already
        /// equals the bound mode, so repeated polls over one application don't resend the same
        /// setting. A light bar has no such read, so its mode is sent again on every poll while a
        /// bound app stays in front.
        /// </summary>
        private void SetGameVisualMode(AppSyncHelper AppSet)
        {

            if (AppSet.ModeName == SplendidGroup.None) return;
            if (DeviceType != ProductLine.LightBar)
            {
                if (AppSet.ModeName == vcpAPI.GetGameVisualGroup(hMonitor, DeviceType)) return;
            }

            if (DeviceType == ProductLine.LightBar)
            {
                SetLightBarMode(AppSet.ModeName);
            }
            else
            {
                vcpAPI.SetGameVisualByGroup(hMonitor, AppSet.ModeName, DeviceType);
            }

            preMode = AppSet.ModeName;
        }

        /// <summary>
        /// Each light bar value listed sends the same CallFromPage request with the enum value as a
        /// uint; any other mode, such as a monitor group, is ignored.
        /// </summary>
        public void SetLightBarMode(SplendidGroup mode)
        {
            switch (mode)
            {
                case SplendidGroup.LBReading:
                    mainWindow.CallFromPage(MainWindow.ControlBehavior.AppSync, MainWindow.ControlBehavior.LightBar, (uint)mode, null, true);
                    break;
                case SplendidGroup.LBGaming:
                    mainWindow.CallFromPage(MainWindow.ControlBehavior.AppSync, MainWindow.ControlBehavior.LightBar, (uint)mode, null, true);
                    break;
                case SplendidGroup.LBNightView:
                    mainWindow.CallFromPage(MainWindow.ControlBehavior.AppSync, MainWindow.ControlBehavior.LightBar, (uint)mode, null, true);
                    break;
                case SplendidGroup.LBMovie:
                    mainWindow.CallFromPage(MainWindow.ControlBehavior.AppSync, MainWindow.ControlBehavior.LightBar, (uint)mode, null, true);
                    break;
                case SplendidGroup.LBMusic:
                    mainWindow.CallFromPage(MainWindow.ControlBehavior.AppSync, MainWindow.ControlBehavior.LightBar, (uint)mode, null, true);
                    break;
                case SplendidGroup.LBUser1:
                    mainWindow.CallFromPage(MainWindow.ControlBehavior.AppSync, MainWindow.ControlBehavior.LightBar, (uint)mode, null, true);
                    break;
                case SplendidGroup.LBUser2:
                    mainWindow.CallFromPage(MainWindow.ControlBehavior.AppSync, MainWindow.ControlBehavior.LightBar, (uint)mode, null, true);
                    break;
                case SplendidGroup.LBON:
                    mainWindow.CallFromPage(MainWindow.ControlBehavior.AppSync, MainWindow.ControlBehavior.LightBar, (uint)mode, null, true);
                    break;
                case SplendidGroup.LBOFF:
                    mainWindow.CallFromPage(MainWindow.ControlBehavior.AppSync, MainWindow.ControlBehavior.LightBar, (uint)mode, null, true);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Serialized as a JSON array by System.Text.Json, which writes only the public properties
    /// (AppSetID, AppName, ModeName, AppExeName, AppExePath); the private scan state and the static
    /// flag are left out, and the parameterless constructor lets the deserializer build instances.
    /// </summary>
    public class AppSyncHelper
    {
        public int AppSetID { get; set; }
        public string AppName { get; set; }
        public SplendidGroup ModeName { get; set; }
        public string AppExeName { get; set; }
        public string AppExePath { get; set; }
        /// <summary>
        /// Target path of the shortcut being examined. IsAppShortcutToExe sets it, and
        /// GetTargetFileDescription, GetShortcutIcon and the item fields read it, so those calls
        /// must follow it for the same shortcut.
        /// </summary>
        private string targetExEPath = "";
        /// <summary>
        /// Every item accepted during one GetAllAppShortcutData run, across both root folders and
        /// all subfolders, used for duplicate and name-collision checks.
        /// </summary>
        private List<AppItem> tempAppList = new List<AppItem>();
        /// <summary>
        /// Set by either create method and cleared at the start of either load, so it reflects only
        /// the most recent load call, display or light bar.
        /// </summary>
        public static bool IsFirstTimeCreateDisplayAppSyncJsonFile = false;
        public class AppItem
        {
            public string Description { get; set; }
            public BitmapSource IconImage { get; set; }
            public string OriginDescription { get; set; }
            public string ShortcutFileName { get; set; }
            public string TargetExeName { get; set; }
            public string TargetExePath { get; set; }
            public string TargetIconPath { get; set; }
            public int AppIndex { get; set; }

        }

        public AppSyncHelper()
        {
        }
        public AppSyncHelper(int appSetID, string appName, SplendidGroup modeName, string appExeName, string appExePath)
        {
            AppSetID = appSetID;
            AppName = appName;
            ModeName = modeName;
            AppExeName = appExeName;
            AppExePath = appExePath;
        }

        /// <summary>
        /// Resolved against the process's current working directory, not the executable's folder,
        /// and creates UserConfig if it is missing.
        /// </summary>
        private static string GetAppSyncFilePath()
        {
            string contentPath = Path.Combine(Directory.GetCurrentDirectory(), "UserConfig");
            string filePath = Path.Combine(contentPath, "DisplayAppSync.json");
            if (!Directory.Exists(contentPath)) Directory.CreateDirectory(contentPath);
            return filePath;
        }

        /// <summary>
        /// Seeds ten empty slots with IDs 1 to 10 and mode None, writes them, and raises the
        /// first-time flag.
        /// </summary>
        private static List<AppSyncHelper> CreateAppSyncFile()
        {
            List<AppSyncHelper> appsyncSetting = new List<AppSyncHelper>
            {
                new AppSyncHelper(1,"",SplendidGroup.None,"",""),
                new AppSyncHelper(2,"",SplendidGroup.None,"",""),
                new AppSyncHelper(3,"",SplendidGroup.None,"",""),
                new AppSyncHelper(4,"",SplendidGroup.None,"",""),
                new AppSyncHelper(5,"",SplendidGroup.None,"",""),
                new AppSyncHelper(6,"",SplendidGroup.None,"",""),
                new AppSyncHelper(7,"",SplendidGroup.None,"",""),
                new AppSyncHelper(8,"",SplendidGroup.None,"",""),
                new AppSyncHelper(9,"",SplendidGroup.None,"",""),
                new AppSyncHelper(10,"",SplendidGroup.None,"","")
            };
            AppSyncHelper.IsFirstTimeCreateDisplayAppSyncJsonFile = true;

            SaveAppSyncSettings(appsyncSetting);

            return appsyncSetting;
        }
        /// <summary>
        /// Returns the stored bindings; a missing file is replaced by the ten default slots. On any
        /// read or parse error it logs and returns an empty list, not the defaults.
        /// </summary>
        public static List<AppSyncHelper> LoadAppSync()
        {
            List<AppSyncHelper> appsyncSetting = new List<AppSyncHelper>();
            try
            {
                string filePath = GetAppSyncFilePath();

                IsFirstTimeCreateDisplayAppSyncJsonFile = false;

                if (!File.Exists(filePath))
                {
                    return CreateAppSyncFile();
                }

                string json = File.ReadAllText(filePath);
                // The text "null" is what Serialize writes for a null list; such a file is
                // recreated with the defaults and read again, so the caller still gets ten slots.
                if (json == "null")
                {
                    if (File.Exists(filePath)) File.Delete(filePath);
                    CreateAppSyncFile();
                    json = File.ReadAllText(filePath);
                }
                appsyncSetting = JsonSerializer.Deserialize<List<AppSyncHelper>>(json);
            }
            catch (Exception ex)
            {
                Log.Error("[DisplayWidgetCenter::LoadAppSync] Error: " + ex.ToString());
            }
            return appsyncSetting;
        }

        /// <summary>
        /// Overwrites the whole file with the list; write failures are only logged, so the caller
        /// can't tell whether the save happened.
        /// </summary>
        public static void SaveAppSyncSettings(List<AppSyncHelper> appsyncList)
        {
            string filePath = GetAppSyncFilePath();
            try
            {
                string json = JsonSerializer.Serialize(appsyncList);
                File.WriteAllText(filePath, json);
            }
            catch (Exception ex)
            {
                Log.Error("[DisplayWidgetCenter::SaveAppSyncSettings] Error: " + ex.ToString());
            }
        }

        /// <summary>
        /// Same layout as the display file but under its own name, so light bar bindings are kept
        /// apart from monitor bindings.
        /// </summary>
        private static string LBGetAppSyncFilePath()
        {
            string contentPath = Path.Combine(Directory.GetCurrentDirectory(), "UserConfig");
            string filePath = Path.Combine(contentPath, "LightBarAppSync.json");
            if (!Directory.Exists(contentPath)) Directory.CreateDirectory(contentPath);
            return filePath;
        }

        /// <summary>
        /// Same ten default slots as CreateAppSyncFile, saved to the light bar file; it raises the
        /// same shared first-time flag.
        /// </summary>
        private static List<AppSyncHelper> LBCreateAppSyncFile()
        {
            List<AppSyncHelper> appsyncSetting = new List<AppSyncHelper>
            {
                new AppSyncHelper(1,"",SplendidGroup.None,"",""),
                new AppSyncHelper(2,"",SplendidGroup.None,"",""),
                new AppSyncHelper(3,"",SplendidGroup.None,"",""),
                new AppSyncHelper(4,"",SplendidGroup.None,"",""),
                new AppSyncHelper(5,"",SplendidGroup.None,"",""),
                new AppSyncHelper(6,"",SplendidGroup.None,"",""),
                new AppSyncHelper(7,"",SplendidGroup.None,"",""),
                new AppSyncHelper(8,"",SplendidGroup.None,"",""),
                new AppSyncHelper(9,"",SplendidGroup.None,"",""),
                new AppSyncHelper(10,"",SplendidGroup.None,"","")
            };
            IsFirstTimeCreateDisplayAppSyncJsonFile = true;
            LBSaveAppSyncSettings(appsyncSetting);

            return appsyncSetting;
        }
        /// <summary>
        /// Same flow and error handling as LoadAppSync, against the light bar file.
        /// </summary>
        public static List<AppSyncHelper> LBLoadAppSync()
        {
            List<AppSyncHelper> appsyncSetting = new List<AppSyncHelper>();
            try
            {
                string filePath = LBGetAppSyncFilePath();

                IsFirstTimeCreateDisplayAppSyncJsonFile = false;

                if (!File.Exists(filePath))
                {
                    return LBCreateAppSyncFile();
                }

                string json = File.ReadAllText(filePath);
                if (json == "null")
                {
                    if (File.Exists(filePath)) File.Delete(filePath);
                    LBCreateAppSyncFile();
                    json = File.ReadAllText(filePath);
                }

                appsyncSetting = JsonSerializer.Deserialize<List<AppSyncHelper>>(json);
            }
            catch (Exception ex)
            {
                Log.Error("[DisplayWidgetCenter::LBLoadAppSync] Error: " + ex.ToString());
            }
            return appsyncSetting;
        }

        public static void LBSaveAppSyncSettings(List<AppSyncHelper> appsyncList)
        {
            string filePath = LBGetAppSyncFilePath();
            try
            {
                string json = JsonSerializer.Serialize(appsyncList);
                File.WriteAllText(filePath, json);
            }
            catch (Exception ex)
            {
                Log.Error("[DisplayWidgetCenter::LBSaveAppSyncSettings] Error: " + ex.ToString());
            }
        }

        private string GetRoamingProgramsPath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Microsoft\Windows\Start Menu\Programs");
        }

        /// <summary>
        /// Builds the picker list: a localized "choose" entry first, then shortcuts from the
        /// all-users and per-user Start Menu folders sorted by Description, with AppIndex set to
        /// each item's final position; returns null if anything throws.
        /// </summary>
        public List<AppItem> GetAllAppShortcutData()
        {
            try
            {
                string folderPath = "C:\\ProgramData\\Microsoft\\Windows\\Start Menu\\Programs";
                string roamingFolderPath = GetRoamingProgramsPath();
                // Cleared so that duplicate checks in this run don't compare against items from an
                // earlier run.
                tempAppList.Clear();
                var noneText = DeviceStatus.DeviceLanguageDictionary["ChooseApp_String"] as string;
                List<AppItem> noneAppList = new List<AppItem>();
                AppItem noneItem = new AppItem() { Description = noneText, IconImage = null, OriginDescription = noneText, ShortcutFileName = "none", TargetExeName = "none", TargetExePath = "none", TargetIconPath = "none" };
                noneAppList.Add(noneItem);

                List<AppItem> commonApps = GetAppShortcuts(folderPath);
                List<AppItem> roamingApps = GetAppShortcuts(roamingFolderPath);

                // AppItem doesn't override equality, so Distinct drops only repeated references;
                // shortcuts pointing at the same program were already filtered through
                // tempAppList.
                List<AppItem> appShortcutsList = commonApps.Concat(roamingApps).Distinct().ToList();

                // 對 List<AppItem> 進行排序
                appShortcutsList.Sort((x, y) => x.Description.CompareTo(y.Description));

                // Prepending keeps the "choose" entry at index 0 whatever the sort order of the
                // rest.
                appShortcutsList = noneAppList.Concat(appShortcutsList).Distinct().ToList();
                appShortcutsList = AssignIndexToList(appShortcutsList);
                return appShortcutsList;
            }
            catch (Exception ex)
            {
                Log.Error("[DisplayWidgetCenter::GetAllAppShortcutData] Error: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Scans one folder's .lnk files and then recurses into each subfolder. A failure in a
        /// subfolder returns an empty list for that subtree only, but a failure in this folder
        /// loses everything gathered in this call.
        /// </summary>
        private List<AppItem> GetAppShortcuts(string directory)
        {
            try
            {
                List<AppItem> appsList = new List<AppItem>();
                foreach (string file in Directory.GetFiles(directory, "*.lnk"))
                {
                    // Must run first: it resolves the shortcut and fills targetExEPath, which the
                    // following calls read.
                    if (IsAppShortcutToExe(file))
                    {

                        string shortcutName = GetTargetFileDescription(file);
                        string targetExeName = Path.GetFileNameWithoutExtension(targetExEPath);
                        // Falls back to the shortcut's own file name when the target has no file
                        // description, so Description is never null or empty later.
                        if (string.IsNullOrEmpty(shortcutName)) shortcutName = Path.GetFileNameWithoutExtension(file);
                        #region 微軟 teams 處理
                        if (shortcutName.ToLower().Contains("displaywidget center"))
                        {
                            targetExEPath = @"C:\Program Files (x86)\ASUS\DisplayWidgetCenter\DisplayWidgetCenter.exe";
                            targetExeName = "DisplayWidgetCenter";
                        }
                        if (shortcutName.ToLower().Contains("microsoft teams classic"))
                        {
                            targetExeName = "ms-teams";
                        }
                        #endregion
                        // Drops uninstallers, installers and PowerShell entries by checking the
                        // display name and the target exe name for those words.
                        if (!string.IsNullOrWhiteSpace(shortcutName) && !shortcutName.ToLower().Contains("uninstall") && !shortcutName.ToLower().Contains("powershell") && !shortcutName.ToLower().Contains("installer") && !targetExeName.ToLower().Contains("installer") && !targetExeName.ToLower().Contains("uninstall"))
                        {
                            // An entry without an icon is left out, so a target that doesn't exist
                            // ends up skipped here.
                            BitmapSource img = GetShortcutIcon(file);
                            if (img != null)
                            {
                                AppItem item = new AppItem();
                                item.Description = shortcutName;
                                item.IconImage = img;
                                item.OriginDescription = shortcutName;
                                item.ShortcutFileName = Path.GetFileNameWithoutExtension(file);
                                item.TargetExeName = targetExeName;
                                item.TargetExePath = targetExEPath;
                                item.TargetIconPath = targetExEPath;
                                bool duplicated = false;
                                foreach (var tempItem in tempAppList)
                                {
                                    // Same name and same exe (ignoring case) is a duplicate and is
                                    // skipped. Same name with different exes keeps both and
                                    // appends the exe to each name once. Example: two "Editor"
                                    // shortcuts to a.exe and b.exe become "Editor (a)" and "Editor
                                    // (b)"; the earlier item is changed in place, even though it
                                    // already sits in another folder's result list.
                                    if (item.OriginDescription.ToLower() == tempItem.OriginDescription.ToLower() && item.TargetExeName.ToLower() == tempItem.TargetExeName.ToLower())
                                    {
                                        duplicated = true;
                                        break;
                                    }
                                    else if (item.OriginDescription.ToLower() == tempItem.OriginDescription.ToLower() && item.TargetExeName.ToLower() != tempItem.TargetExeName.ToLower())
                                    {
                                        if (item.Description == item.OriginDescription) item.Description = item.OriginDescription + " (" + item.TargetExeName + ")";
                                        if (tempItem.Description == tempItem.OriginDescription) tempItem.Description = tempItem.OriginDescription + " (" + tempItem.TargetExeName + ")";
                                    }
                                }
                                if (!duplicated)
                                {
                                    appsList.Add(item);
                                    tempAppList.Add(item);
                                }
                            }
                            else
                            {
                                Log.Debug("[DisplayWidgetCenter::GetAppShortcuts] No Icon !!!");
                            }

                        }
                    }
                }
                // 遍歷當前目錄下的所有子目錄
                foreach (string dir in Directory.GetDirectories(directory))
                {
                    // 遞歸調用這個方法來處理子目錄中的所有捷徑文件
                    appsList.AddRange(GetAppShortcuts(dir));
                }

                return appsList;
            }
            catch (Exception ex)
            {
                Log.Error("[DisplayWidgetCenter::GetAppShortcuts] Error: " + ex.ToString());
                return new List<AppItem>();
            }
        }

        /// <summary>
        /// Reads the .lnk through the WSH COM shortcut object and accepts it only when the target
        /// is an .exe other than the system cmd.exe.
        /// </summary>
        private bool IsAppShortcutToExe(string shortcutPath)
        {
            try
            {
                WshRuntimeLibrary.IWshShell shell = new WshRuntimeLibrary.WshShell();
                WshRuntimeLibrary.IWshShortcut shortcut = (WshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(shortcutPath);
                // Side effect: this field now holds the target for the rest of this shortcut's
                // processing, even when the method returns false.
                targetExEPath = shortcut.TargetPath;
                if (!File.Exists(targetExEPath))
                {
                    // A missing target is retried under the other Program Files folder. Example:
                    // "C:\Program Files (x86)\Foo\foo.exe" that doesn't exist is tried as
                    // "C:\Program Files\Foo\foo.exe". The "(x86)" form is tested first because
                    // "Program Files" is also a prefix of it.
                    int index = targetExEPath.IndexOf("Program Files (x86)", StringComparison.OrdinalIgnoreCase);
                    if (index != -1)
                    {
                        var tempPath = targetExEPath.Substring(0, index) + "Program Files" + targetExEPath.Substring(index + "Program Files (x86)".Length);
                        if (File.Exists(tempPath)) targetExEPath = tempPath;
                    }
                    else
                    {
                        index = targetExEPath.IndexOf("Program Files", StringComparison.OrdinalIgnoreCase);
                        if (index != -1)
                        {
                            var tempPath = targetExEPath.Substring(0, index) + "Program Files (x86)" + targetExEPath.Substring(index + "Program Files".Length);
                            if (File.Exists(tempPath)) targetExEPath = tempPath;
                        }
                        else
                        {
                            // A missing target outside both Program Files folders is rejected;
                            // this also covers an empty TargetPath, where both searches give -1.
                            return false;
                        }
                    }
                }
                if (string.IsNullOrEmpty(targetExEPath))
                {
                    return false;
                }
                // Only .exe targets qualify, so shortcuts to documents, URLs or scripts are
                // rejected.
                if (!Path.GetExtension(targetExEPath).Equals(".exe", StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
                if (string.Equals(targetExEPath, Environment.SystemDirectory + "\\cmd.exe", StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Error("[DisplayWidgetCenter::IsAppShortcutToExe] Error: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Reads the version resource's FileDescription of targetExEPath; the shortcutPath argument
        /// is not used.
        /// </summary>
        private string GetTargetFileDescription(string shortcutPath)
        {
            try
            {
                if (string.IsNullOrEmpty(targetExEPath))
                {
                    return null;
                }
                return FileVersionInfo.GetVersionInfo(targetExEPath).FileDescription;
            }
            catch (Exception ex)
            {
                Log.Error("[DisplayWidgetCenter::GetTargetFileDescription] Error: " + ex.ToString());
                return null;
            }

        }
        /// <summary>
        /// Extracts the icon of targetExEPath, not of the .lnk file, converts it to a WPF
        /// BitmapSource and disposes the Icon on leaving; any failure gives null.
        /// </summary>
        private BitmapSource GetShortcutIcon(string shortcutPath)
        {
            try
            {
                if (string.IsNullOrEmpty(targetExEPath))
                {
                    return null;
                }


                if (Path.GetExtension(targetExEPath).Equals(".exe", StringComparison.OrdinalIgnoreCase))
                {

                    using var icon = System.Drawing.Icon.ExtractAssociatedIcon(targetExEPath);
                    if (icon != null)
                    {
                        return Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                    }
                }

            }
            catch (Exception ex)
            {
                Log.Error("[DisplayWidgetCenter::GetShortcutIcon] Error: " + ex.ToString());
            }

            return null;
        }
        /// <summary>
        /// Same conversion as GetShortcutIcon, but for the path passed in rather than the shared
        /// field.
        /// </summary>
        private BitmapSource GetUWPShortcutIcon(string shortcutPath)
        {
            try
            {
                if (string.IsNullOrEmpty(shortcutPath))
                {
                    return null;
                }
                if (Path.GetExtension(shortcutPath).Equals(".exe", StringComparison.OrdinalIgnoreCase))
                {

                    using var icon = System.Drawing.Icon.ExtractAssociatedIcon(shortcutPath);
                    if (icon != null)
                    {
                        return Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                    }
                }

            }
            catch (Exception ex)
            {
                Log.Error("[DisplayWidgetCenter::GetShortcutIcon] Error: " + ex.ToString());
            }

            return null;
        }

        /// <summary>
        /// Changes the items in place and returns the same list, so AppIndex matches the list
        /// position after sorting.
        /// </summary>
        List<AppItem> AssignIndexToList(List<AppItem> appList)
        {
            for (int i = 0; i < appList.Count; i++)
            {
                appList[i].AppIndex = i;
            }
            return appList;
        }
        /// <summary>
        /// Lists packaged apps installed for the current user's SID, skipping packages whose
        /// publisher name contains "microsoft", and builds an AppItem from each manifest's
        /// Application Executable and Square150x150Logo attributes. A package that throws is
        /// skipped; a failure while enumerating returns null.
        /// </summary>
        private List<AppItem> CheckUWPIsInstalled()
        {
            try
            {
                List<AppItem> appsList = new List<AppItem>();
                PackageManager packageManager = new PackageManager();

                foreach (Package package in packageManager.FindPackagesForUser(System.Security.Principal.WindowsIdentity.GetCurrent().User.Value))
                {
                    try
                    {
                        string installedLocation = package.InstalledLocation.Path;
                        if (package.PublisherDisplayName.ToLower().Contains("microsoft")) continue;

                        string manifestPath = Path.Combine(package.InstalledLocation.Path, "AppxManifest.xml");
                        if (!File.Exists(manifestPath)) continue;
                        XmlDocument doc = new XmlDocument();
                        doc.Load(manifestPath);
                        XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
                        nsmgr.AddNamespace("appx", "http://schemas.microsoft.com/appx/manifest/foundation/windows10");
                        nsmgr.AddNamespace("uap", "http://schemas.microsoft.com/appx/manifest/uap/windows10");

                        // Both attributes are needed; a package without either is left out.
                        XmlNode exeAttribute = doc.SelectSingleNode("//appx:Application/@Executable", nsmgr);
                        XmlNode iconAttribute = doc.SelectSingleNode("//uap:VisualElements/@Square150x150Logo", nsmgr);
                        if (exeAttribute != null && iconAttribute != null)
                        {
                            string exeName = exeAttribute.Value;
                            string exePath = Path.Combine(package.InstalledLocation.Path, exeName);
                            // The entry keeps the folder part of an Executable with a path, or the
                            // bare name without extension otherwise (see GetApplicationName).
                            exeName = GetApplicationName(exeName);
                            string iconPath = iconAttribute.Value;
                            string fullIconPath = Path.Combine(package.InstalledLocation.Path, iconPath);

                            // The manifest names the logo file, but the file used is the last one
                            // in that folder whose name contains "Square150x150Logo"; if none
                            // exists, the manifest path stays.
                            foreach (string file in Directory.GetFiles(GetParentFolder(fullIconPath), "*Square150x150Logo*"))
                            {
                                fullIconPath = file;
                            }

                            AppItem item = new AppItem();
                            item.Description = package.DisplayName;
                            item.OriginDescription = package.Description;
                            item.ShortcutFileName = package.DisplayName;
                            item.TargetExeName = exeName;
                            item.TargetExePath = exePath;
                            item.TargetIconPath = fullIconPath;
                            var img = GetUWPShortcutIcon(exePath);
                            item.IconImage = img;

                            // One package, matched by its manifest path, is rebound to
                            // ApplicationFrameHost.exe and given the logo image, with the exe icon
                            // as a fallback if the logo can't be loaded.
                            if (manifestPath.ToLower().Contains("armourycrate"))
                            {
                                item.TargetExeName = "ApplicationFrameHost";
                                item.TargetExePath = @"C:\Windows\System32\ApplicationFrameHost.exe";
                                var OArmourycrateImg = LoadBitmap(fullIconPath);
                                item.IconImage = OArmourycrateImg;
                                if (OArmourycrateImg == null) item.IconImage = img;
                            }
                            // An Executable with no file name part leaves an empty TargetExeName,
                            // and such an entry is dropped.
                            if (item.TargetExeName != "") appsList.Add(item);
                        }
                    }
                    catch
                    {
                        continue;
                    }
                }
                return appsList;
            }
            catch (Exception ex)
            {
                Log.Error("[DisplayWidgetCenter::GetAppShortcuts] Error: " + ex.ToString());
                return null;
            }
        }
        string GetParentFolder(string path)
        {
            return Path.GetDirectoryName(path);
        }

        /// <summary>
        /// Example: "bin\game.exe" gives "bin", and "game.exe" gives "game"; with neither separator
        /// the input is returned unchanged.
        /// </summary>
        private string GetApplicationName(string input)
        {
            // 查找最後一個反斜槓或點號的位置
            int lastBackslashIndex = input.LastIndexOf('\\');
            if (lastBackslashIndex != -1)
            {
                // 返回最後一個反斜槓之前的子字符串
                return input.Substring(0, lastBackslashIndex);
            }

            // 如果沒有反斜槓，則返回不包含副檔名的文件名
            int lastDotIndex = input.LastIndexOf('.');
            if (lastDotIndex != -1)
            {
                return input.Substring(0, lastDotIndex);
            }

            // 如果既沒有反斜槓也沒有點號，直接返回整個字符串
            return input;
        }
        /// <summary>
        /// OnLoad reads the whole image during EndInit, so load errors surface here and give null;
        /// new Uri throws for a relative path, so the path must be absolute.
        /// </summary>
        BitmapSource LoadBitmap(string path)
        {
            BitmapImage bitmap = new BitmapImage();
            try
            {// 設定圖片來源
                bitmap.BeginInit();
                bitmap.CacheOption = BitmapCacheOption.OnLoad;
                bitmap.UriSource = new Uri(path);
                bitmap.EndInit();
            }
            catch (Exception ex)
            {
                Log.Error("[DisplayWidgetCenter::LoadBitmap] Error loading image: " + ex);
                return null;
            }
            return bitmap;
        }
    }
}
