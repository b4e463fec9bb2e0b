/*
 * Serves both as one light-bar schedule entry, serialized to a JSON list of entries, and as the
 * runtime controller that holds the window, monitor handle and check timer. Static LoadSchedule
 * and SaveScheduleSettings read and write the list under UserConfig and seed ten empty entries
 * when the file is missing or holds "null". The controller side needs SyncScheduleSettingsFromPage
 * before SetLightBarMode. It also needs ScheduleProcedureInitial before the timer calls, which
 * hook a five-second tick that starts a thread running CheckSchedule.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using static System.Net.Mime.MediaTypeNames;

namespace DisplayWidgetCenter
{
    public class LBScheduleManager
    {
        /// <summary>
        /// Set only by CreateScheduleFile and cleared at the start of each LoadSchedule, so after a
        /// load it tells callers whether that load had to seed a new file.
        /// </summary>
        public static bool IsFirstTimeCreateLBScheduleJsonFile = false;
        /// <summary>
        /// System.Text.Json builds entries through this parameterless constructor and then fills
        /// the public properties.
        /// </summary>
        public LBScheduleManager() { }
        public LBScheduleManager(int scheduleID, string scheduleName, SplendidGroup modeName, int modeIndex, int startIndex, int endIndex, int startTime, int endTime, bool isScheduleEnable, string gridBackground)
        {
            ScheduleID = scheduleID;
            ScheduleName = scheduleName;
            ModeName = modeName;
            ModeIndex = modeIndex;
            StartIndex = startIndex;
            EndIndex = endIndex;
            StartTime = startTime;
            EndTime = endTime;
            IsScheduleEnable = isScheduleEnable;
            GridBackground = gridBackground;
        }

        public int ScheduleID { get; set; }
        public string ScheduleName { get; set; }
        public SplendidGroup ModeName { get; set; }
        public int ModeIndex { get; set; }
        public int StartIndex { get; set; }
        public int EndIndex { get; set; }
        public int StartTime { get; set; }
        public int EndTime { get; set; }
        public bool IsScheduleEnable { get; set; }
        public string GridBackground { get; set; }

        /// <summary>
        /// These fields are not JSON properties: the serializer writes public properties only, so
        /// the timer, window and handle never reach the file. Their initializers still run for
        /// every deserialized entry, so each one creates its own VCPAPI and DispatcherTimer.
        /// </summary>
        private MainWindow mainWindow;
        private VCPAPI vcpAPI = new VCPAPI();
        IntPtr hMonitor = IntPtr.Zero;
        List<LBScheduleManager> userScheduleList = new List<LBScheduleManager>();
        public DispatcherTimer ScheduleCheckTimer = new DispatcherTimer();

        /// <summary>
        /// The path is relative to the process's current directory, so it changes if the app is
        /// started from elsewhere. The folder is created on each call when absent.
        /// </summary>
        private static string GetScheduleFilePath()
        {
            string configDir = Path.Combine(Directory.GetCurrentDirectory(), "UserConfig");
            string configPath = Path.Combine(configDir, "LightBarSchedule.json");

            if (!Directory.Exists(configDir))
            {
                Directory.CreateDirectory(configDir);
            }

            return configPath;
        }
        /// <summary>
        /// Ten disabled entries with IDs 1 to 10, mode None, zero indices and times, and an opaque
        /// black ARGB background.
        /// </summary>
        private static List<LBScheduleManager> CreateScheduleFile()
        {
            List<LBScheduleManager> listLBSchedules = new List<LBScheduleManager>()
            {
                new LBScheduleManager(1, "", SplendidGroup.None, 0, 0, 0, 0, 0, false, "#FF000000"),
                new LBScheduleManager(2, "", SplendidGroup.None, 0, 0, 0, 0, 0, false, "#FF000000"),
                new LBScheduleManager(3, "", SplendidGroup.None, 0, 0, 0, 0, 0, false, "#FF000000"),
                new LBScheduleManager(4, "", SplendidGroup.None, 0, 0, 0, 0, 0, false, "#FF000000"),
                new LBScheduleManager(5, "", SplendidGroup.None, 0, 0, 0, 0, 0, false, "#FF000000"),
                new LBScheduleManager(6, "", SplendidGroup.None, 0, 0, 0, 0, 0, false, "#FF000000"),
                new LBScheduleManager(7, "", SplendidGroup.None, 0, 0, 0, 0, 0, false, "#FF000000"),
                new LBScheduleManager(8, "", SplendidGroup.None, 0, 0, 0, 0, 0, false, "#FF000000"),
                new LBScheduleManager(9, "", SplendidGroup.None, 0, 0, 0, 0, 0, false, "#FF000000"),
                new LBScheduleManager(10, "", SplendidGroup.None, 0, 0, 0, 0, 0, false, "#FF000000"),
            };
            // Raised before saving, so the flag reports a seed even if the write fails.
            IsFirstTimeCreateLBScheduleJsonFile = true;
            // LoadSchedule ignores the returned list and rereads the file, so a failed save here
            // surfaces there as a missing-file read error, which is caught.
            SaveScheduleSettings(listLBSchedules);
            return listLBSchedules;
        }

        /// <summary>
        /// 讀取 Schedule Json
        /// </summary>
        /// <returns></returns>
        public static List<LBScheduleManager> LoadSchedule()
        {
            List<LBScheduleManager> list = new List<LBScheduleManager>();
            try
            {
                string configPath = GetScheduleFilePath();
                // Reset on every load so a seed from an earlier call is not reported again.
                IsFirstTimeCreateLBScheduleJsonFile = false;

                if (!File.Exists(configPath))
                {
                    CreateScheduleFile();
                } 
                
                string json = File.ReadAllText(configPath);
                // Serializing a null list writes the literal text "null", and deserializing that
                // would return null instead of a list. The file is reseeded so the caller gets the
                // ten defaults.
                if (json.Equals("null"))
                {
                    // 寫入為空，則刪除改檔案，重新建立
                    if (File.Exists(configPath))
                    {
                        File.Delete(configPath);
                    }
                    CreateScheduleFile();
                    json = File.ReadAllText(configPath);
                }
                
                // Any read or parse error jumps to the catch, leaving list as the empty list
                // created above. Callers therefore get an empty list, not null, when the file is
                // unreadable.
                list = JsonSerializer.Deserialize<List<LBScheduleManager>>(json);
            }
            catch (Exception e)
            {
                Serilog.Log.Error("[DisplayWidgetCenter::LoadSchedule] Error: " + e.ToString());
            }
            return list;
        }

        /// <summary>
        /// 寫入 Schedule Json
        /// </summary>
        /// <param name="scheduleList"></param>
        public static void SaveScheduleSettings(List<LBScheduleManager> scheduleList)
        {
            // Kept outside the try, so a failure to create the UserConfig folder propagates to the
            // caller instead of being logged.
            string configPath = GetScheduleFilePath();
            try
            {
                // A null scheduleList is written as "null", which the next LoadSchedule detects
                // and replaces with defaults.
                string json = JsonSerializer.Serialize(scheduleList);
                File.WriteAllText(configPath, json);
            }
            catch (Exception e)
            {
                Serilog.Log.Error("[DisplayWidgetCenter::SaveScheduleSettings] Error: " + e.ToString());
            }
        }

        /// <summary>
        /// Keeps references only; the list is the caller's own instance, so later edits on the page
        /// are seen here without another sync.
        /// </summary>
        public void SyncScheduleSettingsFromPage(List<LBScheduleManager> userscheduleList, MainWindow mainWin, IntPtr ptr)
        {
            mainWindow = mainWin;
            hMonitor = ptr;
            userScheduleList = userscheduleList;
        }

        /// <summary>
        /// Calling this twice adds CheckProcess twice, so each tick would start two threads. The
        /// timer runs only after ScheduleTimerStart.
        /// </summary>
        public void ScheduleProcedureInitial()
        {
            ScheduleCheckTimer.Interval = TimeSpan.FromSeconds(5);
            ScheduleCheckTimer.Tick += CheckProcess;
        }

        private void CheckProcess(object sender, EventArgs e)
        {
            try
            {
                // Each tick starts a new foreground thread so the dispatcher-thread tick handler
                // returns at once.
                Thread check = new Thread(CheckSchedule);
                check.Start();
            }
            catch
            {
            }
        }

        public void ScheduleTimerStart() {
            ScheduleCheckTimer.Start();
        }
        public void ScheduleTimerStop() {
            ScheduleCheckTimer.Stop();
        }

        public void CheckSchedule() {
        }

        public void SetLightBarMode(SplendidGroup mode) {
            // Every listed mode except None sends its own numeric enum value to the window as a
            // light-bar sync. None and any unlisted value do nothing. mainWindow must already be
            // set by SyncScheduleSettingsFromPage.
            switch (mode) {
                case SplendidGroup.None:
                    break;
                case SplendidGroup.LBReading:
                    mainWindow.CallFromPage(MainWindow.ControlBehavior.AppSync, MainWindow.ControlBehavior.LightBar, (uint)mode, isSyncLB: true);
                    break;
                case SplendidGroup.LBGaming:
                    mainWindow.CallFromPage(MainWindow.ControlBehavior.AppSync, MainWindow.ControlBehavior.LightBar, (uint)mode, isSyncLB: true);
                    break;
                case SplendidGroup.LBNightView:
                    mainWindow.CallFromPage(MainWindow.ControlBehavior.AppSync, MainWindow.ControlBehavior.LightBar, (uint)mode, isSyncLB: true);
                    break;
                case SplendidGroup.LBMovie:
                    mainWindow.CallFromPage(MainWindow.ControlBehavior.AppSync, MainWindow.ControlBehavior.LightBar, (uint)mode, isSyncLB: true);
                    break;
                case SplendidGroup.LBMusic:
                    mainWindow.CallFromPage(MainWindow.ControlBehavior.AppSync, MainWindow.ControlBehavior.LightBar, (uint)mode, isSyncLB: true);
                    break;
                case SplendidGroup.LBUser1:
                    mainWindow.CallFromPage(MainWindow.ControlBehavior.AppSync, MainWindow.ControlBehavior.LightBar, (uint)mode, isSyncLB: true);
                    break;
                case SplendidGroup.LBUser2:
                    mainWindow.CallFromPage(MainWindow.ControlBehavior.AppSync, MainWindow.ControlBehavior.LightBar, (uint)mode, isSyncLB: true);
                    break;
                case SplendidGroup.LBON:
                    mainWindow.CallFromPage(MainWindow.ControlBehavior.AppSync, MainWindow.ControlBehavior.LightBar, (uint)mode, isSyncLB: true);
                    break;
                case SplendidGroup.LBOFF:
                    mainWindow.CallFromPage(MainWindow.ControlBehavior.AppSync, MainWindow.ControlBehavior.LightBar, (uint)mode, isSyncLB: true);
                    break;
            }
        }

    }
}
