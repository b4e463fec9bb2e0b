/*
 * Runs the main window of a monitor-settings utility. It keeps a single running instance through a
 * named global mutex and builds every settings page once. It then enumerates attached displays and
 * light-bar devices on background threads and pushes the results into the tab page's device combo
 * box through the dispatcher. Pages call back through CallFromPage, which routes navigation, theme
 * and language refreshes by sender and target, while the current monitor handle and device lists
 * live in the static PresentMonitor class. A window hook re-runs enumeration when monitors or USB
 * devices arrive or leave, and a tray icon keeps the app alive after the close button is pressed.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using System.Windows.Forms;

using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Application = System.Windows.Application;
using Color = System.Windows.Media.Color;
using ColorConverter = System.Windows.Media.ColorConverter;
using Rectangle = System.Windows.Shapes.Rectangle;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;
using System.Drawing;

using System.Diagnostics.PerformanceData;
using System.Windows.Shell;

namespace DisplayWidgetCenter
{
    public partial class MainWindow : Window
    {
        #region Instance Construct

        /// <summary>
        /// The order of the constructor steps matters: the managers from InitialMethod must exist
        /// before user config loads and pages are built, and the pages must exist before
        /// SetDeviceListMask uses the tab and GameVisual pages.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            #region App Multi-Instance Protect            
            // If another process already created a mutex with this name, the window closes at once
            // and every initialization step below is skipped. The "Global\\" prefix puts the name
            // in the machine-wide namespace, so instances in other sessions are detected too.
            if (Mutex.TryOpenExisting("Global\\" + appGuid, out mutex))
            {
                // 在已經有 claim 了"appGuid" 之前所啟動的 instance 的話就把這個instance
                Close();
                return;
            }
            else
            {   // 創建一個不同 app 都會有的唯一 GUID, 命名為 "Global\\" + appGuid
                // The mutex is created unowned; the code only tests whether it exists, so holding
                // a handle to it is enough to block later instances.
                mutex = new Mutex(false, "Global\\" + appGuid);
            }
            #endregion

            // FirstInit stays true until InitialDisplaySettings or ReEnumDeviceList clears it.
            FirstInit = true;
            InitialMethod();
            InitialUserConfig();
            InitialPages();
            // Shows a placeholder device list and locks the tabs until the enumeration thread
            // started in MainWindow_Loaded fills in the real list.
            SetDeviceListMask();            
            ReSizeMainWindow();

            // DisplayWidgetCenter 執行中 UI 右下角的 (常駐中) 執行 icon 和 mouse 點擊他出現的 App 介面
            if (IsAddNotifyIcon)
            {
                CreateNotifyIconMenu();
            }

            // These housekeeping calls run last because they go through page instances and the
            // update helper created above.
            appUpdate.DeleteSetupFile();
            pageApplicationSettings.UpdateCurrentVersion();
            pageApplicationSettings.UpdateStatusChecker_Procedure();
            pageGameVisual.AutoPivot_Stop();
        }

        /// <summary>
        /// When true, the close button hides the window to the tray instead of exiting, and the
        /// tray icon with its Exit menu is built in the constructor.
        /// </summary>
        public readonly bool IsAddNotifyIcon = true;

        private DispatcherTimer ArrowUpTimer = new DispatcherTimer();
        private DispatcherTimer ArrowDownTimer = new DispatcherTimer();
        private DispatcherTimer ArrowRightTimer = new DispatcherTimer();
        private DispatcherTimer ArrowLeftTimer = new DispatcherTimer();

        private HDRInfo getHDRInfo;
        private AppUpdate appUpdate;
        private NotifyIcon notifyIcon;
        private DisplayManager displayManager;
        private LanguageManager languageManager;
        private AppEvent appEvent;
        private UserConfigClass userConfigClass;

        private TabPage pageTab;
        private GameVisualPage pageGameVisual;
        private GamePlusPage pageGamePlus;
        private OLEDSettingsPage pageOLEDSettings;
        private EyeCarePage pageEyeCare;
        private SystemSettingsPage pageSystemSettings;
        private MultiScreen pageMultiScreen;
        private HotKeyPage pageHotKeyPage;
        private LightBarLightingPage pageLightBarEffect;
        private DeviceInfoWindow windowDeviceInfo;
        private ApplicationSettings pageApplicationSettings;
        private bool isReEnum;
        private bool isMaskEnable;
        /// <summary>
        /// Kept in a static field so the handle stays referenced for the life of the process; the
        /// named object exists only while some handle to it is open.
        /// </summary>
        private static Mutex mutex;
        /// <summary>
        /// Fixed GUID used as the mutex name; instances only detect each other when they use the
        /// same value.
        /// </summary>
        private static readonly string appGuid = "{808E1FDB-E8EC-46E8-A191-ECAF4ECDCEAB}";

        public uint SelectDevice;
        /// <summary>
        /// Public so pages can tell whether they are being set up during startup or re-enumeration.
        /// </summary>
        public bool FirstInit;

        /// <summary>
        /// Process-wide state shared by all pages. ptr is the physical monitor handle of the
        /// selected device, chosen in UpdateDisplayHandler and handed to each page before
        /// navigation.
        /// </summary>
        public static class PresentMonitor
        {
            public static DDCStructures.PHYSICAL_MONITOR[] monitors;
            public static int Delay_Time = 200;
            /// <summary>
            /// Pairs each monitor's friendly name with its physical monitor handle;
            /// UpdateDisplayHandler matches combo entries against these names.
            /// </summary>
            public static List<DeviceInfoToDDC> DeviceList = new List<DeviceInfoToDDC>();
            public static List<DeviceRotateInfo> RotateList = new List<DeviceRotateInfo>();
            public static IntPtr ptr;
            /// <summary>
            /// Left and Top are passed to OLED target-mode initialization when all pages are
            /// refreshed.
            /// </summary>
            public static int Left = 0;
            public static int Top = 0;
        }

        //below new for enum dropdown list
        public struct DeviceInfoToDDC
        {
            public string DeviceFriendName;
            public IntPtr PhyMonitorIntptr;
        }

        //below new for rotate on tooltip
        public struct DeviceRotateInfo
        {
            public string DeviceFriendName;
            public int DeviceIndex;
        }

        /// <summary>
        /// Initial replaces the combo items; Add appends to them with continued numbering.
        /// </summary>
        private enum ListBehavior
        {
            Initial,
            Add
        }

        //below for checking EndUser Computer OS THEME
        public static bool ThemeByModel = false;
        public static bool ThemeByModelBackup = false;
        public static ThemeStyle ThemeBackup = ThemeStyle.ROG;

        #endregion
        /// <summary>
        /// Enumeration runs off the UI thread so the window appears without waiting, and
        /// IsBackground lets the process exit without waiting for it.
        /// </summary>
        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            var backgroundThread = new Thread(this.EnumDevice)
            {
                IsBackground = true
            };
            backgroundThread.Start();
        }

        #region Initialization
        /// <summary>
        /// Creates the helper managers. This must run first because InitialUserConfig uses
        /// userConfigClass and the later steps use displayManager and the language manager.
        /// </summary>
        private void InitialMethod()
        {
            //Set Hdr
            getHDRInfo = new HDRInfo();
            appUpdate = new AppUpdate();
            displayManager = new DisplayManager();
            languageManager = new LanguageManager();
            appEvent = new AppEvent();
            userConfigClass = new UserConfigClass();
        }

        /// <summary>
        /// Loads persisted user variables, then resets two session flags whatever was saved: the
        /// mode selector goes to 1 and settings-changed goes to false.
        /// </summary>
        private void InitialUserConfig()
        {
            userConfigClass.LoadUserVariablesFromUserConfig();
            UserVariables.UIsPreviousOrNextMode = 1u;
            UserVariables.UIsSettingsChanged = false;
        }

        /// <summary>
        /// Sends one install-activation count event on the first run, then clears the flag so later
        /// starts skip it. It is called from EnumDevice, so it runs on the enumeration thread.
        /// </summary>
        private void CheckAppFirstTimeStartUp()
        {
            if (UserVariables.UIsAppFirstTimeStartUp)
            {
                appEvent.SendCountEvent(DateType.Month, "app_installer", "INSTALL", "FirstTimeActive", "0", "0", 1);
                UserVariables.UIsAppFirstTimeStartUp = false;
            }
        }

        /// <summary>
        /// Every page receives this window so it can call CallFromPage. The tab page lives in
        /// TabFrame, and the others are navigated into MainFrame on demand. The theme mode is
        /// initialized before GameVisual loads its current settings.
        /// </summary>
        private void InitialPages()
        {
            pageTab = new TabPage(this);
            TabFrame.Navigate(pageTab);

            pageGameVisual = new GameVisualPage(this);
            pageGamePlus = new GamePlusPage(this);
            pageOLEDSettings = new OLEDSettingsPage(this);
            pageEyeCare = new EyeCarePage(this);
            pageSystemSettings = new SystemSettingsPage(this);
            pageMultiScreen = new MultiScreen(this);
            pageHotKeyPage = new HotKeyPage(this);
            pageLightBarEffect = new LightBarLightingPage(this);

            //ApplicationSettings 的 instance + Init. Theme Style
            pageApplicationSettings = new ApplicationSettings(this);
            pageApplicationSettings.InitialThemeMode();
            pageGameVisual.InitialCurrentSettings(true);
        }

        /// <summary>
        /// Called from WndProc on a device change. It pauses page timers, closes OLED target mode,
        /// shows the placeholder list, restarts the enumeration thread, then re-initializes pages,
        /// timers, language and multi-screen mode. If any step throws, it traces the message and
        /// returns false.
        /// </summary>
        private bool ReEnumDeviceList()
        {
            try
            {
                FirstInit = true;
                SetTimerStatus(false);
                pageOLEDSettings.CloseTargetMode();
                pageGameVisual.InitialCurrentSettings(true);

                UserVariables.UIsSettingsChanged = false;
                UserVariables.UIsPreviousOrNextMode = 1u;
                MainFrame.Navigate(pageGamePlus);

                pageGameVisual.SetLoadingStyle(true);
                SetDeviceListMask();

                // WndProc set isReEnum before calling here, so this thread sleeps 3000 ms in
                // EnumDevice before enumerating.
                var backgroundThread = new Thread(this.EnumDevice)
                {
                    IsBackground = true
                };
                backgroundThread.Start();

                pageGameVisual.InitialCurrentSettings(false);
                SetTimerStatus(true);
                UpdateDisplayHandler();
                pageApplicationSettings.LoadLanguage();
                pageMultiScreen.InitialMode(false);
                FirstInit = false;
                return true;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("[DisplayWidgetCenter::ReEnumDeviceList] Error: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Pauses or resumes the timers of the two pages that own them, around re-enumeration.
        /// </summary>
        private void SetTimerStatus(bool isEnable)
        {
            pageGameVisual.SetTimerStatus(isEnable);
            pageApplicationSettings.SetTimerStatus(isEnable);
        }

        /// <summary>
        /// Shrinks the window only when GetDisplayScaling reports it is needed. At a scaling of 1.5
        /// both sides are divided by 1.3, so a width of 1000 becomes about 769. At 2.0 or above the
        /// divisor is fixed at 1.2.
        /// </summary>
        private void ReSizeMainWindow()
        {
            if (GetDisplayScaling.IsReScalarWindowSize())
            {
                if (GetDisplayScaling.ScalingValue >= 2.0)
                {
                    this.Width /= 1.2;
                    this.Height /= 1.2;
                }
                else
                {
                    this.Width /= (GetDisplayScaling.ScalingValue - 0.2);
                    this.Height /= (GetDisplayScaling.ScalingValue - 0.2);
                }
            }
        }

        #endregion


        /// <summary>
        /// Values name both senders and targets for CallFromPage; some name actions, such as
        /// SetAutoTheme, rather than pages.
        /// </summary>
        public enum ControlBehavior
        {
            TabControl,
            GameVisual,
            GamePlus,
            OLEDSettings,
            EyeCare,
            SystemSettings,
            MultiScreen,
            ApplicationSettings,
            HelpPage,
            PowerSettingsWindow,
            SetAllPagesUI,
            SetAllPagesUIAndTargetMode,
            SetAutoTheme,
            SetAutoCheckStartStop,
            LightBar,
            DeviceInfo,
            HotKey
        }

        #region Method
        /// <summary>
        /// Central router for requests from pages. The GameVisual sender is handled first; all
        /// other senders go through a switch on sendPage and then on targetPage. pData1 carries a
        /// numeric selector and pData3 a flag. Sender and target pairs not listed fall through with
        /// no effect.
        /// </summary>
        public void CallFromPage(ControlBehavior sendPage, ControlBehavior targetPage, uint pData1, string pData2, bool pData3)
        {
            #region GameVisualPage
            // For this sender only the SystemSettings and TabControl targets act, and in
            // SystemSettings a pData1 other than 0 or 1 does nothing.
            if (sendPage == ControlBehavior.GameVisual)
            {
                switch (targetPage)
                {
                    #region SystemSettings
                    case ControlBehavior.SystemSettings:
                        /*
                        如果 GameMode 是關掉的，切換電源模式功能直接會成頁面上要選擇的模式 pData1 並切換成指定 pData3 電源模式。
                        */
                        if (pData1 == 0)
                        {
                            pageSystemSettings.SetHDRAndPowerMode(pData1, pData3);
                        }
                        /*
                        如果是 GameMode 是開啟的，就直接切換模式(關掉Game Mode) 並切換成指定 pData3 電源模式 
                        */
                        else if (pData1 == 1)
                        {
                            pageGamePlus.SetGamePlusStatusByPowerFlag(pData3);
                            // Try to Perform HDR Off
                            pageSystemSettings.SetHDRAndPowerMode(pData1, pData3);
                        }
                        break;
                    #endregion
                    #region Tabpage
                    // Mirrors the power flag onto the tab page's GamePlus tab.
                    case ControlBehavior.TabControl:
                        pageTab.SetGamePlusTabByPowerFlag(pData3);
                        break;
                    #endregion
                    default:
                        break;
                }

            }
            #endregion
            #region OtherPages
            else
            {
                switch (sendPage)
                {
                    #region Tabpage
                    case ControlBehavior.TabControl:
                        switch (targetPage)
                        {

                            #region HelpPage
                            // These targets are accepted from the tab page but do nothing here.
                            case ControlBehavior.HelpPage:
                            case ControlBehavior.PowerSettingsWindow:
                            case ControlBehavior.SetAllPagesUIAndTargetMode:
                            case ControlBehavior.SetAutoCheckStartStop:
                                break;

                            #endregion
                            #region Displayinfo GameVisual
                            // Navigation cases share one pattern: clear IsLoadAndSet, give the
                            // page the current monitor handle, navigate, then set IsLoadAndSet
                            // back to true.
                            case ControlBehavior.GameVisual:
                                IsLoadAndSet = false;
                                pageGameVisual.PagePreNavigate(PresentMonitor.ptr);
                                MainFrame.Navigate(pageGameVisual);
                                IsLoadAndSet = true;
                                break;
                            #endregion

                            #region Displayinfo GamePlus
                            case ControlBehavior.GamePlus:
                                IsLoadAndSet = false;
                                pageGamePlus.PagePreNavigate(PresentMonitor.ptr);
                                MainFrame.Navigate(pageGamePlus);
                                IsLoadAndSet = true;
                                break;
                            #endregion

                            #region OLEDSettings
                            case ControlBehavior.OLEDSettings:
                                IsLoadAndSet = false;
                                pageOLEDSettings.PagePreNavigate(PresentMonitor.ptr);
                                MainFrame.Navigate(pageOLEDSettings);
                                IsLoadAndSet = true;
                                break;

                            #endregion
                            #region EyeCare
                            case ControlBehavior.EyeCare:
                                IsLoadAndSet = false;
                                pageEyeCare.PagePreNavigate(PresentMonitor.ptr);
                                MainFrame.Navigate(pageEyeCare);
                                break;
                            #endregion
                            #region SystemSettings

                            #region 電源模式
                            case ControlBehavior.SystemSettings:
                                IsLoadAndSet = false;
                                pageSystemSettings.PagePreNavigate(PresentMonitor.ptr);
                                MainFrame.Navigate(pageSystemSettings);
                                IsLoadAndSet = true;                                
                                break;
                            #endregion

                            #endregion
                            #region MultiScreen
                            case ControlBehavior.MultiScreen:
                                IsLoadAndSet = false;
                                pageMultiScreen.PagePreNavigate(PresentMonitor.ptr);
                                MainFrame.Navigate(pageMultiScreen);
                                IsLoadAndSet = true;
                                break;
                            #endregion
                            #region HotKeyPage
                            case ControlBehavior.HotKey:
                                IsLoadAndSet = false;
                                pageHotKeyPage.PagePreNavigate(PresentMonitor.ptr);
                                MainFrame.Navigate(pageHotKeyPage);
                                IsLoadAndSet = true;
                                break;
                            #endregion
                            #region ApplicationSetting

                            #region Set All Pages UI
                            /*
                            Here is ApplicationSettings, language selection!
                            */
                            case ControlBehavior.ApplicationSettings:
                                // Unlike the other navigation cases, this one does not touch
                                // IsLoadAndSet.
                                pageApplicationSettings.PagePreNavigate(PresentMonitor.ptr);                                
                                MainFrame.Navigate(pageApplicationSettings);
                                break;
                            #endregion
                            #endregion

                            #region LightBar
                            // The light-bar page is keyed by the light-bar serial rather than the
                            // monitor handle, and its main grid is made visible before navigation.
                            case ControlBehavior.LightBar:
                                IsLoadAndSet = false;
                                pageLightBarEffect.MainControlGrid.Visibility = System.Windows.Visibility.Visible;
                                pageLightBarEffect.SetPresentDevice(LightBarVariables.LightBarSN);
                                MainFrame.Navigate(pageLightBarEffect);
                                IsLoadAndSet = true;
                                break;
                            #endregion
                            #region DisplayInfo Windows
                            // A new device info window is created only while
                            // DeviceStatus.isDeviceInfoWindowShow is false. It is sized from this
                            // window and owned by it so it centers over it. The NoShow toggle is
                            // checked in either case.
                            case ControlBehavior.DeviceInfo:

                                if (!DeviceStatus.isDeviceInfoWindowShow)
                                {
                                    windowDeviceInfo = new DeviceInfoWindow(this);
                                    windowDeviceInfo.ResetSize(this.Width, this.Height);
                                    windowDeviceInfo.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                                    windowDeviceInfo.Owner = this;
                                    windowDeviceInfo.Show();

                                }

                                pageTab.NoShow.IsChecked = true;

                                break;
                            #endregion

                            #region SetAllPagesUI
                            // Full refresh after a device selection: reload language and page UI,
                            // start target mode at PresentMonitor.Left and Top with pData1 on OLED
                            // devices, then reapply the theme.
                            case ControlBehavior.SetAllPagesUI:
                                SetAllPageUIAndSettings();

                                if (DisplayVariables.IsOledDevice)
                                {
                                    pageOLEDSettings.TargetModeInitial(PresentMonitor.Left, PresentMonitor.Top, pData1);

                                }
                                SetAllThemeStyle();
                                break;
                            #endregion

                            // Maps pData1 to a theme combo index: 1, 2 and 3 map to themselves,
                            // and any other value maps to 2. Because changing the index clears
                            // ThemeByModel, its earlier value is captured first. If it was true,
                            // the combo is moved on to index 0 and the flag restored. For example,
                            // pData1 = 3 with ThemeByModel true ends at index 0 with ThemeByModel
                            // still true.
                            case ControlBehavior.SetAutoTheme:
                                bool isThemeByModel = ThemeByModel;   // Theme_SelectionChanged clears it on each index change
                                if (pData1 == 1)   // HUB
                                {
                                    pageApplicationSettings.ThemeCombo.SelectedIndex = 1;
                                }
                                else if (pData1 == 2)    // OLED
                                {
                                    pageApplicationSettings.ThemeCombo.SelectedIndex = 2;
                                }
                                else if (pData1 == 3)    // Lightbar
                                {
                                    pageApplicationSettings.ThemeCombo.SelectedIndex = 3;
                                }
                                else
                                {
                                    pageApplicationSettings.ThemeCombo.SelectedIndex = 2;
                                }


                                if (isThemeByModel == false)
                                {

                                    break;
                                }
                                else
                                {
                                    pageApplicationSettings.ThemeCombo.SelectedIndex = 0;
                                    ThemeByModel = true;


                                }
                                break;

                        }

                        break;
                    #endregion
                    #region PowerSettingsWindow
                    // This sender only marks GameVisual to recheck the power status.
                    case ControlBehavior.PowerSettingsWindow:
                        switch (targetPage)
                        {
                            case ControlBehavior.GameVisual:
                                pageGameVisual.IsReCheckPowerStatus = true;
                                break;
                        }
                        break;
                    #endregion
                    #region ApplicationSettings
                    case ControlBehavior.ApplicationSettings:  // "設定d應用程式"~"語言" 的 onclick event 會觸發這個 function
                        // Only the SetAllPagesUI target acts, reapplying language strings across
                        // the pages, the info window and the tray menu.
                        switch (targetPage)
                        {
                            case ControlBehavior.SetAllPagesUI:
                                SetAllPageLanguageAndStringUI();
                                break;
                        }
                        break;
                    #endregion
                        #region MultiScreen
                    // Forwards the pData3 flag to GameVisual to start or stop all of its auto
                    // checks.
                    case ControlBehavior.MultiScreen:
                        switch (targetPage)
                        {
                            case ControlBehavior.SetAutoCheckStartStop:
                                pageGameVisual.SetAllAutoCheckStartStop(pData3);
                                break;
                        }
                        break;
                        #endregion
                }
            }
            #endregion
        }

        /// <summary>
        /// Runs for SetAllPagesUI. Display-settings initialization starts on a new thread unless
        /// the placeholder mask is being shown, so nothing is probed while the placeholder list is
        /// up. That thread is not marked background, so it can keep the process running until it
        /// ends.
        /// </summary>
        private void SetAllPageUIAndSettings()
        {
            SetLanguageDictionary();
            pageGameVisual.SetGameVisualUI();
            pageSystemSettings.SetPowerSavingFunction(DeviceStatus.Series);
            if (DeviceStatus.Series != ProductLine.LightBar)
            {
                // The crosshair type is read by the combo's selected index, so the crosshair list
                // needs an entry for each listed device position.
                DisplayVariables.IsNewCrosshair = DisplayVariables.CrosshairTypeList[pageTab.MonitorName.SelectedIndex];
            }
            if (!isMaskEnable)
            {
                var backgroundThread = new Thread(this.InitialDisplaySettings);
                backgroundThread.Start();
            }
        }

        /// <summary>
        /// The tray menu is rebuilt last so its Exit text follows the new language. The device info
        /// window is updated only if it has been created.
        /// </summary>
        private void SetAllPageLanguageAndStringUI()
        {
            pageTab.SetLanguageAndStringUI();
            pageGameVisual.SetLanguageAndStringUI();
            pageGamePlus.SetLanguageAndStringUI();
            pageOLEDSettings.SetLanguageAndStringUI();
            pageSystemSettings.SetLanguageAndStringUI();
            pageEyeCare.SetLanguageAndStringUI();
            pageMultiScreen.SetLanguageAndStringUI();
            if (windowDeviceInfo != null)
            {
                windowDeviceInfo.SetLanguageAndStringUI();
            }
            UpdateContextMenuString();
        }

        /// <summary>
        /// Runs on a background thread. Display devices replace the list first and light-bar
        /// devices are appended after, so light bars always number after monitors. The tabs are
        /// then unlocked.
        /// </summary>
        private void EnumDevice()
        {
            if (isReEnum)
            {
                Thread.Sleep(3000);
                isReEnum = false;
            }
            SetEnumDeviceToList(ListBehavior.Initial, displayManager.EnumDisplayDevice());
            SetEnumDeviceToList(ListBehavior.Add, pageLightBarEffect.EnumLightBarDevice());

            // 設定 TAB BUTTON的狀
            SetTabButtonEnable(true);
            
            // 檢查 user 是不是第一次打開 DisplayWidgetCenter app, 如果是的話才會跑到 SendCountEvent()
            CheckAppFirstTimeStartUp();
        }

        /// <summary>
        /// Passes isEnable through unchanged: true after enumeration, false while the placeholder
        /// is shown. Dispatcher.Invoke blocks the calling thread until the UI thread has run the
        /// action.
        /// </summary>
        private void SetTabButtonEnable(bool isEnable)
        {
            Action action = () => { pageTab.LockDeviceList(isEnable); };
            Dispatcher.Invoke(action);
        }

        /// <summary>
        /// Writes device names into the combo from any thread. An empty list returns with no
        /// change, so a light-bar scan that finds nothing leaves the monitor entries in place. The
        /// Add path renames entries of the passed list in place before binding it.
        /// </summary>
        private void SetEnumDeviceToList(ListBehavior behavior, IList<string> deviceList)
        {
            if (deviceList.Count == 0)
            {
                return;
            }

            if (behavior == ListBehavior.Initial)
            {
                Action action = () =>
                {
                    pageTab.MonitorName.ItemsSource = deviceList;
                    pageTab.MonitorName.SelectedIndex = 0;
                };
                Dispatcher.Invoke(action);
                return;
            }

            if (behavior == ListBehavior.Add)
            {
                IList<string> tempList = new List<string>();
                // Copies the current items on the UI thread into a new list, so the concatenation
                // below builds a fresh source instead of editing the bound one.
                tempList = Dispatcher.Invoke(() => pageTab.MonitorName.ItemsSource.Cast<string>().ToList());
                // If the current items include the no-support placeholder, the light-bar entries
                // replace the whole list and are numbered from 1. For example, "A" and "B" become
                // "1.A" and "2.B".
                if (tempList.Contains("No Support Device"))
                {
                    if (deviceList.Count != 0)
                    {
                        for (int i = 0; i < deviceList.Count; i++)
                        {
                            deviceList[i] = ((i + 1).ToString() + "." + deviceList[i]);
                        }

                        Action action = () =>
                        {
                            pageTab.MonitorName.ItemsSource = deviceList;
                            pageTab.MonitorName.SelectedIndex = 0;
                        };
                        Dispatcher.Invoke(action);
                    }
                }
                else
                {
                    // Numbering continues after the existing entries. With two monitors listed, a
                    // light bar "X" becomes "3.X" and is appended after them.
                    for (int i = 0; i < deviceList.Count; i++)
                    {
                        deviceList[i] = ((tempList.Count + i + 1).ToString() + "." + deviceList[i]);
                    }
                    //Join deviceList
                    tempList = tempList.Concat(deviceList).ToList();

                    Action action = () =>
                    {
                        pageTab.MonitorName.ItemsSource = tempList;
                        pageTab.MonitorName.SelectedIndex = 0;
                    };
                    Dispatcher.Invoke(action);
                }
            }
        }

        /// <summary>
        /// Order: raise the mask flag, show the placeholder list, lock the tabs, show the
        /// GameVisual loading style and navigate to it, then restore both flags.
        /// </summary>
        private void SetDeviceListMask()
        {
            isMaskEnable = true;
            IsLoadAndSet = false;
            SetEnumDeviceToList(ListBehavior.Initial, displayManager.DisplayMask());
            SetTabButtonEnable(false);
            pageGameVisual.SetLoadingStyle(true);
            MainFrame.Navigate(pageGameVisual);
            IsLoadAndSet = true;
            isMaskEnable = false;
        }

        /// <summary>
        /// Runs on its own thread from SetAllPageUIAndSettings. It probes support up to four times
        /// (t from 0 to 3) and stops at the first success. HDR support is then looked up on the UI
        /// thread by the selected combo text. Debug mode or the LightBar series count as supported
        /// even when every probe fails.
        /// </summary>
        private void InitialDisplaySettings()
        {
            
            bool isSupported = false;

            for (int t = 0; t <= 3; t++)
            {
                isSupported = displayManager.CheckDisplaySupportStatus();
                if (isSupported)
                {                    
                    Action action = () => { DisplayVariables.IsHDRNative = getHDRInfo.IsDeviceHDRSupport((string)pageTab.MonitorName.SelectedItem); };                    
                    Dispatcher.Invoke(action);

                    break;
                }
            }


            if (isSupported || IsDebugMode || DeviceStatus.Series == ProductLine.LightBar)
            {
                
                isSupported = true;
                IsLoadAndSet = false;
                SupportState();
                IsLoadAndSet = true;
            }
            else
            {
                NonSupportState();
            }

            FirstInit = false;

        }

        /// <summary>
        /// Resets the selection to the first entry, then takes the handle whose friendly name
        /// appears in that entry's text. If several names match, the last one wins; if none match,
        /// ptr keeps its previous value. The PBP flag is then cleared and the handle passed to the
        /// multi-screen page.
        /// </summary>
        private void UpdateDisplayHandler()
        {
            pageTab.MonitorName.SelectedIndex = 0;
            string deviceName = pageTab.MonitorName.SelectedItem.ToString();
            foreach (var item in PresentMonitor.DeviceList)
            {
                if (deviceName.Contains(item.DeviceFriendName))
                {
                    PresentMonitor.ptr = item.PhyMonitorIntptr;
                }
            }
            DisplayVariables.IsSetPBP = false;
            pageMultiScreen.SetHandler(PresentMonitor.ptr);
        }

        /// <summary>
        /// The UI part runs through Dispatcher.Invoke. For series other than LightBar it hands the
        /// handle to pages and marks them supported. If power-saving mode is active, it asks the
        /// user in a modal dialog: Ok switches to normal power mode and any other result keeps
        /// power saving. The page initialization after the Invoke runs on the calling thread.
        /// </summary>
        private void SupportState()
        {
            Action action = () =>
            {
                DisplayVariables.IsBriveriaVCP = true;
                if (DeviceStatus.Series != ProductLine.LightBar)
                {
                    pageGamePlus.SetPresentMonitor(PresentMonitor.ptr);
                    pageSystemSettings.SetPresentMonitor(PresentMonitor.ptr);
                    pageGameVisual.SetSupportStatus(true);
                    pageGamePlus.SetSupportStatus(true);
                    pageSystemSettings.SetSupportStatus(true);
                    pageApplicationSettings.SetSupportStatus(true);
                    if (DisplayVariables.IsPowerSavingMode)
                    {
                        var messageTitle = DeviceStatus.DeviceLanguageDictionary["PowerSettings_String"] as string;

                        var messageContent = DeviceStatus.DeviceLanguageDictionary["SwitchReminder_String"] as string;
                        // MainStream and ProArt series get a different reminder text from the
                        // other series.
                        if (DeviceStatus.Series == ProductLine.MainStream || DeviceStatus.Series == ProductLine.ProArt)
                        {
                            messageContent = DeviceStatus.DeviceLanguageDictionary["MainStreamSwitchReminder_String"] as string;
                        }
                        var buttonContent = DeviceStatus.DeviceLanguageDictionary["Confirm_String"] as string;

                        OkCancelWindow powerSettingsWindow = new OkCancelWindow(
                            this.Height, this.Width,
                            OkCancelWindow.WindowId.PowerSettingWindow,
                            messageTitle, messageContent);
                        powerSettingsWindow.ButtonOk.Content = buttonContent;
                        powerSettingsWindow.ShowDialog();

                        if (powerSettingsWindow.Result == OkCancelWindow.ResultType.Ok)
                        {
                            SetNormalMode();
                        }
                        else
                        {
                            SetPowerSavingMode();
                        }
                    }
                }
                pageTab.SetSupportStatus(true);
            };
            Dispatcher.Invoke(action);

            if (DeviceStatus.Series != ProductLine.LightBar)
            {
                IsLoadAndSet = false;
                pageGameVisual.InitialMode();
                pageGameVisual.LoadStatus();
                IsLoadAndSet = true;
                pageGamePlus.InitialMode();
            }
        }

        /// <summary>
        /// Marks the tab, GameVisual and SystemSettings pages unsupported on the UI thread and
        /// clears the VCP flag.
        /// </summary>
        private void NonSupportState()
        {
            Action action = () =>
            {
                DisplayVariables.IsBriveriaVCP = false;
                pageTab.SetSupportStatus(false);
                pageGameVisual.SetSupportStatus(false);
                pageSystemSettings.SetSupportStatus(false);
            };
            Dispatcher.Invoke(action);
        }

        /// <summary>
        /// Only writes a trace; staying in power saving changes nothing.
        /// </summary>
        private void SetPowerSavingMode()
        {
             Trace.WriteLine("[DisplayWidgetCenter::BtnConfirm_Click] Stay PowerSaving !");
        }

        /// <summary>
        /// Any exception from switching power mode is traced and swallowed, so the dialog flow
        /// continues.
        /// </summary>
        private void SetNormalMode()
        {
            try
            {
                pageSystemSettings.SetNormalPowerMode(true);
                Trace.WriteLine("[DisplayWidgetCenter::BtnCancel_Click] Set STD Mode !!");
            }
            catch
            {
                Trace.WriteLine("[DisplayWidgetCenter::BtnCancel_Click] Set STD Mode Crash !");
            }


        }

        #endregion

        #region MultiLanguage
        /// <summary>
        /// Each call appends the device language dictionary to this window's merged dictionaries.
        /// WPF gives later merged dictionaries precedence, so the newest language wins lookups.
        /// </summary>
        private void SetLanguageDictionary()
        {
            languageManager.GetResourceDictionaryByDisplay();
            Resources.MergedDictionaries.Add(DeviceStatus.DeviceLanguageDictionary);
        }
        #endregion

        #region ThemeStyle
        /// <summary>
        /// Sets the title and background colors for the ROG, Standard and ProArt themes and loads
        /// the matching theme dictionary. For any other theme value the new dictionary stays empty.
        /// The divider lines are shown only for ProArt, and the ROG background image is read from
        /// an application resource stream.
        /// </summary>
        private void SetMainWindowThemeStyle()
        {
            ResourceDictionary resourceDict = new ResourceDictionary();
            VLine.Visibility = Visibility.Hidden;
            HLine.Visibility = Visibility.Hidden;

            if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
            {
                TitleName.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                TitleGrid.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));

                ImageBrush bg = new ImageBrush();
                BitmapFrame bitmapFrame = BitmapFrame.Create(Application.GetResourceStream(new Uri(@"UIContent/ROG/DWC_BG@3x.png", UriKind.Relative)).Stream);
                bg.ImageSource = bitmapFrame;
                BackGroundGrid.Background = bg;

                resourceDict.Source = new Uri("..\\Themes\\Theme_ROG.xaml", UriKind.Relative);
            }
            else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
            {
                BackGroundGrid.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#f1f3f7"));
                TitleName.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));
                TitleGrid.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));

                resourceDict.Source = new Uri("..\\Themes\\Theme_STD.xaml", UriKind.Relative);
            }
            else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
            {
                VLine.Visibility = Visibility.Visible;
                HLine.Visibility = Visibility.Visible;
                TitleName.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                TitleGrid.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#7D17191e"));
                BackGroundGrid.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));

                resourceDict.Source = new Uri("..\\Themes\\Theme_ProArt.xaml", UriKind.Relative);
            }

            // Needs at least one application-level merged dictionary already present. Slot 0 is
            // replaced in place, so dynamic resource references pick up the new theme.
            Application.Current.Resources.MergedDictionaries[0] = resourceDict;
        }

        /// <summary>
        /// Styles each page first and this window last. An exception stops the rest of the sequence
        /// and is only traced.
        /// </summary>
        public void SetAllThemeStyle()
        {
            try
            {
                Trace.WriteLine("[DisplayWidgetCenter::SetThemeStyle] Set to: " + DeviceStatus.DeviceTheme.ToString());
                pageTab.SetThemeStyle();
                pageGameVisual.SetThemeStyle();
                pageLightBarEffect.SetThemeStyle();
                pageGamePlus.SetThemeStyle();
                pageOLEDSettings.SetThemeStyle();
                pageEyeCare.SetThemeStyle();
                pageMultiScreen.SetThemeStyle();
                pageHotKeyPage.SetThemeStyle();
                pageSystemSettings.SetThemeStyle();
                pageApplicationSettings.SetThemeStyle();
                if (windowDeviceInfo != null)
                {
                    windowDeviceInfo.SetThemeStyle();
                }
                SetMainWindowThemeStyle();
            }
            catch
            {
                Trace.WriteLine("[DisplayWidgetCenter::SetThemeStyle] Set Fail !");
            }
        }
        #endregion

        #region Window Behavior
        /// <summary>
        /// The hook is added once the window handle exists. Monitor and USB device notifications
        /// are registered on the same handle so WndProc receives WM_DEVICECHANGE.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            if (PresentationSource.FromVisual(this) is HwndSource source)
            {
                source.AddHook(WndProc);
                DeviceNotification.RegisterMonitorDeviceNotification(source.Handle);
                DeviceNotification.RegisterUsbDeviceNotification(source.Handle);
            }
        }

        /// <summary>
        /// Returns zero and never sets handled, so every message still gets normal processing. Only
        /// device arrival and remove-complete events act. For a monitor, removals are ignored while
        /// PBP is set but arrivals always trigger; the display handler process is destroyed first
        /// and then the list is re-enumerated. A USB change re-enumerates without destroying it.
        /// isReEnum makes EnumDevice wait three seconds.
        /// </summary>
        private IntPtr WndProc(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            const int WM_DEVICECHANGE = 0x0219;

            const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
            const int DBT_DEVICEARRIVAL = 0x8000;

            var result = IntPtr.Zero;

            if (msg != WM_DEVICECHANGE)
            {
                return result;
            }
            var eventCode = (int)wParam;
            if (eventCode == DBT_DEVICEARRIVAL || eventCode == DBT_DEVICEREMOVECOMPLETE)
            {
                if (DeviceNotification.IsMonitor(lParam))
                {
                    System.Diagnostics.Debug.WriteLine("[DisplayWidgetCenter::WndProc] IsMonitor!!");

                    if ((DisplayVariables.IsSetPBP == false) || ((int)wParam != DBT_DEVICEREMOVECOMPLETE))
                    {
                        isReEnum = true;
                        displayManager.DestroyDisplayHandlerProcess();
                        ReEnumDeviceList();
                    }
                }
                else if (DeviceNotification.IsUsb(lParam))
                {
                    isReEnum = true;
                    ReEnumDeviceList();
                }
            }
            return result;
        }
        #endregion

        #region Window Behavior
        /// <summary>
        /// Pressing a grip rectangle starts a resize and captures the mouse, so moves outside the
        /// rectangle still reach Resizing_Form.
        /// </summary>
        private void Resize_Init(object sender, MouseButtonEventArgs e)
        {
            if (sender is Rectangle senderRect)
            {
                ResizeInProcess = true;
                senderRect.CaptureMouse();
            }
        }

        private bool ResizeInProcess;

        private void Resize_End(object sender, MouseButtonEventArgs e)
        {
            if (sender is Rectangle senderRect)
            {
                ResizeInProcess = false;
                senderRect.ReleaseMouseCapture();
            }
        }

        /// <summary>
        /// Positions are measured against the window stored in the grip's Tag, and the grip is
        /// chosen by a case-insensitive name match. Bottom-right: width = X + 5 and height = width
        /// × 0.639, so X = 995 gives 1000 × 639. Bottom-left: X − 5 shifts Left and changes the
        /// width by the opposite amount, so X = −45 moves the window 50 left and widens it by 50.
        /// Top-right sizes from Y, with width = height × 1.5647, about 1/0.639.
        /// </summary>
        private void Resizing_Form(object sender, MouseEventArgs e)
        {
            if (ResizeInProcess)
            {
                if (!(sender is Rectangle senderRect))
                    return;

                if (!(senderRect.Tag is Window mainWindow))
                    return;

                double mainWindowWidth = e.GetPosition(mainWindow).X;
                double mainWindowHeight = e.GetPosition(mainWindow).Y;

                // Capture is taken again on each move while resizing.
                senderRect.CaptureMouse();
                if (senderRect.Name.ToLower().Contains("bottomrightsizegrip"))
                {
                    mainWindowWidth += 5;
                    if (mainWindowWidth > 0)
                    {
                        mainWindow.Width = mainWindowWidth;
                        mainWindow.Height = mainWindow.Width * 0.639;
                    }
                }
                if (senderRect.Name.ToLower().Contains("bottomleftsizegrip"))
                {
                    mainWindowWidth -= 5;
                    mainWindow.Left += mainWindowWidth;
                    mainWindowWidth = mainWindow.Width - mainWindowWidth;
                    if (mainWindowWidth > 0)
                    {
                        mainWindow.Width = mainWindowWidth;
                        mainWindow.Height = mainWindow.Width * 0.639;
                    }
                }
                if (senderRect.Name.ToLower().Contains("toprightsizegrip"))
                {
                    mainWindowHeight -= 5;
                    mainWindow.Top += mainWindowHeight;
                    mainWindowHeight = mainWindow.Height - mainWindowHeight;
                    if (mainWindowHeight > 0)
                    {
                        mainWindow.Height = mainWindowHeight;
                        mainWindow.Width = mainWindow.Height * 1.5647;
                    }
                }
            }
        }

        #endregion
        /// <summary>
        /// Public flag cleared while a page is prepared or initialized and set back to true
        /// afterwards.
        /// </summary>
        public bool IsLoadAndSet = true;

        #region For Debug Mode Coloring
        /// <summary>
        /// When true, InitialDisplaySettings treats the display as supported even if probing fails.
        /// </summary>
        public static readonly bool IsDebugMode = false;
        #endregion
        #region For TreyIcon
        //system tray
        #region Tray icon about

        // Create a notify icon
        private void CreateNotifyIconMenu()
        {
            // Builds the tray icon once. The icon file is read from the current working directory,
            // and the Icon constructor throws if the file is not there.
            notifyIcon = new NotifyIcon();

            // Single-click to restore app
            notifyIcon.BalloonTipText = " DisplayWidgetCenter is running in the background.";
            notifyIcon.Text = " BRIVERIA DisplayWidget Center ";

            string assets_path = System.IO.Path.Combine(Directory.GetCurrentDirectory(), "briveria_display_widget_center_app_icon_256.ico");

            notifyIcon.Icon = new Icon(assets_path);

            // A left click restores the window; a right click opens the context menu, which holds
            // only Exit.
            notifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnNotifyIconSingleClick);

            // Make visible
            notifyIcon.Visible = true;

            // Create "Exit" in right menu
            System.Windows.Forms.ContextMenuStrip cm = new System.Windows.Forms.ContextMenuStrip();

            System.Windows.Forms.ToolStripMenuItem itemEnd = new System.Windows.Forms.ToolStripMenuItem(GetLocalizedExitText());
            // Exit runs the full shutdown instead of hiding the window.
            itemEnd.Click += (sender, e) => CloseMainWindowProcess();
            cm.Items.Add(itemEnd);

            notifyIcon.ContextMenuStrip = cm;
        }

        #region Refresh Tray icon
        /// <summary>
        /// Builds a fresh menu strip to replace the old one. It relies on notifyIcon having been
        /// created, which happens when IsAddNotifyIcon is true.
        /// </summary>
        private void UpdateContextMenuString()
        {
            // Refresh Right Menu to Local Lang.
            System.Windows.Forms.ContextMenuStrip cm = new System.Windows.Forms.ContextMenuStrip();

            System.Windows.Forms.ToolStripMenuItem itemEnd = new System.Windows.Forms.ToolStripMenuItem(GetLocalizedExitText());
            itemEnd.Click += (sender, e) => CloseMainWindowProcess();
            cm.Items.Add(itemEnd);

            notifyIcon.ContextMenuStrip = cm;
        }
        /// <summary>
        /// The as cast yields null if the resource is not a string.
        /// </summary>
        private string GetLocalizedExitText()
        {
            // Get the language-specific text for the "Exit" menu item
            return DeviceStatus.DeviceLanguageDictionary["EndProcess_String"] as string;
        }
        #endregion

        /// <summary>
        /// Only the left button restores the window; exceptions are traced and swallowed.
        /// </summary>
        private void OnNotifyIconSingleClick(object Sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                    SetMainWindowActiveShowUp();
            }
            catch
            {
                Trace.WriteLine("[EasyOSD::OnNotifyIconSingleClick] OnNotifyIconSingleClick Fail");
            }
        }

        private void SetMainWindowActiveShowUp()
        {
            // Show comes first because SetMainWindowMiniHide left the window hidden; the taskbar
            // entry and normal state are then restored.
            Show();
            Activate();
            ShowInTaskbar = true;
            WindowState = WindowState.Normal;
        }

        /// <summary>
        /// Minimizes and then hides, so the window leaves the screen and the taskbar while the tray
        /// icon remains.
        /// </summary>
        private void SetMainWindowMiniHide()
        {
            WindowState = WindowState.Minimized;
            Hide();
        }

        /// <summary>
        /// Shutdown order: stop the display handler process, close the helper windows, save user
        /// variables, dispose the tray icon so it leaves the tray, close the info window, then
        /// Close, which raises MainWindow_Closing.
        /// </summary>
        private void CloseMainWindowProcess()
        {
            displayManager.DestroyDisplayHandlerProcess();
            pageOLEDSettings.CloseTargetMode();
            pageMultiScreen.CloseMultiScreenWindow();
            pageHotKeyPage.CloseWindow();
            userConfigClass.SaveUserVariablesToUserConfig();
            if (notifyIcon != null)
            {
                notifyIcon.Dispose();
            }
            if (windowDeviceInfo != null)
            {
                windowDeviceInfo.Close();
            }
            Close();
        }
        #endregion
        #endregion

        #region WindowBehavior

        private void SetWindowPositionToPrimaryCenter()
        {
            /*
            This App is designed to only use at the primary monitor. This means the App will only show at the primary monitor.
            */
            Screen screen = Screen.PrimaryScreen;
            // Offsets by a quarter of the free space in the primary working area. For example, a
            // 1920-wide area and a 1000-wide window give Left = 230.
            Left = screen.WorkingArea.Left + (screen.WorkingArea.Width - Width) / 4;
            Top = screen.WorkingArea.Top + (screen.WorkingArea.Height - Height) / 4;
        }

        private void ShowNotifyTips(int time)
        {
            // time is the balloon timeout in milliseconds, passed straight to NotifyIcon.
            notifyIcon.ShowBalloonTip(time);
        }

        private void bdrWindowTitle_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove lets a left-button press on the title area drag the window.
            DragMove();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Minimized & Go to Notify
            if (IsAddNotifyIcon == true)
            {
                SetMainWindowMiniHide();
                ShowNotifyTips(50);
                return;
            }
            CloseMainWindowProcess();
        }

        private void btnMinimize_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        private void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // If the helper executable exists in the working directory, it is started hidden with
            // no window. Any exception is ignored so closing always proceeds.
            try
            {
                //Launch program which is at the path
                string path = Path.Combine(Directory.GetCurrentDirectory(), "BriveriaDisplayVcpTool.exe");
                if (File.Exists(path))
                {
                    // Use ProcessStartInfo class
                    Console.WriteLine("Strat process: " + path);
                    ProcessStartInfo startInfo = new ProcessStartInfo();
                    startInfo.FileName = path;
                    startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    startInfo.CreateNoWindow = true;
                    Process.Start(startInfo);
                    Console.WriteLine("Finished");
                }
            }
            catch { }
        }

        #endregion
    }
}
