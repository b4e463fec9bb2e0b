/*
 * Code-behind for a WPF page that fills its combo boxes with localized entries, sizes its layout
 * by product line and HDR support, and starts or stops two dispatcher timers. The constructor
 * builds the combo lists, runs the HDR and orientation check procedures, then marks
 * CurrentSettings as an initial load. On each navigation, PagePreNavigate stores the monitor
 * handle and calls LoadStatus, which resets the settings flags, adjusts the layout on the UI
 * thread and calls LoadMode only for the VCP or debug case. A language change goes through
 * SetLanguageAndStringUI, which rebuilds the combo lists while keeping each selected position and
 * then resizes two labels.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Drawing.Imaging;
using System.Net.Http;
using System.IO.Ports;
using System.Text.Json;
using System.Drawing;
using System.Collections.Generic;
using Color = System.Windows.Media.Color;
using ColorConverter = System.Windows.Media.ColorConverter;
using Image = System.Windows.Controls.Image;

namespace DisplayWidgetCenter
{
    public partial class GameVisualPage : BasePage
    {
        #region Variables
        /// <summary>
        /// Owner window passed to the constructor.
        /// </summary>
        private MainWindow mainWindow;
        private VCPAPI vcpAPI = new VCPAPI();
        private HDRInfo getHDRInfo = new HDRInfo();
        private DisplayRotate displayRotate = new DisplayRotate();
        private DisplayManager displayManager = new DisplayManager();
        /// <summary>
        /// Started by SetTimerStatus(true) and by InitialMode when DisplayVariables.IsBriveriaVCP
        /// is set; stopped by SetTimerStatus(false).
        /// </summary>
        public System.Windows.Threading.DispatcherTimer StatusTimer = new System.Windows.Threading.DispatcherTimer();
        /// <summary>
        /// Started only for the Portable series while RotationCombo is on index 4 (Auto);
        /// SetTimerStatus(false) always stops it.
        /// </summary>
        public System.Windows.Threading.DispatcherTimer PivotTimer = new System.Windows.Threading.DispatcherTimer();
        /// <summary>
        /// Its InitialFlag, ResetFlag and NotRestoreFlag are set by InitialCurrentSettings and
        /// again by every LoadStatus call.
        /// </summary>
        public UserSettings CurrentSettings = new UserSettings();
        public UserSettings PreviousSettings = new UserSettings();
        /// <summary>
        /// Monitor handle stored by SetPresentMonitor, which PagePreNavigate calls before
        /// LoadStatus.
        /// </summary>
        private IntPtr hMonitor;
        private int screenCount;
        public bool IsReCheckPowerStatus;
        /// <summary>
        /// True from construction until the first LoadStatus call, which uses it to check Signal
        /// just once.
        /// </summary>
        private bool isInitial;
        private bool isByPassCommand;
        private AppEvent appEvent = new AppEvent();
        private bool isProArtHDREnable;
        private uint blfMaxValue;
        private bool isBLFMaxValue;
        private bool isBLFSetMax;
        #endregion

        #region GameVisualPart
        #region Construct
        /// <summary>
        /// InitializeComponent must run before SetComboBoxLanguage, because that method reads and
        /// writes the combo boxes created by the XAML.
        /// </summary>
        public GameVisualPage(MainWindow mainWin)
        {
            mainWindow = mainWin;
            isInitial = true;
            InitializeComponent();
            SetComboBoxLanguage();
            HDR_PowerMode_CheckStatus_Procedure();
            CheckOrientation_Procedure();
            InitialCurrentSettings(true);
        }

        /// <summary>
        /// The parameter hides the isInitial field of the same name, so this method never changes
        /// the field.
        /// </summary>
        public void InitialCurrentSettings(bool isInitial)
        {
            // true sets InitialFlag and clears ResetFlag and NotRestoreFlag; false clears only
            // InitialFlag and leaves the other two flags unchanged.
            if (isInitial)
            {
                CurrentSettings.InitialFlag = true;
                CurrentSettings.ResetFlag = false;
                CurrentSettings.NotRestoreFlag = false;
            }
            else
                CurrentSettings.InitialFlag = false;
        }

        public void SetTimerStatus(bool isEnable)
        {
            if (isEnable)
            {
                StatusTimer.Start();
                // Index 4 is the Auto entry that SetComboBoxLanguage appends after the four angle
                // entries.
                if ((DeviceStatus.Series == ProductLine.Portable) && (RotationCombo.SelectedIndex == 4))
                    PivotTimer.Start();
            }
            else
            {
                StatusTimer.Stop();
                PivotTimer.Stop();
            }
        }

        public void InitialMode()
        {
            // Does nothing when IsBriveriaVCP is false; the timer is never stopped here.
            if (DisplayVariables.IsBriveriaVCP) StatusTimer.Start();
        }

        /// <summary>
        /// Makes the main grid visible and calls SetLoadingStyle(false) before storing the handle
        /// and loading status.
        /// </summary>
        public void PagePreNavigate(IntPtr displayPtr)
        {
            MainControlGrid.Visibility = Visibility.Visible;
            SetLoadingStyle(false);
            SetPresentMonitor(displayPtr);
            LoadStatus();            
        }

        /// <summary>
        /// Each combo's SelectedIndex is read before its ItemsSource is replaced and written back
        /// afterwards, so a language switch keeps each choice by position rather than by text.
        /// </summary>
        private void SetComboBoxLanguage()
        {
            string language = null;

            IList<string> ShadowBoostLevel = new List<string>();
            IList<string> RotationLevel = new List<string>();
            IList<string> colorTempLevel = new List<string>();
            IList<string> TempLevel = new List<string>();
            IList<string> GammaLevel = new List<string>();
            IList<string> BacklightLevel = new List<string>();
            IList<string> InputRangeLevel = new List<string>();

            // Separate from colorTempLevel, whose name differs only in case: this list feeds
            // GamingColorTempCombo, the other feeds ColorTempCombo.
            IList<string> ColorTempLevel = new List<string>();

            int selectedSBIndex = ShadowBoostCombo.SelectedIndex;
            int selectedRotateIndex = RotationCombo.SelectedIndex;
            int selectedProArtRotateIndex = ProArtRotationCombo.SelectedIndex;
            int selectedGamingColorTempIndex = GamingColorTempCombo.SelectedIndex;
            int selectedColorTempIndex = ColorTempCombo.SelectedIndex;
            int selectedProColorTempIndex = ProArtColorTempCombo.SelectedIndex;
            int selectedProArtGammaIndex = ProArtGammaCombo.SelectedIndex;
            int selectedProArtBacklightIndex = ProArtBacklightCombo.SelectedIndex;
            int selectedProArtInputRangeIndex = ProArtInputRangeCombo.SelectedIndex;

            ShadowBoostLevel.Clear();
            // The as string cast turns a non-string dictionary value into a null item instead of
            // throwing.
            language = DeviceStatus.DeviceLanguageDictionary["OFF_String"] as string;
            ShadowBoostLevel.Add(language);
            language = DeviceStatus.DeviceLanguageDictionary["Level1_String"] as string;
            ShadowBoostLevel.Add(language);
            language = DeviceStatus.DeviceLanguageDictionary["Level2_String"] as string;
            ShadowBoostLevel.Add(language);
            language = DeviceStatus.DeviceLanguageDictionary["Level3_String"] as string;
            ShadowBoostLevel.Add(language);

            // List position is the value: 0 is off, 1 to 3 are the levels.
            ShadowBoostCombo.ItemsSource = ShadowBoostLevel;
            ShadowBoostCombo.SelectedIndex = selectedSBIndex;

            // Gamma values are fixed strings and are not localized.
            GammaLevel.Clear();
            GammaLevel.Add("1.8");
            GammaLevel.Add("2.0");
            GammaLevel.Add("2.2");
            GammaLevel.Add("2.4");
            GammaLevel.Add("2.6");

            ProArtGammaCombo.ItemsSource = GammaLevel;
            ProArtGammaCombo.SelectedIndex = selectedProArtGammaIndex;

            BacklightLevel.Clear();
            language = DeviceStatus.DeviceLanguageDictionary["NormalLevel_String"] as string;
            BacklightLevel.Add(language);
            language = DeviceStatus.DeviceLanguageDictionary["DeepLevel_String"] as string;
            BacklightLevel.Add(language);

            ProArtBacklightCombo.ItemsSource = BacklightLevel;
            ProArtBacklightCombo.SelectedIndex = selectedProArtBacklightIndex;

            InputRangeLevel.Clear();
            language = DeviceStatus.DeviceLanguageDictionary["Auto_String"] as string;
            InputRangeLevel.Add(language);
            language = DeviceStatus.DeviceLanguageDictionary["Full_String"] as string;
            InputRangeLevel.Add(language);
            language = DeviceStatus.DeviceLanguageDictionary["Limited235_String"] as string;
            InputRangeLevel.Add(language);
            language = DeviceStatus.DeviceLanguageDictionary["Limited254_String"] as string;
            InputRangeLevel.Add(language);
            language = DeviceStatus.DeviceLanguageDictionary["SDIFull_String"] as string;
            InputRangeLevel.Add(language);

            ProArtInputRangeCombo.ItemsSource = InputRangeLevel;
            ProArtInputRangeCombo.SelectedIndex = selectedProArtInputRangeIndex;

            // Indices 0 to 3 are angles in degrees and index 4 is Auto, which SetTimerStatus
            // checks by index.
            RotationLevel.Clear();
            RotationLevel.Add("0");
            RotationLevel.Add("90");
            RotationLevel.Add("180");
            RotationLevel.Add("270");
            language = DeviceStatus.DeviceLanguageDictionary["Auto_String"] as string;
            RotationLevel.Add(language);

            RotationCombo.ItemsSource = RotationLevel;
            // Portable units always go back to Auto here, which discards the selection saved
            // above.
            if (DeviceStatus.Series == ProductLine.Portable) RotationCombo.SelectedIndex = 4;
            else RotationCombo.SelectedIndex = selectedRotateIndex;

            // Both rotation combos share the same list instance.
            ProArtRotationCombo.ItemsSource = RotationLevel;
            ProArtRotationCombo.SelectedIndex = selectedProArtRotateIndex;

            // Seven Kelvin presets at indices 0 to 6, then the localized user entry at index 7.
            ColorTempLevel.Clear();
            ColorTempLevel.Add("4000K");
            ColorTempLevel.Add("5000K");
            ColorTempLevel.Add("6500K");
            ColorTempLevel.Add("7500K");
            ColorTempLevel.Add("8200K");
            ColorTempLevel.Add("9300K");
            ColorTempLevel.Add("10000K");
            language = DeviceStatus.DeviceLanguageDictionary["User_String"] as string;
            ColorTempLevel.Add(language);
            GamingColorTempCombo.ItemsSource = ColorTempLevel;
            GamingColorTempCombo.SelectedIndex = selectedGamingColorTempIndex;

            // Five ProArt presets; the last one combines a Kelvin value with a named mode label.
            TempLevel.Clear();
            TempLevel.Add("5000K");
            TempLevel.Add("5500K");
            TempLevel.Add("6500K");
            TempLevel.Add("9300K");
            TempLevel.Add("6308K / P3-Theater");

            ProArtColorTempCombo.ItemsSource = TempLevel;
            ProArtColorTempCombo.SelectedIndex = selectedProColorTempIndex;

            // Four localized entries: cool, normal, warm, then user at index 3.
            colorTempLevel.Clear();
            language = DeviceStatus.DeviceLanguageDictionary["Cool_String"] as string;
            colorTempLevel.Add(language);
            language = DeviceStatus.DeviceLanguageDictionary["Normal_String"] as string;
            colorTempLevel.Add(language);
            language = DeviceStatus.DeviceLanguageDictionary["Warm_String"] as string;
            colorTempLevel.Add(language);
            language = DeviceStatus.DeviceLanguageDictionary["User_String"] as string;
            colorTempLevel.Add(language);

            ColorTempCombo.ItemsSource = colorTempLevel;
            ColorTempCombo.SelectedIndex = selectedColorTempIndex;
        }

        public void SetPresentMonitor(IntPtr monitor)
        {
            hMonitor = monitor;
        }

        /// <summary>
        /// true enables each mode button plus Reset, Compare and Apply; false hands all disabling
        /// to isEnableGameVisual(false).
        /// </summary>
        public void SetSupportStatus(bool isSupport)
        {
            if (isSupport)
            {
                Cinema.IsEnabled = true;
                Scenery.IsEnabled = true;
                SRGB.IsEnabled = true;
                Racing.IsEnabled = true;
                RTS.IsEnabled = true;
                FPS.IsEnabled = true;
                MOBA.IsEnabled = true;
                Reset.IsEnabled = true;
                Compare.IsEnabled = true;
                ApplyBtn.IsEnabled = true;
            }
            else isEnableGameVisual(false);
        }

        public void LoadStatus()
        {
            // Sets the same flags as InitialCurrentSettings(true), so every page load counts as an
            // initial load.
            CurrentSettings.InitialFlag = true;
            CurrentSettings.ResetFlag = false;
            CurrentSettings.NotRestoreFlag = false;
            // Signal is checked on the UI thread only on the first load, so later navigations keep
            // whatever selection is current.
            if (isInitial) { Dispatcher.Invoke(() => Signal.IsChecked = true); isInitial = false; }

            // Grid width depends on the series: ProArt with native HDR gets 1225 and shows HDR,
            // ProArt without it gets 1100 with HDR collapsed and its sub-mode turned off, and any
            // other series gets 968.
            Action action = () =>
            {
                if (DeviceStatus.Series == ProductLine.ProArt)
                {
                    if (DisplayVariables.IsHDRNative)
                    {
                        ScrollViewer_Grid.Width = 1225;
                        HDR.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        ScrollViewer_Grid.Width = 1100;
                        HDR.Visibility = Visibility.Collapsed;
                        SetHDRSubModeStatus(false);
                    }
                }
                else
                {
                    ScrollViewer_Grid.Width = 968;
                }
            };
            // Invoke is synchronous, so the layout change is done before LoadMode runs.
            this.Dispatcher.Invoke(action);

            // LoadMode runs only when the VCP flag or debug mode is set; otherwise only the flags
            // and the layout are updated.
            if (DisplayVariables.IsBriveriaVCP || MainWindow.IsDebugMode) LoadMode();
        }

        /// <summary>
        /// The dictionary is set first, so that SetComboBoxLanguage reads the strings for the new
        /// language.
        /// </summary>
        public void SetLanguageAndStringUI()
        {
            SetLanguageDictionary();
            SetComboBoxLanguage();
            SetStringUI();
        }

        /// <summary>
        /// Picks font sizes for the blue-filter and color-temperature labels by the device language
        /// code; languages not listed get 14 for both.
        /// </summary>
        private void SetStringUI()
        {
            // Portuguese, Spanish, Türkçe and Polish share one pair of sizes, 13 and 14.
            if (
                DeviceStatus.DeviceLanguageCode == (uint)BRIVERIAMonitorControlLanguage.Portuguese ||
                DeviceStatus.DeviceLanguageCode == (uint)BRIVERIAMonitorControlLanguage.Spanish ||
                DeviceStatus.DeviceLanguageCode == (uint)BRIVERIAMonitorControlLanguage.Türkçe ||
                DeviceStatus.DeviceLanguageCode == (uint)BRIVERIAMonitorControlLanguage.Polish)
            {
                BlueFilterLabel.FontSize = 13;
                ColorTempLabel.FontSize = 14;
            }
            else if (DeviceStatus.DeviceLanguageCode == (uint)BRIVERIAMonitorControlLanguage.French || DeviceStatus.DeviceLanguageCode == (uint)BRIVERIAMonitorControlLanguage.Romanian)
            {
                BlueFilterLabel.FontSize = 10;
                ColorTempLabel.FontSize = 10;
            }
            else if (DeviceStatus.DeviceLanguageCode == (uint)BRIVERIAMonitorControlLanguage.Korean)
            {
                // Same sizes as the first group, kept as a separate branch.
                BlueFilterLabel.FontSize = 13;
                ColorTempLabel.FontSize = 14;
            }
            else if (DeviceStatus.DeviceLanguageCode == (uint)BRIVERIAMonitorControlLanguage.Russian)
            {
                BlueFilterLabel.FontSize = 13;
                ColorTempLabel.FontSize = 12;
            }
            else if (DeviceStatus.DeviceLanguageCode == (uint)BRIVERIAMonitorControlLanguage.Croatian)
            {
                BlueFilterLabel.FontSize = 10;
                ColorTempLabel.FontSize = 12;
            }
            else if (DeviceStatus.DeviceLanguageCode == (uint)BRIVERIAMonitorControlLanguage.Czech)
            {
                BlueFilterLabel.FontSize = 11;
                ColorTempLabel.FontSize = 14;
            }
            else if (DeviceStatus.DeviceLanguageCode == (uint)BRIVERIAMonitorControlLanguage.Ukrainian)
            {
                // Fractional sizes such as 11.5 are valid WPF font sizes.
                BlueFilterLabel.FontSize = 11.5;
                ColorTempLabel.FontSize = 10;
            }
            else if (DeviceStatus.DeviceLanguageCode == (uint)BRIVERIAMonitorControlLanguage.Farsi)
            {
                BlueFilterLabel.FontSize = 12.5;
                ColorTempLabel.FontSize = 14;
            }
            else
            {
                BlueFilterLabel.FontSize = 14;
                ColorTempLabel.FontSize = 14;
            }
        }
        #endregion
        #endregion

    }
}
