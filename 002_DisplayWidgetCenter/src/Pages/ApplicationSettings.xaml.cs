/*
 * Settings page for the update mode, the monitor's OSD language and the UI theme, plus a button
 * that runs an external system-info tool. Updating uses two DispatcherTimers: UpdateTimer checks
 * every 12 hours for a newer version, and UpdateStatusTimer polls appUpdate.UpdateStatus every 2
 * seconds. That poll moves from the .msi download to the .exe download, closes the main window
 * once the new version is launched, or gives up and restores the page after about ten ticks.
 * Language and theme choices rebuild the localized combo items, save user settings and call back
 * into MainWindow so every page redraws. While work is in progress, SettingsControlGrid is hidden
 * and the spinner matching the current theme is shown.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Threading;
using System.Timers;
using System.Diagnostics;

using System.IO;
using System.IO.Compression;


namespace DisplayWidgetCenter
{
    /// <summary>
    /// ApplicationSettings.xaml 的互動邏輯
    /// </summary>

    public partial class ApplicationSettings : BasePage
    {
        /// <summary>
        /// Stages of an update, compared as uint against appUpdate.UpdateStatus;
        /// UpdateStatusChecker acts on MsiDownloadDone and ExeExecuteDone, and sets Initial again
        /// on timeout.
        /// </summary>
        public enum UpdateStep
        {
            Initial = 0,                       //----- 初始狀態
            MsiDownloadReady = 1,               //----- Update .msi準備進行中
            MsiDownloadDone = 2,               //----- Update .msi完成
            ExeDownloadReady = 3,               //----- Update .exe準備進行中
            ExeDownloadDone = 4,               //----- Update .exe完成
            ExeExecuteReady = 5,                //----- Update .exe新版本App啟動準備
            ExeExecuteDone = 6                  //----- Update .exe新版本App啟動完成
        }

        LanguageManager languageManager = new LanguageManager();
        MainWindow mainWindow = null;
        private VCPAPI vcpAPI = new VCPAPI();
        private AppUpdate appUpdate = new AppUpdate();
        private AppEvent appEvent = new AppEvent();
        private UserConfigClass userConfigClass = new UserConfigClass();

        /// <summary>
        /// Runs AutoCheckUpdate every 12 hours once AutoUpdate_Procedure has set it up; it is
        /// started in auto mode (index 0) and stopped when manual mode (index 1) is picked.
        /// </summary>
        public System.Windows.Threading.DispatcherTimer UpdateTimer = new System.Windows.Threading.DispatcherTimer();
        /// <summary>
        /// Polls update progress through UpdateStatusChecker once UpdateStatusChecker_Procedure has
        /// attached it; started whenever an update begins, stopped on completion, on timeout or by
        /// SetTimerStatus(false).
        /// </summary>
        public System.Windows.Threading.DispatcherTimer UpdateStatusTimer = new System.Windows.Threading.DispatcherTimer();

        private IntPtr hMonitor;
        /// <summary>
        /// Counts UpdateStatusTimer ticks; when it reaches 10, the update is abandoned.
        /// </summary>
        private uint updateTimeOutCounter = 0;   //----- DialogWindow TimeOut Counter
        public ApplicationSettings(MainWindow mainWin)
        {
            // The tick handler is attached before the combos are filled, and SetComboBoxLanguage
            // runs after InitializeComponent so the named controls exist; the spinner starts
            // hidden.
            mainWindow = mainWin;
            InitializeComponent();
            AutoUpdate_Procedure();

            SetComboBoxLanguage();

            SetLoadingStyle(false);

        }
        public void InitialThemeMode()
        {
            // A negative saved index leaves the current selection as it is.
            if (UserVariables.UThemeIndex >= 0)
            {
                ThemeCombo.SelectedIndex = UserVariables.UThemeIndex;
            }
        }
        public void SetTimerStatus(bool isEnable)
        {
            // Enabling starts only the 12-hour check, and only in auto mode (index 0), because the
            // status poll is started by an actual update. Disabling stops both timers, which also
            // stops polling an update already in progress.
            if(isEnable)
            {
                if(UpdateCombo.SelectedIndex == 0)
                {
                    UpdateTimer.Start();
                }
            }
            else
            {
                UpdateTimer.Stop();
                UpdateStatusTimer.Stop();
            }
        }
        public void SetSupportStatus(bool isSupport)
        {
            // true switches the update combo to manual (index 1), enables the language combo and
            // reads the current language from the monitor; false changes nothing.
            if(isSupport)
            {
                UpdateCombo.SelectedIndex = 1;
                LanguageCombo.IsEnabled = true;
                LoadLanguage();

            }

        }
        public void SetLoadingStyle(bool isVisible)
        {
            // Shows or hides the spinner for the current theme and always hides the other two, so
            // at most one spinner is visible; for a theme other than ROG, Standard or ProArt
            // nothing changes.
            if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
            {
                if (isVisible)
                {
                    Loading.Visibility = Visibility.Visible;
                }
                else
                {
                    Loading.Visibility = Visibility.Hidden;
                }
                STDLoading.Visibility = Visibility.Hidden;
                ProArtLoading.Visibility = Visibility.Hidden;
            }
            else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
            {
                if (isVisible)
                {
                    STDLoading.Visibility = Visibility.Visible;
                }
                else
                {
                    STDLoading.Visibility = Visibility.Hidden;
                }
                Loading.Visibility = Visibility.Hidden;
                ProArtLoading.Visibility = Visibility.Hidden;
            }
            else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
            {
                if (isVisible)
                {
                    ProArtLoading.Visibility = Visibility.Visible;
                }
                else
                {
                    ProArtLoading.Visibility = Visibility.Hidden;
                }
                Loading.Visibility = Visibility.Hidden;
                STDLoading.Visibility = Visibility.Hidden;
            }
        }

        public void LoadLanguage()
        {
            // GetLanguage writes the monitor's language code into uLangValue through its ref
            // parameter; it starts at 0.
            uint uLangValue = 0, currentValue = 0;
            bool ret = true;

            // Up to four attempts, each waiting the monitor's Delay_Time plus 50 ms per attempt (a
            // Delay_Time of 100 gives waits of 100, 150, 200 and 250 ms). Thread.Sleep blocks the
            // calling thread for each wait. The loop ends early at the first call that returns
            // false, and whatever code is in uLangValue afterwards picks the combo item.
            for (int temp = 0; temp <= 3; temp++)
            {
                Thread.Sleep(MainWindow.PresentMonitor.Delay_Time + (50 * temp));

                ret = vcpAPI.GetLanguage(MainWindow.PresentMonitor.ptr,ref uLangValue, ref currentValue);
                if (false == ret)
                {
                    break;
                }
            }

            // Maps the monitor's language code to the item's position in the list built by
            // SetComboBoxLanguage. That list is not in enum order: Italian is item 4 "Italiano"
            // and Korean is item 17 "한글". An unmatched code selects English.
            switch (uLangValue)
            {
                case (uint)BRIVERIAMonitorControlLanguage.English:
                    LanguageCombo.SelectedIndex = 0;
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.French:
                    LanguageCombo.SelectedIndex = 1;
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.German:
                    LanguageCombo.SelectedIndex = 2;
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.Italian:
                    LanguageCombo.SelectedIndex = 4;
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.Portuguese:
                    LanguageCombo.SelectedIndex = 12;
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.Korean:
                    LanguageCombo.SelectedIndex = 17;
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.Spanish:
                    LanguageCombo.SelectedIndex = 3;
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.Russian:
                    LanguageCombo.SelectedIndex = 6;
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.Polish:
                    LanguageCombo.SelectedIndex = 7;
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.Hungarian:
                    LanguageCombo.SelectedIndex = 10;
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.Czech:
                    LanguageCombo.SelectedIndex = 8;
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.Dutch:
                    LanguageCombo.SelectedIndex = 5;
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.Ukrainian:
                    LanguageCombo.SelectedIndex = 20;
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.Türkçe:
                    LanguageCombo.SelectedIndex = 13;
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.Indonesia:
                    LanguageCombo.SelectedIndex = 21;
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.Farsi:
                    LanguageCombo.SelectedIndex = 18;
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.Thai:
                    LanguageCombo.SelectedIndex = 19;
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.Vietnamese:
                    LanguageCombo.SelectedIndex = 22;
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.ChineseT:
                    LanguageCombo.SelectedIndex = 15;
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.ChineseS:
                    LanguageCombo.SelectedIndex = 14;
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.Croatian:
                    LanguageCombo.SelectedIndex = 9;
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.Japanese:
                    LanguageCombo.SelectedIndex = 16;
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.Romanian:
                    LanguageCombo.SelectedIndex = 11;
                    break;
                default:
                    LanguageCombo.SelectedIndex = 0;
                    break;
            }
        }
        // 加入整合 語言選單功能 >>>> 20220507
        // 加入整合 語言選單功能 >>>> 20220507
        // 加入整合 語言選單功能 >>>> 20220507

        /* 語言選單功能 */
        private void SetComboBoxLanguage()
        {
            // Rebuilds the three combo lists with text from DeviceStatus.DeviceLanguageDictionary
            // so they follow the current UI language. Each combo's selected index is saved first
            // and put back after its ItemsSource is replaced, because new items would otherwise
            // leave nothing selected. The language names and the ProArt theme entry are fixed
            // text, and a missing or non-string dictionary value is added as null.
            IList<string> UpgradeCategory = new List<string>();
            IList<string> LanguageCategory = new List<string>();
            IList<string> ThemeCategory = new List<string>();

            string itemStr = null;

            int nThemeValue = ThemeCombo.SelectedIndex;
            int nTempLanValue = LanguageCombo.SelectedIndex;
            int nTempUpdateValue = UpdateCombo.SelectedIndex;
            UpgradeCategory.Clear();
            itemStr = (DeviceStatus.DeviceLanguageDictionary["AutoUpdate_String"]) as String;
            UpgradeCategory.Add(itemStr);
            itemStr = (DeviceStatus.DeviceLanguageDictionary["Manual_String"]) as String;
            UpgradeCategory.Add(itemStr);

            UpdateCombo.ItemsSource = UpgradeCategory;
            UpdateCombo.SelectedIndex = nTempUpdateValue;

            LanguageCategory.Clear();
            // This order must match the index mapping in LoadLanguage and the index passed to
            // LanguageManager.GetResourceDictionaryByComboBoxIndex on selection.
            LanguageCategory.Add("English");
            LanguageCategory.Add("Français");
            LanguageCategory.Add("Deutsch");
            LanguageCategory.Add("Español");
            LanguageCategory.Add("Italiano");
            LanguageCategory.Add("Nederlands");
            LanguageCategory.Add("Русский");
            LanguageCategory.Add("Polski");
            LanguageCategory.Add("Čeština");
            LanguageCategory.Add("Hrvatski");
            LanguageCategory.Add("Magyar");
            LanguageCategory.Add("Română");
            LanguageCategory.Add("Português");
            LanguageCategory.Add("Türkçe");
            LanguageCategory.Add("简体中文");
            LanguageCategory.Add("繁體中文");
            LanguageCategory.Add("日本語");
            LanguageCategory.Add("한글"); // 한국어
            LanguageCategory.Add("فارسی");
            LanguageCategory.Add("ภาษาไทย");
            LanguageCategory.Add("Українська");
            LanguageCategory.Add("Indonesia");
            LanguageCategory.Add("Tiếng Việt");

            LanguageCombo.ItemsSource = LanguageCategory;
            LanguageCombo.SelectedIndex = nTempLanValue;

            itemStr = (DeviceStatus.DeviceLanguageDictionary["AutoTheme_String"]) as String;
            // Theme items 0 to 3 are auto, ROG (the gaming string), Standard and ProArt, matching
            // the index handling in Theme_SelectionChanged and GetThemeTypeName.
            ThemeCategory.Add(itemStr);
            itemStr = (DeviceStatus.DeviceLanguageDictionary["Gaming_String"]) as String;
            ThemeCategory.Add(itemStr);
            itemStr = (DeviceStatus.DeviceLanguageDictionary["STD_String"]) as String;
            ThemeCategory.Add(itemStr);
            ThemeCategory.Add("ProArt");
            ThemeCombo.ItemsSource = ThemeCategory;
            ThemeCombo.SelectedIndex = nThemeValue;
        }

        // 加入整合 語言選單功能 <<<< 20220507
        // 加入整合 語言選單功能 <<<< 20220507
        // 加入整合 語言選單功能 <<<< 20220507

        // 依照模式主題開啟顯示對應介面 20230201 >>>
        // 依照模式主題開啟顯示對應介面 20230201 >>>
        // 依照模式主題開啟顯示對應介面 20230201 >>>
        public void SetPresentMonitor(IntPtr monitor)
        {
            // Only stores the handle in hMonitor; nothing else changes.
            hMonitor = monitor;
        }
        public void PagePreNavigate(IntPtr displayPtr)
        {
            // Prepares the page before it is shown: records the monitor, selects the monitor's
            // current OSD language, shows the settings grid and hides any spinner.
            SetPresentMonitor(displayPtr);  //----- Return value use to VCP command

            LoadLanguage();
            AppSettingsGrid.Visibility = Visibility.Visible;
            SetLoadingStyle(false);         //----- 關閉Loadig
        }
        public void SetThemeStyle()
        {
            // Applies fonts, button heights and combo colours for the current theme. ROG uses
            // 32-pixel buttons, Standard and ProArt use 36, and ProArt switches the heading to a
            // regular-weight font. Nothing changes for any other theme.
            if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
            {
                AppSettingsLabel.FontFamily = new FontFamily("SegoeUI");
                AppSettingsLabel.FontWeight = FontWeights.Bold;
                Download.Height = 32;
                Update.Height = 32;

                UpdateCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                UpdateCombo.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));

                ThemeCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                ThemeCombo.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));

                LanguageCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                LanguageCombo.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
            }
            else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
            {
                AppSettingsLabel.FontFamily = new FontFamily("SegoeUI");
                AppSettingsLabel.FontWeight = FontWeights.Bold;
                Download.Height = 36;
                Update.Height = 36;

                UpdateCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));
                UpdateCombo.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));

                ThemeCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));
                ThemeCombo.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));

                LanguageCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));
                LanguageCombo.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
            }
            else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
            {
                AppSettingsLabel.FontFamily = new FontFamily("CenturyGothicPro");
                AppSettingsLabel.FontWeight = FontWeights.Normal;
                Download.Height = 36;
                Update.Height = 36;

                UpdateCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ebebeb"));
                UpdateCombo.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));

                ThemeCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ebebeb"));
                ThemeCombo.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));

                LanguageCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ebebeb"));
                LanguageCombo.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
            }
        }
        private string GetThemeTypeName(int index)
        {
            // Turns a theme combo index into the label sent with the app_theme usage event; any
            // index outside 0 to 3, such as -1 when nothing is selected, gives "UnKnow".
            string text = "";

            switch (index)
            {
                case 0:
                    text = "Auto";
                    break;
                case 1:
                    text = "ROG";
                    break;
                case 2:
                    text = "Standard";
                    break;
                case 3:
                    text = "ProArt";
                    break;
                default:
                    text = "UnKnow";
                    break;
            }

            return text;
        }
        // 依照模式主題開啟顯示對應介面 20230201 <<<
        // 依照模式主題開啟顯示對應介面 20230201 <<<
        // 依照模式主題開啟顯示對應介面 20230201 <<<

        // 架構優化 20230323 >>>
        // 架構優化 20230323 >>>
        // 架構優化 20230323 >>>
        private void Language_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // <<<<< Add Last language setting >>>>>
            this.Resources.MergedDictionaries.Add(languageManager.GetResourceDictionaryByComboBoxIndex(LanguageCombo.SelectedIndex));

            // The dictionary for the chosen index has just been merged. Each change merges another
            // one, and WPF resolves a key from the last merged dictionary that holds it, so the
            // newest language wins. The combo texts are then rebuilt from
            // DeviceStatus.DeviceLanguageDictionary.
            SetComboBoxLanguage();

            // Refreshes the version labels so their prefixes are taken from the new language.
            UpdateCurrentVersion();

            // Asks MainWindow to redraw every page in the language that
            // DeviceStatus.DeviceLanguageCode names.
            mainWindow.CallFromPage(MainWindow.ControlBehavior.ApplicationSettings, MainWindow.ControlBehavior.SetAllPagesUI, DeviceStatus.DeviceLanguageCode, null, true);
        }

        private void Theme_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // LightBar devices are fixed to the ROG theme and the combo is locked, so nothing is
            // logged or saved on this path.
            if (DeviceStatus.Series == ProductLine.LightBar)
            {
                DeviceStatus.DeviceTheme = ThemeStyle.ROG;
                mainWindow.SetAllThemeStyle();
                ThemeCombo.IsEnabled = false;
            }
            else
            {
                // When the combo is locked, as the LightBar branch leaves it, the theme and auto
                // flag kept in MainWindow's backups are restored and the matching item is
                // reselected so the combo shows the restored theme.
                if (ThemeCombo.IsEnabled == false)
                {
                    MainWindow.ThemeByModel = MainWindow.ThemeByModelBackup;
                    DeviceStatus.DeviceTheme = MainWindow.ThemeBackup;
                    ThemeCombo.IsEnabled = true;

                    if (MainWindow.ThemeByModel == true)
                    {
                        ThemeCombo.SelectedIndex = 0;
                    }
                    else if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                    {
                        ThemeCombo.SelectedIndex = 1;
                    }
                    else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                    {
                        ThemeCombo.SelectedIndex = 2;
                    }
                    else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                    {
                        ThemeCombo.SelectedIndex = 3;
                    }
                }

                // Index 0 derives the theme from the product line: Gaming or LightBar gives ROG,
                // ProArt gives ProArt, and any other line gives Standard. ThemeByModel ends up
                // true for auto, while the fixed choices 1 to 3 clear it.
                if (ThemeCombo.SelectedIndex == 0)
                {
                    MainWindow.ThemeByModel = false;
                    // 20230323 模式主題架構優化
                    if (DeviceStatus.Series == ProductLine.Gaming || DeviceStatus.Series == ProductLine.LightBar)
                    {
                        DeviceStatus.DeviceTheme = ThemeStyle.ROG;
                    }
                    else if (DeviceStatus.Series == ProductLine.ProArt)
                    {
                        DeviceStatus.DeviceTheme = ThemeStyle.ProArt;
                    }
                    else
                    {
                        DeviceStatus.DeviceTheme = ThemeStyle.Standard;
                    }
                    MainWindow.ThemeByModel = true;
                }
                else if (ThemeCombo.SelectedIndex == 1)
                {
                    MainWindow.ThemeByModel = false;
                    DeviceStatus.DeviceTheme = ThemeStyle.ROG;
                }
                else if (ThemeCombo.SelectedIndex == 2)
                {
                    MainWindow.ThemeByModel = false;
                    DeviceStatus.DeviceTheme = ThemeStyle.Standard;
                }
                else if (ThemeCombo.SelectedIndex == 3)
                {
                    MainWindow.ThemeByModel = false;
                    DeviceStatus.DeviceTheme = ThemeStyle.ProArt;
                }

                // On the app's first start the selection is forced back to auto and ThemeByModel
                // is set, so the index logged and saved below is 0.
                if (UserVariables.UIsAppFirstTimeStartUp == true && ThemeCombo.SelectedIndex != 0)
                {
                    ThemeCombo.SelectedIndex = 0;   // Initial Theme must be auto mode
                    MainWindow.ThemeByModel = true;
                }

                // Logs a monthly app_theme count with the chosen label, the resulting theme and
                // the product line. It then saves the index so InitialThemeMode can restore it,
                // and finally restyles all pages.
                string theme = GetThemeTypeName(ThemeCombo.SelectedIndex);
                appEvent.SendCountEvent(DateType.Month, "app_theme", theme, DeviceStatus.DeviceTheme.ToString(), DeviceStatus.Series.ToString());

                UserVariables.UThemeIndex = ThemeCombo.SelectedIndex;
                userConfigClass.SaveUserVariablesToUserConfig();

                mainWindow.SetAllThemeStyle();

            }
        }
        // 架構優化 20230323 <<<
        // 架構優化 20230323 <<<
        // 架構優化 20230323 <<<



        private void Update_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Auto mode hides the manual button and version label. If a newer version is found,
            // the update starts at once with the spinner and status poll, and the 12-hour check is
            // started either way.
            if (UpdateCombo.SelectedIndex == 0)
            {
                Update.Visibility = Visibility.Hidden;
                NewVersion.Visibility = Visibility.Hidden;
                if (appUpdate.CheckXmlVersion())
                {
                    SettingsControlGrid.Visibility = Visibility.Hidden;
                    SetLoadingStyle(true);
                    UpdateStatusTimer.Start();
                    StartToUpdate();
                }
                UpdateTimer.Start();
            }
            else if (UpdateCombo.SelectedIndex == 1)
            {
                // Manual mode stops the periodic check and shows the button, enabled only when a
                // newer version exists. The label reads NewVersionLabel1's text plus the version,
                // or NewVersionLabel2's text otherwise.
                UpdateTimer.Stop();

                Update.Visibility = Visibility.Visible;
                NewVersion.Visibility = Visibility.Visible;
                if (appUpdate.CheckXmlVersion())
                {
                    NewVersion.Content = NewVersionLabel1.Content + appUpdate.UpdateVersion;
                    Update.IsEnabled = true;
                }
                else
                {
                    NewVersion.Content = NewVersionLabel2.Content;
                    Update.IsEnabled = false;
                }
            }
        }

        /* Send EventLog */
        private void Update_Click(object sender, RoutedEventArgs e)
        {
            // Logs a manual update, then runs the same sequence as auto mode: controls hidden,
            // spinner shown, status polling started and the .msi download begun.
            appEvent.SendCountEvent(DateType.Month, "app_update", "AppUpdate", "Manual");

            SettingsControlGrid.Visibility = Visibility.Hidden;
            SetLoadingStyle(true);
            UpdateStatusTimer.Start();
            StartToUpdate();
        }
        private void AutoUpdate_Procedure()
        {          
            // 12 * 60 * 60 = 43,200 seconds, so the check runs every 12 hours; every call to this
            // method attaches one more tick handler.
            UpdateTimer.Interval = TimeSpan.FromSeconds(12 * 60 * 60);
            UpdateTimer.Tick += new EventHandler(AutoCheckUpdate);
        }
        private void AutoCheckUpdate(object sender, EventArgs e)
        {

            // The mode is checked again on each tick, so a tick in manual mode does nothing; only
            // a newer version triggers the logged auto update.
            if (UpdateCombo.SelectedIndex == 0)
            {
                if (appUpdate.CheckXmlVersion())
                {
                    appEvent.SendCountEvent(DateType.Month, "app_update", "AppUpdate", "Auto");

                    SettingsControlGrid.Visibility = Visibility.Hidden;
                    SetLoadingStyle(true);
                    UpdateStatusTimer.Start();
                    StartToUpdate();
                }
            }
        }
        private void StartToUpdate()
        {
            try
            {
                // Starts with the .msi download from DUrl, and UpdateStatusChecker later moves on
                // to the .exe. Any exception is dropped here, so a failed start shows up only as
                // the status poll's timeout, which restores the page.
                appUpdate.DownloadSetupForMsi(appUpdate.DUrl);
            }
            catch
            {

            }
        }
        public void UpdateCurrentVersion()
        {

            // Same version test and label text as manual mode, run after a language change so the
            // label uses the new language.
            if(appUpdate.CheckXmlVersion())
            {
                NewVersion.Content = NewVersionLabel1.Content + appUpdate.UpdateVersion;
                Update.IsEnabled = true;
            }
            else
            {
                NewVersion.Content = NewVersionLabel2.Content;
                Update.IsEnabled = false;
            }

            Action action2 = ()=>{
                // Sets the current-version label to SelectUpdate's text, two spaces and the
                // installed version; Dispatcher.Invoke runs this on the page's UI thread and waits
                // for it to finish.
                AppVersion.Content = SelectUpdate.Content + "  " + appUpdate.CurrentVersion;
            };
            Dispatcher.Invoke(action2);
        }
        

        public void UpdateStatusChecker_Procedure()
        {
            // Sets the 2-second interval and attaches UpdateStatusChecker; without it the status
            // timer never calls the checker, and each further call attaches the handler again.
            UpdateStatusTimer.Interval = TimeSpan.FromSeconds(2);
            UpdateStatusTimer.Tick += new EventHandler(UpdateStatusChecker);
        }
        private void UpdateStatusChecker(object sender, EventArgs e)
        {
            // Checked on every tick. Once the new version has been launched, polling stops and the
            // main window closes; while the .msi stage reads as done, the tick starts the .exe
            // download from ChinaDUrl.
            if(appUpdate.UpdateStatus == (uint)UpdateStep.ExeExecuteDone)
            {
                Trace.WriteLine("[DisplayWidgetCenter::UpdateDone] Update process Done, Close App");

                updateTimeOutCounter = 0; //----- 0 : 關閉
                UpdateStatusTimer.Stop();
                mainWindow.Close(); //----- 關閉當前Widget
            }
            else if (appUpdate.UpdateStatus == (uint)UpdateStep.MsiDownloadDone)
            {
                appUpdate.DownloadSetupForExe(appUpdate.ChinaDUrl);
            }

            // The counter is tested before it is incremented, so starting from 0 the eleventh tick
            // sees 10, about 22 seconds after start. The status then goes back to Initial, the
            // page reappears and the setup file is deleted.
            if (updateTimeOutCounter >= 10)
            {
                updateTimeOutCounter = 0; //----- 關閉Counter
                appUpdate.UpdateStatus = (uint)UpdateStep.Initial;
                UpdateStatusTimer.Stop();

                SettingsControlGrid.Visibility = Visibility.Visible;
                SetLoadingStyle(false);
                Trace.WriteLine("[DisplayWidgetCenter::UpdateDone] Update Time Out !");
                appUpdate.DeleteSetupFile();
            }
            updateTimeOutCounter++;
        }
        private void Download_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Looks for the tool in the process's current working directory, which need not be
                // the executable's folder.
                string path = Path.Combine(Directory.GetCurrentDirectory(), "SystemInfoTool.exe");
                
                if(File.Exists(path))
                {
                    // Hides the controls and shows the spinner before launch; Process_Exited
                    // undoes this when the tool ends.
                    Action action = () => {
                        SettingsControlGrid.Visibility = Visibility.Hidden;
                        SetLoadingStyle(true);
                    };
                    Dispatcher.Invoke(action);

                    // Runs the tool hidden with its argument string as given; EnableRaisingEvents
                    // is needed for Exited to fire, so the page receives the exit code.
                    Process appProcess = new Process();
                    appProcess.StartInfo.FileName = "SystemInfoTool.exe";
                    appProcess.StartInfo.Arguments = "-slient";
                    appProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    appProcess.EnableRaisingEvents = true;
                    appProcess.Exited += Process_Exited;
                    appProcess.StartInfo.CreateNoWindow = true;

                    appProcess.Start();
                }
                else
                {
                    // The tool is missing: a CompleteWindow sized from the main window reports it
                    // with the expected path, and the page's controls stay as they were.
                    CompleteWindow download_fail = new CompleteWindow(true, false, path, mainWindow.Height, mainWindow.Width, "");
                    download_fail.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    download_fail.Owner = App.Current.MainWindow;
                    download_fail.Show();

                    return;
                }
            }
            catch (Exception ex)
            {
                // A failed launch restores the controls and hides the spinner, because Exited will
                // not fire to do it.
                Trace.WriteLine("[DisplayWidgetCenter::Download_Click] SystemInfoTool failed: " + ex.Message);
                SettingsControlGrid.Visibility = Visibility.Visible;
                SetLoadingStyle(false);
            }
        }
        private void Process_Exited(object sender, EventArgs e)
        {
            // Exited is raised off the UI thread, so the exit code is read and the Process is
            // disposed here, and all UI work goes through Dispatcher.Invoke.
            int exitCode = ((Process)sender).ExitCode;
            ((Process)sender).Dispose();
            Trace.WriteLine("[DisplayWidgetCenter::btnClose_Click] result: " + exitCode);
            Action action = () => {
                SettingsControlGrid.Visibility = Visibility.Visible;
                SetLoadingStyle(false);

                // Exit code 0 shows the success window; any other code shows a failure window
                // naming it, so code 3 reads "(error code 3)".
                CompleteWindow download_complete = (exitCode == 0)
                    ? new CompleteWindow(true, true, null, mainWindow.Height, mainWindow.Width, "")
                    : new CompleteWindow(false, false, null, mainWindow.Height, mainWindow.Width, "System information could not be saved (error code " + exitCode + ").");
                download_complete.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                download_complete.Owner = App.Current.MainWindow;
                download_complete.Show();
            };
            Dispatcher.Invoke(action);
        }
    }
}
